/*
 * Holds what drawing a sprite needs: texture, position, current animation frame, source cell,
 * origin, tint, alpha, scale, layer, visibility, flip and rotation settings.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    public class ComponentSprite
    {
        public Texture2D texture;
        public float X;
        public float Y;
        public AnimFrame currentFrame;
        public Rectangle drawRec;           // source rectangle: one cell of the sheet
        public Vector2 origin;
        public Color drawColor = Color.White;
        public float alpha = 1f;
        public float scale = 1f;
        public float layer = 0f;
        public bool visible = true;
        public bool flipHorizontally = false;
        public Rotation rotation = Rotation.None;
        public float rotationValue = 0f;
        public SpriteEffects spriteEffect = SpriteEffects.None;

        public ComponentSprite(Texture2D Texture, float x, float y, AnimFrame CurrentFrame, Point cellSize)
        {
            texture = Texture;
            X = x;
            Y = y;
            currentFrame = CurrentFrame;
            // The source rectangle starts at the sheet's top left cell, one cell in size;
            // centering the origin comes last, once texture, position and cell size are all set.
            drawRec = new Rectangle(0, 0, cellSize.X, cellSize.Y);
            Functions.Sprite_CenterOrigin(this);
        }
    }
}
