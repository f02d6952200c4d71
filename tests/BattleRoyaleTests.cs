using System;
using System.Linq;
using GameServerStub;
using LuaFramework;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>
/// The battle royale from the lobby's button: the waiting room polled until the room starts, the match's kill
/// feed, the results (place, kills, coins, the daily cap, the event score), leaving the queue and the button's cool-down.
/// </summary>
public class BattleRoyaleTests : IDisposable
{
    const string Royale = "UI Root/LoginPanel/Container/BattleRoyale_button/";
    const string Room = "UI Root/BattleRoyalePanel(Clone)/bg/";
    const string Over = "UI Root/BattleRoyaleOverPanel(Clone)/bg/";

    public void Dispose()
    {
        GameServer server = GameHost.Server;
        server.BattleRoyaleCDTime = 30;
        server.BattleRoyalePolls = 2;
        server.BattleDayLimit = 2000;
        server.RoyaleActivityId = 0;
        server.Bots = true;
        server.RoomOpenTime = 180;
        UmengUtils.m_channel = ChannelType.GP;
        TestEnv.Quit();
    }

    // the lobby of a returning player "Bob", synced, the royale's cool-down as the config gives it
    static void Lobby(int cdTime)
    {
        string dir = TestEnv.Fresh();
        if (GameHost.Server != null) GameHost.Server.Players.Clear();
        NativeDataManager.Instance.saveNewUser(true);
        NativeDataManager.Instance.saveNickName("Bob");
        NativeDataManager.Instance.setAcceptAward(1);
        UserDataManager.Instance.setCurDayFirstInGame();
        GameHost.Start(dir);
        GameHost.Server.BattleRoyaleCDTime = cdTime;
        GameHost.Server.Bots = false;   // only the players queued: no bots
        GameHost.Server.RoyaleQueue.Clear();
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(5);
    }

    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    // another player waiting for the royale (the same request its client polls with)
    static void Queue(int userId, string name)
    {
        GameHost.Server.Dispatch(new Request { Key = GameServer.BATTLE_ROYALE, Content = GameServer.ParseContent("{\"userId\":" + userId + ",\"nickName\":\"" + name + "\",\"skinId\":3,\"headId\":0}") });
    }

    static Hero HeroOf(int userId)
    {
        lock (GameHost.Server.Lock)
            return GameHost.Server.Rooms.Values.Where(r => r.PairType == GameServer.PAIR_TYPE_BATTLE_ROYALE).SelectMany(r => r.Heros).Last(h => h.UserId == userId);
    }

    [Fact]
    public void Royale_WaitingRoom_KillFeed_Results_PlayAgain()
    {
        Lobby(0);
        Player bob = GameHost.Server.Players[UserDataManager.Instance.UserId];
        GameHost.Server.BattleRoyalePolls = 3;   // Bob's own polls: the click and three more, then the room
        Queue(90001, "Ann");
        TestEnv.Click(Royale + "startBtn");
        Until(() => TestEnv.Label(Room + "players/Player_2/Label_Name") == "Ann");        // the 2 s poll brings the queue
        Assert.Equal("Bob", TestEnv.Label(Room + "players/Player_1/Label_Name"));          // self first, marked
        Assert.NotNull(GameObject.Find(Room + "players/Player_1/me"));
        Assert.NotNull(GameObject.Find(Room + "players/Player_3/Search"));

        // the room starts (state 3): the match with the royale layer
        Until(() => BattleManager.Instance.getMainPlay() != null && GameObject.Find("UI Root/EscapeManager(Clone)") != null);
        Assert.Null(GameObject.Find("UI Root/BattleRoyalePanel(Clone)"));

        // Bob shoots Ann: the kill feed shows it
        GameHost.Server.RoyaleKill(HeroOf(90001), HeroOf(bob.UserId));
        Until(() => TestEnv.Label("UI Root/EscapeManager(Clone)/killBoard/killBoardInfo(Clone)/Label2") == "Ann");
        Assert.Equal("Bob", TestEnv.Label("UI Root/EscapeManager(Clone)/killBoard/killBoardInfo(Clone)/Label1"));

        // the poison takes Bob, the last one: place 1, 1 kill, the royale's coins
        GameHost.Server.RoyaleKill(HeroOf(bob.UserId), null);
        Until(() => TestEnv.Label(Over + "rank/num") == "1");
        Assert.Equal("1", TestEnv.Label(Over + "kill/num"));
        Assert.Equal("+30", TestEnv.Label(Over + "reward/num"));
        Assert.Equal(530, bob.Coin);
        Assert.Null(GameObject.Find(Over + "reward/overLimit"));
        Assert.Null(GameObject.Find(Over + "shareBtn"));                            // GP channel: no share

        // play again: back in the waiting room
        TestEnv.Click(Over + "restartBtn");
        Until(() => GameObject.Find(Room + "players/Player_1/me") != null);
        Assert.Contains(bob.UserId, GameHost.Server.RoyaleQueue);
    }

