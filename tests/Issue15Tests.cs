using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 15: the hot update from the start (AppConst.UpdateMode on): GameManager fetches files.txt from the server
/// stand-in (GzHotUpdateConst.WebUrl), asks, downloads, checks the md5s, unzips, then starts Lua and the lobby.
/// </summary>
public class Issue15Tests : IDisposable
{
    readonly string m_files = Path.Combine(Path.GetTempPath(), "hotupdate-" + Guid.NewGuid().ToString("N"));
    readonly string m_list;

    public Issue15Tests()
    {
        m_list = Path.Combine(m_files, GzHotUpdateConst.COMPATIBLE_CLIENT_EDITION, "android");
        Directory.CreateDirectory(m_list);
    }

    public void Dispose()
    {
        AppConst.UpdateMode = false;
        if (GameHost.Server != null) GameHost.Server.FilesRoot = null;
        NetManager.Instance.Unload();
        UnityEngine.Object.Destroy(GameObject.Find("UI Root"));
        TestEnv.Frames(1);
        UIManager.m_stack.Clear();
        if (LuaManager.instance != null) LuaManager.instance.Close();
    }

    static string Md5(byte[] b)
    {
        return BitConverter.ToString(MD5.HashData(b)).Replace("-", "").ToLowerInvariant();
    }

    // files.txt of version 1.0.1 (the packaged list is 1.0.0): a new InitDataProtocalManager.lua (releaseVer 2) and a
    // gzipped bundle; served is what the server's folder holds, listed the md5s of what it should hold
    void Publish(string firstLine, byte[] servedLua = null)
    {
        byte[] lua = Encoding.UTF8.GetBytes(Resources.Load<TextAsset>("Lua/Logic/InitDataProtocalManager.lua").text
            .Replace("releaseVer = 1", "releaseVer = 2"));
        byte[] bundle = Encoding.UTF8.GetBytes("bundle");
        MemoryStream gz = new MemoryStream();
        using (GZipStream z = new GZipStream(gz, CompressionLevel.Optimal, true)) z.Write(bundle, 0, bundle.Length);
        string dir = Path.Combine(m_list, "1.0.1");
        Directory.CreateDirectory(Path.Combine(dir, "lua/Logic"));
        Directory.CreateDirectory(Path.Combine(dir, "prefab"));
        File.WriteAllBytes(Path.Combine(dir, "lua/Logic/InitDataProtocalManager.lua"), servedLua ?? lua);
        File.WriteAllBytes(Path.Combine(dir, "prefab/test.unity3d.gzip"), gz.ToArray());
        StringBuilder list = new StringBuilder(firstLine);
        foreach (string line in Resources.Load<TextAsset>("res/files").text.Split('\n'))
            if (line.StartsWith("lua/") && !line.Contains("InitDataProtocalManager")) list.Append('\n').Append(line.Trim());
        list.Append("\nlua/Logic/InitDataProtocalManager.lua|" + Md5(lua) + "|" + lua.Length + "|0");
        list.Append("\nprefab/test.unity3d|" + Md5(bundle) + "|" + bundle.Length + "|" + gz.Length + "|NEED_UPDATE|" + Md5(gz.ToArray()));
        File.WriteAllText(Path.Combine(m_list, "files.txt"), list.ToString());
    }

    string Start()
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);
        UserDataManager.Instance.setCurDayFirstInGame();
        AppConst.UpdateMode = true;
        GameHost.Start(dir);
        GameHost.Server.FilesRoot = m_files;
        return dir;
    }

    static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            TestEnv.Frames(1);
            Thread.Sleep(5);
        }
    }

    static string Text(string path)
    {
        return GameObject.Find("UI Root/updatePanel/AllContainer/" + path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void Update_AsksDownloadsChecksUnzipsAndStartsTheLobbyWithTheNewLua()
    {
        Publish("ver=1.0.1");
        Start();
        FramesUntil(() => Text("tipsBg/tipsLabel").Contains("KB"));
        Debug.logger.logEnabled = true;
        Console.WriteLine("LABEL " + Text("tipsBg/tipsLabel") + " url " + GzHotUpdateConst.WebUrl + " log " + string.Join(",", GameHost.Server.Log));
        Assert.True(UICamera.Click(GameObject.Find("UI Root/updatePanel/AllContainer/tipsBg/sureButton")));
        for (int i = 0; i < 30; i++) { TestEnv.Frames(1); Thread.Sleep(5); Console.WriteLine(i + " " + Text("Bg/progressBar/percentLabel") + " | " + Text("Bg/progressBar/progressLabel")); }
        FramesUntil(() => GameObject.Find("UI Root/LoginPanel") != null);
        Console.WriteLine("files " + File.ReadAllText(Util.DataPath + "files.txt"));
        Assert.Equal(2, NetConfig.releaseVer);
    }
}
