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
/// The hot update from the start (AppConst.UpdateMode on): GameManager fetches files.txt from the server
/// stand-in (GzHotUpdateConst.WebUrl), asks, downloads, checks the md5s, unzips, then starts Lua and the lobby.
/// </summary>
public class HotUpdateTests : IDisposable
{
    /// <summary>
    /// A new Guid per test instance gives every test its own served folder, so no test sees
    /// another's files.txt.
    /// </summary>
    readonly string m_files = Path.Combine(Path.GetTempPath(), "hotupdate-" + Guid.NewGuid().ToString("N"));
    readonly string m_list;

    public HotUpdateTests()
    {
        // Publish writes files.txt here and each version's files in a subfolder named after the
        // version.
        m_list = Path.Combine(m_files, GzHotUpdateConst.COMPATIBLE_CLIENT_EDITION, "android");
        Directory.CreateDirectory(m_list);
    }

    public void Dispose()
    {
        AppConst.UpdateMode = false;
        // A downloaded InitDataProtocalManager.lua raises releaseVer to 2, so it goes back to the
        // packaged 1 here.
        NetConfig.releaseVer = 1;
        if (GameHost.Server != null) GameHost.Server.FilesRoot = null;
        TestEnv.Quit();
    }

    static string Md5(byte[] b)
    {
        // Lowercase hex with no dashes, the same form Publish writes into every line of files.txt.
        return BitConverter.ToString(MD5.HashData(b)).Replace("-", "").ToLowerInvariant();
    }

    /// <summary>
    /// m_size is the size text the update prompt should show, and m_bundleMd5 is the md5 of the
    /// unzipped bundle that the local files.txt should end up listing.
    /// </summary>
    string m_size, m_bundleMd5;

    // files.txt of version 1.0.1 (the packaged list is 1.0.0): a new InitDataProtocalManager.lua (releaseVer 2) and a
    // gzipped bundle; served is what the server's folder holds, listed the md5s of what it should hold
    void Publish(string firstLine, byte[] servedLua = null)
    {
        // The packaged script with releaseVer 1 turned into 2, so a test can tell the downloaded
        // copy was the one that ran.
        byte[] lua = Encoding.UTF8.GetBytes(Resources.Load<TextAsset>("Lua/Logic/InitDataProtocalManager.lua").text
            .Replace("releaseVer = 1", "releaseVer = 2"));
        byte[] bundle = Encoding.UTF8.GetBytes("bundle");
        MemoryStream gz = new MemoryStream();
        // With leaveOpen true, gz stays readable after the GZipStream is disposed, and disposing
        // it writes the gzip trailer before gz.ToArray is read.
        using (GZipStream z = new GZipStream(gz, CompressionLevel.Optimal, true)) z.Write(bundle, 0, bundle.Length);
        string dir = Path.Combine(m_list, "1.0.1");
        Directory.CreateDirectory(Path.Combine(dir, "lua/Logic"));
        Directory.CreateDirectory(Path.Combine(dir, "prefab"));
        // A servedLua different from lua makes the served bytes differ from the md5 in the list.
        File.WriteAllBytes(Path.Combine(dir, "lua/Logic/InitDataProtocalManager.lua"), servedLua ?? lua);
        File.WriteAllBytes(Path.Combine(dir, "prefab/test.unity3d.gzip"), gz.ToArray());
        StringBuilder list = new StringBuilder(firstLine);
        // The packaged Lua lines are kept as they are, so only InitDataProtocalManager.lua and the
        // bundle count as changed.
        foreach (string line in Resources.Load<TextAsset>("res/files").text.Split('\n'))
            if (line.StartsWith("lua/") && !line.Contains("InitDataProtocalManager")) list.Append('\n').Append(line.Trim());
        list.Append("\nlua/Logic/InitDataProtocalManager.lua|" + Md5(lua) + "|" + lua.Length + "|0");
        // The bundle line lists the unzipped md5 and length, then the gzip length, the NEED_UPDATE
        // flag and the gzip md5.
        list.Append("\nprefab/test.unity3d|" + Md5(bundle) + "|" + bundle.Length + "|" + gz.Length + "|NEED_UPDATE|" + Md5(gz.ToArray()));
        File.WriteAllText(Path.Combine(m_list, "files.txt"), list.ToString());
        // The sizes of the two downloads, in KB with two decimals: for example, 3072 bytes in all
        // give "3.00 KB".
        m_size = string.Format("{0:0.00} KB", (lua.Length + gz.Length) / 1024.0);
        m_bundleMd5 = Md5(bundle);
    }

