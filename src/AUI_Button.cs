/*
 * An editor button made of a 16-pixel-tall AUI_Window with its label centered inside. Each Update
 * sets the outline and text to the hover pair of colors when the game-space cursor is inside the
 * full box, and to the normal pair otherwise. Open and Close pass to the window, which animates.
 * The label is drawn only once the window is fully opened.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class AUI_Button : AUI_Base
    {
        public AUI_Window window;
        public ComponentText text;
        public Color color_normal, color_over;              // outline
        public Color color_normal_text, color_over_text;

        public AUI_Button(int x, int y, int width, string Text)
        {
            window = new AUI_Window(x, y, width, 16);
            text = new ComponentText(Text, Vector2.Zero, Color.White);
            CenterText();
        }

        public void Open()
        {
            window.Open();
        }

        public void Close()
        {
            window.Close();
        }

        public void CenterText()
        {
            // Centering uses openedRec, the full size, so the label sits right even while the box
            // is still growing: a 40 by 8 label in a box centered at (100, 58) lands at (80, 54).
            Vector2 textSize = text.font.MeasureString(text.text);
            text.position.X = (int)(window.rec_bkg.openedRec.Center.X - textSize.X / 2);
            text.position.Y = (int)(window.rec_bkg.openedRec.Center.Y - textSize.Y / 2);
        }

        public override void Update()
        {
            window.Update();
            if (Functions.Contains(window.rec_bkg.openedRec, Input.cursorPos_Screen.X, Input.cursorPos_Screen.Y))
            {
                window.rec_bkg.color = color_over;
                text.color = color_over_text;
            }
            else
            {
                window.rec_bkg.color = color_normal;
                text.color = color_normal_text;
            }
        }

        public override void Draw()
        {
            window.Draw();
            if (window.displayState == DisplayState.Opened)
            {
                Functions.Draw(text);
            }
        }
    }
}
