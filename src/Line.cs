/*
 * Links two cloth points and keeps the angle, length, rectangles and origin used to draw the link;
 * rec starts zero wide and one pixel tall.
 */
using Microsoft.Xna.Framework;

namespace BeautifulDemo
{
    public class Line
    {   // A link of cloth drawn from P2 towards P1.
        public PointMass P1;
        public PointMass P2;
        public float angle;
        public int length;
        public Rectangle rec = new Rectangle(0, 0, 0, 1);
        public Rectangle texRec = new Rectangle(0, 0, 1, 1);
        public Vector2 texOrigin = Vector2.Zero;

        public Line(PointMass p1, PointMass p2)
        {
            P1 = p1;
            P2 = p2;
        }
    }
}
