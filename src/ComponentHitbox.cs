/*
 * Holds a box's position, size, offsets and an on or off flag.
 */
namespace BeautifulDemo
{
    public class ComponentHitbox
    {
        public float X;
        public float Y;
        public int Width;
        public int Height;
        public int offsetX;
        public int offsetY;
        public bool active = true;
    }
}
