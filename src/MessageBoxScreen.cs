using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Pop_Drop
{
    /// <summary>
    /// Popup that shows a single line of text and returns to the main menu on accept or cancel.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        #region Fields

        string message;
        Texture2D gradientTexture;

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        #endregion

        #region Initialization


        /// <summary>
        /// Shows message with no usage text.
        /// </summary>
        public MessageBoxScreen(string message)
            : this(message, String.Empty)
        { }


        public MessageBoxScreen(string message, String usageText)
        {
            // The two strings are joined with nothing between them, so any spacing must be in
            // usageText itself.
            this.message = message+usageText;

            // As a popup, the screens beneath keep drawing behind this one.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }


        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;

            // Loaded through the game's shared ContentManager rather than a screen-owned one, so
            // it is not unloaded with this screen.
            gradientTexture = content.Load<Texture2D>("Textures\\gradient");
        }


        #endregion

        #region Update and Draw


        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // We pass in our ControllingPlayer, which may either be null (to
            // accept input from any player) or a specific index. If we pass a null
            // controlling player, the InputState helper returns to us which player
            // actually provided the input. We pass that through to our Accepted and
            // Cancelled events, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then return to the main menu.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                // Accept and cancel both reload the background and main menu. The events fire
                // first, while this screen still exists.
                LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                                       new BackgroundScreen(),
                                       new MainMenuScreen());
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the cancelled event, then return to the main menu.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                                       new BackgroundScreen(),
                                       new MainMenuScreen());
            }
        }


        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Darkens the screens behind to at most two-thirds black as the popup fades in.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2f / 3f);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // The panel extends 32 px past the text on each side and 16 px above and below. For
            // 200x40 text the panel is 264x72.
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - 32,
                                                          (int)textPosition.Y - 16,
                                                          (int)textSize.X + 64,
                                                          (int)textSize.Y + 32);

            // Scaling white by the alpha fades the panel and text together during transitions.
            Color color = Color.White * TransitionAlpha;

            spriteBatch.Begin();

            spriteBatch.Draw(gradientTexture, backgroundRectangle, color);

            spriteBatch.DrawString(font, message, textPosition, color);

            spriteBatch.End();

        }
        #endregion
    }
}
