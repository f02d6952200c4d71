using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LuaFramework {
    /// <summary>
    /// The hot-update file list (files.txt): line 0 is the version line "ver=1.0.8|...", each further
    /// line one FileCodeItem. Keeps each file's state through download, check and unzip, and saves
    /// the list to DataPath/files.txt.
    /// </summary>
    public class HotUpdateFile {
        public string localVer;
        public FileCodeSystem fileSystem = new FileCodeSystem();
        private string verLine = string.Empty;

        public static int GetFileItemStartIndex() {
            return 1;
        }

        /// <summary>
        /// Reads the server's list into this object and returns it. Blank lines are skipped.
        /// </summary>
        public HotUpdateFile Parse(byte[] data) {
            string[] lines = Encoding.UTF8.GetString(data).TrimStart('\uFEFF').Split('\n');
            verLine = lines[0].Trim();
            fileSystem = new FileCodeSystem();
            for (int i = GetFileItemStartIndex(); i < lines.Length; i++) {
                string line = lines[i].Trim();
                if (line.Length > 0) {
                    fileSystem.putData(FileCodeItem.Parse(line));
                }
            }
            return this;
        }

        /// <summary>
        /// The version of the list, e.g. "1.0.8"; also the server folder of the files.
        /// </summary>
        public string getFilesVer() {
            return verLine.Split('|')[0].Substring("ver=".Length);
        }

        /// <summary>
        /// A file that the local list has with the same md5 keeps its local state; any other file
        /// has to be downloaded.
        /// </summary>
        public void checkNeedDownload(FileCodeSystem localSystem) {
            for (int i = 0; i < fileSystem.size(); i++) {
                FileCodeItem item = fileSystem.getFileCodeItemOfIndex(i);
                FileCodeItem local = localSystem.getFileCodeItemOfKey(item.filePath);
                if (local != null && local.md5 == item.md5) {
                    item.fileSta = local.fileSta;
                } else {
                    item.SetStaNeedUpdate();
                }
            }
        }

        public bool hasReleaseFile() {
            for (int i = 0; i < fileSystem.size(); i++) {
                if (fileSystem.getFileCodeItemOfIndex(i).isReleaseSta()) {
                    return true;
                }
            }
            return false;
        }

        public List<FileCodeItem> getAllNeedDownloadFileItems() {
            List<FileCodeItem> list = new List<FileCodeItem>();
            for (int i = 0; i < fileSystem.size(); i++) {
                FileCodeItem item = fileSystem.getFileCodeItemOfIndex(i);
                if (item.isNeedDownloadSta()) {
                    list.Add(item);
                }
            }
            return list;
        }

        public int getNeedDownloadFileCount() {
            return getAllNeedDownloadFileItems().Count;
        }

        /// <summary>
        /// Bytes to download, summed over the files that need it.
        /// </summary>
        public long getDownloadFileSize() {
            long total = 0;
            List<FileCodeItem> list = getAllNeedDownloadFileItems();
            for (int i = 0; i < list.Count; i++) {
                total += list[i].getNeedDownloadSize();
            }
            return total;
        }

        /// <summary>
        /// path is the file's path in the list, e.g. "prefab/ui.unity3d".
        /// </summary>
        public FileCodeItem getFileCodeOfDownloadPath(string path) {
            return fileSystem.getFileCodeItemOfKey(path);
        }

        /// <summary>
        /// The file at this local path (DataPath + path, without ".gzip") is downloaded: its md5 is
        /// checked next (CheckAllDownLoadFile).
        /// </summary>
        public void setFileDownloadOver(string localFile) {
            FileCodeItem item = getItemOfLocalPath(localFile);
            if (item != null) {
                item.setCheckData();
            }
        }

        /// <summary>
        /// The file at this local path is unzipped and in place.
        /// </summary>
        public void setFileReZipOver(string localFile) {
            FileCodeItem item = getItemOfLocalPath(localFile);
            if (item != null) {
                item.SetStaHotUpdate();
            }
        }

        FileCodeItem getItemOfLocalPath(string localFile) {
            string path = localFile.Trim();
            for (int i = 0; i < fileSystem.size(); i++) {
                FileCodeItem item = fileSystem.getFileCodeItemOfIndex(i);
                if (item.getLocalFilePath() == path) {
                    return item;
                }
            }
            return null;
        }

        public void saveFiles() {
            StringBuilder sb = new StringBuilder(verLine);
            for (int i = 0; i < fileSystem.size(); i++) {
                sb.Append('\n').Append(fileSystem.getFileCodeItemOfIndex(i).GetWriteContent());
            }
            File.WriteAllText(Util.DataPath + "files.txt", sb.ToString());
        }

        public void saveFilesOfDownloadOver() {
            saveFiles();
        }

        public void saveFilesOfReZipOver() {
            saveFiles();
        }
    }
}
