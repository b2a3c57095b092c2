/*
 * Holds the draw state of one map sprite: texture, sheet frame, position, flip effect, tint,
 * alpha, scale, layer and rotation settings. The constructor sizes the draw rectangle to one cell
 * and centers the origin through UpdateOrigin. It also gives each sprite a random radius and
 * angle, so sprites built at the same spot still differ.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BeautifulDemo
{
    public class MapSprite
    {
        public Texture2D texture;

        public double
            X,
            Y;

        public float
            angle,
            heightOffGround,
            layerOffset;

        public AnimFrame currentFrame;

        public SpriteEffects spriteEffect;
        public bool flipHorizontally, // this wont' be used much at all
                    visible;

        public Vector2 origin;

        public Rectangle drawRec;

        public Color drawColor;

        public float
            alpha,
            scale,
            rotationValue,
            radius = 100f,
            layer = Data.Layer_Bkg_Sprite,
            rotationSpeed = 0.64f;

        public Rotation rotation;

        public MapSprite(Texture2D Texture, float x, float y, AnimFrame CurrentFrame, Point CellSize)
        {
            texture = Texture;
            X = x;
            Y = y;
            currentFrame = CurrentFrame;

            spriteEffect = SpriteEffects.None;
            flipHorizontally = false;
            visible = true;

            drawRec = new Rectangle((int)X, (int)Y, CellSize.X, CellSize.Y);
            UpdateOrigin();

            drawColor = new Color(255, 255, 255);

            alpha = 1.0f;
            scale = 1.0f;
            rotation = Rotation.None;

            // Random.Next excludes its upper bound, so radius is a whole number from 10 to 149 and
            // angle one from 0 to 359; the radius replaces the field default of 100.
            radius = Functions.Rand.Next(10, 150);
            angle = Functions.Rand.Next(0, 360);
            heightOffGround = 0;
        }

        /// <summary>
        /// Recomputes the origin as the center of drawRec, so a 32 by 48 rectangle gives 16, 24.
        /// Call it again after changing drawRec's size, because nothing else keeps the origin in
        /// step.
        /// </summary>
        public void UpdateOrigin()
        {
            origin.X = drawRec.Width * 0.5f;
            origin.Y = drawRec.Height * 0.5f;
        }
    }
}
