/*
 * Checks that GameData.Data survives a round trip through the settings store: it saves known
 * values, overwrites every field, reopens the store and expects the saved values back.
 */
using System.IO.IsolatedStorage;
using Pop_Drop.GameData;
using Xunit;

namespace Pop_Drop.Tests
{
    public class DataTests
    {
        [Fact]
        public void OpenReadsBackWhatSaveWrote()
        {
            Data.Easy_BestScore = 12;
            Data.Hard_BestScore = 34;
            Data.Mode = 1;
            Data.Music = false;
            Data.Shake = true;
            Data.Save(IsolatedStorageSettings.ApplicationSettings);
            // Each reset value differs from the saved one, so any field that Open fails to restore
            // breaks the assertion.
            Data.Easy_BestScore = Data.Hard_BestScore = Data.Mode = 0;
            Data.Music = true;
            Data.Shake = false;
            Data.Open(IsolatedStorageSettings.ApplicationSettings);
            Assert.Equal(new object[] { 12, 34, 1, false, true }, new object[] { Data.Easy_BestScore, Data.Hard_BestScore, Data.Mode, Data.Music, Data.Shake });
        }
    }
}
