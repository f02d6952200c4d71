using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServerStub;
using UnityEngine;
using Xunit;

/// <summary>
/// The more-games list and the results' cross-promotion card, sharing a result, the lobby's holiday gift and limited
/// hero buttons, the ad test view, and the hero screen's pet model drawn above the panels.
/// </summary>
public class MoreGamesShareTests : IDisposable
{
    /// <summary>
    /// Hierarchy prefix of the login panel; the tests append child paths to it.
    /// </summary>
    const string Lobby = "UI Root/LoginPanel/";
    /// <summary>
    /// Two partner entries in the SDK's JSON form. Entry 0 has show_card_red_dot "1" and entry 1
    /// has "0", which the grid assertions depend on.
    /// </summary>
    const string Games = "[{\"pkg_name\":\"com.partner.tanks\",\"icon_image_path\":\"/none/tanks.png\",\"title\":\"Tank Rush\",\"subtitle\":\"Roll out\",\"show_card_red_dot\":\"1\"},"
        + "{\"pkg_name\":\"com.partner.farm\",\"icon_image_path\":\"/none/farm.png\",\"title\":\"Pixel Farm\",\"subtitle\":\"Grow more\",\"show_card_red_dot\":\"0\"}]";

    /// <summary>
    /// Collect and Called both lock the list, so it is never searched while a message is being
    /// appended.
    /// </summary>
    readonly List<string> m_log = new List<string>();

    /// <summary>
    /// Keeps only the message text; the stack trace and log type are dropped.
    /// </summary>
    void Collect(string condition, string stackTrace, LogType type) { lock (m_log) m_log.Add(condition); }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with an empty log and its
    /// own subscription.
    /// </summary>
    public MoreGamesShareTests() { Application.logMessageReceived += Collect; }

    public void Dispose()
    {
        Application.logMessageReceived -= Collect;
        // Removing these answers lets later tests see a device with no partner games; the first
        // test asserts that the more button is absent before it sets them.
        foreach (string answer in new[] { "canShowFamilyGamesCard", "getFamilyGamesData", "canShowResultCard", "getResultCardData" })
            AndroidJavaObject.Answers.Remove(answer);
        // The per-argument key is rebuilt with Game(1) so that it matches, character for
        // character, the key the test set.
        AndroidJavaObject.Answers.Remove("isInnerPushAppInstalled(" + Game(1) + ")");
        UmengUtils.m_channel = ChannelType.GP;
        Debug.logger.logEnabled = true;   // the debug panel's log switch
        // The server is null if a test failed before GameHost.Start.
        if (GameHost.Server != null)
        {
            // Resets the server settings the tests change. LimitHeroToday 0 is the "no offer
            // today" state that the lobby-buttons test relies on.
            GameHost.Server.LimitHeroToday = 0;
            GameHost.Server.BattleRoyalePolls = 2;
            GameHost.Server.BattleRoyaleCDTime = 30;
            GameHost.Server.SnapshotInterval = 100;
        }
        TestEnv.Quit();
    }

    // a partner game as the device's SDK hands it back (innerPushGameData.getJsonString)
    static string Game(int i)
    {
        // Parses the array and serializes entry i again with the same mapper. Answer keys and log
        // searches then compare against that exact serialization, not the hand-written literal.
        return LitJson.JsonMapper.ToJson(LitJson.JsonMapper.ToObject<innerPushGameData[]>(Games)[i]);
    }

    // a returning player's synced lobby; server: what the server stand-in offers before the sync
    static void Start(Action<GameServer> server = null)
    {
        string dir = TestEnv.Fresh();
        // These saved flags are set before GameHost.Start so that the boot already reads them.
        NativeDataManager.Instance.saveNewUser(true);
        NativeDataManager.Instance.setAcceptAward(1);
        UserDataManager.Instance.setCurDayFirstInGame();
        GameHost.Start(dir);
        // The hook runs after boot but before the sync wait. For example, LimitHeroToday = 153 is
        // seen by the lobby only because it is set here.
        if (server != null) server(GameHost.Server);
        // A sync that never finishes fails the test at this point.
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(5);
    }

