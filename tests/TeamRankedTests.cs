using System;
using System.Linq;
using GameServerStub;
using UnityEngine;
using Xunit;

/// <summary>
/// The ends of the team, ranked and royale matches, from the lobby's buttons, against the server stand-in; other players
/// are other clients of the same stand-in (their requests as their games send them).
/// </summary>
public class TeamRankedTests : IDisposable
{
    const string Lobby = "UI Root/LoginPanel/Container/";
    const string Room5 = "UI Root/Team5V5Panel(Clone)/scaleContainer/";
    const string Found = "UI Root/Team5V5PlanPanel(Clone)/scaleContainer/";
    const string Royale = Lobby + "BattleRoyale_button/";
    const string RoyaleRoom = "UI Root/BattleRoyalePanel(Clone)/bg/";
    const string RankedReady = "UI Root/TeamQualifyingPanel(Clone)/";
    const string RankedOver = "UI Root/TeamQualifyingOverPanel(Clone)/";

    static GameServer Server { get { return GameHost.Server; } }

    public void Dispose()
    {
        TestEnv.Quit();
        Team5v5Manager.Instance.reset();
        Server.Pair5v5MatePolls = 3;
        Server.Pair5v5EnemyPolls = 2;
        Server.RoomOpenTime = 180;
        Server.BattleRoyalePolls = 2;
        Server.BattleRoyaleCDTime = 30;
    }

    // a returning player "Alice" in the lobby, synced
    static Player Start()
    {
        string dir = TestEnv.Fresh();
        QualifyingNetManager q = QualifyingNetManager.Instance;   // a plain singleton: the last start's scripts' handlers
        q.CreateTeamHandle = null; q.StartMatchTeamHandle = null; q.CancelMatchTeamHandle = null;
        q.PollingStatusHandle = null; q.SettlementHandle = null; q.SeasonRewardHandle = null;
        if (Server != null) { Server.Players.Clear(); Server.RoyaleQueue.Clear(); }
        NativeDataManager.Instance.saveNewUser(true);
        NativeDataManager.Instance.saveNickName("Alice");
        NativeDataManager.Instance.setAcceptAward(1);
        UserDataManager.Instance.setCurDayFirstInGame();
        GameHost.Start(dir);
        Server.BattleRoyaleCDTime = 0;   // the royale button unlocked at the sync
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(5);
        GameObject.Find(Lobby + "nameInput").GetComponent<UIInput>().value = "Alice";
        return Server.Players[UserDataManager.Instance.UserId];
    }

    static void Until(Func<bool> done, double seconds = 20) { Assert.True(TestEnv.Until(done, seconds)); }

    static bool Shown(string path) { return GameObject.Find(path) != null; }

    static string Label(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    // the lobby's 5v5 team matching (the mates found on the first poll) until the match-found board
    static void MatchFound()
    {
        Server.Pair5v5MatePolls = 1;
        TestEnv.Click(Lobby + "5v5_button", 1);
        Until(() => Shown(Room5 + "title") && Label(Room5 + "title") != "");
        TestEnv.Click(Room5 + "startBtn", 1);
        Until(() => Shown(Found + "skins/Grid/1"));
    }

    [Fact]
    public void FiveVsFive_CancelAtMatchFound_BackInTheLobby()
    {
        Start();
        Server.Pair5v5EnemyPolls = 1000;   // the enemy team is not found: the cancel shows after 10 s
        MatchFound();
        Until(() => Shown(Found + "Return"), 40);
        TestEnv.Click(Found + "Return");
        TestEnv.Click("UI Root/TeamTips2(Clone)/Button_ok");
        Until(() => Shown(Lobby + "5v5_button") && !Shown(Found + "Return"));
        TestEnv.Frames(5);
        Assert.False(Shown(Room5 + "title"));   // not the team board with "a teammate left"
        Assert.True(Shown(Lobby + "5v5_button"));
    }

    [Fact]
    public void FiveVsFive_TimeUp_Result_PlayAgain_StartsANewBattle()
    {
        Player me = Start();
        Server.RoomOpenTime = 3;
        MatchFound();
        Until(() => Singleton<TempNetData>.Instance.isInGame && BattleManager.Instance.getMainPlay() != null, 40);
        Until(() => Label("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number") is string n && n != "");
        TestEnv.Click("UI Root/BoxPanel(Clone)/boxContainer/scaleContainer/receiveLabel", 1);
        const string Over = "UI Root/Team5V5OverPanel(Clone)/";
        Until(() => Shown(Over + "button_again"));
        int rooms;
        lock (Server.Lock) rooms = Server.Rooms.Values.Count(r => r.Heros.Any(h => h.UserId == me.UserId));
        Server.RoomOpenTime = 180;
        TestEnv.Click(Over + "button_again", 1);
        // the new room's snapshots reach the new socket: the hero is in the new battle
        Until(() => { lock (Server.Lock) return Server.Rooms.Values.Count(r => r.Heros.Any(h => h.UserId == me.UserId)) > rooms; });
        Until(() => BattleManager.Instance.getMainPlay() != null && Singleton<TempNetData>.Instance.isInGame);
        GameServerStub.Room room;
        lock (Server.Lock) room = Server.Rooms.Values.Last(r => r.Heros.Any(h => h.UserId == me.UserId));
        Until(() => { lock (Server.Lock) return room.Heros.Single(h => h.UserId == me.UserId).Socket != null; });
    }

    [Fact]
    public void Royale_WaitingRoom_ListsAPlayerWhoJoinsAfterMe()
    {
        Start();
        Server.BattleRoyalePolls = 2;
        TestEnv.Click(Royale + "startBtn");
        Until(() => Shown(RoyaleRoom + "players/Player_1/me"));
        // Ann's game joins the queue after Alice: Alice's next poll lists her before the room starts
        Server.Dispatch(new Request { Key = GameServer.BATTLE_ROYALE, Content = GameServer.ParseContent("{\"userId\":90024,\"nickName\":\"Ann\",\"skinId\":3,\"headId\":0}") });
        Until(() => Label(RoyaleRoom + "players/Player_2/Label_Name") == "Ann" || BattleManager.Instance.getMainPlay() != null);
        Assert.Equal("Ann", Label(RoyaleRoom + "players/Player_2/Label_Name"));
    }

    [Fact]
    public void Ranked_NoKillsAtScoreZero_ResultShowsTheTierAtTheFloor()
    {
        Player me = Start();
        TestEnv.Click(Lobby + "unlock/qualifying");
        Until(() => Shown(RankedReady + "startButton"));
        Server.RoomOpenTime = 2;
        TestEnv.Click(RankedReady + "startButton");
        Until(() => Shown(RankedOver + "segment/score"), 40);
        Assert.Equal("LOSE", Label(RankedOver + "title"));
        Assert.Equal("1", Label(RankedOver + "segment/score"));
        Assert.False(string.IsNullOrEmpty(Label(RankedOver + "segment/name")));
        Assert.Equal(1, me.QualifyingScore);
    }
}
