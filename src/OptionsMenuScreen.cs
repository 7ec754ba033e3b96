/*
 * Options menu with three toggle entries for the mode, music and vibration settings in
 * GameData.Data. Each handler flips its setting and then rewrites all three labels, so the text on
 * screen follows the stored values.
 */
namespace Pop_Drop
{
    /// <summary>
    /// Toggles the mode, music and vibration in GameData.Data; each entry shows its current value.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        MenuEntry modeMenuEntry = new MenuEntry(string.Empty);
        MenuEntry musicMenuEntry = new MenuEntry(string.Empty);
        MenuEntry shakeMenuEntry = new MenuEntry(string.Empty);

        public OptionsMenuScreen()
            : base("Options")
        {
            // The entries were created with empty text, so their labels are filled in here before
            // the entries are added.
            SetMenuEntryText();
            modeMenuEntry.Selected += ModeMenuEntrySelected;
            musicMenuEntry.Selected += MusicMenuEntrySelected;
            shakeMenuEntry.Selected += ShakeMenuEntrySelected;
            MenuEntries.Add(modeMenuEntry);
            MenuEntries.Add(musicMenuEntry);
            MenuEntries.Add(shakeMenuEntry);
        }

        void SetMenuEntryText()
        {
            modeMenuEntry.Text = "Mode: " + (GameData.Data.Mode == 0 ? "Easy" : "Hard");
            musicMenuEntry.Text = "Music: " + (GameData.Data.Music ? "on" : "off");
            shakeMenuEntry.Text = "Shake: " + (GameData.Data.Shake ? "on" : "off");
        }

        void ModeMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Only 0 counts as Easy. The label shows Hard for any other value, and selecting it
            // turns any non-zero value back into 0.
            GameData.Data.Mode = GameData.Data.Mode == 0 ? 1 : 0;
            SetMenuEntryText();
        }

        void MusicMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.Data.Music = !GameData.Data.Music;
            SetMenuEntryText();
        }

        void ShakeMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            GameData.Data.Shake = !GameData.Data.Shake;
            SetMenuEntryText();
        }
    }
}
