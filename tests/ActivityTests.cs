/*
 * UI-driven tests for the game's events and activities, run against a server stub reached through
 * GameHost.Server. Each test calls Start to rebuild the client and sync a returning player, then
 * clicks through scene paths and checks labels, the stub's player record and the stub's request
 * log. Dispose runs after every test and puts back the stub switches that tests flip, such as
 * event flags, egg-box limits, video count and starting coins. Tests that change the stub before
 * their own Start first call Start when no stub exists yet, so there is a server object to change.
 */
using System;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// Events and activities, each reached from the start.
/// </summary>
public class ActivityTests : IDisposable
{
    /// <summary>
    /// Scene path prefixes for GameObject.Find and TestEnv.Click; each event panel is a "(Clone)"
    /// object under UI Root.
    /// </summary>
    const string Lobby = "UI Root/LoginPanel/";
    const string Egg = "UI Root/ViewEggActivityPanel(Clone)/AllGo/";
    const string Shop = "UI Root/ActivityPanel(Clone)/AllGo/";
    const string Nian = "UI Root/NianShouActivityPanel(Clone)/Container/";
    const string Theatre = "UI Root/TheatrePanel(Clone)/";
    /// <summary>
    /// xUnit builds a new instance for each test, so this reads the video count before the test
    /// runs and Dispose writes it back; with no stub yet it falls back to 5.
    /// </summary>
    int m_videos = GameHost.Server != null ? GameHost.Server.AdVideoTimes : 5;

    public void Dispose()
    {
        // The client is shut down before the stub is reset, so no running screen reacts to the
        // restored switches.
        Stop();
        GameHost.Server.EggEventOpen = true;
        GameHost.Server.PointEvents.ForEach(e => { e.Active = true; e.ExchangeActive = false; });
        GameHost.Server.NianShouActive = GameHost.Server.NianShouRewardActive = true;
        GameHost.Server.AdVideoTimes = m_videos;
        GameHost.Server.ChristmasOpen = true;
        GameHost.Server.NewPlayerCoin = 500;
        // Default egg pools: pool (1,1) allows 3 video draws, and the pet pool (1,2) stays off
        // unless a test enables it.
        GameHost.Server.FindEggBox(1, 1).AdvLimit = 3;
        GameHost.Server.FindEggBox(1, 2).Active = false;
        ForgetEvents();                                                         // later tests start with the shops closed
    }

    // as a new process: no event data kept from the last start (the game's event lists only grow)
    static void ForgetEvents()
    {
        // Static caches persist across GameHost restarts, so they are cleared by hand to make the
        // next start load event data again.
        BufferManager.doubleEgg = null;
        BufferManager.weekData = null;
        AllActivityVarSystem.Instance.allActivityItems.Clear();
        UserDataManager.Instance.allActivityItem.Clear();
        BoxEggActivityVarSystem.Instance.allBoxVarItems.Clear();
    }

    static void Stop()
    {
        // Unload the network first, then drop the UI stack and close Lua if it was ever created;
        // Start relies on this teardown before TestEnv.Fresh.
        NetManager.Instance.Unload();
        UIManager.m_stack.Clear();
        if (LuaManager.instance != null) LuaManager.instance.Close();
    }

