/*
 * A pair of double-precision values, X and Y.
 */
namespace BeautifulDemo
{
    public struct Double2
    {
        public double X, Y;

        public Double2(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
