// Stand-in for UnityEngine.PlayerPrefs: int/string values by key, written through to the file
// PlayerPrefs.txt in Application.persistentDataPath (one "type<TAB>key<TAB>value" line each, \t \n \\ escaped).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_File;

        // read the file again on next use (EngineLoop.Reset)
        internal static void Forget() { s_File = null; s_Values.Clear(); }

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values()
        {
            string file = FilePath;
            if (file == s_File) return s_Values;
            s_File = file;
            s_Values.Clear();
            if (!File.Exists(file)) return s_Values;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]), v = Unescape(p[2]);
                if (p[0] == "i") s_Values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                else s_Values[key] = v;
            }
            return s_Values;
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else b.Append(c);
            }
            return b.ToString();
        }

        public static void Save()
        {
            StringBuilder b = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Values())
            {
                string type = kv.Value is int ? "i" : "s";
                string v = System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            File.WriteAllText(FilePath, b.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Each SetInt or SetString rewrites the whole file at once in this stub, unlike Unity,
        /// which keeps changes in memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { Values()[key] = value; Save(); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values().TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values().TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return Values().ContainsKey(key); }
        /// <summary>
        /// Removing a key also rewrites the file at once here, while Unity writes the deletion only
        /// on Save or quit.
        /// </summary>
        public static void DeleteKey(string key) { if (Values().Remove(key)) Save(); }
    }
}
