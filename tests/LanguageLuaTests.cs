/*
 * Drives the whole game from a fresh data folder to check two things: each language button in the
 * settings relabels the lobby and settings texts, and the debug panel, which opens only for
 * certain accounts, switches a test pet held in Lua and runs Lua test functions. The constructor
 * hooks Unity's log event so that text printed by Lua can be asserted. Dispose unhooks it and
 * quits the game, so the next test starts with no game running.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The languages the settings offer, and the Lua functions the game's C# calls by name, each from the start.
/// </summary>
public class LanguageLuaTests : IDisposable
{
    const string Lobby = "UI Root/LoginPanel/";
    const string Settings = "UI Root/SetingPanel(Clone)/";
    const string Gz = "UI Root/gzNode/";

    /// <summary>
    /// Every log message seen during the test, in arrival order; the debug-panel test searches it
    /// for the exact line a Lua function prints.
    /// </summary>
    readonly List<string> logged = new List<string>();

    void Collect(string condition, string stackTrace, LogType type) { logged.Add(condition); }

    /// <summary>
    /// xUnit builds a new instance for each test, so each test subscribes once and collects into
    /// its own list.
    /// </summary>
    public LanguageLuaTests() { Application.logMessageReceived += Collect; }

    public void Dispose()
    {
        Application.logMessageReceived -= Collect;
        TestEnv.Quit();
        // Leaves logging switched on for the next test, whatever the run set it to.
        Debug.logger.logEnabled = true;
    }

    // a returning player on a device the server stand-in knows as that account (0: a new one)
    static void Start(int account = 0)
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);
        UserDataManager.Instance.setCurDayFirstInGame();
        GameHost.Start(dir);
        // The account is added before any frame runs, so it is already in place when the sync
        // request is answered.
        if (account != 0)
            GameHost.Server.Players[account] = new GameServerStub.Player { UserId = account, HardId = DeviceHelper.getDeviceId() };
        TestEnv.Frames(30);
        // Fails the test if the account sync never finishes within the wait.
        Assert.True(TestEnv.Until(() => UserDataManager.Instance.IsSyncFinished()));
    }

    [Fact]
    public void Settings_EachOfferedLanguage_TurnsTheLobbyLabelsToIt()
    {
        Start();
        TestEnv.Click(Lobby + "settingButtonContainer/settingButton");
        string[] online = { "Online Battle", "Batalha Online", "Batalla en línea", "Онлайн-битва", "在线大乱斗", "線上大亂鬥", "オンラインバトル", "온라인 배틀" };
        // The languages are visited from 2 to 8 and then 1, so every click changes the language
        // and the run ends back on the first one; online[node - 1] pairs each node with its label,
        // e.g. node 2 gives "Batalha Online".
        foreach (int node in new[] { 2, 3, 4, 5, 6, 7, 8, 1 })
        {
            TestEnv.Click(Settings + "moveContainer1/languages/grid/language" + node);
            Assert.Equal(online[node - 1], TestEnv.Label(Lobby + "Container/unlock/startButton/StartLabel"));
        }
        // Node 5 selects simplified Chinese, which is then checked on a settings label and on a
        // second lobby label as well as the start button.
        TestEnv.Click(Settings + "moveContainer1/languages/grid/language5");
        Assert.Equal(SystemLanguage.ChineseSimplified, LanguageManager.Instance.getLanguageType());
        Assert.Equal("音效", TestEnv.Label(Settings + "moveContainer1/soundGroup/Label"));
        Assert.Equal("赛季奖励", TestEnv.Label(Lobby + "ViewLoginPanel/rewardBtn/Sprite/Label"));
    }

    [Fact]
    public void DebugPanel_PetButtonsSetAndClearTheTestPetInLua_LuaButtonsRunTheLuaTests()
    {
        Start(711855722);   // one of SettingPanelManager.isTestDevice's accounts
        TestEnv.Click(Lobby + "settingButtonContainer/settingButton");
        TestEnv.Click(Settings + "moveContainer2/Button_log");
        TestEnv.Click(Gz + "testLogin");
        // fun9 is clicked twice to move the function list forward two pages before a slot is
        // chosen.
        TestEnv.Click(Gz + "testLogin/functionList/fun9");
        TestEnv.Click(Gz + "testLogin/functionList/fun9");
        TestEnv.Click(Gz + "testLogin/functionList/fun6");   // page 3, slot 6: 小跟班, the pet
        Assert.Equal("关", TestEnv.Label(Gz + "buttongroup/fun1/Label"));

        // The first press switches the test pet on: its id label reads 4000, and the hero screen
        // then shows a pet model; fun3 steps the id to 4001.
        TestEnv.Click(Gz + "buttongroup/fun1");
        Assert.Equal("开", TestEnv.Label(Gz + "buttongroup/fun1/Label"));
        Assert.Equal("4000", TestEnv.Label(Gz + "buttongroup/fun2/Label"));
        TestEnv.Click(Lobby + "SkinButton", 10);                   // the hero screen shows the test pet's model
        Assert.NotNull(GameObject.Find("UI Root/ChooseHeroPanel(Clone)/petSetting/petGo/model"));
        TestEnv.Click(Gz + "buttongroup/fun3");
        Assert.Equal("4001", TestEnv.Label(Gz + "buttongroup/fun2/Label"));

        // A second press switches the pet off again and resets the id label to 0.
        TestEnv.Click(Gz + "buttongroup/fun1");
        Assert.Equal("关", TestEnv.Label(Gz + "buttongroup/fun1/Label"));
        Assert.Equal("0", TestEnv.Label(Gz + "buttongroup/fun2/Label"));

        TestEnv.Click(Gz + "testLogin/functionList/fun3");   // page 3, slot 3: lua
        TestEnv.Click(Gz + "buttongroup/fun2");
        // The Lua test function prints the current pet id, which is 0 after the pet was switched
        // off, together with the border value.
        Assert.Contains("Example_1.Test2 pet 0 border 2000", logged);
    }
}
