/*
 * Loads asset bundles from disk into a name-keyed map, looks assets up by name across every loaded
 * bundle, and prepares bundle files on disk for a hot update. Bundles arrive in three ways:
 * synchronously through AddBundle, by coroutine through CoAddBundle, or in batches queued with
 * AddBundleOfAsync and started by loadAllBundle. For batches, loadBundleCallBack records each
 * finished name, and isInitOver checks that record. The coroutine methods copy packaged release
 * files from the app content path into Util.DataPath and convert downloaded .gzip files into
 * bundle files, saving per-file state through GameManager.instance.hotUpdateFile after each file.
 * OnDestroy unloads every bundle in the map.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

namespace LuaFramework {
    public class ResourceManager : Manager {
        /// <summary>
        /// Only OnDestroy touches this field, unloading it when it is set.
        /// </summary>
        private AssetBundle shared;
        /// <summary>
        /// Lowercased bundle names queued by AddBundleOfAsync; loadAllBundle starts one load for
        /// each entry.
        /// </summary>
        public List<string> needLoadBundleName = new List<string>();
        /// <summary>
        /// Incremented for every async load started by loadBundleOfAsync or
        /// loadBundleOfLocalResAsync.
        /// </summary>
        public int asyncIndex = 0;
		/// <summary>
		/// Names of bundles whose async load finished, in the form prefab/&lt;name&gt; without the
		/// .unity3d extension, as written by loadBundleCallBack and searched by isInitOver.
		/// </summary>
		public List<string> loadBundle = new List<string>();
        /// <summary>
        /// Loaded bundles keyed by bundle name with the "prefab/" part removed; values may be null
        /// after a failed AddBundle, so every reader skips null entries.
        /// </summary>
        protected Dictionary<string, AssetBundle> bundleMap = new Dictionary<string, AssetBundle>();
		/// <summary>
		/// Turns on the extra path and result logging in LoadBundle, AddBundle, CoAddOneBundle and
		/// getAddBundlePath.
		/// </summary>
		public static bool PRINT_FLAG = false;
		/// <summary>
		/// Returns the live map rather than a copy, so changes made by the caller affect later
		/// lookups and OnDestroy.
		/// </summary>
		public Dictionary<string, AssetBundle> getBundleMap() {
			return this.bundleMap;
		}
        /// <summary>
        /// Runs the callback at once when one is given; no loading happens here.
        /// </summary>
        public void initialize(Action func) {
            if (func != null)
                func();
        }
		/// <summary>
		/// For name "prefab/UI" the path is Util.DataPath + "prefab/ui.unity3d". When
		/// AppConst.UpdateMode is off and the app runs in the Windows or macOS editor or as an iOS
		/// player, Util.AppContentPath() replaces Util.DataPath. Returns null when
		/// AssetBundle.LoadFromFile fails.
		/// </summary>
		public AssetBundle LoadBundle(string name) {
			string tpath = Util.DataPath + name.ToLower() + ".unity3d";
			if(!AppConst.UpdateMode) {
				if(Application.platform == RuntimePlatform.WindowsEditor 
					|| Application.platform == RuntimePlatform.OSXEditor 
					|| Application.platform == RuntimePlatform.IPhonePlayer)
				{
					 tpath = Util.AppContentPath() + name.ToLower() + ".unity3d";
				}
			}
			if(PRINT_FLAG){
				Debug.LogError("LoadBundle ----->> "+ tpath);
			}
			AssetBundle abdle = AssetBundle.LoadFromFile(tpath);
			if(PRINT_FLAG){
				Debug.LogWarning("bundle == null: " + (abdle == null));
			}
			if(abdle != null)
			{
				if(PRINT_FLAG) { Debug.LogWarning("   bundle.name:" + abdle.name); }
			}else {
				if(PRINT_FLAG){
					Debug.LogError("LoadBundle ----->> "+ tpath);
				}
			}
			return abdle;
		}
		/// <summary>
		/// Strips any folder part, so "ui/panel/Login" searches for "Login". Each non-null bundle
		/// in the map is asked for a GameObject of that name, and the first hit is returned, or
		/// null if none matches. Dictionary enumeration order is not defined, so when several
		/// bundles share an asset name, which one wins is not fixed.
		/// </summary>
		public GameObject ReadPrefabFromBundle(string name) {
			string[] sp = name.Split('/');
			string tname = sp[sp.Length-1];
			GameObject pf = null;
			foreach(KeyValuePair<string, AssetBundle> kv in this.bundleMap) {
				if(kv.Value != null) {
					pf = kv.Value.LoadAsset(tname, typeof(GameObject)) as GameObject;
					// Unity's bool conversion treats a null or destroyed object as false, so a
					// miss moves on to the next bundle.
					if(pf) {
						return pf;
					}
				}
			}
			return pf;
		}
		
		/// <summary>
		/// Same last-segment search as ReadPrefabFromBundle, restricted to Texture assets.
		/// </summary>
		public Texture ReadTextureFromBundle(string name) {
			string[] sp = name.Split('/');
			string tname = sp[sp.Length-1];
			Texture pf = null;
			foreach(KeyValuePair<string, AssetBundle> kv in this.bundleMap) {
				if(kv.Value != null) {
					pf = kv.Value.LoadAsset(tname, typeof(Texture)) as Texture;
					if(pf) {
						return pf;
					}
				}
			}
			return pf;
		}
		/// <summary>
		/// Same last-segment search, restricted to AudioClip assets.
		/// </summary>
		public AudioClip ReadAudioClipFromBundle(string name) {
			string[] sp = name.Split('/');
			string tname = sp[sp.Length-1];
			AudioClip pf = null;
			foreach(KeyValuePair<string, AssetBundle> kv in this.bundleMap) {
				if(kv.Value != null) {
					pf = kv.Value.LoadAsset(tname, typeof(AudioClip)) as AudioClip;
					if(pf) {
						return pf;
					}
				}
			}
			return pf;
		}
		/// <summary>
		/// Same last-segment search, restricted to Material assets.
		/// </summary>
		public Material ReadMaterialFromBundle(string name) {
			string[] sp = name.Split('/');
			string tname = sp[sp.Length-1];
			Material pf = null;
			foreach(KeyValuePair<string, AssetBundle> kv in this.bundleMap) {
				if(kv.Value != null) {
					pf = kv.Value.LoadAsset(tname, typeof(Material)) as Material;
					if(pf) {
						return pf;
					}
				}
			}
			return pf;
		}
		/// <summary>
		/// Finds a GameObject by last path segment and returns its UIAtlas component. The search
		/// ends at the first GameObject found, so if that object has no UIAtlas the result is null
		/// even when another bundle holds a matching atlas.
		/// </summary>
		public UIAtlas ReadUIAtlasFromBundle(string name) {
			string[] sp = name.Split('/');
			string tname = sp[sp.Length-1];
			GameObject pf = null;
			foreach(KeyValuePair<string, AssetBundle> kv in this.bundleMap) {
				if(kv.Value != null) {
					pf = kv.Value.LoadAsset(tname, typeof(GameObject)) as GameObject;
					if(pf) {
						return pf.GetComponent<UIAtlas>() ;
					}
				}
			}
			UIAtlas ret = null;
			return ret;
		}
		
		/// <summary>
		/// Loads synchronously and stores the result, null included, under the name with "prefab/"
		/// removed: AddBundle("prefab/UI") opens prefab/ui.unity3d and stores it under "UI". A
		/// repeated name replaces the map entry without unloading the bundle held there before.
		/// </summary>
		public void AddBundle(string bundleName) {
			if(PRINT_FLAG){
				Debug.LogError("AddBundle ----->> "+ bundleName);
			}
			this.bundleMap[bundleName.Replace("prefab/",string.Empty)] =  LoadBundle(bundleName);
		}
		/// <summary>
		/// Starts CoAddOneBundle and returns at once; the map entry appears only after the request
		/// completes, so a lookup made right away can miss it.
		/// </summary>
		public void CoAddBundle(string bundleName) {
			StartCoroutine(CoAddOneBundle(bundleName));
		}
		IEnumerator CoAddOneBundle(string bundleName) {
			// Always reads from Util.AppContentPath(), whatever AppConst.UpdateMode is, and
			// lowercases only the URL, so the map key keeps the caller's casing.
			string url = Util.AppContentPath() + bundleName.ToLower() + ".unity3d";
			if(PRINT_FLAG){
				Debug.LogError("CoAddOneBundle ----->> " + "bundleName:" + bundleName + "  url:" +url);
			}
			WWW www = new WWW(url);
			yield return www;
			// On error the failure is logged and nothing is stored, so later lookups simply skip
			// this bundle.
			if(www.error == null) {
				if(www.isDone) {
					AssetBundle bundle = www.assetBundle;
					this.bundleMap[bundleName.Replace("prefab/",string.Empty)] = bundle;
				}
				yield return 0;
			}else {
				Debug.LogError(string.Format("Read {0} failed: {1}", url, www.error));
				yield break;
			}
		}
        /// <summary>
        /// Unload(true) also destroys the objects already loaded from each bundle, so nothing
        /// obtained through the Read methods stays valid afterwards.
        /// </summary>
        void OnDestroy() {
            foreach (KeyValuePair<string, AssetBundle> kv in bundleMap) {
				Debug.Log("destroy: " + kv.Key);
                if (kv.Value != null) {
                    kv.Value.Unload(true);
                }
            }
            if (shared != null) {
                shared.Unload(true);
            }
            Debug.Log("~ResourceManager was destroy!");
        }
		
		/// <summary>
		/// Makes TestManifest run at most once per instance.
		/// </summary>
		private bool bFirst = true;
		/// <summary>
		/// Loads the manifest bundle prefab/prefab, which has no .unity3d extension, from
		/// Util.AppContentPath() whenever AppConst.UpdateMode is off, on any platform. It logs each
		/// listed bundle's name, dependency count and hash.
		/// </summary>
		private void TestManifest() {
			if(this.bFirst) {
				this.bFirst = false;
				string tpath = Util.DataPath + "prefab/prefab";
				if(!AppConst.UpdateMode) {
					tpath = Util.AppContentPath() + "prefab/prefab";
				}
				AssetBundle abdle = AssetBundle.LoadFromFile(tpath);
				Debug.LogWarning("ab == null: " + (abdle == null) + "   bundle.name:" + (abdle != null ? abdle.name : string.Empty));
				if(abdle != null) {
					AssetBundleManifest abm = abdle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
					string[] abs = abm.GetAllAssetBundles();
					for(int i = 0; i < abs.Length; ++i) {
						Debug.LogWarning(i + " : "+ abs[i]);
						string[] dps = abm.GetAllDependencies(abs[i]);
						Debug.LogWarning("dps.Length:" + dps.Length);
						Hash128 hash = abm.GetAssetBundleHash(abs[i]);
						Debug.LogWarning("hash128:" + hash);
					}
					Debug.LogError("abm == null:" + (abm == null));
				}
			}
			
		}
		/// <summary>
		/// Only queues the lowercased name; nothing loads until loadAllBundle runs.
		/// </summary>
		public void AddBundleOfAsync(string bundleName) {
			this.needLoadBundleName.Add(bundleName.ToLower ());
		}
		/// <summary>
		/// Resolves the path through getAddBundlePath and starts the load coroutine; completion is
		/// reported to loadBundleCallBack, not to the caller.
		/// </summary>
		public void loadBundleOfAsync(string path) {
			this.asyncIndex ++;
			path = this.getAddBundlePath (path);
			StartCoroutine (this.LoadSyncCoroutine (path, this.loadBundleCallBack));
		}
		/// <summary>
		/// Loads with AssetBundle.LoadFromFileAsync, waits for the request, then passes its
		/// assetBundle (null when loading failed) to callBack.
		/// </summary>
		public IEnumerator LoadSyncCoroutine(string path,Action<AssetBundle> callBack) {
			AssetBundleCreateRequest abcr = AssetBundle.LoadFromFileAsync (path);
			yield return abcr;
			callBack (abcr.assetBundle);
		}
		/// <summary>
		/// Null bundles are logged and dropped, so their names never reach loadBundle and
		/// isInitOver keeps returning false for them.
		/// </summary>
		public void loadBundleCallBack(AssetBundle abItem) {
			if (abItem == null) {
				Debug.LogError ("bundle为空");
				return;
			}
			// Stores the bundle under its own name minus "prefab/", then records "prefab/" plus
			// that name minus ".unity3d". A bundle named prefab/ui.unity3d becomes map key
			// "ui.unity3d" and loadBundle entry "prefab/ui".
			this.bundleMap [abItem.name.Replace ("prefab/", string.Empty)] = abItem;
			string abName = "prefab/"+abItem.name.Replace ("prefab/", string.Empty);
			abName = abName.Replace(".unity3d",string.Empty);
			this.loadBundle.Add (abName);
            // Advances the hot-update progress by one item for each finished bundle.
            HotUpdateUIEvent.UpdateTotalBytesReceived(1);
		}
		/// <summary>
		/// Returns the same path LoadBundle would open, without loading anything.
		/// </summary>
		public string getAddBundlePath(string name) {
			string tpath = Util.DataPath + name.ToLower() + ".unity3d";
			if(!AppConst.UpdateMode) {
				if(Application.platform == RuntimePlatform.WindowsEditor 
				   || Application.platform == RuntimePlatform.OSXEditor 
				   || Application.platform == RuntimePlatform.IPhonePlayer)
				{
					tpath = Util.AppContentPath() + name.ToLower() + ".unity3d";
				}
			}
			if(PRINT_FLAG){
				Debug.LogError("LoadBundle ----->> "+ tpath);
			}
			return tpath;
		}
		/// <summary>
		/// Starts every queued load in the same call; they finish in any order, so callers check
		/// isInitOver for each name rather than waiting on the batch.
		/// </summary>
		public void loadAllBundle() {
			for (int i = 0; i < this.needLoadBundleName.Count; ++i) {
				this.loadBundleOfAsync (this.needLoadBundleName[i]);
			}
		}
		/// <summary>
		/// Linear scan; path must match the loadBundle form exactly, such as "prefab/ui", case
		/// included.
		/// </summary>
		public bool isInitOver(string path) {
			for (int i = 0; i < this.loadBundle.Count; ++i) {
				if (this.loadBundle [i] == path) {
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// Two passes share one progress tip sized by totalCount. When
        /// GameManager.instance.needRelease is set, release items are first copied from the app
        /// content path into Util.DataPath; then every downloaded file is converted in place. State
        /// is saved after each file, and one frame is yielded between files so the UI can update.
        /// func runs at the end even when there was nothing to do.
        /// </summary>
        private IEnumerator newReZipAndRelease(Action func)
        {
            float beginTime = Time.time;
            const string fileExt = ".gzip";
            string dataPath = Util.DataPath;
            List<FileCodeItem> localFileList = new List<FileCodeItem>();
            var localFcs = GameManager.instance.hotUpdateFile.fileSystem;

            localFileList = localFcs.getFileCodeItemOfSta("FILE_TYPE_RELEASE", null);

            List<string> fileList = new List<string>();
            var fcs = GameManager.instance.hotUpdateFile.fileSystem;
            for (int i = 0; i < fcs.size(); ++i)
            {
                var fci = fcs.getFileCodeItemOfIndex(i);
                if (fci.isDownLoadSta())
                {
                    string fileName = fci.getLocalDownLoadBundlePath();
                    fileList.Add(fileName);
                }
            }
            int totalCount = 0;
            // Release items count toward the tip total only when the pass below will process them.
            if (GameManager.instance.needRelease)
            {
                totalCount = fileList.Count + localFileList.Count;
            }
            else
            {
                totalCount = fileList.Count;
            }
            if (totalCount > 0)
            {

                HotUpdateUIEvent.OpenTipOfReZip(totalCount);
                yield return new WaitForEndOfFrame();

                // One event id is sent before processing and another after it; neither is sent
                // when there are no files.
                int evid = 1004;
                GzTK.EventHotUpdate(evid.ToString(), "开始解压缩", string.Empty);

                byte[] data = null;
                string startpath = string.Empty;


                startpath = Util.AppContentPath();


                bool getDataError = false;
                if (GameManager.instance.needRelease)
                {
                    for (int index = 0; index < localFileList.Count; ++index)
                    {

                        getDataError = false;

                        var fci = localFileList[index];

                        string fileName = fci.filePath;
                        // Source and target share the item's relative path: "prefab/ui.unity3d" is
                        // read from Util.AppContentPath() and written under Util.DataPath. With
                        // RUN_BUNDLE_ZIP set, ".gzip" is appended to the source path.
                        string inFilePath = startpath + fci.filePath;
                        string outFilePath = dataPath + fci.filePath;
                        if (GzHotUpdateConst.RUN_BUNDLE_ZIP)
                        {
                            inFilePath = inFilePath + fileExt;
                        }

                        System.IO.FileInfo fi = new System.IO.FileInfo(outFilePath);
                        if (!fi.Directory.Exists)
                        {
                            fi.Directory.Create();
                        }
                        // The old target is deleted before the source is read, so a failed read
                        // leaves no file there and the item is flagged for download instead.
                        if (fi.Exists)
                        {
                            fi.Delete();
                        }

                        // On Android the app content path lies inside the APK, which File APIs
                        // cannot read, so WWW is used; other platforms read the file directly.
                        if (Application.platform == RuntimePlatform.Android)
                        {
                            WWW www = new WWW(inFilePath);
                            yield return www;
                            if (www.error == null)
                            {
                                if (www.isDone)
                                {
                                    data = www.bytes;

                                }
                                yield return 0;
                            }
                            else
                            {
                                getDataError = true;
                            }

                        }
                        else
                        {
                            if (File.Exists(inFilePath))
                            {
                                data = File.ReadAllBytes(inFilePath);
                            }
                            else
                            {
                                getDataError = true;
                            }
                        }

                        try
                        {

                            // A read failure, or any exception while converting or writing, marks
                            // the item SetStaNeedUpdate; success marks it SetStaHotUpdate.
                            if (getDataError)
                            {
                                Debug.LogError("----------释放文件时,获得文件失败........");
                                fci.SetStaNeedUpdate();
                                Debug.LogError("为文件" + inFilePath + "设置为需要热更下载");
                            }
                            else
                            {
                                var outData = GZipLogic.ReZipLogicOfByteArray(data);
						        File.WriteAllBytes(outFilePath, outData);
                                fci.SetStaHotUpdate();
                            }
                        }
                        catch (Exception e)
                        {
                            fci.SetStaNeedUpdate();
                            Debug.LogException(e);
                        }
                        // Saving after every file keeps finished items recorded if the process
                        // stops partway.
                        GameManager.instance.hotUpdateFile.saveFilesOfReZipOver();
                        HotUpdateUIEvent.UpdateTotalBytesReceived(1);

                        yield return new WaitForEndOfFrame();
                    }
                }

                for (int index = 0; index < fileList.Count; ++index)
                {
                    string fileName = fileList[index];
                    // The output is the downloaded path with ".gzip" removed, so
                    // ".../ui.unity3d.gzip" becomes ".../ui.unity3d". Any existing output is
                    // deleted first, and the compressed source is deleted afterwards.
                    string reZipFile = fileName.Replace(fileExt, string.Empty);
                    if (System.IO.File.Exists(reZipFile))
                    {
                        System.IO.File.Delete(reZipFile);
                    }

                    GZipLogic.ReZipFile(fileName, reZipFile);
                    System.IO.File.Delete(fileName);
                    HotUpdateUIEvent.UpdateTotalBytesReceived(1);
                    GameManager.instance.hotUpdateFile.setFileReZipOver(reZipFile);
                    GameManager.instance.hotUpdateFile.saveFilesOfReZipOver();

                    yield return new WaitForEndOfFrame();
                }


                if (totalCount > 0)
                {
                    evid = 1005;
                    GzTK.EventHotUpdate(evid.ToString(), "解压缩完成", string.Empty);
                }
            }
            
            if (func != null)
                func();
        }
		//解压下载的文件
		private IEnumerator reZipLogic2(Action func) {
            // Runs only the downloaded-file pass of newReZipAndRelease, but opens the tip and
            // sends both event ids even when no file is pending.
            float beginTime = Time.time;

            Debug.LogError("热更: 开始解压缩");

            string path = Util.DataPath + "prefab";
			const string fileExt = ".gzip";
			List<string> fileList = new List<string>();
			var fcs = GameManager.instance.hotUpdateFile.fileSystem;
			for(int i = 0; i < fcs.size(); ++i) {
				var fci = fcs.getFileCodeItemOfIndex(i);
				if(fci.isDownLoadSta()){
					string fileName = fci.getLocalDownLoadBundlePath();
					fileList.Add(fileName);
				}		
			}

            int fileCount = fileList.Count;
            Debug.LogError("热更: 需要解压缩的文件个数" + fileCount);

            int evid = 1004;
            GzTK.EventHotUpdate(evid.ToString(), "开始解压缩", string.Empty);

            HotUpdateUIEvent.OpenTipOfReZip(fileCount);
            for (int index = 0; index < fileCount; ++index)
            {
                string fileName = fileList[index];
                {
                    string reZipFile = fileName.Replace(fileExt, string.Empty);
                    if (System.IO.File.Exists(reZipFile))
                    {
                        System.IO.File.Delete(reZipFile);
                    }

                    GZipLogic.ReZipFile(fileName, reZipFile);
                    System.IO.File.Delete(fileName);

                    HotUpdateUIEvent.UpdateTotalBytesReceived(1);

                    GameManager.instance.hotUpdateFile.setFileReZipOver(reZipFile);
                    GameManager.instance.hotUpdateFile.saveFilesOfReZipOver();
                }
                yield return new WaitForEndOfFrame();
            }

            evid = 1005;
            GzTK.EventHotUpdate(evid.ToString(), "解压缩完成", string.Empty);

			if (func != null)
				func();
		}

        public void reZipLogic(Action func)
        {
            // func runs when the coroutine ends, not when this method returns.
            StartCoroutine(reZipLogic2(func));
        }

        public void newReZipLogic(Action func)
        {
            // func runs when the coroutine ends, not when this method returns.
            StartCoroutine(newReZipAndRelease(func));
        }

        //本地资源加载
        public void loadBundleOfLocalResAsync(string path)
        {
            // Same as loadBundleOfAsync plus a log of the resolved path; the result goes to
            // loadBundleCallBack and loadBundle.
            this.asyncIndex++;
            path = this.getAddBundlePath(path);
            Debug.LogError("需要加载" + path);
            StartCoroutine(this.LoadSyncCoroutine(path, this.loadBundleCallBack));
        }

		//释放
		public void releaseLogic(Action func) {
			// Runs releaseLogicOfStreamingAssets, not releaseLogic2.
			StartCoroutine(releaseLogicOfStreamingAssets(func));
		}
		//读取资源
		private IEnumerator releaseLogic2(Action func) {
			// Copies release-state items whose path ends in unity3d out of Resources text assets:
			// "prefab/ui.unity3d" is loaded as "res/prefab/ui" and written to Util.DataPath +
			// "prefab/ui.unity3d".
			string path = Util.DataPath + "prefab";
			const string fileExt = ".gzip";
			List<FileCodeItem> fileList = new List<FileCodeItem>();
			var fcs = GameManager.instance.hotUpdateFile.fileSystem;
			for(int i = 0; i < fcs.size(); ++i) {
				var fci = fcs.getFileCodeItemOfIndex(i);
				if(fci.isReleaseSta() && fci.filePath.EndsWith("unity3d")){
					fileList.Add(fci);
				}
			}

			HotUpdateUIEvent.OpenTipOfReZip(fileList.Count);
			for (int index = 0; index < fileList.Count; ++index) {
				var fci = fileList[index];
				string fileName = fci.filePath;
				{
					string reZipFile = fileName.Replace(".unity3d", string.Empty);
					TextAsset ta = Resources.Load<TextAsset>("res/" + reZipFile);
					if(ta != null) {
						byte[] data = ta.bytes;
						// The TextAsset is unloaded once its bytes are copied, so it does not stay
						// in memory.
						Resources.UnloadAsset(ta);

						string outFilePath = Util.DataPath + reZipFile + ".unity3d";
						System.IO.FileInfo fi = new FileInfo(outFilePath);
						if(!fi.Directory.Exists){
							fi.Directory.Create();
						}
						if(fi.Exists) {
							fi.Delete();
						}
						File.WriteAllBytes(outFilePath, data);
					} else {
						Debug.LogError("文件" + fileName + "读取出错" + reZipFile);
					}
				}
				HotUpdateUIEvent.UpdateTotalBytesReceived(1);
				fci.SetStaHotUpdate();
				GameManager.instance.hotUpdateFile.saveFilesOfReZipOver();
				yield return new WaitForEndOfFrame();
			}
			Debug.LogError("释放文件完成");
			if (func != null)
				func();
		}
		
		
		/// <summary>
		/// Performs the same copy as the release pass of newReZipAndRelease, for every
		/// FILE_TYPE_RELEASE item from getFileCodeItemOfSta, without checking needRelease and
		/// without sending the event ids.
		/// </summary>
		private IEnumerator releaseLogicOfStreamingAssets(Action func) {
			string dataPath = Util.DataPath;
            string fileExt = ".gzip";
			List<FileCodeItem> fileList = new List<FileCodeItem>();
			var fcs = GameManager.instance.hotUpdateFile.fileSystem;
			fileList = fcs.getFileCodeItemOfSta("FILE_TYPE_RELEASE", null);


            int fileCount = fileList.Count;
            HotUpdateUIEvent.OpenTipOfReZip(fileCount);
            byte[] data = null;
            string startpath = Util.AppContentPath();

            bool getDataError = false;
            for(int index = 0; index < fileCount; ++index) {
                getDataError = false;
                var fci = fileList[index];

                string fileName = fci.filePath;
                string inFilePath = startpath + fci.filePath;
                string outFilePath = dataPath + fci.filePath;

                if (GzHotUpdateConst.RUN_BUNDLE_ZIP)
                {
                    inFilePath = inFilePath + fileExt;
                }

                System.IO.FileInfo fi = new FileInfo(outFilePath);
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
                if (fi.Exists)
                {
                    fi.Delete();
                }

                if (Application.platform == RuntimePlatform.Android)
                {

                    WWW www = new WWW(inFilePath);
                    yield return www;
                    if (www.error == null)
                    {
                        if (www.isDone)
                        {
                            data = www.bytes;
                        }
                        yield return 0;
                    }
                    else
                    {
                        Debug.LogError("android平台下 下载文件" + inFilePath + "出错 设置为需要热更下载");
                        getDataError = true;
                    }

                }
                else
                {
                    if (System.IO.File.Exists(inFilePath))
                    {
                        data = System.IO.File.ReadAllBytes(inFilePath);
                    }
                    else
                    {
                        getDataError = true;
                        Debug.LogError("ios/win平台下 下载文件" + inFilePath + "出错 设置为需要热更下载");
                    }
                }



                try
                {
                    if (getDataError)
                    {
                        fci.SetStaNeedUpdate();
                        Debug.LogError("为文件" + inFilePath + "设置为需要热更下载");
                    }
                    else
                    {
                        var outData = GZipLogic.ReZipLogicOfByteArray(data);
                        File.WriteAllBytes(outFilePath, outData);
                        fci.SetStaHotUpdate();
                    }
                }
                catch (Exception e)
                {
                    fci.SetStaNeedUpdate();
                    Debug.LogException(e);
                }
                // Each file is saved and counted whether or not it succeeded, so progress reaches
                // fileCount.
                GameManager.instance.hotUpdateFile.saveFilesOfReZipOver();
                HotUpdateUIEvent.UpdateTotalBytesReceived(1);


                yield return new WaitForEndOfFrame();
            }

            Debug.LogError("释放文件完成");
			if (func != null)
				func();
		}
	}
}
