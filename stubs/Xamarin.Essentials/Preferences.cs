// Stand-in for Xamarin.Essentials' Preferences (the served package throws off a phone): string values kept in a JSON
// file in the app's data folder (Headless.DataFolder), read afresh on every call, so they survive a restart.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly object _lock = new object();

        private static string FilePath => Path.Combine(Headless.DataFolder, "preferences.json");

        public static bool ContainsKey(string key)
        {
            lock (_lock) return Load().ContainsKey(key);
        }

        public static string Get(string key, string defaultValue)
        {
            lock (_lock) return Load().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void Set(string key, string value)
        {
            lock (_lock)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
        }

        public static void Remove(string key)
        {
            lock (_lock)
            {
                var values = Load();
                if (values.Remove(key))
                {
                    Save(values);
                }
            }
        }

        private static Dictionary<string, string> Load()
        {
            if (!File.Exists(FilePath)) return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
        }

        private static void Save(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Headless.DataFolder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }
}
