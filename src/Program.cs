/*
 * Creates a MenuGame, runs it, and disposes it once Run returns.
 */
namespace MetalRain
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (var game = new MenuGame())

                game.Run();
        }
    }
}
