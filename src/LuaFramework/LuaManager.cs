/*
 * Owns the Lua state and its loader. Awake builds both and binds the C# wraps. Start-up then adds
 * the downloaded lua folder as a search path, queues the hot-update asset bundles with ResManager,
 * marks bundles as done and starts the VM. InitStart runs these steps in that order; they are also
 * public so they can be called one by one. CallFunction is the route Util.CallMethod uses into
 * Lua, and after Close it returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// Lua 管理器: 创建 LuaState, 设置加载器, 注册 C# 绑定 (LuaBinder)。
    /// 启动分三步 (InitStartOfSynicStart / Mid / End), 中间可以加载热更 bundle。
    /// </summary>
    public class LuaManager : Manager {
        public static LuaManager instance;
        public bool loadBundleOver;

        private LuaState lua;
        private LuaLoader loader;

        void Awake() {
            instance = this;
            loader = new LuaLoader();
            lua = new LuaState();
            // Binding happens in Awake, before any start step, so the wraps are registered before
            // lua.Start runs.
            LuaBinder.Bind(lua);
        }

        public LuaState GetLuaState() {
            return lua;
        }

        public LuaLoader GetLuaLoader() {
            return loader;
        }

        public void InitStart() {
            InitStartOfSynicStart();
            InitBundlePackage();
            InitStartOfSynicMid();
            InitStartOfSynicEnd();
        }

        /// <summary>
        /// 第一步: Lua 搜索路径, 热更下来的 lua 目录优先于包内 Resources
        /// </summary>
        public void InitStartOfSynicStart() {
            // loadBundleOver is reset here and set to true only by InitStartOfSynicMid, so any
            // read between the two sees false.
            loadBundleOver = false;
            loader.AddSearchPath(Util.DataPath + "lua");
        }

        /// <summary>
        /// 热更包里的 bundle 放进 ResManager 的加载列表 (GameManager 随后逐个加载)
        /// </summary>
        public void InitBundlePackage() {
            // With no GameManager there is no hot-update file list, so no bundles are queued.
            if (GameManager.instance == null) {
                return;
            }
            FileCodeSystem files = GameManager.instance.hotUpdateFile.fileSystem;
            string ext = GzHotUpdateConst.FILE_UNITY3D_EXT;
            for (int i = 0; i < files.size(); i++) {
                string path = files.getFileCodeItemOfIndex(i).filePath;
                // Only list entries ending in the bundle extension are queued, with the extension
                // removed. If the extension is ".unity3d", "prefab/ui.unity3d" is queued as
                // "prefab/ui".
                if (path.EndsWith(ext)) {
                    ResManager.AddBundleOfAsync(path.Substring(0, path.Length - ext.Length));
                }
            }
        }

        /// <summary>
        /// 第二步: bundle 已加载完
        /// </summary>
        public void InitStartOfSynicMid() {
            loadBundleOver = true;
        }

        /// <summary>
        /// 第三步: 启动 Lua 虚拟机 (print/require)
        /// </summary>
        public void InitStartOfSynicEnd() {
            lua.Start();
            lua.CheckTop();
        }

        /// <summary>
        /// 通知 Lua 的 Main 模块释放
        /// </summary>
        public void CallMainDispose() {
            CallFunction("Main.Dispose");
        }

        public void DoFile(string filename) {
            lua.DoFile(filename);
        }

        public object[] CallFunction(string funcName, params object[] args) {
            // After Close, lua is null, so calls return null instead of throwing. A function name
            // that does not resolve also returns null.
            if (lua == null) {
                return null;
            }
            LuaFunction func = lua.GetFunction(funcName);
            if (func == null) {
                return null;
            }
            object[] result = func.Call(args);
            // The function reference is released right after the call, so each call looks the
            // function up again by name.
            func.Dispose();
            return result;
        }

        public void LuaGC() {
            lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
        }

        public void Close() {
            if (lua != null) {
                lua.Dispose();
                lua = null;
            }
            loader = null;
        }
    }
}
