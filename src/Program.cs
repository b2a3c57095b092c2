/*
 * Entry point: runs the game and disposes of it when Run returns.
 */
namespace BeautifulDemo
{
    public static class Program
    {
        public static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
