// Stand-in for Unity's PlayerPrefs: saved ints and floats, kept in a text file that the host names,
// so progress outlives a run as on a phone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        private static string file;

        /// <summary>Every saved key and value, by key.</summary>
        public static IEnumerable<KeyValuePair<string, object>> Entries
        {
            get { return values; }
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        /// <summary>The saved int, or 0 when the key is missing or holds a float.</summary>
        public static int GetInt(string key)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key)
        {
            object v;
            return values.TryGetValue(key, out v) && v is float f ? f : 0;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>Reads the saved values from the file, which Save writes back; no file, no values.</summary>
        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] part = line.Split('\t');
                if (part.Length != 3)
                    continue;
                if (part[1] == "int")
                    values[part[0]] = int.Parse(part[2], CultureInfo.InvariantCulture);
                else
                    values[part[0]] = float.Parse(part[2], CultureInfo.InvariantCulture);
            }
        }

        public static void Save()
        {
            if (file == null)
                return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in values)
                lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }
    }
}
