namespace Core_Fighter
{
#if WINDOWS || LINUX
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
                if (game.buyGame)
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.game-studio.example/shop/") { UseShellExecute = true });
                }
            }
        }
    }
#endif
}
