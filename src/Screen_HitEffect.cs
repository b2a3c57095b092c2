/*
 * Fades a white layer over the whole game area, starting at alpha 0.6 and dropping by 0.05 a
 * frame. It removes itself when the alpha reaches zero, after about twelve frames.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    public class Screen_HitEffect : Screen
    {   // A short flash over the level when the hero is hit; the screen under it keeps updating.
        private Rectangle flashRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);
        private float flashAlpha;

        public override void Open()
        {
            flashAlpha = 0.6f;
        }

        public override void Update()
        {
            int index = ScreenManager.screens.IndexOf(this);
            // It updates the screen just below it itself, because the manager updates only the top
            // screen; when it is at the bottom of the stack, nothing else updates.
            if (index > 0)
            {
                ScreenManager.screens[index - 1].Update();
            }

            flashAlpha -= 0.05f;
            if (flashAlpha <= 0)
            {
                ScreenManager.RemoveScreen(this);
            }
        }

        public override void Draw()
        {
            Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null);
            Data.SB.Draw(Data.lineTexture, flashRec, Color.White * flashAlpha);
            Data.SB.End();
        }
    }
}
