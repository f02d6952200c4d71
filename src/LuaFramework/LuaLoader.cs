/*
 * Loads Lua source for the Lua state. It tries the base loader's search paths first and falls back
 * to TextAssets under Resources/Lua. ReadFile and FindFile both map a module name through
 * AssetPath, which adds ".lua" when it is missing. SearchPathList reports the Resources pattern
 * and any added bundle names after the base paths.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// Lua 文件加载器: 先找搜索路径(热更下来的 DataPath/lua), 再读包内 Resources/Lua。
    /// "Logic/Game" 对应 Resources/Lua/Logic/Game.lua.bytes (Resources.Load("Lua/Logic/Game.lua"))。
    /// </summary>
    public class LuaLoader : LuaFileUtils {
        public const string ResourcesFolder = "Lua/";

        private List<string> bundleNames = new List<string>();

        public LuaLoader() {
            // Each new loader replaces the static instance, so the one built last is the one
            // stored there.
            instance = this;
        }

        /// <summary>
        /// 添加打入Lua代码的AssetBundle
        /// </summary>
        public void AddBundle(string bundleName) {
            // Names are lowercased before the duplicate check, so "Lua" and "lua" count as one
            // bundle.
            bundleName = bundleName.ToLower();
            if (!bundleNames.Contains(bundleName)) {
                bundleNames.Add(bundleName);
            }
        }

        /// <summary>
        /// 读取Lua文件: 热更目录优先, 其次Resources
        /// </summary>
        public override byte[] ReadFile(string fileName) {
            byte[] bytes = base.ReadFile(fileName);
            if (bytes != null) {
                return bytes;
            }
            TextAsset asset = LoadAsset(fileName);
            return asset != null ? asset.bytes : null;
        }

        public override string FindFile(string fileName) {
            string path = base.FindFile(fileName);
            if (path != null) {
                return path;
            }
            // For "Logic/Game" the returned path is "Resources/Lua/Logic/Game.lua.bytes", while
            // the asset itself was loaded as "Lua/Logic/Game.lua".
            return LoadAsset(fileName) != null ? "Resources/" + AssetPath(fileName) + ".bytes" : null;
        }

        protected override List<string> SearchPathList() {
            List<string> list = new List<string>(searchPaths);
            list.Add("Resources/" + ResourcesFolder + "?.lua.bytes");
            for (int i = 0; i < bundleNames.Count; i++) {
                list.Add("bundle: " + bundleNames[i]);
            }
            return list;
        }

        static string AssetPath(string fileName) {
            // A name that already ends in ".lua" is not given a second suffix, so "Logic/Game" and
            // "Logic/Game.lua" load the same asset.
            if (!fileName.EndsWith(".lua")) {
                fileName += ".lua";
            }
            return ResourcesFolder + fileName;
        }

        static TextAsset LoadAsset(string fileName) {
            if (string.IsNullOrEmpty(fileName)) {
                return null;
            }
            return Resources.Load<TextAsset>(AssetPath(fileName));
        }
    }
}