    [Fact]
    public void Royale_LockedWhileCoolingDown_CancelLeavesTheQueue()
    {
        Lobby(3);
        Assert.Null(GameObject.Find(Royale + "startBtn"));
        Assert.Matches("00:00:0[1-3]", TestEnv.Label(Royale + "timeBtn/Label"));
        Until(() => GameObject.Find(Royale + "startBtn") != null);
        Assert.Null(GameObject.Find(Royale + "timeBtn"));

        TestEnv.Click(Royale + "startBtn");
        Until(() => GameObject.Find(Room + "closeBtn") != null);
        Assert.Contains(UserDataManager.Instance.UserId, GameHost.Server.RoyaleQueue);
        TestEnv.Click(Room + "closeBtn");
        Until(() => !GameHost.Server.RoyaleQueue.Contains(UserDataManager.Instance.UserId));
        Assert.Null(GameObject.Find("UI Root/BattleRoyalePanel(Clone)"));
    }

    [Fact]
    public void Royale_DailyCoinCapReached_EventScore_Share_ChangeHero_Home()
    {
        Lobby(0);
        Player bob = GameHost.Server.Players[UserDataManager.Instance.UserId];
        GameHost.Server.BattleRoyalePolls = 0;     // the room at once: the lobby's own request enters the match
        GameHost.Server.BattleDayLimit = 20;
        GameHost.Server.RoyaleActivityId = 1;
        UmengUtils.m_channel = ChannelType.TapTap;   // a channel that shares
        TestEnv.Click(Royale + "startBtn");
        Until(() => BattleManager.Instance.getMainPlay() != null);

        GameHost.Server.RoyaleKill(HeroOf(bob.UserId), null);
        Until(() => TestEnv.Label(Over + "rank/num") == "1");
        Assert.Equal("+20", TestEnv.Label(Over + "reward/num"));                        // what was left of the day's 20
        Assert.Equal("/ 20", TestEnv.Label(Over + "reward/maxNum"));
        Assert.Equal("Today's coin limit is reached", TestEnv.Label(Over + "reward/overLimit"));
        Assert.Equal("10", TestEnv.Label(Over + "activity/num"));                         // 11 - place 1, no kills
        Assert.Equal(520, bob.Coin);
        TestEnv.Click(Over + "shareBtn");
        Assert.Equal("1", TestEnv.Label("UI Root/SharePanel(Clone)/rankContent/rank"));
        UIManager.PopUI();
        TestEnv.Click(Over + "skinBtn");
        Assert.Equal(UIType.UI_ChooseHeroPanel, UIManager.GetStackTopUIType());
        UIManager.PopUI();

        TestEnv.Click(Over + "homeBtn");
        Until(() => GameObject.Find(Royale + "startBtn") != null);
        Assert.Null(GameObject.Find("UI Root/UITimeController/Time_BG"));   // the match's timer and kill board are gone
        Assert.Null(GameObject.Find("UI Root/EscapeManager(Clone)"));
    }

    [Fact]
    public void Royale_TheLastTwoNeverMeet_TheRoomsTimeEndsItWithPlaces()
    {
        Lobby(0);
        GameHost.Server.BattleRoyalePolls = 1;
        GameHost.Server.RoomOpenTime = 3;
        Queue(90002, "Ann");   // Ann's game never joins the battle: no one fights
        TestEnv.Click(Royale + "startBtn");
        Until(() => BattleManager.Instance.getMainPlay() != null);
        lock (GameHost.Server.Lock) HeroOf(90002).Hp = 50;   // Ann is hurt: she places after Bob
        Until(() => TestEnv.Label(Over + "rank/num") == "1");
        Assert.Equal("0", TestEnv.Label(Over + "kill/num"));
        Assert.Equal("+30", TestEnv.Label(Over + "reward/num"));
    }
}