    void Start(bool updateMode = true)
    {
        TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);
        UserDataManager.Instance.setCurDayFirstInGame();
        AppConst.UpdateMode = updateMode;
        GameHost.Start(Application.persistentDataPath);
        // The folder is set on the server after the host has started, so every test serves from
        // its own root.
        GameHost.Server.FilesRoot = m_files;
    }

    static void FramesUntil(Func<bool> done)
    {
        // The result is not checked here; a wait that times out shows up in the assertions that
        // follow.
        TestEnv.Until(done);
    }

    static bool Shown(string path)
    {
        return GameObject.Find("UI Root/" + path) != null;
    }

    static Transform View(string path)
    {
        // Transform.Find also finds inactive children, so View can check activeSelf where Shown,
        // which uses GameObject.Find, only sees active objects.
        return GameObject.Find("UI Root/updatePanel").transform.Find("AllContainer/" + path);
    }

    static string Text(string path)
    {
        return View(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void Update_AsksDownloadsChecksUnzipsThenTheLobbyRunsTheNewLua()
    {
        Publish("ver=1.0.1");
        Start();
        FramesUntil(() => Text("tipsBg/tipsLabel").Contains("KB"));
        Assert.Equal("The game needs an update of " + m_size + ". Update now?", Text("tipsBg/tipsLabel"));
        Assert.False(Shown("updatePanel/AllContainer/tipsBg/cancelButton"));

        UICamera.Click(GameObject.Find("UI Root/updatePanel/AllContainer/tipsBg/sureButton"));
        FramesUntil(() => Text("Bg/progressBar/percentLabel") == "100%");
        // Two listed files differ from the packaged list, the Lua script and the bundle, hence
        // 2/2.
        Assert.Equal("Updating(2/2)", Text("Bg/progressBar/progressLabel"));
        FramesUntil(() => Shown("LoginPanel"));

        Assert.False(Shown("updatePanel/AllContainer"));
        Assert.Equal(2, NetConfig.releaseVer);   // GzLogic read it from the downloaded InitDataProtocalManager.lua
        Assert.Equal("bundle", File.ReadAllText(Util.DataPath + "prefab/test.unity3d"));   // unzipped, the .gzip gone
        Assert.False(File.Exists(Util.DataPath + "prefab/test.unity3d.gzip"));
        // 6 is the byte length of "bundle", the unzipped size.
        Assert.Contains("prefab/test.unity3d|" + m_bundleMd5 + "|6|", File.ReadAllText(Util.DataPath + "files.txt"));
        Assert.Contains("|HOT_UPDATE|", File.ReadAllText(Util.DataPath + "files.txt"));
    }

    [Fact]
    public void Update_AFileNotMatchingItsMd5_ShowsTheCheckFailedPanel()
    {
        Publish("ver=1.0.1", Encoding.UTF8.GetBytes("-- broken"));
        Start();
        FramesUntil(() => Text("tipsBg/tipsLabel").Contains("KB"));
        UICamera.Click(GameObject.Find("UI Root/updatePanel/AllContainer/tipsBg/sureButton"));
        FramesUntil(() => Text("tipsBg/tipsLabel") == "Checking the game data failed");

        Assert.Equal("Checking the game data failed", Text("tipsBg/tipsLabel"));
        Assert.False(Shown("updatePanel/AllContainer/tipsBg/sureButton"));
        // The bad file is deleted rather than kept, so the next start downloads it again.
        Assert.False(File.Exists(Util.DataPath + "lua/Logic/InitDataProtocalManager.lua"));   // deleted, to download again
        TestEnv.Frames(20);
        Assert.False(Shown("LoginPanel"));
    }

    [Fact]
    public void Update_AListedFileTheServerLacks_StartsWithoutTheUpdate()
    {
        Publish("ver=1.0.1");   // the new Lua only, and the server has lost it
        string list = File.ReadAllText(Path.Combine(m_list, "files.txt"));
        // Cutting files.txt at the bundle line leaves only the new Lua listed, and deleting that
        // file from the server makes the download fail.
        File.WriteAllText(Path.Combine(m_list, "files.txt"), list.Substring(0, list.IndexOf("\nprefab/test")));
        File.Delete(Path.Combine(m_list, "1.0.1", "lua/Logic/InitDataProtocalManager.lua"));
        Start();
        FramesUntil(() => Text("tipsBg/tipsLabel").Contains("KB"));
        UICamera.Click(GameObject.Find("UI Root/updatePanel/AllContainer/tipsBg/sureButton"));

        Assert.True(TestEnv.Until(() => Shown("LoginPanel")));
        // IsHotUpdateOver stays false when the game starts without the update.
        Assert.False(HotUpdateSta.IsHotUpdateOver);   // GzLogic.StartGameOfUpdateFail
        Assert.Equal(1, NetConfig.releaseVer);
    }

    [Fact]
    public void ReviewBuild_ListNamingThisVersion_DownloadsWithoutAskingOrBars()
    {
        // Substring(4) drops the "ver=" of the packaged first line, so the review marker names the
        // installed version.
        Publish("ver=1.0.1|shenhe:" + Resources.Load<TextAsset>("res/files").text.Split('\n')[0].Substring(4).Trim());
        Start();
        FramesUntil(() => Shown("LoginPanel"));

        Assert.True(GameManager.IS_SHEN_HE_VERSION);
        Assert.Equal(2, NetConfig.releaseVer);
        Assert.False(View("tipsBg").gameObject.activeSelf);
        Assert.False(View("Bg/progressBar").gameObject.activeSelf);
    }

    [Fact]
    public void NothingNew_StraightToTheLobby_ListNotReachable_TheLobbyWithoutTheUpdate()
    {
        // The same list as the packaged one: nothing differs, so nothing is downloaded.
        File.WriteAllText(Path.Combine(m_list, "files.txt"), Resources.Load<TextAsset>("res/files").text);
        Start();
        FramesUntil(() => Shown("LoginPanel"));
        Assert.True(HotUpdateSta.IsHotUpdateOver);
        // No lua folder in DataPath shows that no file was written.
        Assert.False(Directory.Exists(Util.DataPath + "lua"));
        Dispose();

        // Without files.txt the list cannot be fetched, and the game still reaches the lobby.
        File.Delete(Path.Combine(m_list, "files.txt"));
        Start();
        FramesUntil(() => Shown("LoginPanel"));
        Assert.False(HotUpdateSta.IsHotUpdateOver);   // GzLogic.StartGameOfUpdateFail
        Assert.False(Shown("updatePanel/AllContainer"));
    }

    // the channel's row in CSV/client_channel_cdn_config with CDN on (supportType 1), its path on the server stand-in;
    // the shipped table has only the base rows, CDN off
    void StartWithCdn(string cdnText)
    {
        File.WriteAllText(Path.Combine(m_files, "arrow_gp_every_day.txt"), cdnText);
        Start(false);
        // The row is edited after Start but before the sync is waited for, as the CDN file is read
        // before the sync.
        GzChannelCdnSupportItem row = GzChannelCdnSupportManager.Instance.getCurCdnSupportItem();
        row.supportType = 1;
        row.path = GameHost.Server.Url + "/arrow_gp_every_day.txt";
        FramesUntil(() => UserDataManager.Instance.IsSyncFinished());
    }

    [Fact]
    public void Cdn_TheChannelsConfigIsReadBeforeTheSync_ABrokenOneKeepsTheDefaults()
    {
        StartWithCdn("{\"protocol_63_read_type\":2,\"protocol_63_version\":99,\"inCreaseToutiaoRatio\":5}");
        Assert.True(UserDataManager.Instance.IsSyncFinished());
        Assert.Equal(99, GzCdnManager.Instance.getCdnData().protocol_63_version);
        Assert.Equal(5, GzCdnManager.Instance.getCdnData().inCreaseToutiaoRatio);
        Dispose();

        StartWithCdn("<html>502</html>");
        Assert.True(UserDataManager.Instance.IsSyncFinished());
        // 33 is the protocol_63_version the game keeps when the CDN text cannot be read as JSON.
        Assert.Equal(33, GzCdnManager.Instance.getCdnData().protocol_63_version);
    }

    [Fact]
    public void UpdateTips_TheCloudNamesANewerVersion_TheStartButtonAsksForTheStoreUpdate()
    {
        // The stubbed Android answer is removed in finally so it cannot leak into other tests.
        AndroidJavaObject.Answers["getCloudData(2, section_update)"] = "{\"version\":\"4.2.0\",\"url\":\"market://details?id=arrow\"}";
        try
        {
            Start(false);
            FramesUntil(() => UserDataManager.Instance.IsSyncFinished());
            // The lobby's top UI is saved here so the test can check that Cancel comes back to it
            // without starting a match.
            UIType lobby = UIManager.GetStackTopUIType();
            UICamera.Click(GameObject.Find("UI Root/LoginPanel/Container/unlock/startButton"));
            TestEnv.Frames(2);

            Assert.Equal(UIType.UI_UpdateTips, UIManager.GetStackTopUIType());
            Assert.Equal("market://details?id=arrow", GameLogic.UpdateUrl);
            Assert.Equal("Please update to the latest version", GameObject.Find("UI Root/UpdateTips(Clone)/bg/Label_Content").GetComponent<UILabel>().text);
            UICamera.Click(GameObject.Find("UI Root/UpdateTips(Clone)/bg/Button_Cancel"));
            TestEnv.Frames(1);
            Assert.Equal(lobby, UIManager.GetStackTopUIType());   // no match started
            Assert.Null(GameObject.Find("UI Root/UpdateTips(Clone)"));
        }
        finally
        {
            AndroidJavaObject.Answers.Remove("getCloudData(2, section_update)");
        }
    }
}
