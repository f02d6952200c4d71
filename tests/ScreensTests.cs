using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The lobby's screens that show kept data: the notices, the mail box, the seven-day login and the event shop's
/// achievements, each from the start.
/// </summary>
public class ScreensTests : IDisposable
{
    const string Lobby = "UI Root/LoginPanel/";
    const string Notice = "UI Root/NoticePanel(Clone)/";
    const string Mail = "UI Root/EmailPanel(Clone)/";
    const string Seven = "UI Root/ContinuousLoginPanel(Clone)/";
    const string Shop = "UI Root/ActivityPanel(Clone)/AllGo/";

    /// <summary>
    /// Restores the room time that the achievements test shortens and closes the event shops it
    /// opens, before the quit.
    /// </summary>
    public void Dispose()
    {
        GameHost.Server.RoomOpenTime = 180;
        GameHost.Server.PointEvents.ForEach(e => e.ExchangeActive = false);
        TestEnv.Quit();
    }

    // a returning player's synced lobby (on the given device: the same account); firstToday: the day's first start
    static GameServerStub.Player Start(object device = null, bool firstToday = false)
    {
        TestEnv.Fresh(device);
        NativeDataManager.Instance.saveNewUser(true);                    // played before: no first-game guide
        // Sets the accepted-award value to 1, the value that StoreTests reads back after the
        // old-player gift's ok.
        NativeDataManager.Instance.setAcceptAward(1);
        // Only the seven-day test passes firstToday; leaving the day unmarked is what lets the
        // seven-day panel open on its start.
        if (!firstToday) UserDataManager.Instance.setCurDayFirstInGame();
        PlayerPrefs.SetString("activity_time_date", DateTime.Now.ToString("d"));   // the event screen shown today
        GameHost.Start(Application.persistentDataPath);
        // Sync replies arrive on other threads, so frames run until the sync state is finished;
        // the five frames after that let the lobby show the synced data.
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(5);
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    /// <summary>
    /// GameObject.Find returns only active objects, so a hidden object and a destroyed one both
    /// count as not shown.
    /// </summary>
    static bool Shown(string path) { return GameObject.Find(path) != null; }

    [Fact]
    public void Notices_OneTabANotice_ATabShowsItsNotice_Close()
    {
        Start();
        // The notices are replaced after the lobby has synced, so what the panel lists comes from
        // the request that the click makes.
        GameHost.Server.Notices.Clear();
        GameHost.Server.Notices.Add(new GameServerStub.Notice { title = "Welcome", content = "Welcome to the arena!" });
        GameHost.Server.Notices.Add(new GameServerStub.Notice { title = "Weekend event", content = "Battle royale matches earn event points." });
        TestEnv.Click(Lobby + "noticeButtonContainer/noticeButton");
        Until(() => Shown(Notice + "tabs/tab1"));
        Assert.Equal("Welcome", TestEnv.Label(Notice + "tabs/tab0/Label"));
        Assert.Equal("Welcome to the arena!", TestEnv.Label(Notice + "content"));

        TestEnv.Click(Notice + "tabs/tab1");
        Assert.Equal("Weekend event", TestEnv.Label(Notice + "title"));
        Assert.Equal("Battle royale matches earn event points.", TestEnv.Label(Notice + "content"));
        TestEnv.Click(Notice + "closeBtn");
        Assert.False(Shown("UI Root/NoticePanel(Clone)"));
    }

    [Fact]
    public void Mail_UnreadWithARewardFirst_OpeningMarksRead_TheRedDotGoesWithTheLastUnread()
    {
        GameServerStub.Player p = Start();
        GameHost.Server.SendMail(p, "News", "Season 2 is here");
        GameHost.Server.SendMail(p, "Gift", "Coins for you", "401:100");
        TestEnv.Quit();
        Start(AndroidJavaObject.Answers["getDeviceId"]);   // a new install on the same device: the new-mail check finds them
        Until(() => Shown(Lobby + "Container/emailBtn/NewEmailIcon"));
        TestEnv.Click(Lobby + "Container/emailBtn");
        Until(() => Shown(Mail + "list/mail1"));
        // The gift with the attachment is listed first, although it was sent after the news.
        Assert.Equal("Gift", TestEnv.Label(Mail + "list/mail0/title"));
        Assert.Equal("News", TestEnv.Label(Mail + "list/mail1/title"));
        Assert.Equal("29 days left", TestEnv.Label(Mail + "list/mail1/leftTime"));
        Assert.Equal(LocalEmailManager.Instance.ChangeDateTime(DateTime.Now), TestEnv.Label(Mail + "list/mail1/time"));

        TestEnv.Click(Mail + "list/mail1");
        Assert.Equal("Season 2 is here", TestEnv.Label(Mail + "detail/content"));
        Assert.False(Shown(Mail + "list/mail1/noRead"));
        Assert.True(Shown(Lobby + "Container/emailBtn/NewEmailIcon"));   // the gift is still unread
        TestEnv.Click(Mail + "detail/closeBtn");
        TestEnv.Click(Mail + "list/mail0");
        Assert.Equal("Coins for you", TestEnv.Label(Mail + "detail/content"));
        // Once the last unread mail is opened, the red dot goes and the manager's unread count is
        // 0.
        Assert.False(Shown(Lobby + "Container/emailBtn/NewEmailIcon"));
        Assert.Equal(0, LocalEmailManager.Instance.GetEmailNoRead());

        TestEnv.Click(Mail + "closeBtn");
        Assert.False(Shown("UI Root/EmailPanel(Clone)"));
        Assert.True(Shown(Lobby + "home_gold"));
    }

    [Fact]
    public void SevenDay_TheDaysAwards_TodayClaimedOnTheServer_NoSecondClaimToday()
    {
        GameServerStub.Player p = Start(firstToday: true);
        Until(() => Shown(Seven + "days/day7"));
        Assert.Equal("100", TestEnv.Label(Seven + "days/day1/num"));
        Assert.Equal("50", TestEnv.Label(Seven + "days/day7/num"));
        Assert.True(Shown(Seven + "days/day1/today"));
        int coin = p.Coin;

        TestEnv.Click(Seven + "getBtn");
        Until(() => Shown(Seven + "days/day1/got"));
        // The server adds day 1's 100 coins and records one claim, and the client's coin count
        // then matches the server's.
        Assert.Equal(coin + 100, p.Coin);
        Assert.Equal(p.Coin, UserDataManager.Instance.CoinNum);
        Assert.Equal(1, p.SevenDrawRecord);
        // With the button gone and the red dot on the lobby's button off, today's award can't be
        // claimed a second time.
        Assert.False(Shown(Seven + "getBtn"));
        Assert.False(Shown(Lobby + "ShinkPanel/hBtns/continuousLoginContainer/continuousLogin/sprite"));
        TestEnv.Click(Seven + "closeBtn");
        Assert.False(Shown("UI Root/ContinuousLoginPanel(Clone)"));
    }

    [Fact]
    public void Achievements_AFinishedMatchCounts_TheReachedOneIsClaimed()
    {
        GameServerStub.Player p = Start();
        string device = (string)AndroidJavaObject.Answers["getDeviceId"];
        GameObject.Find(Lobby + "Container/nameInput").GetComponent<UIInput>().value = "Bob";
        // A room time of 3 instead of 180 shortens the wait before the battle; Dispose puts it
        // back.
        GameHost.Server.RoomOpenTime = 3;
        TestEnv.Click(Lobby + "Container/unlock/TimerActivity");      // a timed battle to its end: its result reaches the server
        const string Coins = "UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number";   // the chest, once it shows its coins
        // The coin label exists before the chest fills it in, so both an empty label and "0" are
        // waited out.
        Until(() => Shown(Coins) && TestEnv.Label(Coins) != string.Empty && TestEnv.Label(Coins) != "0");
        TestEnv.Click("UI Root/BoxPanel(Clone)/boxContainer/scaleContainer/receiveLabel");
        Until(() => Shown("UI Root/TimerOverPanel(Clone)"));

        // The quit and a new start on the same device make the lobby read the match result back
        // from the server; the shops are opened before that start so it sees them.
        TestEnv.Quit();
        GameHost.Server.PointEvents.ForEach(e => e.ExchangeActive = true);   // the event shops open
        Start(device);
        TestEnv.Click(Lobby + "Container/doubleDenier");
        Until(() => Shown(Shop + "achieveButton"));
        TestEnv.Click(Shop + "achieveButton");
        Until(() => Shown(Shop + "achievePanel/Scroll View/AchieveItem1"));
        string reached = Shop + "achievePanel/Scroll View/AchieveItem0/";
        // The achievement reached by the finished match sits at item 0, while item 1 still shows
        // 0/5.
        Assert.Equal("First match", TestEnv.Label(reached + "AchieveLabel/achieveLabel"));
        Assert.Equal("0/5", TestEnv.Label(Shop + "achievePanel/Scroll View/AchieveItem1/Progress"));
        // ActivityShopPanel sits on AllGo's parent, so the trailing slash is trimmed to find AllGo
        // and then its parent is taken; two achievement items are listed.
        Assert.Equal(2, GameObject.Find(Shop.TrimEnd('/')).transform.parent.GetComponent<ActivityShopPanel>().allAItems.Count);

        int coin = p.Coin;
        TestEnv.Click(reached + "GetRewardButton");
        Until(() => Shown(reached + "finishedSprite"));
        Assert.Equal(coin + 100, p.Coin);
        Assert.Equal(p.Coin, UserDataManager.Instance.CoinNum);
        TestEnv.Click(Shop + "achievePanel/closeBtn");
        Assert.Equal(p.Coin.ToString(), TestEnv.Label(Shop + "shopPanel/home_gold/gold_label"));
    }
}
