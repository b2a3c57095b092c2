/*
 * Draws an animated 8×8 button sprite over a small colored backing shape. Initialize builds the
 * animation, sprite and four rectangles and must run first. Update advances the animation and pins
 * the rectangles to the sprite. Draw paints the rectangles in color and then the sprite on top,
 * and only while the sprite is visible.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BeautifulDemo
{
    public class AbuttonAnimated
    {
        public ComponentSprite sprite;
        private ComponentAnimation Abutton_anim;

        private Rectangle Abutton_bkg_ColorRec;
        private Rectangle Abutton_bkg_BorderRec_1;
        private Rectangle Abutton_bkg_BorderRec_2;
        private Rectangle Abutton_bkg_BorderRec_3;

        public Color color = Data.color_Abutton_Pink;
        
        public void Initialize()
        {
            Abutton_anim = new ComponentAnimation();
            Abutton_anim.Frames = AnimationFrames.UI_Abutton_Press;
            Abutton_anim.speed = 15;

            sprite = new ComponentSprite(Data.Assets_mainSheet, 273, 162, Abutton_anim.Frames[0], new Point(8, 8));

            // The X of 232 holds only until the first Update, which sets every X and Y from the
            // sprite's position.
            Abutton_bkg_ColorRec = new Rectangle(232, (int)sprite.Y - 3, 3, 6);
            Abutton_bkg_BorderRec_1 = new Rectangle(232, (int)sprite.Y + 2, 7, 1);
            Abutton_bkg_BorderRec_2 = new Rectangle(232, (int)sprite.Y + 3, 5, 1);
            Abutton_bkg_BorderRec_3 = new Rectangle(232, (int)sprite.Y + 4, 3, 1);

        }

        public void Update()
        {
            Functions.Animation_Update(Abutton_anim, sprite);
            // All four shapes center on the column sprite.X - 1. With sprite.X at 273, the color
            // block spans 271–273, and the rows of width 7, 5 and 3 span 269–275, 270–274 and
            // 271–273.
            Abutton_bkg_ColorRec.X = (int)sprite.X - 2;
            Abutton_bkg_BorderRec_1.X = (int)sprite.X - 4;
            Abutton_bkg_BorderRec_2.X = (int)sprite.X - 3;
            Abutton_bkg_BorderRec_3.X = (int)sprite.X - 2;
            Abutton_bkg_ColorRec.Y = (int)sprite.Y - 3;
            Abutton_bkg_BorderRec_1.Y = (int)sprite.Y + 2;
            Abutton_bkg_BorderRec_2.Y = (int)sprite.Y + 3;
            Abutton_bkg_BorderRec_3.Y = (int)sprite.Y + 4;
        }

        public void Draw()
        {
            if (sprite.visible)
            {
                Data.SB.Draw(Data.lineTexture, Abutton_bkg_BorderRec_1, color * 1f);
                Data.SB.Draw(Data.lineTexture, Abutton_bkg_BorderRec_2, color * 1f);
                Data.SB.Draw(Data.lineTexture, Abutton_bkg_BorderRec_3, color * 1f);
                Data.SB.Draw(Data.lineTexture, Abutton_bkg_ColorRec, color * 1f);
                Functions.Draw(sprite);
            }
        }
    }
}
