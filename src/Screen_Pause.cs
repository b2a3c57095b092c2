/*
 * Dims the game area with black at 0.6 alpha and writes "paused" centered across it in the dialog
 * font. Opening plays a sound, and a start press clears Data.Paused and removes the screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BeautifulDemo
{
    public class Screen_Pause : Screen
    {   // Opened over the level or the city map by Start; Start again gives play back.
        private Rectangle backgroundRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);
        private ComponentText pausedText;

        public Screen_Pause()
        {
            pausedText = new ComponentText("paused", new Vector2(0, 80), Data.color_hero_android);
            pausedText.font = Data.Assets_font_Dialog;
            // Centered by measured width: text 60 wide in a game width of 320 starts at 130.
            pausedText.position.X = (int)(Data.GameWidth - pausedText.font.MeasureString(pausedText.text).X) / 2;
        }

        public override void Open()
        {
            Functions.Soundfx_Play(Data.sfx_pauseOpen);
        }

        /// <summary>
        /// Nothing underneath updates while this screen is on top, so the game below stays frozen
        /// until start is pressed.
        /// </summary>
        public override void Update()
        {
            if (GameInput.input_startButton)
            {
                Data.Paused = false;
                ScreenManager.RemoveScreen(this);
            }
        }

        public override void Draw()
        {
            Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null);
            Data.SB.Draw(Data.lineTexture, backgroundRec, Color.Black * 0.6f);
            Functions.Draw(pausedText);
            Data.SB.End();
        }
    }
}
