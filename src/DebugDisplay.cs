/*
 * A debug panel that runs from x to the right edge of the game area and is 48 tall, opened on
 * creation. Callers fill stringBuilder, and Print copies its contents into the text drawn two
 * pixels in from the panel's corner.
 */
using System.Text;
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class DebugDisplay
    {
        public MenuRectangle menuRec;
        public ComponentText textComp;
        public StringBuilder stringBuilder = new StringBuilder();

        public DebugDisplay(int x, int y)
        {
            menuRec = new MenuRectangle(x, y, Data.GameWidth - x, 48, Data.Color_debugBkg);
            menuRec.Open();
            textComp = new ComponentText("", new Vector2(x + 2, y + 2), Data.Color_debugText);
        }

        public void Print()
        {
            textComp.text = stringBuilder.ToString();
        }
    }
}
