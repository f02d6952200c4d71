/*
 * Offers file and Unity Resources helpers, plus a component that runs one file action when an
 * inspector flag is set. Update polls four flags each frame and runs the matching action. The
 * static helpers cover several jobs: loading TextAssets from Resources by path, stripping a file
 * extension, walking a directory tree, and joining several text files into one behind name
 * banners. Lua file paths gathered by addLuaFilePath sit in the static fileInfoList until
 * ComboBufferFileLogic writes them out as one .lua file, in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class FileTools : MonoBehaviour
{
    /// <summary>
    /// When true, IsHasFileOfResources logs each path it checks and whether a TextAsset was found
    /// there.
    /// </summary>
    public static bool PRINT_FLAG;
    public string filePath;
    public bool readFile;
    public bool writeFile;
    /// <summary>
    /// Holds the bytes from the last readFileLogic call. writeFileLogic writes these same bytes
    /// back to filePath, so a read must come before a write.
    /// </summary>
    private byte[] data;
    /// <summary>
    /// Input paths for testComboFileLogic, joined in list order into the file at filePath.
    /// </summary>
    public List<string> fileList = new List<string>();
    public string text;
    public bool writeText;
    public bool testComboFile;
    /// <summary>
    /// Static list shared by every instance. addLuaFilePath appends to it, ClearLuaFilePath empties
    /// it, and nothing else removes entries.
    /// </summary>
    public static List<FileInfo> fileInfoList = new List<FileInfo>();
    private void Start()
    {
    }
    /// <summary>
    /// Each flag is cleared before its action runs, so an action runs once per set even if it
    /// throws, rather than again on every frame.
    /// </summary>
    private void Update()
    {
        if (this.readFile)
        {
            this.readFile = false;
            this.readFileLogic();
        }
        if (this.writeFile)
        {
            this.writeFile = false;
            this.writeFileLogic();
        }
        if (this.writeText)
        {
            this.writeText = false;
            FileTools.WriteFileText(this.filePath, this.text);
        }
        if (this.testComboFile)
        {
            this.testComboFile = false;
            this.testComboFileLogic();
        }
    }
    /// <summary>
    /// A failed read is logged and not rethrown, so data keeps whatever it held before.
    /// </summary>
    public void readFileLogic()
    {
        Debug.LogError("开始读取");
        try
        {
            this.data = File.ReadAllBytes(this.filePath);
        }
        catch (Exception exception)
        {
            Debug.LogException(exception);
        }
        Debug.LogError("读取完成" + this.data.Length);
    }
    public void writeFileLogic()
    {
        try
        {
            File.WriteAllBytes(this.filePath, this.data);
            Debug.LogError("写入完成");
        }
        catch (Exception exception)
        {
            Debug.LogException(exception);
        }
    }
    /// <summary>
    /// Creates or overwrites the file at path with str, and logs any IO error instead of throwing
    /// it.
    /// </summary>
    public static void WriteFileText(string path, string str)
    {
        try
        {
            File.WriteAllText(path, str);
            Debug.LogError("写入完成");
        }
        catch (Exception exception)
        {
            Debug.LogException(exception);
        }
    }
    /// <summary>
    /// Resources.Load takes paths without an extension, so a trailing ".lua" is dropped first. For
    /// example, "lua/main.lua" is looked up as "lua/main".
    /// </summary>
    public static bool IsHasFileOfResources(string path)
    {
        path = FileTools.RemoveEndNameOfLua(path);
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (FileTools.PRINT_FLAG)
        {
            Debug.LogError("文件是否在res中" + path + ":" + (textAsset != null));
        }
        return textAsset != null;
    }
    public static string RemoveEndNameOfLua(string path)
    {
        return FileTools.RemoveEndName(path, ".lua");
    }
    /// <summary>
    /// Only a trailing match is removed, and only once, with a case-sensitive comparison:
    /// "a.lua.lua" becomes "a.lua", while "a.LUA" stays unchanged.
    /// </summary>
    public static string RemoveEndName(string path, string endName)
    {
        if (path.EndsWith(endName))
        {
            path = path.Substring(0, path.Length - endName.Length);
        }
        return path;
    }
    public static bool IsEndName(string path, string endName)
    {
        return path.EndsWith(endName);
    }
    /// <summary>
    /// Returns null when no TextAsset exists at path. With unloadres set, the asset is unloaded
    /// after its bytes are taken.
    /// </summary>
    public static byte[] LoadTextAsset(string path, bool unloadres = false)
    {
        byte[] bytes = null;
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset != null)
        {
            bytes = textAsset.bytes;
            if (unloadres)
            {
                Resources.UnloadAsset(textAsset);
            }
        }
        return bytes;
    }
    /// <summary>
    /// Looks under the fixed res/lua/JsonData/ Resources folder, always unloads the asset, and logs
    /// every byte on its own line before returning the wrapper.
    /// </summary>
    public static ToLuaByteArray LoadJsonAsset(string jsonName)
    {
        ToLuaByteArray toLuaByteArray = new ToLuaByteArray();
        string text = "res/lua/JsonData/" + jsonName;
        bool unloadres = true;
        byte[] array = null;
        TextAsset textAsset = Resources.Load<TextAsset>(text);
        if (textAsset != null)
        {
            array = textAsset.bytes;
            if (unloadres)
            {
                Resources.UnloadAsset(textAsset);
            }
        }
        toLuaByteArray.byteArray = array;
        Debug.Log("LoadJsonAsset");
        for (int i = 0; i < array.Length; i++)
        {
            Debug.Log(array[i] + ",");
        }
        Debug.Log("over");
        return toLuaByteArray;
    }
    /// <summary>
    /// Loads from the same JsonData folder as LoadJsonAsset, but returns the asset's text, or null
    /// if it is absent.
    /// </summary>
    public static string LoadJsonToText(string jsonName)
    {
        string text = "res/lua/JsonData/" + jsonName;
        bool unloadres = true;
        string result = null;
        TextAsset textAsset = Resources.Load<TextAsset>(text);
        if (textAsset != null)
        {
            result = textAsset.text;
            if (unloadres)
            {
                Resources.UnloadAsset(textAsset);
            }
        }
        return result;
    }
    /// <summary>
    /// Takes a full Resources path without extension, returns the asset's text or null, and always
    /// unloads the asset.
    /// </summary>
    public static string LoadFileToText(string fileName)
    {
        string text = fileName;
        bool unloadres = true;
        string result = null;
        TextAsset textAsset = Resources.Load<TextAsset>(text);
        if (textAsset != null)
        {
            result = textAsset.text;
            if (unloadres)
            {
                Resources.UnloadAsset(textAsset);
            }
        }
        return result;
    }
    /// <summary>
    /// The text is trimmed as a whole and then split on '\n' alone, so '\r' stays inside each line.
    /// For example, "a\r\nb\n" yields ["a\r", "b"]. A missing asset returns null.
    /// </summary>
    public static string[] LoadFileToTextAllLine(string fileName)
    {
        string text = FileTools.LoadFileToText(fileName);
        if (text != null)
        {
            return text.Trim().Split(new char[]
            {
                '\n'
            });
        }
        return null;
    }
    public static List<FileInfo> getAllFile(string dirPath)
    {
        return FileTools.getAllFileLogic(dirPath, null);
    }
    /// <summary>
    /// Walks the tree depth first and adds subdirectory files before the directory's own files. A
    /// root holding f1 and sub/f2 gives [f2, f1]. One list is passed down through every recursive
    /// call.
    /// </summary>
    private static List<FileInfo> getAllFileLogic(string dirPath, List<FileInfo> fileList)
    {
        if (fileList == null)
        {
            fileList = new List<FileInfo>();
        }
        DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
        FileInfo[] files = directoryInfo.GetFiles();
        DirectoryInfo[] directories = directoryInfo.GetDirectories();
        for (int i = 0; i < directories.Length; i++)
        {
            DirectoryInfo directoryInfo2 = directories[i];
            FileTools.getAllFileLogic(directoryInfo2.FullName, fileList);
        }
        for (int i = 0; i < files.Length; i++)
        {
            FileInfo item = files[i];
            fileList.Add(item);
        }
        return fileList;
    }
    /// <summary>
    /// Each input adds a banner with its name, then its full text, then CRLF. All reads finish
    /// before the single write, so an input may also be the output. An empty list writes an empty
    /// file. Read errors are not caught here.
    /// </summary>
    public static void ComboFile(List<FileInfo> fileList, FileInfo newFileInf)
    {
        string text = string.Empty;
        for (int i = 0; i < fileList.Count; i++)
        {
            FileInfo fileInfo = fileList[i];
            text += FileTools.getFileTitle(fileInfo.Name);
            text = text + File.ReadAllText(fileInfo.FullName) + "\r\n";
        }
        File.WriteAllText(newFileInf.FullName, text);
    }
    /// <summary>
    /// Builds a three-line banner. Each line starts with "--", which is Lua comment syntax, so
    /// joined Lua files stay valid Lua.
    /// </summary>
    public static string getFileTitle(string fileName)
    {
        string text = "------------------------------------------------------\r\n";
        text = text + "--                   " + fileName + "\r\n";
        text += "------------------------------------------------------\r\n";
        return text;
    }
    /// <summary>
    /// Uses filePath as the output file and each entry of fileList as an input.
    /// </summary>
    public void testComboFileLogic()
    {
        List<FileInfo> list = new List<FileInfo>();
        FileInfo newFileInf = new FileInfo(this.filePath);
        for (int i = 0; i < this.fileList.Count; i++)
        {
            FileInfo item = new FileInfo(this.fileList[i]);
            list.Add(item);
        }
        FileTools.ComboFile(list, newFileInf);
    }
    /// <summary>
    /// luaFile is a path without extension, relative to the LuaFramework/Lua asset folder. For
    /// example, "game/main" becomes ".../LuaFramework/Lua/game/main.lua". Whether the file exists
    /// is only checked when ComboFile reads it.
    /// </summary>
    public static void addLuaFilePath(string luaFile)
    {
        string path = Application.dataPath + "/LuaFramework/Lua/" + luaFile + ".lua";
        FileInfo item = new FileInfo(path);
        FileTools.fileInfoList.Add(item);
    }
    public static void ClearLuaFilePath()
    {
        FileTools.fileInfoList.Clear();
    }
    public static void ComboBufferFile(string fileName)
    {
        string filePath = "c:/testfile/lua/";
        FileTools.ComboBufferFileLogic(fileName, filePath);
    }
    /// <summary>
    /// Unlike ComboBufferFile, the output directory here sits under the lowercased
    /// Application.dataPath.
    /// </summary>
    public static void ComboBufferFileOfAssets(string fileName)
    {
        string filePath = Application.dataPath.ToLower() + "/LuaFramework/Lua/comboluafile/";
        FileTools.ComboBufferFileLogic(fileName, filePath);
    }
    /// <summary>
    /// Creates the output directory if it is missing, then writes every file in fileInfoList into
    /// fileName.lua inside it. The list is not cleared afterwards, so call ClearLuaFilePath before
    /// gathering a new set.
    /// </summary>
    public static void ComboBufferFileLogic(string fileName, string filePath)
    {
        DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
        if (!directoryInfo.Exists)
        {
            directoryInfo.Create();
        }
        FileInfo fileInfo = new FileInfo(directoryInfo.FullName + "/" + fileName + ".lua");
        Debug.LogError("out file : " + fileInfo.FullName);
        FileTools.ComboFile(FileTools.fileInfoList, fileInfo);
    }
}
