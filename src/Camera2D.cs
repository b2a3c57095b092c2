using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    public static class Camera2D
    {   // In XNA/MonoGame we have 2 coordinate sytems. Camera world space & Screen Space.
        // The camera position marks the center of the screen in world space.
        // This class lets you work in regular screen space (0,0 top-left eg) 
        // and refer to your assests sheet to get their posisiton in world space
        // and have the camera track to that position properly.
        public static Vector2 currentPosition = Vector2.Zero;
        public static Vector2 targetPosition = Vector2.Zero;
        //
        public static Point levelMin = new Point(168, 90);
        /// <summary>
        /// This must match SetBounds_Level, which writes the same (360, 896).
        /// </summary>
        public static Point levelMax = new Point(168 + 192, 90 + 806);
        //
        public static bool tracks = true;
        public static float speed = 0.08f;
        public static Vector2 distance;

        public const float targetZoom = 1f;
        public static float currentZoom = 1;
        public static float zoomSpeed = 0.05f;

        public static Matrix view = Matrix.Identity;
        public static Matrix matRotation = Matrix.CreateRotationZ(0);
        public static Matrix matZoom;
        public static Vector3 translateCenter;
        public static Vector3 translateBody;
        public static Point point;

        /// <summary>
        /// world = screen + camera - half screen. With the camera at x 160 and a game width of 320,
        /// screen x 0 maps to world x 0. Camera coordinates are truncated to int first.
        /// </summary>
        public static Point ConvertScreenToWorld(int x, int y)
        {
            point.X = x + (int)currentPosition.X - Data.GameWidth / 2;
            point.Y = y + (int)currentPosition.Y - Data.GameHeight / 2;
            // Point is a struct, so callers get a copy. The shared field is overwritten on every
            // call.
            return point;
        }
        /// <summary>
        /// This is the inverse of ConvertScreenToWorld.
        /// </summary>
        public static Point ConvertWorldToScreen(int x, int y)
        {
            point.X = x - ((int)currentPosition.X - Data.GameWidth / 2);
            point.Y = y - ((int)currentPosition.Y - Data.GameHeight / 2);
            return point;
        }
        public static void SetBounds_Level()
        {
            levelMin.X = 168;
            levelMin.Y = 90;
            levelMax.X = 168 + 192;
            levelMax.Y = 90 + 806;
        }
        /// <summary>
        /// Same minimum as the level bounds, but a smaller area of 176 by 316.
        /// </summary>
        public static void SetBounds_Overworld()
        {
            levelMin.X = 168;
            levelMin.Y = 90;
            levelMax.X = 168 + 176;
            levelMax.Y = 90 + 316;
        }
    }
}
