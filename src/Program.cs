namespace Pop_Drop
{
    static class Program
    {
        /// <summary>
        /// The desktop start: a mouse and the Escape key stand in for the phone's touch screen
        /// and Back key.
        /// </summary>
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Components.Add(new PhoneInput(game));
                game.Run();
            }
        }
    }
}
