/*
 * Pairs a portrait ID with two lines of text; the constructor sets all three, replacing the
 * empty-string defaults.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BeautifulDemo
{
    public class DialogChunk
    {

        public PortraitID portraitID;
        public string text_line1 = "";
        public string text_line2 = "";

        public DialogChunk(PortraitID ID, string text1, string text2)
        {
            portraitID = ID;
            text_line1 = text1;
            text_line2 = text2;
        }


    }
}
