using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;

namespace Pop_Drop
{
    /// <summary>
    /// Starts the game on a 480x800 portrait screen with the background and the main menu. The
    /// settings are read at the start and written at the exit.
    /// </summary>
    class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 800;
            Content.RootDirectory = "Content";
            GameData.Data.Open(IsolatedStorageSettings.ApplicationSettings);
            screenManager = new ScreenManager(this);
            Components.Add(screenManager);
            screenManager.AddScreen(new BackgroundScreen(), null);
            screenManager.AddScreen(new MainMenuScreen(), null);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            GameData.Data.Save(IsolatedStorageSettings.ApplicationSettings);
            base.OnExiting(sender, args);
        }
    }
}
