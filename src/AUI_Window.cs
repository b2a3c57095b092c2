/*
 * A bordered panel built from two MenuRectangles: an outline, and an inside one pixel smaller on
 * every side, which leaves a one-pixel frame. Open and Close only record a request. Each Update
 * passes that request to both rectangles, animates them, and takes their shared state as the
 * window's own once the two agree.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class AUI_Window : AUI_Base
    {
        public MenuRectangle rec_bkg;       // the outline
        public MenuRectangle rec_fore;      // the inside
        public DisplayState displayState = DisplayState.Closed;

        public AUI_Window(int x, int y, int width, int height)
        {
            rec_bkg = new MenuRectangle(x, y, width, height, Data.color_hero_android);
            rec_fore = new MenuRectangle(x + 1, y + 1, width - 2, height - 2, Data.Color_debugBkg);
        }

        public void Open()
        {
            displayState = DisplayState.Opening;
        }

        public void Close()
        {
            displayState = DisplayState.Closing;
        }

        public override void Update()
        {
            if (displayState == DisplayState.Opening)
            {
                rec_bkg.Open();
                rec_fore.Open();
            }
            else if (displayState == DisplayState.Closing)
            {
                rec_bkg.Close();
                rec_fore.Close();
            }
            rec_bkg.Update();
            rec_fore.Update();

            // The two rectangles can finish on different frames because the inside is two pixels
            // smaller; until their states match, the window keeps its Opening or Closing state.
            if (rec_bkg.displayState == rec_fore.displayState)
            {
                displayState = rec_bkg.displayState;
            }
        }

        public override void Draw()
        {
            Functions.Draw(rec_bkg);
            Functions.Draw(rec_fore);
        }
    }
}
