// Stand-in for UnityEngine.Resources: loads from a folder on disk (Resources.RootPath; by default the first
// "Resources" folder found walking up from the program's folder). A path is given without extension, like Unity:
// "X.prefab" becomes a GameObject (PrefabLoader's plain format), any other file a TextAsset; art types (textures,
// audio, materials, atlases and other components asked for by type) are blank placeholders; a missing TextAsset or
// prefab is null. Loaded assets are cached per path and type until UnloadAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static string s_Root;
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static string RootPath
        {
            get
            {
                if (s_Root == null)
                {
                    for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "Resources"))) { s_Root = Path.Combine(d.FullName, "Resources"); break; }
                    if (s_Root == null) s_Root = Path.Combine(AppContext.BaseDirectory, "Resources");
                }
                return s_Root;
            }
            set { s_Root = value; s_Cache.Clear(); }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            string key = type.FullName + "|" + path;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached) return cached;
            Object result = LoadNew(path, type);
            if (result != null)
            {
                s_Cache[key] = result;
                s_Cache[result.GetType().FullName + "|" + path] = result;   // Load("X") and Load<GameObject>("X") give one object
            }
            return result;
        }

        static Object LoadNew(string path, Type type)
        {
            List<string> files = FindFiles(path);
            string prefabFile = files.Find(f => f.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase));
            string textFile = files.Find(f => !f.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase));
            bool prefab = prefabFile != null;
            string file = prefabFile ?? textFile;
            string name = Path.GetFileName(path);
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                if (prefab) return PrefabLoader.Load(file);
                if (file != null && type == typeof(Object)) return new TextAsset(name, File.ReadAllBytes(file));
                return null;
            }
            if (type == typeof(TextAsset))
                return textFile != null ? new TextAsset(name, File.ReadAllBytes(textFile)) : null;
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = prefab ? PrefabLoader.Load(file) : null;
                if (go != null) return go.GetComponent(type);
                go = new GameObject(name, true);
                return go.AddComponent(type);
            }
            // art: a blank placeholder of the asked type
            Object art = type == typeof(Texture) || type == typeof(Texture2D) ? new Texture2D(0, 0) : (Object)Activator.CreateInstance(type, true);
            art.name = name;
            return art;
        }

        // "a/b" -> Resources/a/b.<any extension> or Resources/a/b; exact names first, then names matched without case
        static List<string> FindFiles(string path)
        {
            List<string> result = new List<string>();
            string[] parts = path.Replace('\\', '/').Trim('/').Split('/');
            string dir = RootPath;
            for (int i = 0; i < parts.Length - 1 && dir != null; i++)
            {
                if (!Directory.Exists(dir)) return result;
                List<string> dirs = Match(Directory.GetDirectories(dir), parts[i], false);
                dir = dirs.Count > 0 ? dirs[0] : null;
            }
            if (dir == null || !Directory.Exists(dir)) return result;
            return Match(Directory.GetFiles(dir), parts[parts.Length - 1], true);
        }

        static List<string> Match(string[] entries, string name, bool anyExtension)
        {
            Array.Sort(entries, StringComparer.Ordinal);
            List<string> exact = new List<string>(), loose = new List<string>();
            foreach (string e in entries)
            {
                if (e.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                string n = Path.GetFileName(e);
                string bare = anyExtension ? Path.GetFileNameWithoutExtension(n) : n;
                if (bare == name || n == name) exact.Add(e);
                else if (string.Equals(bare, name, StringComparison.OrdinalIgnoreCase) || string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) loose.Add(e);
            }
            exact.AddRange(loose);
            return exact;
        }

        // drops the cache; nothing else holds memory in the stand-in
        public static AsyncOperation UnloadUnusedAssets()
        {
            s_Cache.Clear();
            return new AsyncOperation { isDone = true };
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> p in new List<KeyValuePair<string, Object>>(s_Cache))
                if ((object)p.Value == assetToUnload) s_Cache.Remove(p.Key);
        }
    }
}
