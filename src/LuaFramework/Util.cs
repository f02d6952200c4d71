using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// Static helpers for C# and Lua: conversions, paths, md5, child lookup, logging, loading from the
    /// resource manager's bundles and calling Lua functions.
    /// </summary>
    public class Util {
        /// <summary>
        /// Log and LogWarning print only while this is set; LogError always prints.
        /// </summary>
        public static bool PRINT_FLAG = false;
        /// <summary>
        /// Kept for the Lua side, which reads and sets it.
        /// </summary>
        public static bool PRINT_ALL_FLAG = false;

        public static int Int(object o) {
            return Convert.ToInt32(o);
        }

        public static float Float(object o) {
            return Convert.ToSingle(o);
        }

        public static long Long(object o) {
            return Convert.ToInt64(o);
        }

        public static float Random(float min, float max) {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        /// The part after the last '_', e.g. "player_1001" gives "1001".
        /// </summary>
        public static string Uid(string uid) {
            return uid.Substring(uid.LastIndexOf('_') + 1);
        }

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC.
        /// </summary>
        public static long GetTime() {
            return (DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / TimeSpan.TicksPerMillisecond;
        }

        public static GameObject Child(GameObject go, string subnode) {
            return Child(go.transform, subnode);
        }

        public static GameObject Child(Transform go, string subnode) {
            Transform tran = go.Find(subnode);
            if (tran == null) return null;
            return tran.gameObject;
        }

        /// <summary>
        /// A sibling: looked up under the parent.
        /// </summary>
        public static GameObject Peer(GameObject go, string subnode) {
            return Peer(go.transform, subnode);
        }

        public static GameObject Peer(Transform go, string subnode) {
            Transform tran = go.parent.Find(subnode);
            if (tran == null) return null;
            return tran.gameObject;
        }

        /// <summary>
        /// MD5 of the UTF-8 bytes, lowercase hex.
        /// </summary>
        public static string md5(string source) {
            return ToHex(MD5.HashData(Encoding.UTF8.GetBytes(source)));
        }

        /// <summary>
        /// MD5 of the file's bytes, lowercase hex.
        /// </summary>
        public static string md5file(string file) {
            return ToHex(MD5.HashData(File.ReadAllBytes(file)));
        }

        static string ToHex(byte[] hash) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++) {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }

        public static long GetFileSize(string file) {
            return new FileInfo(file).Length;
        }

        /// <summary>
        /// Destroys every child of go.
        /// </summary>
        public static void ClearChild(Transform go) {
            if (go == null) return;
            for (int i = go.childCount - 1; i >= 0; i--) {
                GameObject.Destroy(go.GetChild(i).gameObject);
            }
        }

        public static void ClearMemory() {
            GC.Collect();
            Resources.UnloadUnusedAssets();
            LuaManager mgr = AppFacade.Instance.GetManager<LuaManager>(ManagerName.Lua);
            if (mgr != null) {
                mgr.LuaGC();
            }
        }

        public static void UnloadUnusedAssets() {
            Resources.UnloadUnusedAssets();
        }

        public static bool IsIphone() {
            return Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// True in the Unity editor.
        /// </summary>
        public static bool IsUnity() {
            return Application.isEditor;
        }

        /// <summary>
        /// 可读写的数据目录: the game's folder under persistentDataPath, ending with '/'.
        /// </summary>
        public static string DataPath {
            get {
                return Application.persistentDataPath + "/" + AppConst.AppName.ToLower() + "/";
            }
        }

        /// <summary>
        /// 应用程序内容路径: the packaged StreamingAssets, ending with '/'. On Android the packaged files
        /// are read with WWW, so the path is a URL there.
        /// </summary>
        public static string AppContentPath() {
            string path = Application.streamingAssetsPath + "/";
            if (Application.platform == RuntimePlatform.Android) {
                path = "file://" + path;
            }
            return path;
        }

        /// <summary>
        /// A click on go calls the Lua function with go.
        /// </summary>
        public static void AddClick(GameObject go, object luafunc) {
            LuaFunction func = (LuaFunction)luafunc;
            UIEventListener.Get(go).onClick = delegate (GameObject o) {
                func.Call(o);
            };
        }

        public static void Log(string str) {
            if (PRINT_FLAG) {
                Debug.Log(str);
            }
        }

        public static void LogWarning(string str) {
            if (PRINT_FLAG) {
                Debug.LogWarning(str);
            }
        }

        public static void LogError(string str) {
            Debug.LogError(str);
        }

        /// <summary>
        /// Adds the component named assembly + "." + classname, e.g. ("LuaFramework", "WrapGrid").
        /// </summary>
        public static Component AddComponent(GameObject go, string assembly, string classname) {
            Type t = typeof(Util).Assembly.GetType(assembly + "." + classname);
            return go.AddComponent(t);
        }

        static ResourceManager ResManager {
            get { return AppFacade.Instance.GetManager<ResourceManager>(ManagerName.Resource); }
        }

        public static GameObject LoadPrefab(string name) {
            return ResManager.ReadPrefabFromBundle(name);
        }

        public static AudioClip LoadClip(string name) {
            return ResManager.ReadAudioClipFromBundle(name);
        }

        public static Texture LoadTexture(string name) {
            return ResManager.ReadTextureFromBundle(name);
        }

        public static Material LoadMaterial(string name) {
            return ResManager.ReadMaterialFromBundle(name);
        }

        public static UIAtlas LoadAtlas(string name) {
            return ResManager.ReadUIAtlasFromBundle(name);
        }

        /// <summary>
        /// Calls the Lua function module.func; null while there is no LuaManager.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args) {
            LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>(ManagerName.Lua);
            if (luaMgr == null) return null;
            return luaMgr.CallFunction(module + "." + func, args);
        }

        /// <summary>
        /// The runtime needs no checks outside the editor.
        /// </summary>
        public static bool CheckEnvironment() {
            return true;
        }
    }
}
