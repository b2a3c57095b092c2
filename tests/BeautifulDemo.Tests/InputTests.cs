/*
 * Feeds made-up keyboard states straight into Input.Update and checks what GameInput reports. Held
 * arrows combine into one diagonal, and each read keeps the last frame's values in the Prev
 * fields. Start is true only on the frame its key goes down.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BeautifulDemo.Tests
{
    [Collection("game")]
    public class InputTests
    {
        public InputTests(GameFixture fixture) { }     // Input reads the window size from the running game

        private static void Read(params Keys[] keys)
        {
            Input.Update(new KeyboardState(keys), new MouseState(), new GamePadState());
        }

        [Fact]
        public void ArrowsCombineIntoDiagonalsAndStartIsOnlyANewPress()
        {
            Read(Keys.Up, Keys.Right, Keys.A, Keys.Enter);
            Assert.Equal(Direction.UpRight, GameInput.input_direction);
            Assert.True(GameInput.input_Abutton);
            Assert.True(GameInput.input_startButton);

            // A and Enter stay held, so A shows up through its Prev copy while start turns false.
            Read(Keys.Down, Keys.Left, Keys.A, Keys.Enter);
            Assert.Equal(Direction.DownLeft, GameInput.input_direction);
            Assert.Equal(Direction.UpRight, GameInput.input_directionPrev);
            Assert.True(GameInput.input_AbuttonPrev);
            Assert.False(GameInput.input_startButton);      // held, not pressed again

            Read();
            Assert.Equal(Direction.None, GameInput.input_direction);
            Assert.False(GameInput.input_Abutton);
        }
    }
}