    // a returning player's synced lobby; firstToday: the first start of the day (the seven-day pop-up)
    static GameServerStub.Player Start(bool firstToday = false)
    {
        Stop();
        TestEnv.Fresh();
        ForgetEvents();
        // Marks the account as already created and an award as accepted, so the start lands in the
        // lobby as a returning player.
        NativeDataManager.Instance.saveNewUser(true);
        NativeDataManager.Instance.setAcceptAward(1);
        // Marking today's first entry as done keeps the seven-day pop-up away; firstToday skips
        // this so the pop-up appears.
        if (!firstToday) UserDataManager.Instance.setCurDayFirstInGame();
        // Short-date format in the current culture, which must match how the game reads this key,
        // or the event screen would pop up over the lobby.
        PlayerPrefs.SetString("activity_time_date", System.DateTime.Now.ToString("d"));   // the event screen shown today
        NetForNotice.Instance.isStart = true;
        GameHost.Start(Application.persistentDataPath);
        // Blocks until the sync with the stub finishes; Until fails the test on timeout instead of
        // returning false.
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        // A few extra frames let lobby buttons and panels finish appearing before the first click.
        TestEnv.Frames(5);
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    /// <summary>
    /// Wraps TestEnv.Until in an assertion so a condition that never turns true fails the test at
    /// the point of waiting.
    /// </summary>
    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    static bool Shown(string path)
    {
        // GameObject.Find only returns active objects, so a hidden panel counts as not shown.
        return GameObject.Find(path) != null;
    }

    [Fact]
    public void FirstStartOfTheDay_OpensTheSevenDayPopup()
    {
        Start(firstToday: true);
        // The pop-up must exist in the scene and also be registered with UIManager.
        Assert.True(Shown("UI Root/ContinuousLoginPanel(Clone)"));
        Assert.NotNull(UIManager.GetUI(UIType.UI_SevenLoginActivity));
    }

    [Fact]
    public void CapsuleDraw_BuysAMissingTokenWithDiamonds_ThenDrawsAndShowsThePrize()
    {
        GameServerStub.Player p = Start();
        // Balances are taken after sync so the later asserts measure only this draw.
        int coin = p.Coin, diamond = p.Diamond;
        TestEnv.Click(Lobby + "Container/eggActivityBtn");
        Assert.Equal("Daily capsules", TestEnv.Label(Egg + "titleLabel"));

        TestEnv.Click(Egg + "buttons/OneEggBtn");                  // no token: the diamond offer instead of a draw
        // One missing token costs 20 diamonds.
        Assert.Equal("20", TestEnv.Label(Egg + "buyEggNumsPanel/Bg/back/needLb/needNum"));
        TestEnv.Click(Egg + "buyEggNumsPanel/Bg/back/buyBtn");     // buys one token, then draws it
        Until(() => Shown(Egg + "getOneRewardPanel/oneGo/0/propGo/propIcon"));

        // Trace: 20 diamonds buy one token (prop 500), the draw spends it, so the token count ends
        // at 0 and the coin label shows the new total.
        Assert.Equal(diamond - 20, p.Diamond);
        Assert.Equal(0, p.Props[500]);
        Assert.Equal(coin + 100, p.Coin);                   // the first prize of the pool: 100 coins
        Assert.Equal("+   100", TestEnv.Label(Egg + "getOneRewardPanel/oneGo/0/propGo/propIcon/num"));
        Assert.Equal(p.Coin.ToString(), TestEnv.Label(Egg + "home_gold/gold_label"));
        Assert.Equal("0", TestEnv.Label(Egg + "home_eggCoin/eggCoin_label"));
    }

    [Fact]
    public void CapsuleDraw_TheDrawRequestFailsOnTheNetwork_TheDrawButtonsAreFreedAgain()
    {
        Start();
        TestEnv.Click(Lobby + "Container/eggActivityBtn");
        TestEnv.Click(Egg + "buttons/OneEggBtn");
        // Buying starts the draw, and LockPanel blocks the draw buttons while it runs.
        TestEnv.Click(Egg + "buyEggNumsPanel/Bg/back/buyBtn");     // buys one token: the draw locks the buttons
        Until(() => Shown(Egg + "LockPanel"));
        // The stub's address is saved so the finally block can restore it; otherwise every later
        // test would hit the dead address.
        string server = NetConfig.HttpUrl;
        try
        {
            // Port 1 on loopback refuses connections, so the pending draw request fails.
            NetConfig.HttpUrl = "http://127.0.0.1:1";                  // the network fails before the draw is sent
            // The tip may carry a prefix, so only the end of the localized no-network text is
            // matched.
            Until(() => TestEnv.Tips().Any(t => t.EndsWith(LanguageManager.Instance.getLanguageByTID("no_network_connection"))));
            TestEnv.Frames(2);
            // After the failure the lock must be gone, or the player could never draw again.
            Assert.False(Shown(Egg + "LockPanel"));
        }
        finally
        {
            NetConfig.HttpUrl = server;
        }
    }

    [Fact]
    public void PetCapsuleDraw_GivesAPet_ThenChosenBesideTheHero_AlsoAfterARestart()
    {
        // Set before Start so the synced pool list includes the pet pool; Dispose turns it off
        // again.
        GameHost.Server.FindEggBox(1, 2).Active = true;
        GameServerStub.Player p = Start();
        TestEnv.Click(Lobby + "Container/eggActivityBtn");
        TestEnv.Click(Egg + "allEggType/ViewEggActivityBtnItem1");   // the pet pool
        TestEnv.Click(Egg + "buttons/OneEggBtn");
        TestEnv.Click(Egg + "buyEggNumsPanel/Bg/back/buyBtn");
        Until(() => Shown(Egg + "getOneRewardPanel/oneGo/0/propGo/propIcon"));
        Assert.Equal(1, p.Props[4001]);                     // the pool's first prize: the pet 4001
        TestEnv.Click(Egg + "CloseBtn");

        TestEnv.Click(Lobby + "SkinButton", 10);
        TestEnv.Click("UI Root/ChooseHeroPanel(Clone)/choosePetBtn", 10);
        TestEnv.Click("UI Root/ChoosePetPanel/pet4001", 10);
        Assert.Equal("4001", Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId")[0].ToString());
        Assert.True(Shown("UI Root/ChooseHeroPanel(Clone)/petSetting/petGo/model"));

        // the game started again on the same phone: the account's pet may be chosen, one it does not hold (4002) not
        string dir = Application.persistentDataPath;
        Stop();
        TestEnv.Fresh(AndroidJavaObject.Answers["getDeviceId"]);
        // Fresh may reset the data path, so the saved folder is put back before GameHost.Start
        // reads it.
        Application.persistentDataPath = dir;
        GameHost.Start(dir);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Click(Lobby + "SkinButton", 10);
        // Both pets are chosen in turn; the selection must stay on 4001 because 4002 is not owned.
        foreach (string pet in new[] { "4001", "4002" })
        {
            TestEnv.Click("UI Root/ChooseHeroPanel(Clone)/choosePetBtn", 10);
            TestEnv.Click("UI Root/ChoosePetPanel/pet" + pet, 10);
        }
        Assert.Equal("4001", Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId")[0].ToString());
    }

    [Fact]
    public void CapsuleDraw_TenWithTooFewDiamonds_IsRefusedWithoutARequest()
    {
        GameServerStub.Player p = Start();
        TestEnv.Click(Lobby + "Container/eggActivityBtn");
        // Log entries start with a request code and a space; the count taken here lets Skip look
        // only at requests made after this point.
        int requests = GameHost.Server.Log.Count;
        TestEnv.Click(Egg + "buttons/TenEggBtn");
        // Ten draws at 20 diamonds each: 10 × 20 = 200.
        Assert.Equal("200", TestEnv.Label(Egg + "buyEggNumsPanel/Bg/back/needLb/needNum"));
        Assert.Equal("Not enough diamonds", TestEnv.Label(Egg + "buyEggNumsPanel/Bg/back/desc"));
        // With too few diamonds the buy button is hidden and the panel shows the shortfall.
        Assert.False(Shown(Egg + "buyEggNumsPanel/Bg/back/buyBtn"));
        // Neither draw request code may appear after the snapshot, proving the refusal happened on
        // the client.
        Assert.DoesNotContain(GameHost.Server.Log.Skip(requests), l => l.StartsWith("133 ") || l.StartsWith("142 "));
    }

    [Fact]
    public void CapsuleDraw_FreeDrawByVideo_CountsDown_AClosedEventIsRefused()
    {
        GameServerStub.Player p = Start();
        TestEnv.Click(Lobby + "Container/eggActivityBtn");
        TestEnv.Click(Egg + "buttons/AdsEggBtn");
        Until(() => Shown(Egg + "getOneRewardPanel/oneGo/0/propGo/propIcon"));
        // Pool (1,1) allows 3 video draws; one is used, so the label shows 2 left.
        Assert.Equal("Free draw[Left 2]", TestEnv.Label(Egg + "buttons/adsEggBtnLabel"));

        GameHost.Server.EggEventOpen = false;              // the event closes while the screen is open
        // 120 frames give the reveal enough time before the board can be dismissed by a click.
        TestEnv.Frames(120);                               // the board may be closed 3 s after the reveal
        TestEnv.Click(Egg + "getOneRewardPanel");
        int coin = p.Coin, requests = GameHost.Server.Log.Count;
        string refused = LanguageManager.Instance.getLanguageByTID("no_network_connection");
        // This time the client sends the request (code 133 below) and the stub refuses it because
        // the event is closed.
        TestEnv.Click(Egg + "buttons/AdsEggBtn");
        Until(() => GameValues.Instance.UITipsPanel.GetComponentsInChildren<UILabel>().Any(l => l.text.EndsWith(refused)));
        Assert.Contains(GameHost.Server.Log.Skip(requests), l => l.StartsWith("133 "));
        // Coins, the remaining-draws label and the hidden reward board all stay as they were after
        // the refusal.
        Assert.Equal(coin, p.Coin);
        Assert.EndsWith(refused, GameValues.Instance.UITipsPanel.GetComponentsInChildren<UILabel>().Last().text);
        Assert.Equal("Free draw[Left 2]", TestEnv.Label(Egg + "buttons/adsEggBtnLabel"));
        Assert.False(Shown(Egg + "getOneRewardPanel"));

        Stop();
        // Start stops the client again itself; after a fresh sync a closed event has no lobby
        // entry.
        Start();                                           // a new start: the closed event has no lobby button
        Assert.False(Shown(Lobby + "Container/eggActivityBtn"));
    }

    [Fact]
    public void EventShop_SwitchToTheWeekend_ExchangesPoints_AndPlaysItsMode()
    {
        if (GameHost.Server == null) Start();
        // The shops must be open before Start so the synced event data includes them.
        GameHost.Server.PointEvents.ForEach(e => e.ExchangeActive = true);      // the event shops open
        GameServerStub.Player p = Start();
        // Scores are keyed "userId:eventId" and read when the shop opens, so setting them after
        // Start still counts.
        GameHost.Server.EventScores[p.UserId + ":1"] = 25;
        TestEnv.Click(Lobby + "Container/doubleDenier");
        Until(() => Shown(Shop + "activityItemBtn1"));
        // The holiday event tab is selected first; activityItemBtn1 switches to the weekend event.
        Assert.Equal("Holiday Event", TestEnv.Label(Shop + "shopPanel/titlebg_bg/titleLabel"));   // the double egg event first

        TestEnv.Click(Shop + "activityItemBtn1");
        Assert.Equal("Weekend Event", TestEnv.Label(Shop + "shopPanel/titlebg_bg/titleLabel"));
        Assert.Equal("25", TestEnv.Label(Shop + "shopPanel/titlebg_bg/greenHat/Label"));
        int coin = p.Coin;
        // Trace: 25 points minus the 10-point price leaves 15, and the player gains 500 coins.
        TestEnv.Click(Shop + "shopPanel/Scroll View/ExchangeItem0/SureButton");            // 10 points -> 500 coins
        Until(() => TestEnv.Label(Shop + "shopPanel/titlebg_bg/greenHat/Label") == "15");
        Assert.Equal(coin + 500, p.Coin);
        // Both the stub's record and the client's cached coin count must show the new total.
        Assert.Equal(coin + 500, UserDataManager.Instance.CoinNum);
        // One of three weekly exchanges is used.
        Assert.Equal("Weekly 1/3", TestEnv.Label(Shop + "shopPanel/Scroll View/ExchangeItem0/LimitLabel"));

        TestEnv.Click(Shop + "shopPanel/turnToBattle/Button");
        Assert.Equal("[4694ff]Battle Royale[250050] earns event points", TestEnv.Label(Shop + "tipsPanel/back/tipLabel"));
        int requests = GameHost.Server.Log.Count;
        TestEnv.Click(Shop + "tipsPanel/back/beSureBtn");                                  // the weekend's mode: the battle royale
        // Confirming the tip must send the battle royale request, matched by its enum code
        // followed by a space.
        Until(() => GameHost.Server.Log.Skip(requests).Any(l => l.StartsWith((int)NetConfig.HttpTaskType.HttpTaskType_BattleRoyale + " ")));
    }

    [Fact]
    public void EventShop_TooFewPointsAndAClosedEvent_AreRefused()
    {
        if (GameHost.Server == null) Start();
        GameHost.Server.PointEvents.ForEach(e => e.ExchangeActive = true);
        // Event 2 is closed while its exchange flag stays on, so its shop can be opened but
        // battles are refused.
        GameHost.Server.PointEvents.Find(e => e.Id == 2).Active = false;           // closed; its shop stays open
        GameServerStub.Player p = Start();
        // 5 points, below the 10-point price of the first item.
        GameHost.Server.EventScores[p.UserId + ":2"] = 5;
        TestEnv.Click(Lobby + "Container/doubleDenier");
        Until(() => Shown(Shop + "shopPanel/Scroll View/ExchangeItem0"));
        int requests = GameHost.Server.Log.Count;
        TestEnv.Click(Shop + "shopPanel/Scroll View/ExchangeItem0/SureButton");            // costs 10
        Assert.Equal("Not enough points", GameValues.Instance.UITipsPanel.GetComponentsInChildren<UILabel>().Last().text);
        // Tips show one at a time; waiting lets the first leave so the next one is the last label.
        TestEnv.Frames(120);                                                        // one tip at a time
        TestEnv.Click(Shop + "shopPanel/turnToBattle/Button");
        Assert.Equal("The event is not open", GameValues.Instance.UITipsPanel.GetComponentsInChildren<UILabel>().Last().text);
        // No confirm box opens for a closed event, and no exchange request (code 140) is sent.
        Assert.False(Shown(Shop + "tipsPanel"));
        Assert.DoesNotContain(GameHost.Server.Log.Skip(requests), l => l.StartsWith("140 "));
    }

    [Fact]
    public void NianShou_ShowsTheKills_ClaimsOwnAndAllPlayersRewards_CountsKillsOnlyWhileOpen()
    {
        GameServerStub.Player p = Start();
        // Per-player and global kill counts are set after Start; the panel reads them when opened.
        GameHost.Server.NianShouKills[p.UserId] = 3;
        GameHost.Server.NianShouGlobalKills = 2500000;
        TestEnv.Click(Lobby + "Container/nianShouIcon");
        Until(() => Shown(Nian + "personal_Kill_Panel/rewardsList/Scroll View/NianShouRewardItem(Clone)/receiveBtn"));
        Assert.Equal("2500000", TestEnv.Label(Nian + "all_Kill_Panel/all_Kill_Label/all_kill_num"));
        Assert.Equal("3", TestEnv.Label(Nian + "all_Kill_Panel/personal_Kill/personal_Kill_Num"));

        int coin = p.Coin;
        TestEnv.Click(Nian + "personal_Kill_Panel/rewardsList/Scroll View/NianShouRewardItem(Clone)/receiveBtn");   // 1 kill: 50 coins
        // The claimed row's button must disappear once the 50 coins arrive.
        Until(() => p.Coin == coin + 50 && !Shown(Nian + "personal_Kill_Panel/rewardsList/Scroll View/NianShouRewardItem(Clone)/receiveBtn"));
        // 2,500,000 global kills pass the 2,000,000 threshold of the second box.
        TestEnv.Click(Nian + "all_Kill_Panel/rewardBoxes/reward2/noReceivePanel/noReceiveIcon");                   // 2M kills: 10 diamonds
        Until(() => Shown("UI Root/NianShouActivityPanel(Clone)/getRewardEffect"));
        // The client's diamond count must match the stub's after the box reward.
        Assert.Equal(p.Diamond, UserDataManager.Instance.DiamondNum);
        Assert.True(Shown(Nian + "all_Kill_Panel/rewardBoxes/reward2/haveReceiveIcon"));

        // kills count for the event in the free-for-all of the two lower arenas, while it runs
        GameLogic.ModeManager.setModeType(EModeType.eOneUnlimitedRoomNew);
        // Kills count in eOneUnlimitedRoomNew but not in eOneLimited.
        Assert.True(NianShouDataManager.Instance.canReporteKillNianShou());
        GameLogic.ModeManager.setModeType(EModeType.eOneLimited);
        Assert.False(NianShouDataManager.Instance.canReporteKillNianShou());
    }

    [Fact]
    public void NianShou_ClosedRewardPhase_RefusesAReachedBox_AndAClosedEventCountsNoKills()
    {
        if (GameHost.Server == null) Start();
        // Both phases off before Start, so the synced lobby has no event icon and no kill
        // reporting.
        GameHost.Server.NianShouRewardActive = false;
        GameHost.Server.NianShouActive = false;
        Start();
        GameHost.Server.NianShouGlobalKills = 2500000;
        Assert.False(Shown(Lobby + "Container/nianShouIcon"));                  // both phases over: no entry
        GameLogic.ModeManager.setModeType(EModeType.eOneUnlimitedRoomNew);
        Assert.False(NianShouDataManager.Instance.canReporteKillNianShou());

        // Kill phase on, reward phase off: the panel opens but boxes cannot be claimed.
        GameHost.Server.NianShouActive = true;                                 // the kill phase runs, the rewards wait
        Start();
        // 2,500,000 kills have reached the first box, so its refusal comes from the closed reward
        // phase and not from too few kills.
        GameHost.Server.NianShouGlobalKills = 2500000;
        TestEnv.Click(Lobby + "Container/nianShouIcon");
        Until(() => Shown(Nian + "all_Kill_Panel/rewardBoxes/reward1"));
        // The panel's Start fills the reward boxes, which takes a couple of frames.
        TestEnv.Frames(2);                                                      // its Start fills the boxes
        int requests = GameHost.Server.Log.Count;
        TestEnv.Click(Nian + "all_Kill_Panel/rewardBoxes/reward1/noReceivePanel/noReceiveIcon");
        Assert.Equal("Claiming is not open", GameValues.Instance.UITipsPanel.GetComponentsInChildren<UILabel>().Last().text);
        // No claim request (code 136) may reach the stub.
        Assert.DoesNotContain(GameHost.Server.Log.Skip(requests), l => l.StartsWith("136 "));
    }

    [Fact]
    public void Theatre_PlaysAVideoForDiamonds_NoneLeftIsRefused()
    {
        GameServerStub.Player p = Start();
        int diamond = p.Diamond, videos = GameHost.Server.AdVideoTimes;
        TestEnv.Click(Lobby + "Container/theatre");                                     // the video starts by itself
        // The wait covers both the stub's +2 diamonds and the client's cached count catching up.
        Until(() => p.Diamond == diamond + 2 && UserDataManager.Instance.DiamondNum == p.Diamond);
        // One video of today's allowance is used.
        Assert.Equal(videos - 1, GameHost.Server.AdVideoTimes);
        TestEnv.Click(Theatre + "scaleContainer/Return");
        Assert.Equal((videos - 1).ToString(), TestEnv.Label(Lobby + "Container/theatre/times"));

        // Set while the lobby is open so the next visit finds no videos left.
        GameHost.Server.AdVideoTimes = 0;                                      // today's videos are used up
        TestEnv.Click(Lobby + "Container/theatre");
        Until(() => Shown(Theatre + "scaleContainer"));
        UITheatrePanelScript theatre = GameObject.Find("UI Root/TheatrePanel(Clone)").GetComponent<UITheatrePanelScript>();
        // The private field currentAdStae is read by reflection; pressing the button before it
        // reaches the countdown state would not hit the refusal.
        Until(() => (FreeAdType)typeof(UITheatrePanelScript).GetField("currentAdStae",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(theatre) == FreeAdType.UI_TYPE_COUNTDOWN);
        TestEnv.Click(Theatre + "scaleContainer/bg/Free_button");
        Assert.Equal("None left today", GameValues.Instance.UITipsPanel.GetComponentsInChildren<UILabel>().Last().text);
        // Diamonds still show only the +2 from the first video.
        Assert.Equal(diamond + 2, p.Diamond);
    }

    [Fact]
    public void Entries_SevenDayButton_AndTheHolidayGift_WhichTellsWhenItIsOver()
    {
        Start();
        // The seven-day pop-up can also be opened from the lobby's button row; PopUI closes it
        // again.
        TestEnv.Click(Lobby + "ShinkPanel/hBtns/continuousLoginContainer/continuousLogin");
        Assert.True(Shown("UI Root/ContinuousLoginPanel(Clone)"));
        UIManager.PopUI();

        LoginPanelManager lobby = GameObject.Find("UI Root/LoginPanel").GetComponent<LoginPanelManager>();
        // The holiday gift is opened through the lobby script instead of a click.
        lobby.OpenChristmasUI();
        Until(() => Shown("UI Root/ChristmasPanel(Clone)"));
        // This start adds exactly one entry to the daily login log.
        Assert.Single(UserDataManager.Instance.ChristmasRecvData.data.everyDayLoginLog);
        UIManager.PopUI();

        GameHost.Server.ChristmasOpen = false;
        lobby.OpenChristmasUI();
        Until(() => GameValues.Instance.UITipsPanel.GetComponentsInChildren<UILabel>().Any(l => l.text == "The event has ended"));
        // With the event closed, a tip appears and no panel is registered.
        Assert.Null(UIManager.GetUI(UIType.UI_ChristmasPanel));
    }

    [Fact]
    public void Weekend_FromTheCapsulesCoinDraw_WhenVideosAreOffAndCoinsShort()
    {
        if (GameHost.Server == null) Start();
        GameHost.Server.PointEvents.ForEach(e => e.ExchangeActive = true);
        // With no video draws in this pool, the free button turns into a coin draw.
        GameHost.Server.FindEggBox(1, 1).AdvLimit = 0;                          // this pool: coin draws only
        // Applied at Start, leaving 100 coins, short of the 200 a coin draw costs; Dispose
        // restores 500.
        GameHost.Server.NewPlayerCoin = 100;                                    // a coin draw costs 200
        Start();
        TestEnv.Click(Lobby + "Container/eggActivityBtn");
        Assert.Equal("Coin draw[Left 3]", TestEnv.Label(Egg + "buttons/adsEggBtnLabel"));
        TestEnv.Click(Egg + "buttons/AdsEggBtn");
        Assert.Equal("Not enough coins", TestEnv.Label(Egg + "buyEggNumsPanel/Bg/back/desc"));
        Assert.Equal("200", TestEnv.Label(Egg + "buyEggNumsPanel/Bg/back/needLb/needNum"));
        // The shortfall panel offers a link to earn coins in events.
        TestEnv.Click(Egg + "buyEggNumsPanel/Bg/back/goNextPanelBtn");                  // "Coins from events"
        Until(() => Shown(Shop + "shopPanel"));
        // Opening the event shop hides the capsule screen, and the weekend tab is among the shop's
        // tabs.
        Assert.False(Shown("UI Root/ViewEggActivityPanel(Clone)"));                // the capsule screen makes way
        Assert.True(Shown(Shop + "activityItemBtn1"));                              // the weekend's tab
    }
}
