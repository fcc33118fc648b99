// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in the file <persistentDataPath>/PlayerPrefs.json (read on first use, written by Save and on Quit).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // value is stored with a type tag ("i", "f", "s") so a Get of another type answers the default, as in Unity
        static Dictionary<string, string[]> s_prefs;
        static readonly object s_lock = new object();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string[]> Prefs
        {
            get
            {
                if (s_prefs != null) return s_prefs;
                try { s_prefs = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)); }
                catch (IOException) { }
                catch (JsonException) { }
                return s_prefs ??= new Dictionary<string, string[]>();
            }
        }

        /// <summary>
        /// Any thread may read or write here under the lock; Unity allows PlayerPrefs calls only
        /// from the main thread.
        /// </summary>
        static string Get(string key, string type)
        {
            lock (s_lock) return Prefs.TryGetValue(key, out var v) && v[0] == type ? v[1] : null;
        }

        static void Set(string key, string type, string value)
        {
            lock (s_lock) Prefs[key] = new[] { type, value };
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, "i") is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, "f") is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, "s") ?? defaultValue;

        public static void SetInt(string key, int value) => Set(key, "i", value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s", value);

        public static void DeleteKey(string key) { lock (s_lock) Prefs.Remove(key); }

        public static void Save()
        {
            lock (s_lock) File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }
    }
}
