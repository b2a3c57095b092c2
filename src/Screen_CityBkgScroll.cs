/*
 * Shows the scrolling city backdrop under a full-screen black fade. Open resets the backdrop and
 * starts fully black. Update scrolls the city every frame and steps a state machine: fade in, wait
 * for the A button, fade out, then call ScreenManager.ExitAndLoad. Draw paints the city and then
 * the fade rectangle over it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BeautifulDemo
{
    public class Screen_CityBkgScroll : Screen
    {

        /// <summary>
        /// Drawn over everything with foregroundFadeAlpha as its opacity: 1 is solid black and 0 is
        /// invisible.
        /// </summary>
        Rectangle foregroundFadeRec = new Rectangle(0, 0, Data.GameWidth, Data.GameHeight);
        float foregroundFadeAlpha;

        ScrollingCityBackground cityBkg = new ScrollingCityBackground();

        public Screen_CityBkgScroll()
        {
            cityBkg.Initialize();
        }

        public override void Open()
        {
            cityBkg.Open();
            foregroundFadeAlpha = 1f;
            displayState = DisplayState.Opening;
        }

        public override void Close(ExitAction EA)
        {

        }

        public override void Update()
        {

            // Runs before the switch so the city keeps moving during the fades and the wait for
            // input.
            cityBkg.Update();

            switch (displayState)
            {
                case DisplayState.Opening:
                    {
                        // Stepping by 0.03 per update from 1 goes below zero on about the 34th
                        // update; the next update clamps to 0 and enters Opened.
                        if (foregroundFadeAlpha > 0f)
                        {
                            foregroundFadeAlpha -= 0.03f;
                        }
                        else
                        {
                            foregroundFadeAlpha = 0f;
                            displayState = DisplayState.Opened;
                        }
                    }
                    break;

                case DisplayState.Opened:
                    {
                        if (GameInput.input_Abutton)
                        {
                            displayState = DisplayState.Closing;
                        }
                    }
                    break;
                case DisplayState.Closing:
                    {

                        // Fading out is faster: at 0.05 per update it reaches 1 in about 20
                        // updates.
                        if (foregroundFadeAlpha < 1f)
                        {
                            foregroundFadeAlpha += 0.05f;
                        }
                        else
                        {
                            foregroundFadeAlpha = 1f;
                            displayState = DisplayState.Closed;
                        }

                    }
                    break;
                case DisplayState.Closed:
                    {
                        ScreenManager.ExitAndLoad(ScreenManager.CityBkgScroll);
                    }
                    break;
                default:
                    break;
            }

        }

        public override void Draw()
        {

            // Deferred draws in call order, which keeps the fade above the city; PointClamp
            // samples without smoothing.
            Data.SB.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null);

            cityBkg.Draw();

            Data.SB.Draw(Data.lineTexture, foregroundFadeRec, Color.Black * foregroundFadeAlpha);

            Data.SB.End();
        }

    }
}
