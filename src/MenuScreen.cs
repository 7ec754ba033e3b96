/*
 * Base class for menus. Each frame it lays its entries out in a centred column, draws them under a
 * scaled grey title, and turns a fresh touch inside an entry's box into that entry's selection.
 * Subclasses fill MenuEntries and may override OnCancel, which by default fades the screen off.
 * The ScreenManager calls Update before HandleInput, so entry positions are already set when
 * touches are hit-tested.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Pop_Drop
{
    /// <summary>
    /// A title over a column of centred entries. A touch on an entry selects it; Back cancels.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        List<MenuEntry> menuEntries = new List<MenuEntry>();
        string menuTitle;

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// The phone has one player, so a touch selects for PlayerIndex.One.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            foreach (TouchLocation touch in input.TouchState)
            {
                // Only the first frame of a touch counts, so holding or dragging a finger does not
                // select again.
                if (touch.State != TouchLocationState.Pressed)
                    continue;
                foreach (MenuEntry entry in menuEntries)
                {
                    // Position marks the left end of the text's vertical centre.
                    Rectangle bounds = new Rectangle((int)entry.Position.X, (int)entry.Position.Y - entry.GetHeight(this) / 2,
                                                     entry.GetWidth(this), entry.GetHeight(this));
                    if (bounds.Contains(touch.Position))
                    {
                        entry.OnSelectEntry(PlayerIndex.One);
                        // The method returns after the first hit, so one touch selects at most one
                        // entry and the cancel check is skipped for that frame.
                        return;
                    }
                }
            }
            PlayerIndex playerIndex;
            if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
                OnCancel(playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Lays the entries out centred under the title, one line and a gap apart.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            float y = 250;
            foreach (MenuEntry entry in menuEntries)
            {
                // This centres the entry horizontally. On the 480-wide screen, an entry 200 pixels
                // wide starts at x = 240 - 100 = 140.
                entry.Position = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - entry.GetWidth(this) / 2, y);
                entry.Update(this, false, gameTime);
                // The next row is one entry height plus 40 pixels lower. With 30-pixel entries,
                // the rows sit at y = 250, 320 and 390.
                y += entry.GetHeight(this) + 40;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            spriteBatch.Begin();
            foreach (MenuEntry entry in menuEntries)
                entry.Draw(this, false, gameTime);
            Vector2 titlePosition = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, 120);
            // The origin is half the measured text size, which centres the title on (width / 2,
            // 120). The 1.25 scale is applied about that origin, so the title stays centred.
            spriteBatch.DrawString(font, menuTitle, titlePosition, new Color(192, 192, 192) * TransitionAlpha, 0,
                                   font.MeasureString(menuTitle) / 2, 1.25f, SpriteEffects.None, 0);
            spriteBatch.End();
        }
    }
}
