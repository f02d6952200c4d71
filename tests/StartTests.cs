using System;
using System.IO;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The start the host runs (GameHost.Start): Main → AppFacade → GameManager → Lua → DataManager.Start2 → the lobby,
/// with the account registered and synced with the server stand-in the host starts.
/// </summary>
public class StartTests : IDisposable
{
    // what a quit ends: the network's threads, the lobby (its OnDestroy takes its listeners off), the UI stack, Lua
    public void Dispose()
    {
        TestEnv.Quit();
    }

    static string Label(string path)
    {
        return GameObject.Find("UI Root/LoginPanel/" + path).GetComponent<UILabel>().text;
    }

    // frames until the account's sync has come back (the replies arrive on the network's threads)
    static void Synced()
    {
        Assert.True(TestEnv.Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish));
        TestEnv.Frames(2);
    }

    [Fact]
    public void Start_ReachesLobbyWithPlayersData_SecondStartKeepsExtractedFiles()
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNickName("Robin");
        NativeDataManager.Instance.saveNewUser(true);   // a returning player: no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();  // already in today: no daily pop-ups
        GameHost.Start(dir);
        Synced();

        Assert.True(UserDataManager.Instance.IsSyncFinished());
        GameServerStub.Player player = GameHost.Server.Players[UserDataManager.Instance.UserId];
        Assert.Equal("Robin", player.NickName);
        Assert.Equal("Robin", GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value);
        Assert.Equal(player.Coin.ToString(), Label("home_gold/goldLabel"));
        Assert.Equal(player.Diamond.ToString(), Label("home_diamond/diamondLabel"));
        Assert.Equal("Online Battle", Label("Container/unlock/startButton/StartLabel"));
        Assert.False(GameObject.Find("UI Root/updatePanel/AllContainer"));

        // a new run on the same data folder: the extract branch would empty the folder first
        string marker = Util.DataPath + "kept";
        File.WriteAllText(marker, "");
        Dispose();
        EngineLoop.Reset();
        GameHost.Start(dir);
        Synced();

        Assert.True(File.Exists(marker));
        Assert.Equal(player.Coin.ToString(), Label("home_gold/goldLabel"));
    }
}
