/*
 * Keeps this frame's and last frame's device states so a new press can be told from a held one. It
 * maps the mouse into game space and, through the camera, into world space, then fills GameInput
 * with a direction, four face buttons and a start press. The overload that takes states lets
 * callers, such as the tests, feed chosen input instead of reading the devices.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BeautifulDemo
{
    public static class Input
    {   // Reads the keyboard, mouse and first game pad once a frame and fills GameInput from them.
        public static KeyboardState currentKeyboardState, lastKeyboardState;
        public static MouseState currentMouseState, lastMouseState;
        public static GamePadState GamePad1State_curr, GamePad1State_last;
        public static Vector2 cursorPos_Screen;     // the mouse in game space (320x180)
        public static Vector2 cursorPos_World;      // the same, through the camera

        public static void Update()
        {
            Update(Keyboard.GetState(), Mouse.GetState(), GamePad.GetState(PlayerIndex.One));
        }

        public static void Update(KeyboardState keyboard, MouseState mouse, GamePadState gamePad)
        {
            // Moving current to last before storing the new state makes IsNewKeyPress and the
            // click checks true on one frame only, so each Update call counts as one frame step.
            lastKeyboardState = currentKeyboardState;
            currentKeyboardState = keyboard;
            lastMouseState = currentMouseState;
            currentMouseState = mouse;
            GamePad1State_last = GamePad1State_curr;
            GamePad1State_curr = gamePad;

            // Scales window pixels to game pixels by the back buffer size: on a 640 by 360 buffer
            // with game width 320, mouse X 200 becomes 100.
            cursorPos_Screen.X = currentMouseState.X * Data.GameWidth / (float)Data.GDM.GraphicsDevice.PresentationParameters.BackBufferWidth;
            cursorPos_Screen.Y = currentMouseState.Y * Data.GameHeight / (float)Data.GDM.GraphicsDevice.PresentationParameters.BackBufferHeight;
            // The world position is taken from the truncated screen position, so it moves in whole
            // pixels.
            Point world = Camera2D.ConvertScreenToWorld((int)cursorPos_Screen.X, (int)cursorPos_Screen.Y);
            cursorPos_World.X = world.X;
            cursorPos_World.Y = world.Y;

            // Cleared before filling so nothing from last frame carries over, for example the
            // direction when no arrow is held.
            GameInput.Reset();

            // A stick pushed past half its travel counts the same as the cross or the arrow key.
            bool up = IsDown(Keys.Up, Buttons.DPadUp) || GamePad1State_curr.ThumbSticks.Left.Y > 0.5f;
            bool down = IsDown(Keys.Down, Buttons.DPadDown) || GamePad1State_curr.ThumbSticks.Left.Y < -0.5f;
            bool left = IsDown(Keys.Left, Buttons.DPadLeft) || GamePad1State_curr.ThumbSticks.Left.X < -0.5f;
            bool right = IsDown(Keys.Right, Buttons.DPadRight) || GamePad1State_curr.ThumbSticks.Left.X > 0.5f;

            // Diagonals are tested before single directions, so up with left gives UpLeft rather
            // than Up.
            if (up && left) { GameInput.input_direction = Direction.UpLeft; }
            else if (up && right) { GameInput.input_direction = Direction.UpRight; }
            else if (down && left) { GameInput.input_direction = Direction.DownLeft; }
            else if (down && right) { GameInput.input_direction = Direction.DownRight; }
            else if (up) { GameInput.input_direction = Direction.Up; }
            else if (down) { GameInput.input_direction = Direction.Down; }
            else if (left) { GameInput.input_direction = Direction.Left; }
            else if (right) { GameInput.input_direction = Direction.Right; }

            // Face buttons report holding, so they stay true for as long as the key or button is
            // held.
            GameInput.input_Abutton = IsDown(Keys.A, Buttons.A);
            GameInput.input_Bbutton = IsDown(Keys.B, Buttons.B);
            GameInput.input_Xbutton = IsDown(Keys.X, Buttons.X);
            GameInput.input_Ybutton = IsDown(Keys.Y, Buttons.Y);
            // Start, by contrast, is true only on the frame Enter or the pad's Start goes down.
            GameInput.input_startButton = IsNewKeyPress(Keys.Enter) ||
                (GamePad1State_curr.IsButtonDown(Buttons.Start) && GamePad1State_last.IsButtonUp(Buttons.Start));
        }

        private static bool IsDown(Keys key, Buttons button)
        {
            return currentKeyboardState.IsKeyDown(key) || GamePad1State_curr.IsButtonDown(button);
        }

        public static bool IsNewKeyPress(Keys key)
        {
            return currentKeyboardState.IsKeyDown(key) && lastKeyboardState.IsKeyUp(key);
        }

        public static bool IsNewLeftClick()
        {
            return currentMouseState.LeftButton == ButtonState.Pressed && lastMouseState.LeftButton == ButtonState.Released;
        }

        public static bool IsNewRightClick()
        {
            return currentMouseState.RightButton == ButtonState.Pressed && lastMouseState.RightButton == ButtonState.Released;
        }

        public static bool IsScrollWheelMoving()
        {
            return currentMouseState.ScrollWheelValue != lastMouseState.ScrollWheelValue;
        }
    }
}
