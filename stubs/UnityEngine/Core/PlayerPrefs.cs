// Stand-in for UnityEngine.PlayerPrefs: kept in playerprefs.json under Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static Store Data
        {
            get
            {
                if (s_store == null)
                {
                    try
                    {
                        s_store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : null;
                    }
                    catch (JsonException e)
                    {
                        Debug.LogError("PlayerPrefs file unreadable: " + e.Message);
                    }
                    if (s_store == null) s_store = new Store();
                }
                return s_store;
            }
        }

        /// <summary>Drops the cache; the next call reads the file again.</summary>
        internal static void Reload() { s_store = null; }

        static void Remove(string key)
        {
            Data.Ints.Remove(key);
            Data.Floats.Remove(key);
            Data.Strings.Remove(key);
        }

        /// <summary>
        /// Each setter rewrites the whole file at once through Save; Unity keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Remove(key); Data.Ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Remove(key); Data.Floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); Data.Strings[key] = value ?? ""; Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Data.Ints.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            return Data.Floats.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Data.Strings.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key);
        }
        public static void DeleteKey(string key) { Remove(key); Save(); }
        public static void DeleteAll() { s_store = new Store(); Save(); }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }
    }
}
