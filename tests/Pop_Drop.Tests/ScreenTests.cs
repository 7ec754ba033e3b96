/*
 * Exercises menus and the screen stack: the start-up screens, touch selection in the main menu,
 * the options toggles, and the loading screen's hand-over. Touch builds an InputState that holds
 * one pressed touch, and Entries reads the private entry list of any MenuScreen.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;
using static Pop_Drop.Tests.GameThread;

namespace Pop_Drop.Tests
{
    public class ScreenTests
    {
        internal static InputState Touch(Vector2 position)
        {
            // One touch with ID 1, in the Pressed state, at the given point.
            return new InputState { TouchState = new TouchCollection(new[] { new TouchLocation(1, TouchLocationState.Pressed, position) }) };
        }

        static List<MenuEntry> Entries(MenuScreen menu)
        {
            // menuEntries is declared on MenuScreen, and GetField on a subclass does not find a
            // base class's private field, so the lookup names that type.
            return (List<MenuEntry>)Field(menu, "menuEntries", typeof(MenuScreen)).GetValue(menu);
        }

        [Fact]
        public void GameStartsWithTheBackgroundUnderTheMainMenu()
        {
            Run((game, screenManager) =>
            {
                // The RunOneFrame call inside Run has already added these screens.
                GameScreen[] screens = screenManager.GetScreens();
                Assert.Equal(2, screens.Length);
                Assert.IsType<BackgroundScreen>(screens[0]);
                Assert.IsType<MainMenuScreen>(screens[1]);
            });
        }

        [Fact]
        public void TapOnAMenuEntrySelectsItAndATapBesideItNothing()
        {
            Run((game, screenManager) =>
            {
                MainMenuScreen menu = (MainMenuScreen)screenManager.GetScreens()[1];
                // At the height of the second entry but only 2 pixels from the left edge, the tap
                // selects nothing, so no screen is added.
                menu.HandleInput(Touch(new Vector2(2, Entries(menu)[1].Position.Y)));
                Assert.Equal(2, screenManager.GetScreens().Length);
                // 2 pixels right of the entry's position the tap selects it and opens the options
                // menu for the touching player.
                menu.HandleInput(Touch(Entries(menu)[1].Position + new Vector2(2, 0)));
                Assert.IsType<OptionsMenuScreen>(screenManager.GetScreens().Last());
                Assert.Equal(PlayerIndex.One, screenManager.GetScreens().Last().ControllingPlayer);
            });
        }

        [Fact]
        public void OptionsEntriesToggleTheSettingsTheyShow()
        {
            GameData.Data.Mode = 0;
            GameData.Data.Music = true;
            GameData.Data.Shake = false;
            // The entries are Mode, Music and Shake in that order, and selecting each one flips
            // its setting and its text.
            List<MenuEntry> entries = Entries(new OptionsMenuScreen());
            foreach (MenuEntry entry in entries)
                entry.OnSelectEntry(PlayerIndex.One);
            Assert.Equal(new[] { "Mode: Hard", "Music: off", "Shake: on" }, entries.Select(entry => entry.Text));
            Assert.Equal(1, GameData.Data.Mode);
            Assert.False(GameData.Data.Music);
            Assert.True(GameData.Data.Shake);
            // Mode alternates between 0 and 1, so a second select returns it to 0.
            entries[0].OnSelectEntry(PlayerIndex.One);
            Assert.Equal(0, GameData.Data.Mode);
        }

        [Fact]
        public void LoadingScreenReplacesTheScreensWithTheOnesGiven()
        {
            Run((game, screenManager) =>
            {
                GameScreen[] screens = { new BackgroundScreen(), new MainMenuScreen() };
                LoadingScreen.Load(screenManager, false, PlayerIndex.One, screens);
                Assert.IsType<LoadingScreen>(screenManager.GetScreens().Last());
                // Loading spans frames, so the loop stops once the stack is exactly the given
                // screens, or after 300 frames.
                for (int frame = 0; frame < 300 && !screenManager.GetScreens().SequenceEqual(screens); frame++)
                    game.RunOneFrame();
                Assert.Equal(screens, screenManager.GetScreens());
                // The player passed to Load becomes the controlling player of the new screens.
                Assert.Equal(PlayerIndex.One, screens[1].ControllingPlayer);
            });
        }
    }
}
