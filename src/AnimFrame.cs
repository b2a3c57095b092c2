/*
 * Stores a byte column, a byte row and a horizontal flip flag, all public fields set by the
 * constructor.
 */
namespace BeautifulDemo
{
    public class AnimFrame
    {
        public byte X;
        public byte Y;
        public bool flipHori;
		
        public AnimFrame(byte column, byte row, bool flipped)
        {
            X = column;
            Y = row;
            flipHori = flipped;
        }
    }
}
