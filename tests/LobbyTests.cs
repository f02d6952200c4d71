/*
 * Runs the game against the in-process server stub and drives the lobby by clicks to check the
 * player's display, arena switching, name changes, settings kept across a restart, the GDPR
 * choice, notices, mail, more games, rating and the update tips. Start first stops any running
 * game, then either prepares a new data folder as a returning player or reuses a given folder to
 * act as a relaunch, and waits for the account sync. It returns the stub's record of the signed-in
 * player, which tests read or change directly. Dispose removes the Android answers, the debug flag
 * and the server version a test may have set, so no test leaks them into the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The lobby, settings, notices, mail, more games, rate us and the update tips, each reached from the start.
/// </summary>
public class LobbyTests : IDisposable
{
    const string Lobby = "UI Root/LoginPanel/";
    const string Settings = "UI Root/SetingPanel(Clone)/";

    public void Dispose()
    {
        Stop();
        AndroidJavaObject.Answers.Remove("getChanel");
        AndroidJavaObject.Answers.Remove("checkIsGDPREnforcedCountry");
        GzDebug.gz_test_loadUpdateTips = false;
        if (GameHost.Server != null) GameHost.Server.LatestClientVersion = null;
    }

    // quits the running game, if any
    static void Stop()
    {
        // Start calls this before every launch, so two Start calls in one test behave as two
        // separate runs of the app.
        NetManager.Instance.Unload();
        UIManager.m_stack.Clear();
        if (LuaManager.instance != null) LuaManager.instance.Close();
    }

    // a returning player's start on a fresh data folder, or dir started again: the synced lobby
    static GameServerStub.Player Start(string dir = null, object device = null)
    {
        Stop();
        // A null dir means a new install on a fresh folder; a given dir keeps its saved data and
        // only resets the engine loop, as a relaunch would.
        if (dir == null)
        {
            dir = TestEnv.Fresh(device);
            NativeDataManager.Instance.saveNewUser(true);    // played before: the lobby, no first-game guide
            NativeDataManager.Instance.setAcceptAward(1);    // the money-system reward taken already
            UserDataManager.Instance.setCurDayFirstInGame(); // opened today already: no seven-day panel
        }
        else
            EngineLoop.Reset();
        // a new process
        NetForNotice.Instance.isStart = true;
        GzProcessFlag.Instance.getGzProcessItemOfKey(GzProcessFlag.KEY_ONLY_ONE_UPDATE_TIPS).TheValue = 0;
        GameHost.Start(dir);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        // The stub keys its players by user id, so this is the record of the account the client
        // has just synced.
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    // frames until the condition holds (replies come from the server's threads)
    static void Until(Func<bool> done)
    {
        Assert.True(TestEnv.Until(done));
    }

    static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    [Fact]
    public void Lobby_ShowsThePlayer_ArenasSwitchWithTheirLockState()
    {
        GameServerStub.Player p = Start();
        // An active activity (id 99, game 9) makes the battle royale button show its in-progress
        // marker; two frames let the lobby refresh.
        AllActivityVarSystem.Instance.PutAllActivityData(new AllActivityVarItem { activityId = 99, activityIsActive = 1, activityGame = 9 });
        TestEnv.Frames(2);

        Assert.Equal(p.Coin.ToString(), TestEnv.Label(Lobby + "home_gold/goldLabel"));
        Assert.Equal(p.Diamond.ToString(), TestEnv.Label(Lobby + "home_diamond/diamondLabel"));
        Assert.Equal("Rookie Arena", TestEnv.Label(Lobby + "Container/arenaName"));
        Assert.True(Shown(Lobby + "titleBG/title_bg1") && Shown(Lobby + "Container/arena/arena_icon1"));
        Assert.True(Shown(Lobby + "Container/unlock/startButton") && !Shown(Lobby + "Container/buttonLeft"));
        Assert.True(Shown(Lobby + "Container/BattleRoyale_button/BattleRoyale_label/activityIng"));

        TestEnv.Click(Lobby + "Container/buttonRight");
        Assert.Equal("Master Arena", TestEnv.Label(Lobby + "Container/arenaName"));
        Assert.True(Shown(Lobby + "titleBG/title_bg2") && !Shown(Lobby + "titleBG/title_bg1"));
        Assert.True(Shown(Lobby + "Container/arena/arena_icon2"));
        Assert.False(Shown(Lobby + "Container/unlock"));   // the master arena is locked: how to unlock it
        // The lock text ends with the score needed to unlock the master arena; "[-]" closes the
        // NGUI colour markup around it.
        Assert.EndsWith("/" + GameConfigs.ArenaHeighScore + "[-]", TestEnv.Label(Lobby + "Container/lock/lock_con"));
        Assert.Equal(EArenaType.eHeigh, UserDataManager.Instance.getArenaType());

        // Going back to the first arena hides the left arrow again, since there is nothing before
        // it.
        TestEnv.Click(Lobby + "Container/buttonLeft");
        Assert.Equal("Rookie Arena", TestEnv.Label(Lobby + "Container/arenaName"));
        Assert.True(Shown(Lobby + "Container/unlock") && !Shown(Lobby + "Container/buttonLeft"));
    }

    [Fact]
    public void ChangeName_ReportsTheNewNameToTheServer_AnEmptyNameIsRefused()
    {
        GameServerStub.Player p = Start();
        // The button fills the input with a generated name and sends it; the wait is needed
        // because the server handles the request on its own threads.
        TestEnv.Click(Lobby + "Container/nameInput/changeNameButton");
        string name = GameObject.Find(Lobby + "Container/nameInput").GetComponent<UIInput>().value;
        Until(() => p.NickName == name);
        Assert.StartsWith("Player", name);

        GameObject.Find(Lobby + "Container/nameInput").GetComponent<UIInput>().value = "";
        // The log length is taken first, so only requests made after this click are searched.
        int requests = GameHost.Server.Log.Count;
        TestEnv.Click(Lobby + "Container/unlock/qualifying");
        Assert.Equal("Enter your name", GameValues.Instance.UITipsPanel.GetComponentsInChildren<UILabel>().Last().text);
        // Log lines start with the request's task number and a space, the same prefix used
        // elsewhere to count requests.
        string createTeam = (int)NetConfig.HttpTaskType.HttpTaskType_Qualifying_CreateTeam + " ";
        Assert.DoesNotContain(GameHost.Server.Log.Skip(requests), line => line.StartsWith(createTeam));
    }

    [Fact]
    public void Settings_MusicSoundAndLanguage_KeptAcrossARestart()
    {
        Start();
        // The data folder is kept so the later Start can relaunch on the same saved settings.
        string dir = Application.persistentDataPath;
        TestEnv.Click(Lobby + "settingButtonContainer/settingButton");
        TestEnv.Click(Settings + "moveContainer1/musicGroup/musicButton");
        TestEnv.Click(Settings + "moveContainer1/soundGroup/soundButton");
        TestEnv.Click(Settings + "moveContainer1/languages/grid/language2");
        Assert.Equal("Som", TestEnv.Label(Settings + "moveContainer1/soundGroup/Label"));
        Assert.Equal("Batalha Online", TestEnv.Label(Lobby + "Container/unlock/startButton/StartLabel"));
        Assert.True(SoundManager.Instance.bgAudioSource.mute);
        TestEnv.Click(Settings + "moveContainer1/closeButton");
        // Gives the settings panel time to close before checking that it is gone.
        TestEnv.Frames(15);
        Assert.False(Shown(Settings));

        Start(dir);   // the app started again
        // Both switches read off after the relaunch, showing they were saved rather than only held
        // in memory.
        Assert.False(SoundManager.Instance.getMusic() || SoundManager.Instance.getSound());
        Assert.True(SoundManager.Instance.bgAudioSource.mute);   // the music stays off
        Assert.Equal(SystemLanguage.Portuguese, LanguageManager.Instance.getLanguageType());
        Assert.Equal("Batalha Online", TestEnv.Label(Lobby + "Container/unlock/startButton/StartLabel"));
    }

    [Fact]
    public void Settings_GdprOnAGooglePlayDeviceInTheEu_RestartTip_NoLogButtonOnPlayersDevices()
    {
        // The channel answer and the GDPR answer make the device look like a Google Play install
        // in an enforcing country, which shows the data options.
        AndroidJavaObject.Answers["getChanel"] = "gp";
        AndroidJavaObject.Answers["checkIsGDPREnforcedCountry"] = true;
        Start();
        TestEnv.Click(Lobby + "settingButtonContainer/settingButton");
        // The log button stays hidden because this new account is not one of the test accounts.
        Assert.False(Shown(Settings + "moveContainer2/Button_log"));

        TestEnv.Click(Settings + "moveContainer2/Button_about");
        TestEnv.Click(Settings + "DataManagentCon/Button_dontCollect");
        Assert.False(Shown(Settings + "moveContainer1/languages"));
        TestEnv.Click(Settings + "DontCollectCon/Button_restart");
        Assert.Equal("Please restart the game", TestEnv.Label(Settings + "RestartTipCon/Label"));
        // The default 1 would be returned if the key were missing, so reading 0 proves the choice
        // was saved.
        Assert.Equal(0, PlayerPrefs.GetInt("GDPR_AGREED_COLLECT_DATA", 1));
    }

    [Fact]
    public void Notice_OpensWithTheServersNotices_NothingNewAtFirstOpensNoPanel()
    {
        Start();
        // With no notices on the server the first click finds nothing new: the check ends (isStart
        // turns false) and the lobby stays on top.
        GameHost.Server.Notices.Clear();
        TestEnv.Click(Lobby + "noticeButtonContainer/noticeButton");
        Until(() => !NetForNotice.Instance.isStart);
        Assert.Equal(UIType.UI_Start, UIManager.GetStackTopUIType());

        GameHost.Server.Notices.Add(new GameServerStub.Notice { title = "Season 2", content = "New arena" });
        // Raising the notice version makes the notices new, so the panel opens and the client
        // saves both the version and the notice data.
        GameHost.Server.NoticeVersion = "2";
        TestEnv.Click(Lobby + "noticeButtonContainer/noticeButton");
        Until(() => UIManager.GetStackTopUIType() == UIType.UI_NoticePanel);
        Assert.Equal("2", NativeDataManager.Instance.GetNoticeVersion());
        Assert.Contains("Season 2", NativeDataManager.Instance.GetNoticeJsonData());
    }

    [Fact]
    public void Mail_RedDotThenTheMailBox_KeptLocally_ExpiredMailDropped()
    {
        GameServerStub.Player p = Start();
        GameHost.Server.SendMail(p, "Gift", "Coins for you", "401:100");
        // A fresh folder with the same device id signs in again as the same server account, so the
        // new-mail check finds the mail just sent.
        Start(null, AndroidJavaObject.Answers["getDeviceId"]);   // a new install on the same device: the new-mail check finds it
        Until(() => Shown(Lobby + "Container/emailBtn/NewEmailIcon"));

        TestEnv.Click(Lobby + "Container/emailBtn");
        Until(() => UIManager.GetStackTopUIType() == UIType.UI_EmailPanel);
        // Single fails unless exactly one mail was stored locally.
        EmailItem mail = LocalEmailManager.Instance.GetLocalEmail().Single();
        Assert.Equal("Gift", mail.title);
        Assert.True(mail.hasReward && !mail.hasRead);
        Assert.False(LocalEmailManager.Instance.HaveNewEmail);

        // Setting the expiry one millisecond before now, saving, and raising the red-dot refresh
        // event makes the client drop the mail and hide the icon.
        mail.destroyTime = LocalEmailManager.Instance.DateTimeToMilliseconds(DateTime.UtcNow) - 1;
        LocalEmailManager.Instance.SaveEmail(new System.Collections.Generic.List<EmailItem> { mail });
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshEmailRedot, null);
        Assert.Empty(LocalEmailManager.Instance.GetLocalEmail());
        Assert.False(Shown(Lobby + "Container/emailBtn/NewEmailIcon"));
    }

    [Fact]
    public void MoreGamesRateAndUpdateTips()
    {
        Start();
        // The debug flag and a newer server version make the next start show the update tips;
        // console output is captured because opening a URL is reported there.
        GzDebug.gz_test_loadUpdateTips = true;
        GameHost.Server.LatestClientVersion = "9.0";
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Start(Application.persistentDataPath);
            Until(() => UIManager.GetStackTopUIType() == UIType.UI_UpdateTips2);
            Assert.Equal("A new version is out.", TestEnv.Label("UI Root/UpdateTips2(Clone)/bg/Scroll View/Label_text"));
            TestEnv.Click("UI Root/UpdateTips2(Clone)/bg/Return");
            Until(() => UIManager.GetStackTopUIType() == UIType.UI_NoticePanel);   // then the notices
            // Popping the notices returns to the lobby for the next checks.
            UIManager.PopUI();

            Assert.False(Shown(Lobby + "moreButton"));   // no partner games on this device
            // With the more-games button hidden, its handler is called directly to open the panel.
            GameObject.Find(Lobby).GetComponent<LoginPanelManager>().OnMoreButton();
            TestEnv.Frames(2);
            Assert.Equal("More Games", TestEnv.Label("UI Root/MoreGamePanel(Clone)/title"));
            TestEnv.Click("UI Root/MoreGamePanel(Clone)/closeBtn");
            TestEnv.Frames(2);
            Assert.False(Shown("UI Root/MoreGamePanel(Clone)"));

            TestEnv.Click(Lobby + "Container/rateButton");
            // Application.OpenURL here writes a line to the console, so the captured output shows
            // which address the rate button opened.
            Assert.Contains("Application.OpenURL: " + RateManager.getUrl(), output.ToString());
        }
        finally
        {
            // Restored in finally so that a failed assertion never leaves the console redirected
            // for other tests.
            Console.SetOut(console);
        }
    }
}
