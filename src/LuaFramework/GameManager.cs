/*
 * Runs the startup update flow of a Unity client. On Awake it decides whether to copy the bundled
 * file list into the writable data path. It then fetches the remote files.txt, compares major and
 * minor version numbers and works out which files must be downloaded. Files are downloaded one at
 * a time and their MD5 values checked; only then are bundles loaded, the Lua entry scripts run and
 * the game started. The steps hand off through coroutines and callbacks. They share the
 * hotUpdateFile object and the downloadedFiles list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.IO;
using System;
using LuaFramework;
using LuaInterface;
using System.Linq;

namespace LuaFramework {
    public class GameManager : Manager {
        /// <summary>
        /// Set in Awake; CheckAllDownLoadFile reads hotUpdateFile through this field rather than
        /// through this.
        /// </summary>
        public static GameManager instance;
        /// <summary>
        /// CheckIosEdtion compares this with the second dot-separated part of the local version;
        /// for example, local "ver=2.1" gives 1, which equals it and forces a fresh extract.
        /// </summary>
        public static int IOS_EDITION_VERSION_NUM = 1;
        /// <summary>
        /// Set to true only at the end of runWaitLogic, after the Lua scripts and the network are
        /// initialised.
        /// </summary>
        protected static bool initialize = false;
        /// <summary>
        /// Remote version from the first line of the downloaded files.txt, taken before any '|';
        /// "ver=1.0.8|..." gives "1.0.8".
        /// </summary>
        public string curHotVersion;

        /// <summary>
        /// Gates the per-file download log and the resource-init log.
        /// </summary>
        public static bool PRINT_FLAG = false;

        /// <summary>
        /// Recomputed by CheckShenHeVersion for every remote list; while it is true,
        /// OnUpdateResource skips showing the hot update check UI.
        /// </summary>
        public static bool IS_SHEN_HE_VERSION = true;
        /// <summary>
        /// Together with IS_IOS_EDTION_ZIP_LOGIC, picks the branch taken by extractLogic; neither
        /// flag is changed in this class.
        /// </summary>
        public static bool IS_USE_NEW_LOCAL_BUNDLE_LOGIC = false;
        public static bool IS_IOS_EDTION_ZIP_LOGIC = false;

        private static Dictionary<string, int> hs;
        /// <summary>
        /// Full local paths of files whose download has finished; OnDownloading polls it, so
        /// OnUpdateResource clears it at the start of each run.
        /// </summary>
        private List<string> downloadedFiles = new List<string>();
        /// <summary>
        /// Holds the remote list and each file's state; replaced by the parsed remote list in
        /// OnUpdateResource and then read by the download, check and bundle-loading steps.
        /// </summary>
        public HotUpdateFile hotUpdateFile = new HotUpdateFile();
        

        /// <summary>
        /// True only when the list has files to release and both GzHotUpdateConst prefab flags are
        /// on.
        /// </summary>
        public bool needRelease=false;

        void Awake() {

            // Needs a scene object named updatePanel with a HotUpdateStart component; otherwise
            // Find returns null and the GetComponent call throws.
            HotUpdateUIEvent.uiInterface = GameObject.Find("updatePanel").GetComponent<HotUpdateStart>();
            instance = this;
            // Init starts the whole extract/update chain, so instance has to be set first.
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void Init() {

            // Keeps this object alive across scene loads so the coroutines started from it keep
            // running.
            DontDestroyOnLoad(gameObject);  //防止销毁自己

            CheckExtractResource();         //释放资源

            // The screen never dims during long downloads, and the frame rate is capped at 30.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Application.targetFrameRate = 30;
        }

        /// <summary>
        /// Returns everything after "ver=" on the first line of the bundled res/files text;
        /// "ver=1.0.8" gives "1.0.8".
        /// </summary>
        public string GetLocalFilesVersion()
        {
            string outPath = "res/files";

            string wwwDataPath = FileTools.LoadFileToText(outPath);

            string[] lines = wwwDataPath.Split('\n');

            string mVersionLine = lines[0];

            String verData = mVersionLine.Substring("ver=".Length);
            return verData;
        }

        /// <summary>
        /// 检查是否为审核版本
        /// </summary>
        public void CheckShenHeVersion(string wwwText)
        {
            // Only a first line containing '|' after its first character can set the flag. The
            // second '|' segment is split on ':' and its second field is compared with the bundled
            // version. For "ver=1.0.8|shenhe:0:n" that field is "0".
            string[] files = wwwText.Split('\n');

            string mVersionLine = files[0];
            if (mVersionLine.IndexOf("|") > 0)
            {
                String shenHe = mVersionLine.Split('|')[1];
                String _tempVer = shenHe.Split(':')[1];

                string localVersion = GetLocalFilesVersion();
                if (localVersion == _tempVer)
                {
                    IS_SHEN_HE_VERSION = true;
                }
                else
                {
                    IS_SHEN_HE_VERSION = false;
                }
            }
            else
            {
                IS_SHEN_HE_VERSION = false;
            }
        }

        /// <summary>
        /// 释放文件
        /// </summary>
        private void CheckLocalFiles() {

            // Compares the major version of the bundled res/files list with the files.txt already
            // in the data path. A different major number wipes and re-extracts the data path; an
            // equal one goes to the update check.
            string uri = "res/files";

            string[] wwwDataPath = FileTools.LoadFileToTextAllLine(uri);

            if (wwwDataPath == null) {
                UnityEngine.Debug.LogError("检查AndroidRes下是否有资源  需要重成");
            }

            string mVersionLine = wwwDataPath[0];

            String verData = mVersionLine.Substring("ver=".Length);

            // Used when files.txt is missing, so any bundled major above 0 triggers extraction.
            String localVersion = "0.0.0";

            string outfile = Util.DataPath + "files.txt";

            if (File.Exists(outfile))
            {
                string[] lines = File.ReadAllLines(outfile);
                if (lines.Length > 0)
                {
                    string ln = lines[0];
                    String wd = ln.Substring("ver=".Length);
                    localVersion = wd;
                }
            }

            string[] internalVer = verData.Split('.');
            string[] localVer = localVersion.Split('.');

            // Only the first number counts. Bundled 2.0.5 against local 1.3.9 gives 2 != 1 and
            // extracts; 1.4.0 against 1.3.9 goes straight to the update. int.Parse throws on a
            // non-numeric part.
            int interV0 = int.Parse(internalVer[0]);
            int localV0 = int.Parse(localVer[0]);
            if (interV0 != localV0) {
                StartCoroutine(OnExtractResource());    //启动释放协成 
            } else {
                startCoroutine_OnUpdateResource();
            }
        }

        /// <summary>
        /// Called from Init. With no data directory or no files.txt there is nothing to compare, so
        /// extraction always runs; otherwise extractLogic decides.
        /// </summary>
        public void CheckExtractResource() {
            bool isExists = Directory.Exists(Util.DataPath) &&
                          File.Exists(Util.DataPath + "files.txt");
            if (!isExists) {
                StartCoroutine(OnExtractResource());
            }
            else {

                extractLogic();
            }
        }

        /// <summary>
        /// Reached only on iPhone with IS_IOS_EDTION_ZIP_LOGIC set. A local minor version equal to
        /// IOS_EDITION_VERSION_NUM forces a fresh extract; any other value goes to the update
        /// check.
        /// </summary>
        private void CheckIosEdtion()
        {
            string outfile = Util.DataPath + "files.txt";

            // With no files.txt the minor part read below is 0.
            string localVersion = "0.0";

            if (File.Exists(outfile))
            {
                string[] lines = File.ReadAllLines(outfile);
                if (lines.Length > 0)
                {
                    string ln = lines[0];

                    localVersion = ln.Substring("ver=".Length);
                }
            }


            string[] localVer = localVersion.Split('.');

            int localV1 = int.Parse(localVer[1]);
            if (localV1 == IOS_EDITION_VERSION_NUM)
            {
                 //是一样的版本 被审核中的版本
                 Util.LogError("是审核期间的版本 删除本地资源重新释放");
                StartCoroutine(OnExtractResource());    //启动释放协成 
            }
            else
            {
                StartCoroutine(OnUpdateResource());
            }

        }

        /// <summary>
        /// 释放资源 Extract resource from file
        /// </summary>
        IEnumerator OnExtractResource() {

            // Wipes the data path, copies the bundled res/files list into it as files.txt and
            // reports progress. It then starts the update check, which reads this copy as the
            // local version.
            string dataPath = Util.DataPath;  //dataPath为可读写路径
            string resPath = Util.AppContentPath();         //app 路径

            // Has to run before files.txt is written, because it deletes the whole data directory
            // and recreates it empty.
            deleteLocalFileLogic();

            string outfile = dataPath + "files.txt";
            string message = "正在解包文件: files.txt";
            resPath = "res/files";

            string text = FileTools.LoadFileToText(resPath);
            System.IO.File.WriteAllText(outfile, text);

            yield return new WaitForEndOfFrame();

            message = "解包完成!!!";
            facade.SendMessageCommand("UpdateMessage", message);
            yield return new WaitForSeconds(0.1f);
            startCoroutine_OnUpdateResource();     //启动更新资源
        }

        /// <summary>
        /// Chooses the next step once a files.txt exists. With the new local bundle logic and
        /// update mode off, it goes straight to the update coroutine, which then only initialises
        /// resources. Otherwise the major-version check or the iPhone check runs.
        /// </summary>
        public void extractLogic() {
            if (IS_USE_NEW_LOCAL_BUNDLE_LOGIC) {
                if (!AppConst.UpdateMode) {     //使用老流程来混淆的文件
                    startCoroutine_OnUpdateResource();
                } else { //使用新流程来混淆的文件
                    CheckLocalFiles();
                }
            } else {        //使用老流程来混淆的文件
                if ((UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) && IS_IOS_EDTION_ZIP_LOGIC) {  // ios审核版本处理模式
                    CheckIosEdtion();
                } else {
                    CheckLocalFiles();
                }
            }
        }

        /// <summary>
        /// Used after extraction, from extractLogic and by OnUpdateResourceAgain for a retry.
        /// </summary>
        public void startCoroutine_OnUpdateResource() {
            StartCoroutine(OnUpdateResource());
        }

        public void OnUpdateResourceAgain() {
            startCoroutine_OnUpdateResource();
        }

        /// <summary>
        /// 启动更新下载
        /// </summary>
        IEnumerator OnUpdateResource() {
            // Drops download records from an earlier run so IsDownOK starts empty on a retry.
            downloadedFiles.Clear();
            // With update mode off, no list is fetched; resources are initialised and
            // OnResourceInited continues the startup.
            if (!AppConst.UpdateMode) { //是否要检测热更
                ResManager.initialize(OnResourceInited);
                yield break;
            }

            string dataPath = Util.DataPath;  //数据目录
            string url = GzHotUpdateConst.GetWebUrl();
            // A time-based query value makes the list URL differ from run to run.
            String random = DateTime.Now.ToString("yyyymmddhhmmss");
            string listUrl = url + "files.txt?v=" + random;

            string message = string.Empty;
            message = "检查版本...";
            facade.SendMessageCommand("UpdateMessage", message);

            WWW www = new WWW(listUrl);
            yield return www;
            // On failure the update stops here, and OnUpdateFailed still starts the game through
            // runWaitLogic(true).
            if (www.error != null) {
                UnityEngine.Debug.LogError("热更; 下载files文件出错 下载地址为" + listUrl);
                OnUpdateFailed(listUrl);
                yield break;
            }

            CheckShenHeVersion(www.text);

            if (!IS_SHEN_HE_VERSION)
            {
                //检查热更
                HotUpdateUIEvent.showCheckHotUpdate();
            }

            // Rebuilds the local state from files.txt. The version before any '|' goes into
            // localVer, a second line containing RES_DATA sets localFileTypeIsResData, and the
            // item lines fill localFileDataSystem for comparison with the remote list.
            string listPath = Util.DataPath + "files.txt";
            // Stays "0.0" when files.txt is missing, so the local major is 0.
            string localVer = "0.0";
            FileCodeSystem localFileDataSystem = new FileCodeSystem();
            bool localFileTypeIsResData = false;
            if (File.Exists(listPath)) {
                string[] lines = File.ReadAllLines(listPath);
                if (lines.Length > 0) {
                    string ln = lines[0];
                    if (ln.IndexOf("|") > 0) {
                        String man_Version = ln.Split('|')[0];
                        localVer = man_Version.Substring("ver=".Length);
                    }  else {
                        localVer = ln.Substring("ver=".Length);
                    }
                    hotUpdateFile.localVer = localVer;
                    int dotIdx = localVer.IndexOf('.');
                    if (dotIdx <= 0 || dotIdx == localVer.Length - 1) {
                        message = "本地版本号格式错误！";
                    }
                }

                if (lines.Length > 1) {
                    String temp = lines[1];
                    localFileTypeIsResData = temp.IndexOf("RES_DATA") >= 0;
                }

                checkFileMd5Sta(lines, localFileDataSystem);
            }

            // Both parts must be present and numeric; "1.2.0" gives curVer0 1 and curVer1 2.
            string[] curVerStrs = localVer.Split('.');
            int curVer0 = int.Parse(curVerStrs[0]);
            int curVer1 = int.Parse(curVerStrs[1]);



            string filesText = www.text;
            string[] files = filesText.Split('\n');

            string ver = string.Empty;
            
            // The remote version is read the same way as the local one, before any '|'.
            if (files[0].IndexOf("|") > 0) {
                //ver=1.0.8|shenhe:0:n|IntPackageVer=1.2.0.777
                String man_Version = files[0].Split('|')[0];
                ver = man_Version.Substring("ver=".Length);
            } else {
                ver = files[0].Substring("ver=".Length);
            }

            curHotVersion = ver;

            string[] verStrs = ver.Split('.');
            int ver0 = int.Parse(verStrs[0]);
            int ver1 = int.Parse(verStrs[1]);
            bool needUpdate = true;

            // A major increase only sends a message. The minor comparisons below need equal
            // majors, so local 1.5 against remote 2.0 reaches the final else and only sets an
            // error text.
            if (curVer0 < ver0) {
                printDebug("需要大版本更新");
                message = "大版本更新！";
                facade.SendMessageCommand("UpdateMessage", message);
            }

            // Local 1.2 against remote 1.3 is a minor update, 1.3 against 1.3 is equal, and 1.4
            // against 1.3 falls into the third branch.
            if (curVer0 == ver0 && curVer1 < ver1) {
                printDebug("小版本更新");
                message = "小版本更新！";
                Debug.LogWarning(message);
            } else if (curVer0 == ver0 && curVer1 == ver1) {
                printDebug("版本一致");
                message = "版本一致";
                if (localFileTypeIsResData) {
                    needUpdate = false;
                    needUpdate = true;
                }
            } else if (curVer0 == ver0 && curVer1 >= ver1) {
                //需要清空所有的文件强制重新更新
                needUpdate = true;
            } else {
                printDebug("版本号错误");
                message = "版本号出错！ localVer:" + localVer + "  Ver:" + ver;
            }

            // needUpdate starts true and no branch above leaves it false, so this block runs after
            // every successful list download.
            if (needUpdate) {
                if (!System.IO.Directory.Exists(dataPath)) {
                    System.IO.Directory.CreateDirectory(dataPath);
                }
                // The remote bytes replace hotUpdateFile. checkNeedDownload then marks items
                // against the local list built above, and saveFiles stores the result before any
                // download starts.
                hotUpdateFile = hotUpdateFile.Parse(www.bytes);
                hotUpdateFile.checkNeedDownload(localFileDataSystem);
                hotUpdateFile.saveFiles();

                float time = Time.realtimeSinceStartup;

                // In local simulation, the gzip files already in the data path's prefab folder are
                // unpacked in place first.
                if (GzHotUpdateConst.SimulationLocalUpdate) {   //本地模拟更新
                                                                //先将个文件夹下的文件进行解码
                    reZipLogicOfSimulationLocal();
                }

                needRelease = hotUpdateFile.hasReleaseFile() && GzHotUpdateConst.HotUpdateContainPrefab
                    && GzHotUpdateConst.HotUpdateContainPrefabRunRelease;

                // Downloading itself begins only when StartDownload is called.
                newOverLogic();
            }
        }

        /// <summary>
        /// Logs an analytics event, then starts downloading every item hotUpdateFile marks as
        /// needed.
        /// </summary>
        public void StartDownload() {
            GzTK.EventHotUpdate(1002.ToString(), "开始下载热更资源", string.Empty);
            StartCoroutine(OnDownloading());

            HotUpdateUIEvent.beginDownload();
        }

        IEnumerator OnDownloading() {
            string dataPath = Util.DataPath;  //数据目录
            string url = GzHotUpdateConst.GetWebUrl();
            String random = DateTime.Now.ToString("yyyymmddhhmmss");

            string message = string.Empty;

            float startTime = Time.realtimeSinceStartup;
            List<FileCodeItem> needDownloadFiles = hotUpdateFile.getAllNeedDownloadFileItems();

            HotUpdateUIEvent.setShowTypeHotUpdate();
            // Files are fetched one at a time from the end of the list, and each must finish
            // writing before the next starts.
            for (int i = needDownloadFiles.Count - 1; i >= 0; i--) {
                string f = needDownloadFiles[i].getDownLoadPath();
                string localfile = (dataPath + f).Trim();
                string fileUrl = string.Empty;
                // With USE_NEW_UPDATE_PATH the file comes from a folder named after the list's
                // files version (url + version + "/" + f); otherwise it sits directly under url.
                if (GzHotUpdateConst.USE_NEW_UPDATE_PATH) {
                    fileUrl = url + hotUpdateFile.getFilesVer() + "/"+ f + "?v=" + random;
                } else {
                    fileUrl = url + f + "?v=" + random;
                }
                message = "downloading ----->> " + fileUrl + " : " + localfile;
                if (PRINT_FLAG) {
                    Debug.Log( message);
                }

                // BeginDownload writes the file from its own coroutine. This loop polls
                // downloadedFiles each frame and stops the whole download on the first request
                // error.
                WWW www = BeginDownload(fileUrl, localfile, needDownloadFiles[i].getNeedDownloadSize());
                while (!(IsDownOK(localfile))) {
                    if (www.isDone && www.error != null) {
                        OnUpdateFailed(fileUrl);
                        yield break;
                    }
                    yield return new WaitForEndOfFrame();
                }

                // Saves the download-over state after every file rather than once at the end.
                setFileDownload(localfile);
            }

            yield return new WaitForEndOfFrame();

            message = "下载完成!!";
            
            GzTK.EventHotUpdate(1003.ToString(), "完成下载热更资源", string.Empty);
            
            facade.SendMessageCommand("UpdateMessage", message);

            // Every file is verified only after the loop ends.
            checkDownloadFileLogic();
        }

        /// <summary>
        /// 检查下载下来的文件
        /// </summary>
        public void checkDownloadFileLogic()
        {
            HotUpdateUIEvent.showCheckFiles();

            // On success ResManager unpacks the downloads and startup continues in
            // OnResourceInited. On failure the bad files have already been reset to need-update.
            bool isRight = CheckAllDownLoadFile();
            if (isRight)
            {
                ResManager.newReZipLogic(OnResourceInited);
            }
            else
            {
                HotUpdateUIEvent.showCheckFailPanel();    
            }
        }

        /// <summary>
        /// Checks each item whose state calls for checking by comparing the MD5 of its file on disk
        /// with the listed hash; gzipped items use the .gzip copy and zipMd5. It does not stop at
        /// the first mismatch, so every bad file is reset and deleted. State is saved once at the
        /// end, and the result is false if any file failed.
        /// </summary>
        private bool CheckAllDownLoadFile()
        {
            bool returnValue = true;
            FileCodeSystem system = instance.hotUpdateFile.fileSystem;
            String checkMD5 = null;
            int totalNum=0;

            for (int i = 0; i < system.size(); i++)
            {
                FileCodeItem item = system.getFileCodeItemOfIndex(i);
                if (item.isCheckDataSta())
                {
                    totalNum++;
                    String fileMD5;
                    if (item.beGzip())
                    {
                        fileMD5 = Util.md5file(item.getLocalFilePath() + ".gzip");
                        checkMD5 = item.zipMd5;
                    }
                    else
                    {
                        fileMD5 = Util.md5file(item.getLocalFilePath());
                        checkMD5 = item.md5;
                    }
                    if (!(fileMD5 == checkMD5)){
                        item.SetStaNeedUpdate();

                        item.delLocalAllFile();

                        if (returnValue) {
                            returnValue = false;
                        }
                    }
                    else{
                        // Gzipped files still need unpacking, so they go to the download-over
                        // state; plain files go straight to the hot-update state.
                        if (item.beGzip()) {
                            item.SetStaDownloadOver();
                        } else {
                            item.SetStaHotUpdate();
                        }
                    }
                }
            }
            instance.hotUpdateFile.saveFiles();
            return returnValue;
        }

        /// <summary>
        /// Linear search, called every frame while a file downloads.
        /// </summary>
        bool IsDownOK(string file) {
            return downloadedFiles.Contains(file);
        }

        /// <summary>
        /// Thread-based download path; OnThreadCompleted adds the finished file to downloadedFiles.
        /// </summary>
        void BeginDownloadOld(string url, string file) {
            object[] param = new object[2] { url, file };

            ThreadEvent ev = new ThreadEvent();
            ev.Key = "UpdateDownload";
            ev.evParams.AddRange(param);
            ThreadManager.AddEvent(ev, OnThreadCompleted);   //线程下载 
        }

        /// <summary>
        /// Returns the request so the caller can watch for errors while the coroutine below saves
        /// the bytes.
        /// </summary>
        WWW BeginDownload(string url, string file,int fileSize) {     //线程下载
            WWW www = new WWW(url);
            StartCoroutine(beginDownlaodOfWWW(www,url, file, fileSize));
            return www;
        }

        IEnumerator beginDownlaodOfWWW(WWW www,String url,String localfile,int fileSize) {
            yield return www;
            if (www.error != null) {
                yield break;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(localfile));    //子目录 (lua/Logic, prefab) 解包时并未建出
            File.WriteAllBytes(localfile, www.bytes);
            // Progress advances by the size listed for the file, not by the bytes received.
            HotUpdateUIEvent.UpdateTotalBytesOfFile(fileSize);
            downloadedFiles.Add(localfile);
        }

        /// <summary>
        /// 线程完成
        /// </summary>
        void OnThreadCompleted(NotiData data) {
            switch (data.evName) {
                case "UpdateDownload":     //下载完成
                    downloadedFiles.Add(data.evParam.ToString());
                    break;
                case "UpdateExtract":       //解压一个
                    break;
            }
        }

        /// <summary>
        /// hotUpdateFile gets the path with ".gzip" removed, so ".../prefab/a.unity3d.gzip" becomes
        /// ".../prefab/a.unity3d". Replace removes every occurrence, not just a suffix.
        /// </summary>
        void setFileDownload(string fileName) {
            string downloadFile = fileName;
            downloadFile = fileName.Replace(".gzip",string.Empty);
            hotUpdateFile.setFileDownloadOver(downloadFile);
            hotUpdateFile.saveFilesOfDownloadOver();
        }


        /// <summary>
        /// Unpacks a .gzip file beside itself and deletes the archive. A non-gzip file is only
        /// marked, so both reach the saved rezip-over state.
        /// </summary>
        void reZipLogicFile(string fileName) {
            string deCodeFile = fileName;

            if (fileName.EndsWith(".gzip")) {
                deCodeFile = fileName.Replace(".gzip", string.Empty);
                Debug.Log("解压缩文件" + fileName + ":" + deCodeFile);
                GZipLogic.ReZipFile(fileName, deCodeFile);    //解压缩文件
                File.Delete(fileName);
            } else {
            }
            hotUpdateFile.setFileReZipOver(deCodeFile);
            hotUpdateFile.saveFilesOfReZipOver();
        }

        /// <summary>
        /// 下载失败项
        /// </summary>
        void OnUpdateFailed(string file) {

            string message = "检查版本失败,请重启客户端重试";

            // Sends UpdateError to the panel before startup continues in failed-update mode.
            facade.SendMessageCommand("UpdateError", message); //发通知到UpdatePanel
            StartCoroutine(runWaitLogic(true));   // Lua and the network start as after an update, then GzLogic.StartGameOfUpdateFail
            GzTK.TKEventOfValue("TKE_HOT_ERROR","files error");
        }

        /// <summary>
        /// 资源初始化结束
        /// </summary>
        public void OnResourceInited() {
            if (PRINT_FLAG) {
                Debug.LogError("热更: 初始化游戏资源" + Time.time);
                Debug.LogWarning("热更: GameManager.OnResourceInited--->>>");
            }
            
            // Shared continuation once resources are ready, whether or not an update ran.
            StartCoroutine(runWaitLogic());
        }

        void OnPoolGetElement(TestObjectClass obj) {
            Debug.Log("OnPoolGetElement--->>>" + obj);
        }

        void OnPoolPushElement(TestObjectClass obj) {
            Debug.Log("OnPoolPushElement--->>>" + obj);
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        void OnDestroy() {
            // Unloads the network before closing Lua.
            if (NetManager != null) {
                NetManager.Unload();
            }
            if (LuaManager != null) {
                LuaManager.Close();
            }
            Debug.Log("~GameManager was destroyed");
        }

        void printDebug(string str) {
        }

        void checkFileMd5Sta(string[] lines, FileCodeSystem system) {

            // Lines before GetFileItemStartIndex are header lines (version and type); each later
            // line becomes one item in system.
            for (int i = HotUpdateFile.GetFileItemStartIndex(); i < lines.Length; i++) {
                string dataLine = lines[i];
                FileCodeItem item = FileCodeItem.Parse(dataLine);
                system.putData(item);
            }


        }

        /// <summary>
        /// 本地模拟更新从play目录中解压缩文件到download目录
        /// </summary>
        void reZipLogicOfSimulationLocal() {
            // Only files directly inside the prefab folder are handled; GetFiles is not recursive
            // and throws if the folder is missing.
            string outPath = Util.DataPath + "prefab";
            DirectoryInfo di = new DirectoryInfo(outPath);
            FileInfo[] finfo = di.GetFiles();
            string deCodeFile, fileName;
            string ext = ".gzip";
            for (int i = 0; i < finfo.Length; i++) {
                fileName = finfo[i].FullName;
                if (fileName.EndsWith(ext)) {
                    deCodeFile = fileName.Replace(ext, string.Empty);
                    GZipLogic.ReZipFile(fileName, deCodeFile);
                    File.Delete(fileName);
                }
            }
        }

        /// <summary>
        /// 启动协程运行一个RunWaitLogic二次处理逻辑
        /// </summary>
        IEnumerator runWaitLogic(bool updateFailed = false) {//资源初始化结束 加载主包之前

            float beginTime = Time.time;

            GzTK.EventHotUpdate(1006.ToString(), "开始读取资源", string.Empty);

            // Lua setup runs in start, mid and end stages, with bundle loading between the start
            // and mid stages.
            this.LuaManager.InitStartOfSynicStart();
            if (AppConst.UpdateMode) {
                //加载热更新bundle
                this.LuaManager.InitBundlePackage();

                HotUpdateUIEvent.OpenTipOfLoadBundlePanel(ResManager.needLoadBundleName.Count);
                string path = null;

                // Bundles load in list order, one at a time, with names lowercased to look up
                // their item.
                for (int i = 0; i < ResManager.needLoadBundleName.Count; i++) {
                    bool isInitResBundle = false;

                    path = ResManager.needLoadBundleName[i].ToLower();
                    FileCodeItem fci = hotUpdateFile.getFileCodeOfDownloadPath(path + GzHotUpdateConst.FILE_UNITY3D_EXT);
                    // Items in the init-res state are not loaded here; they only advance the
                    // progress panel by one.
                    if (fci != null && fci.isInitResSta())
                    {
                        isInitResBundle = true;
                    }

                    if (isInitResBundle){
                        HotUpdateUIEvent.UpdateTotalBytesReceived(1);
                        yield return new WaitForEndOfFrame();
                    }
                    else{
                        // The async load is polled every frame until ResManager reports it
                        // finished; there is no timeout.
                        ResManager.loadBundleOfAsync(path);
                        while (true) {
                            if (ResManager.isInitOver(path)) {
                                break;
                            }
                            yield return new WaitForEndOfFrame();
                        }
                    }
                }
                yield return new WaitForEndOfFrame();
                GzTK.EventHotUpdate(1007.ToString(), "读取资源完毕", string.Empty);
            } else {
                yield return new WaitForEndOfFrame();
            }

            this.LuaManager.InitStartOfSynicMid();
            this.LuaManager.InitStartOfSynicEnd();

            // These scripts run only after every bundle above has finished.
            this.LuaManager.DoFile("Logic/Game");         //加载游戏
            this.LuaManager.DoFile("Logic/Network");

            this.NetManager.OnInit();             //初始化网络 
            Util.CallMethod("Game", "OnInitOK");   //初始化完成

            initialize = true;

            // updateFailed is true only when called from OnUpdateFailed, and it picks the
            // failed-update start path.
            if (updateFailed) GzLogic.StartGameOfUpdateFail();
            else GzLogic.StartGame();
        }

        /// <summary>
        /// Called once the list comparison is done. If files are pending, it only reports their
        /// total size and count to the UI. If none are, it verifies every checked file and then
        /// either unpacks through ResManager.newReZipLogic or shows the failure panel.
        /// </summary>
        public void newOverLogic() {    //检查更新 完成了
                                        //启动下载
                                        //大版本更新 先检查本地资源是否齐全 在判断是否可以进入游戏
            int nowSize = hotUpdateFile.getNeedDownloadFileCount();//size of needDownload file total

            if (nowSize > 0) {
                HotUpdateUIEvent.SetUpdateSize(
                    hotUpdateFile.getDownloadFileSize(),
                    nowSize);

           } else { //不需要更新 版本一致
                //查看本地是否有  压缩包缺失
                bool isRight = CheckAllDownLoadFile();

                if (isRight) {
                    ResManager.newReZipLogic(OnResourceInited);
                } else {
                    HotUpdateUIEvent.showCheckFailPanel();
                }
           }
        }


    
        /// <summary>
        /// Makes the same decision as newOverLogic, but a clean check unpacks through reZipLogic
        /// instead.
        /// </summary>
        public void releaseOverLogic() {    //检查更新 完成了
            //启动下载
            //大版本更新 先检查本地资源是否齐全 在判断是否可以进入游戏
            int nowSize = hotUpdateFile.getNeedDownloadFileCount();//size of needDownload file total

            if (nowSize > 0) {
                printDebug("共有" + nowSize + "个文件需要下载");

                HotUpdateUIEvent.SetUpdateSize(hotUpdateFile.getDownloadFileSize(),nowSize);
            } else { //不需要更新 版本一致
                Debug.Log("热更: 更新文件数为0 不需要更新");
                //查看本地是否有  压缩包缺失
                bool isRight = CheckAllDownLoadFile();

                if (isRight) {
                    reZipLogic();
                } else {
                    HotUpdateUIEvent.showCheckFailPanel();
                }
            }
        }

        public void CallRequireMainPackage(int index)
        {
            // The index goes to TestIndex.SetIndex before MainPackage.RequireLogic is called.
            Util.CallMethod("TestIndex", "SetIndex", index);
            Util.CallMethod("MainPackage", "RequireLogic");
        }

        public void StartRequire() {
            StartCoroutine(StartRequireLogic());
        }

        IEnumerator StartRequireLogic() {//登陆省略
            // Only waits one second; nothing follows the wait.
            yield return new WaitForSeconds(1f);
        }

        /// <summary>
        /// 删除本地file目录下的文件
        /// </summary>
        public void deleteLocalFileLogic() {
            // Recursive delete followed by CreateDirectory, so afterwards the directory exists and
            // is empty.
            string dirPath = Util.DataPath;
            if (Directory.Exists(dirPath)) {
                Directory.Delete(dirPath, true);
            }
            Directory.CreateDirectory(dirPath);
        }

        public void reZipLogic() {
            // Used by releaseOverLogic; OnResourceInited continues startup after ResManager
            // finishes.
            ResManager.reZipLogic(OnResourceInited);
        }
    }
}
