using System;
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
            Assert.True(Data.RELEASE);
            Game = new Game1();
            Game.RunOneFrame();
        }

        // Boots the screen that bootTo names, as Game1 does at start.
        public void Boot(BootRoutine bootTo, bool release = false)
        {
            Data.RELEASE = release;
            Data.bootTo = bootTo;
            Data.Paused = false;
            Game.Boot();
        }

        // One frame of Game1.Update with these keys held.
        public void Frame(params Keys[] keys)
        {
            Input.Update(new KeyboardState(keys), new MouseState(), new GamePadState());
            ScreenManager.Update();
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

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}
