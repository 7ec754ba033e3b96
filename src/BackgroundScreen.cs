/*
 * Draws one texture stretched over the whole viewport as the bottom layer of the screen stack,
 * fading it in and out over half a second.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pop_Drop
{
    /// <summary>
    /// The picture under the menus. It stays drawn while menus cover it.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        Texture2D backgroundTexture;

        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            backgroundTexture = ScreenManager.Game.Content.Load<Texture2D>("Textures\\background");
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps the base transition moving toward
            // Active even with menus on top, so this screen never turns Hidden and the
            // ScreenManager keeps drawing it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            // TransitionAlpha scales the white tint, so the picture fades from invisible to full
            // strength during the 0.5 s transition.
            spriteBatch.Draw(backgroundTexture, ScreenManager.GraphicsDevice.Viewport.Bounds, Color.White * TransitionAlpha);
            spriteBatch.End();
        }
    }
}
