using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BeautifulDemo.Tests
{
    // One Game1 for every test: the game keeps its state in static classes.
    public class GameFixture : IDisposable
    {
        public Game1 Game;

        public GameFixture()
        {
            // Game1 is built with RELEASE on; Boot turns it off unless asked.
            Assert.True(Data.RELEASE);
            Game = new Game1();
            Game.RunOneFrame();
        }

        // Boots the screen that bootTo names, as Game1 does at start.
        public void Boot(BootRoutine bootTo, bool release = false)
        {
            Data.RELEASE = release;
            Data.bootTo = bootTo;
            // Paused is cleared so a pause left by an earlier test in the shared game does not
            // carry over.
            Data.Paused = false;
            Game.Boot();
        }

        // One frame of Game1.Update with these keys held.
        public void Frame(params Keys[] keys)
        {
            Frame(new MouseState(), keys);
        }

        public void Frame(MouseState mouse, params Keys[] keys)
        {
            // Only the given keys are held; the gamepad reads as idle.
            Input.Update(new KeyboardState(keys), mouse, new GamePadState());
            ScreenManager.Update();
        }

        // The mouse at a point of the 320x180 game space, in window pixels.
        public MouseState Mouse(int x, int y, bool left = false, bool right = false, int wheel = 0)
        {
            PresentationParameters window = Data.GDM.GraphicsDevice.PresentationParameters;
            return new MouseState(
                (int)Math.Ceiling(x * window.BackBufferWidth / (float)Data.GameWidth),
                (int)Math.Ceiling(y * window.BackBufferHeight / (float)Data.GameHeight),
                wheel, left ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released,
                right ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released);
        }

        public void Frames(int count, params Keys[] keys)
        {
            for (int i = 0; i < count; i++)
            {
                Frame(keys);
            }
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    /// <summary>
    /// Test classes in the "game" collection share one fixture, and xUnit does not run them in
    /// parallel.
    /// </summary>
    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}
