using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pop_Drop
{
    /// <summary>
    /// Moves between menus and the round: every screen there exits, and once they are gone the
    /// given screens are added. A slow load shows "Loading..." while it runs.
    /// </summary>
    class LoadingScreen : GameScreen
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;
        GameScreen[] screensToLoad;

        LoadingScreen(bool loadingIsSlow, GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }

        public static void Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer,
                                params GameScreen[] screensToLoad)
        {
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();
            screenManager.AddScreen(new LoadingScreen(loadingIsSlow, screensToLoad), controllingPlayer);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (otherScreensAreGone)
            {
                ScreenManager.RemoveScreen(this);
                foreach (GameScreen screen in screensToLoad)
                    ScreenManager.AddScreen(screen, ControllingPlayer);
                // Loading took real time that the new screens should not see as elapsed.
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        /// <summary>
        /// The others are seen gone here, so that "Loading..." is drawn once before a slow load
        /// holds up the next Update.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (ScreenState == ScreenState.Active && ScreenManager.GetScreens().Length == 1)
                otherScreensAreGone = true;
            if (loadingIsSlow)
            {
                SpriteFont font = ScreenManager.Font;
                const string message = "Loading...";
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - font.MeasureString(message)) / 2;
                ScreenManager.SpriteBatch.Begin();
                ScreenManager.SpriteBatch.DrawString(font, message, textPosition, Color.White * TransitionAlpha);
                ScreenManager.SpriteBatch.End();
            }
        }
    }
}
