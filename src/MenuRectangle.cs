/*
 * Animates a rectangle's drawn part, rec, toward its full size, openedRec, about the same center.
 * Open and Close only change the state. Each Update then steps width and height by the speed,
 * clamps them, and switches to Opened or Closed at the end, so Update must run every frame for
 * anything to move.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class MenuRectangle
    {   // A rectangle that grows open from its center and shrinks closed again.
        public Rectangle rec;               // the part drawn now
        public Rectangle openedRec;         // the whole rectangle, once opened
        public Point size;
        public Color color;
        public int speedOpen = 10;          // pixels a frame
        public int speedClosed = 10;
        public DisplayState displayState = DisplayState.Closed;

        public MenuRectangle(int x, int y, int width, int height, Color Color)
        {
            openedRec = new Rectangle(x, y, width, height);
            size = new Point(width, height);
            rec = new Rectangle(openedRec.Center.X, openedRec.Center.Y, 0, 0);
            color = Color;
        }

        public void Open()
        {
            // An Opened rectangle keeps its state when Open is called again, and Close likewise
            // leaves a Closed one alone.
            if (displayState != DisplayState.Opened)
            {
                displayState = DisplayState.Opening;
            }
        }

        public void Close()
        {
            if (displayState != DisplayState.Closed)
            {
                displayState = DisplayState.Closing;
            }
        }

        public void Update()
        {
            // Width and height are copied from size every frame, so changing size resizes the
            // rectangle; openedRec's X and Y keep their constructed values.
            openedRec.Width = size.X;
            openedRec.Height = size.Y;

            if (displayState == DisplayState.Opening)
            {
                // Growth is clamped to the full size: a width of 25 at speed 10 goes 10, 20, 25,
                // and Opened is set only when both sides are full.
                rec.Width = MathHelper.Min(rec.Width + speedOpen, openedRec.Width);
                rec.Height = MathHelper.Min(rec.Height + speedOpen, openedRec.Height);
                if (rec.Width == openedRec.Width && rec.Height == openedRec.Height)
                {
                    displayState = DisplayState.Opened;
                }
            }
            else if (displayState == DisplayState.Opened)
            {
                rec.Width = openedRec.Width;
                rec.Height = openedRec.Height;
            }
            else if (displayState == DisplayState.Closing)
            {
                rec.Width = MathHelper.Max(rec.Width - speedClosed, 0);
                rec.Height = MathHelper.Max(rec.Height - speedClosed, 0);
                if (rec.Width == 0 && rec.Height == 0)
                {
                    displayState = DisplayState.Closed;
                }
            }

            // Recentered every frame so it grows and shrinks about the middle; center X 50 with
            // width 20 gives X 40.
            rec.X = openedRec.Center.X - rec.Width / 2;
            rec.Y = openedRec.Center.Y - rec.Height / 2;
        }
    }
}
