namespace BeautifulDemo
{
    public class AnimFrame
    {
        public byte X;
        public byte Y;
        public bool flipHori;
		
        public AnimFrame(byte x, byte y, bool Flip)
        {
            X = x;
            Y = y;
            flipHori = Flip;
        }
    }
}