    /// <summary>
    /// Turns a timed-out wait into a test failure.
    /// </summary>
    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    /// <summary>
    /// Matches any native-call log line that contains the call text as a substring, so the argument
    /// part must match exactly.
    /// </summary>
    bool Called(string call) { lock (m_log) return m_log.Any(l => l.StartsWith("[AndroidJava] Call") && l.Contains(call)); }

    [Fact]
    public void MoreGames_TwoPartnerGames_DownloadOrOpenAsInstalled_ClickGoesToTheDevice_Close()
    {
        Start();
        Assert.Null(GameObject.Find(Lobby + "moreButton"));   // the device has no partner games yet
        AndroidJavaObject.Answers["canShowFamilyGamesCard"] = true;
        AndroidJavaObject.Answers["getFamilyGamesData"] = Games;
        AndroidJavaObject.Answers["isInnerPushAppInstalled(" + Game(1) + ")"] = true;
        // The answers are set first; only then is the push-update callback fired, so the lobby
        // finds partner games when it reacts to the callback.
        GameObject.Find("DeviceListener").GetComponent<DeviceListener>().onFamilyGamesPushUpdate("1");
        TestEnv.Click(Lobby + "moreButton", 3);

        // Grid children are named by index in the order of the Games array.
        const string Grid = "UI Root/MoreGamePanel(Clone)/Scroll View/grid/";
        Assert.Equal("Tank Rush", TestEnv.Label(Grid + "0/Label"));
        Assert.Equal("Roll out", TestEnv.Label(Grid + "0/Label2"));
        Assert.NotNull(GameObject.Find(Grid + "0/redot"));
        Assert.NotNull(GameObject.Find(Grid + "0/download"));            // not installed
        Assert.Equal("Pixel Farm", TestEnv.Label(Grid + "1/Label"));
        Assert.Null(GameObject.Find(Grid + "1/redot"));
        Assert.Null(GameObject.Find(Grid + "1/download"));
        TestEnv.Click(Grid + "1/open");                                   // installed: open
        // The open click passes the same serialized entry to the device as Game(1) produces.
        Assert.True(Called("clickFamilyGameCard(" + Game(1) + ")"));

        TestEnv.Click("UI Root/MoreGamePanel(Clone)/closeBtn");
        Assert.Null(GameObject.Find("UI Root/MoreGamePanel(Clone)"));
    }

    [Fact]
    public void ResultsCard_ShowsThePromotedGame_ClickGoesToTheDevice()
    {
        // A 20 ms snapshot interval speeds up the battle stream.
        Start(server => server.SnapshotInterval = 20);
        NativeDataManager.Instance.setInnerPushGameOverCount(2);   // two results without the card: the third shows it
        AndroidJavaObject.Answers["canShowResultCard"] = true;
        AndroidJavaObject.Answers["getResultCardData"] = Game(0);
        GameObject.Find(Lobby + "Container/nameInput").GetComponent<UIInput>().value = "Bob";
        TestEnv.Click(Lobby + "Container/unlock/startButton");
        Until(() => BattleManager.Instance.getMainPlay() != null);

        // killed at level 1, no revive: the chest pays nothing and closes itself, the results
        int me = UserDataManager.Instance.UserId;
        // The server's threads use Rooms, so heroes are changed under its lock. Every hero of this
        // user gets 0 HP.
        lock (GameHost.Server.Lock)
            foreach (Hero h in GameHost.Server.Rooms.Values.SelectMany(r => r.Heros).Where(h => h.UserId == me)) h.Hp = 0;
        const string Relive = "UI Root/ResurrectionPanel(Clone)/bg/";
        Until(() => GameObject.Find(Relive + "Return") != null);
        TestEnv.Click(Relive + "Return");
        const string Card = "UI Root/GameOverPanel(Clone)/moreGame/";
        // The card's title is entry 0's, which getResultCardData returned.
        Until(() => TestEnv.Label(Card + "Scroll View/Label_info") == "Tank Rush");

        TestEnv.Click(Card + "bg");
        Assert.True(Called("clickResultCard(" + Game(0) + ")"));
    }

