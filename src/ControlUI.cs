/*
 * Draws eight 5-pixel squares, a direction cross on the left and four face buttons on the right,
 * plus one small bar for each hero hit point near the top left.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public static class ControlUI
    {   // The pad shown at the bottom of the screen: each button lights up as its alpha says (see UI_Buttons).
        /// <summary>
        /// Indexed in UI_Buttons order, which matches the order of buttonRecs below: Up at 0
        /// through Y at 7.
        /// </summary>
        public static float[] alphas = new float[8];
        public static bool drawHP = true;

        private static Rectangle[] buttonRecs = new Rectangle[]
        {
            new Rectangle(14, 160, 5, 5),   // up
            new Rectangle(14, 170, 5, 5),   // down
            new Rectangle(9, 165, 5, 5),    // left
            new Rectangle(19, 165, 5, 5),   // right
            new Rectangle(301, 170, 5, 5),  // A
            new Rectangle(306, 165, 5, 5),  // B
            new Rectangle(296, 165, 5, 5),  // X
            new Rectangle(301, 160, 5, 5),  // Y
        };
        private static Rectangle hpRec = new Rectangle(15, 18, 6, 3);

        public static void Draw()
        {
            for (int i = 0; i < 8; i++)
            {
                // Alpha is clamped to 0..1 and then mapped to 0.3..1, so an unlit button still
                // shows faintly; alpha 0.5 draws at 0.3 + 0.35 = 0.65.
                Data.SB.Draw(Data.lineTexture, buttonRecs[i], null, Data.color_hero_android * (0.3f + 0.7f * MathHelper.Clamp(alphas[i], 0f, 1f)), 0, Vector2.Zero, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, Data.Layer_UI_Fore);
            }
            if (drawHP)
            {
                for (int i = 0; i < Pool.Hero.HP; i++)
                {
                    // Bars are 6 wide on an 8-pixel step, leaving a 2-pixel gap; the third bar
                    // starts at 15 + 2 * 8 = 31.
                    hpRec.X = 15 + i * 8;
                    Data.SB.Draw(Data.lineTexture, hpRec, null, Data.color_hero_android, 0, Vector2.Zero, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, Data.Layer_UI_Fore);
                }
            }
        }
    }
}
