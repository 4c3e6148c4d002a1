// Stand-in of the Unity engine (UnityEngine): PlayerPrefs, kept in the file PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> read()
        {
            return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }

        static void set(string key, string value)
        {
            Dictionary<string, string> prefs = read();
            prefs[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(prefs));
        }

        public static bool HasKey(string key) { return read().ContainsKey(key); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return read().TryGetValue(key, out v) ? v : defaultValue;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int i;
            // Unity's GetInt gives the default for a key stored with SetString, while here any
            // stored string that parses as an integer is returned as one.
            return int.TryParse(GetString(key, null), out i) ? i : defaultValue;
        }

        public static void SetString(string key, string value) { set(key, value); }

        public static void SetInt(string key, int value) { set(key, value.ToString()); }

        // every Set already writes the file
        public static void Save() { }
    }
}
