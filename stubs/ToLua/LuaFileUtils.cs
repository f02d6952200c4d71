// Stand-in for ToLua's LuaInterface.LuaFileUtils: where DoFile/require read Lua source. This one searches
// folders on disk ("folder/?.lua" patterns); LuaFramework.LuaLoader derives from it. Instance is the loader
// made last (or a plain one).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        protected static LuaFileUtils instance;

        public static LuaFileUtils Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LuaFileUtils();
                }
                return instance;
            }
        }

        protected List<string> searchPaths = new List<string>();

        public LuaFileUtils()
        {
            instance = this;
        }

        // a folder (searched as folder/?.lua) or a pattern with '?'
        public bool AddSearchPath(string path)
        {
            path = path.Replace('\\', '/');
            if (!path.Contains("?"))
            {
                path = path.TrimEnd('/') + "/?.lua";
            }
            if (searchPaths.Contains(path))
            {
                return false;
            }
            searchPaths.Add(path);
            return true;
        }

        // "Logic/Game" -> the full path of Logic/Game.lua on a search path, or null
        public virtual string FindFile(string fileName)
        {
            return FindOnSearchPaths(fileName);
        }

        public virtual byte[] ReadFile(string fileName)
        {
            string path = FindOnSearchPaths(fileName);
            return path != null ? File.ReadAllBytes(path) : null;
        }

        string FindOnSearchPaths(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            if (fileName.EndsWith(".lua"))
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }
            if (Path.IsPathRooted(fileName) && File.Exists(fileName + ".lua"))
            {
                return fileName + ".lua";
            }
            foreach (string pattern in searchPaths)
            {
                string path = pattern.Replace("?", fileName);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }

        // null: the search paths, one a line; a name: where that file is found
        public string getMessageOfLuaSearchPath(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            if (fileName == null)
            {
                sb.Append("lua search paths:");
                foreach (string path in SearchPathList())
                {
                    sb.Append('\n').Append(path);
                }
                return sb.ToString();
            }
            string found = FindFile(fileName);
            return found != null ? fileName + " -> " + found : fileName + " not found";
        }

        protected virtual List<string> SearchPathList()
        {
            return searchPaths;
        }
    }
}
