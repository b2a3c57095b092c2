/*
 * Holds a piece of text to draw with its font, position, color, alpha, rotation, scale and depth;
 * font and depth default to Data's UI font and its front UI layer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    public class ComponentText
    {
        public SpriteFont font = Data.Assets_font;
        public string text;
        public Vector2 position;
        public Color color;
        public float alpha = 1f;
        public float rotation = 0f;
        public float scale = 1f;
        public float zDepth = Data.Layer_UI_Fore;

        public ComponentText(string Text, Vector2 Position, Color Color)
        {
            text = Text;
            position = Position;
            color = Color;
        }
    }
}
