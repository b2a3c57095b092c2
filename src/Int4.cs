/*
 * Four integers, X, Y, W and H, held as one value.
 */
namespace BeautifulDemo
{
    public struct Int4
    {
        public int X, Y, W, H;

        public Int4(int x, int y, int w, int h)
        {
            X = x;
            Y = y;
            W = w;
            H = h;
        }
    }
}
