/*
 * Holds the draw state of one named point on a map: texture, sheet frame, position, tint, alpha,
 * scale and layer, plus links to four neighboring locations. The constructor builds a one-cell
 * draw rectangle at the given position and centers the origin in it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace BeautifulDemo
{
    public class MapLocation
    {
        public Texture2D texture;

        public string name;

        public double
            X,
            Y;

        public float
            angle,
            heightOffGround,
            layerOffset;

        public AnimFrame currentFrame;

        public bool visible;

        public Vector2 origin;

        public Rectangle drawRec;

        public Color drawColor;

        public float
            alpha,
            scale,
            rotationValue,
            radius = 100f,
            layer = Data.Layer_Bkg_Sprite;

        /// <summary>
        /// The constructor leaves these null; they link this location to others in four directions
        /// and are set, if at all, outside this class.
        /// </summary>
        public MapLocation neighborUp,
            neighborDown,
            neighborLeft,
            neighborRight;

        

        /// <summary>
        /// X and Y are stored as doubles but truncated to int for drawRec, so a location at 10.7,
        /// 4.2 starts with its rectangle at 10, 4.
        /// </summary>
        public MapLocation(Texture2D Texture, float x, float y, AnimFrame CurrentFrame, Point CellSize, string Name)
        {
            name = Name;
            texture = Texture;
            X = x;
            Y = y;
            currentFrame = CurrentFrame;


            visible = true;

            drawRec = new Rectangle((int)X, (int)Y, CellSize.X, CellSize.Y);
            origin.X = drawRec.Width * 0.5f;
            origin.Y = drawRec.Height * 0.5f;

            drawColor = new Color(255, 255, 255);

            alpha = 1.0f;
            scale = 1.0f;

            // Overrides the 100 from the field initializer, so every constructed location starts
            // with radius 0.
            radius = 0;
            angle = 0;
            heightOffGround = 0;
        }
    }
}
