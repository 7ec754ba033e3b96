// Working replacement of the phone's settings store (System.IO.IsolatedStorage.IsolatedStorageSettings),
// which no package serves. Save writes each value with its type to a file in the user's isolated
// storage; ApplicationSettings reads that file back when first used.
using System.Collections.Generic;
using System.Globalization;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        const string FileName = "ApplicationSettings.txt";
        static IsolatedStorageSettings applicationSettings;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return applicationSettings ?? (applicationSettings = Load()); }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public ICollection<string> Keys
        {
            get { return values.Keys; }
        }

        /// <summary>
        /// One line a value: key, type name and value, separated by tabs.
        /// </summary>
        public void Save()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            using (StreamWriter writer = new StreamWriter(store.CreateFile(FileName)))
            {
                foreach (KeyValuePair<string, object> pair in values)
                    writer.WriteLine(pair.Key + "\t" + pair.Value.GetType().FullName + "\t" +
                                     Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
        }

        static IsolatedStorageSettings Load()
        {
            IsolatedStorageSettings settings = new IsolatedStorageSettings();
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (!store.FileExists(FileName))
                    return settings;
                using (StreamReader reader = new StreamReader(store.OpenFile(FileName, FileMode.Open)))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] parts = line.Split('\t');
                        settings.values[parts[0]] = Convert.ChangeType(parts[2], Type.GetType(parts[1]), CultureInfo.InvariantCulture);
                    }
                }
            }
            return settings;
        }
    }
}
