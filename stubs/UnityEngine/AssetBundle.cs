// Stand-in for UnityEngine.AssetBundle (and AssetBundleManifest, AssetBundleCreateRequest, AsyncOperation, Hash128):
// bundles are not read; a bundle file that exists gives a blank bundle whose assets are blank placeholders.
using System;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            AssetBundle b = new AssetBundle();
            b.name = Path.GetFileName(path);
            return b;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest(LoadFromFile(path)); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        /// <summary>
        /// Unlike Unity, which returns the asset stored in the bundle, this stub returns a new
        /// blank object of the requested type for any name, and null when the type is Object.
        /// </summary>
        public Object LoadAsset(string name, Type type)
        {
            Object asset;
            if (name == "AssetBundleManifest") asset = new AssetBundleManifest();
            else if (type == typeof(GameObject)) asset = new GameObject(name, true);
            else if (type == typeof(Texture) || type == typeof(Texture2D)) asset = new Texture2D(0, 0);
            else if (type == typeof(Object)) return null;
            else asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles() { return new string[0]; }
        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
        public Hash128 GetAssetBundleHash(string assetBundleName) { return new Hash128(); }
    }

    public struct Hash128
    {
        public override string ToString() { return "00000000000000000000000000000000"; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly AssetBundle m_Bundle;
        internal AssetBundleCreateRequest(AssetBundle bundle) { m_Bundle = bundle; isDone = true; }
        public AssetBundle assetBundle { get { return m_Bundle; } }
    }
}
