using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pop_Drop
{
    /// <summary>
    /// Keeps the stack of screens: updates them top down, gives the topmost active screen the
    /// input, and draws them bottom up.
    /// </summary>
    class ScreenManager : DrawableGameComponent
    {
        List<GameScreen> screens = new List<GameScreen>();
        List<GameScreen> screensToUpdate = new List<GameScreen>();
        InputState input = new InputState();
        Texture2D blankTexture;
        bool isInitialized;

        public SpriteBatch SpriteBatch { get; private set; }

        /// <summary>
        /// The font that the menus and the message box share.
        /// </summary>
        public SpriteFont Font { get; private set; }

        public ScreenManager(Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Game.Content.Load<SpriteFont>("menufont");
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new[] { Color.White });
            foreach (GameScreen screen in screens)
                screen.LoadContent();
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
                screen.UnloadContent();
        }

        /// <summary>
        /// Reads the input once, then updates each screen from the top. The first active screen
        /// takes the input; a non-popup screen covers the ones under it.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            input.Update();
            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);
            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;
            while (screensToUpdate.Count > 0)
            {
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState != ScreenState.Hidden)
                    screen.Draw(gameTime);
            }
        }

        /// <summary>
        /// Puts a screen on top, taking input from controllingPlayer (null for any player).
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            if (isInitialized)
                screen.LoadContent();
            screens.Add(screen);
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
                screen.UnloadContent();
            screens.Remove(screen);
            screensToUpdate.Remove(screen);
        }

        /// <summary>
        /// A copy of the screens, bottom first, so that callers may add and remove while walking it.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        /// <summary>
        /// Draws black over the whole screen at the given opacity.
        /// </summary>
        public void FadeBackBufferToBlack(float alpha)
        {
            SpriteBatch.Begin();
            SpriteBatch.Draw(blankTexture, GraphicsDevice.Viewport.Bounds, Color.Black * alpha);
            SpriteBatch.End();
        }
    }
}
