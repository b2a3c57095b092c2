/*
 * Keeps this frame's direction and button flags, plus last frame's values for direction, A, B and
 * X. Reset copies each current value into its Prev field and then clears the current one. Called
 * once per frame before new input is written, this lets a comparison of current and Prev tell a
 * fresh press from a held one. Y and start have no Prev field and are only cleared.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BeautifulDemo
{
    public static class GameInput
    {
        public static Direction input_direction = Direction.None;
        public static Direction input_directionPrev = Direction.None;
        //_____________
        public static bool input_Abutton = false;
        public static bool input_AbuttonPrev = false;
        public static bool input_Bbutton = false;
        public static bool input_BbuttonPrev = false;
        public static bool input_Xbutton = false;
        public static bool input_XbuttonPrev = false;
        public static bool input_Ybutton = false;
        //_____________
        public static bool input_startButton = false;

        public static void Reset()
        {
            // The copy into Prev must happen before the clear, or Prev would always hold None and
            // false.
            input_directionPrev = input_direction;
            input_direction = Direction.None;

            input_AbuttonPrev = input_Abutton;
            input_Abutton = false;

            input_BbuttonPrev = input_Bbutton;
            input_Bbutton = false;

            input_XbuttonPrev = input_Xbutton;
            input_Xbutton = false;

            input_Ybutton = false;

            input_startButton = false;
        }
    }

}