    [Fact]
    public void Share_RoyaleResults_WechatGetsTheRankPicture_Close()
    {
        Start(server => { server.BattleRoyalePolls = 0; server.BattleRoyaleCDTime = 0; server.RoyaleQueue.Clear(); });   // the room at once
        UmengUtils.m_channel = ChannelType.TapTap;        // a channel whose results share
        GameObject.Find(Lobby + "Container/nameInput").GetComponent<UIInput>().value = "Bob";
        TestEnv.Click(Lobby + "Container/BattleRoyale_button/startBtn");
        Until(() => BattleManager.Instance.getMainPlay() != null);
        int me = UserDataManager.Instance.UserId;
        Hero hero;
        lock (GameHost.Server.Lock)
            hero = GameHost.Server.Rooms.Values.Where(r => r.PairType == GameServer.PAIR_TYPE_BATTLE_ROYALE).SelectMany(r => r.Heros).Last(h => h.UserId == me);
        GameHost.Server.RoyaleKill(hero, null);
        Until(() => GameObject.Find("UI Root/BattleRoyaleOverPanel(Clone)/bg/shareBtn") != null);

        TestEnv.Click("UI Root/BattleRoyaleOverPanel(Clone)/bg/shareBtn");
        TestEnv.Click("UI Root/SharePanel(Clone)/shareBtns/wechatTimeline");
        // The picture must exist after the share click, and its path is part of the expected
        // native call text.
        string picture = Path.Combine(Application.persistentDataPath, "share.png");
        Assert.True(File.Exists(picture));
        Assert.True(Called("shareImageToWechat(1, " + picture + ", 1)"));   // the moments, not a chat

        TestEnv.Click("UI Root/SharePanel(Clone)/closeBtn");
        Assert.Null(GameObject.Find("UI Root/SharePanel(Clone)"));
    }

    [Fact]
    public void LobbyButtons_HolidayGiftOpens_LimitedHeroOpensOnlyWhileOffered()
    {
        Start();
        // With Dispose's LimitHeroToday of 0, the limited-hero button opens no panel.
        TestEnv.Click(Lobby + "Container/limitBuyHero");   // no offer today
        Assert.Null(GameObject.Find("UI Root/ChristmasHeroPanel(Clone)"));
        TestEnv.Click(Lobby + "Container/christmasBtn");
        Until(() => GameObject.Find("UI Root/ChristmasPanel(Clone)") != null);
        // Quitting the first lobby lets a second Start boot with a different server offer.
        TestEnv.Quit();

        Start(server => server.LimitHeroToday = 153);
        TestEnv.Click(Lobby + "Container/limitBuyHero");
        Assert.NotNull(GameObject.Find("UI Root/ChristmasHeroPanel(Clone)/buyButton"));
    }

    [Fact]
    public void PetModel_OnTheHeroScreen_DrawsAboveThePanels()
    {
        Start();
        TestEnv.Click(Lobby + "SkinButton", 10);
        TestEnv.Click("UI Root/ChooseHeroPanel(Clone)/choosePetBtn", 10);
        TestEnv.Click("UI Root/ChoosePetPanel/pet4000", 10);
        GameObject model = GameObject.Find("UI Root/ChooseHeroPanel(Clone)/petSetting/petGo/model");
        // Reading sharedMaterial checks the material asset itself, without creating a per-renderer
        // copy as .material would.
        Assert.Equal(3300, model.GetComponent<Renderer>().sharedMaterial.renderQueue);
    }

    [Fact]
    public void AdTestView_FromTheDebugPanel_NextSceneShownInItsLabel_Hidden()
    {
        Start();
        TempNetData.Instance.userId = 711855722;   // one of the settings' test accounts
        TestEnv.Click(Lobby + "settingButtonContainer/settingButton");
        TestEnv.Click("UI Root/SetingPanel(Clone)/moveContainer2/Button_log");
        TestEnv.Click("UI Root/gzNode/testLogin");
        TestEnv.Click("UI Root/gzNode/testLogin/functionList/fun5");   // 广告
        TestEnv.Click("UI Root/gzNode/buttongroup/fun3");              // 显示

        TestEnv.Click("UI Root/ADScene/Btn_Next");
        // Contains is used because the label may hold more text than the scene id.
        Assert.Contains("YOUR_TGSDK_REWARD_VIDEO_SCENE_ID_2", TestEnv.Label("UI Root/ADScene/lbl"));
        TestEnv.Click("UI Root/gzNode/buttongroup/fun4");
        // fun4 in the same button group removes the ad view.
        Assert.Null(GameObject.Find("UI Root/ADScene"));
    }
}
