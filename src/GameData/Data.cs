/*
 * Keeps the player's best scores, difficulty and sound and vibration switches in static fields,
 * and copies them to and from isolated storage settings. Save writes all five values under fixed
 * keys and then commits them. Open reads back only the keys it finds, so a missing key leaves its
 * field at its current value.
 */
using System.IO.IsolatedStorage;
namespace Pop_Drop.GameData
{
    class Data
    {
        public static int Easy_BestScore=0;
        public static int Hard_BestScore=0;
        public static int Mode = 0;
        public static bool Music = true;
        public static bool Shake = true;

        public static void Save(IsolatedStorageSettings settings)
        {
            settings["Easy_BestScore"] = Easy_BestScore;
            settings["Hard_BestScore"] = Hard_BestScore;
            settings["Mode"] = Mode;
            settings["Music"] = Music;
            settings["Shake"] = Shake;
            settings.Save();

        }

        public static void Open(IsolatedStorageSettings settings)
        {
            foreach (string key in settings.Keys)
            {
                // Each cast expects the type Save stored under that key: ints for the scores and
                // Mode, bools for the two switches.
                if (key == "Easy_BestScore") Easy_BestScore = (int)settings[key];
                else if (key == "Hard_BestScore")
                {
                    Hard_BestScore = (int)settings[key];
                }
                else if (key == "Music")
                {
                    Music = (bool)settings[key];
                }
                else if (key == "Shake")
                {
                    Shake = (bool)settings[key];
                }
                else if (key == "Mode")
                {
                    Mode = (int)settings[key];
                }
            }
        }
    }
}
