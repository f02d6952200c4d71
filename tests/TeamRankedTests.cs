/*
 * Drives the client through the lobby's 5v5, ranked and royale buttons against the in-process
 * server, then steers each fight from the server side. RoomOf finds the player's room under
 * Server.Lock, Kills records (victim, killer) pairs there, and NoHits zeroes the automatic hit
 * rates so the scores come only from those calls. Each test begins with Start, which drops the
 * previous run's handlers, players and royale queue before GameHost.Start. Dispose quits and sets
 * the server settings the tests change back to fixed values, so the next test starts from the same
 * ones. Until polls frames up to a time limit and fails the test if the condition never holds.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// Scene paths under UI Root; the (Clone) names are panels created at run time, so they can
    /// only be found while that panel is open.
    /// </summary>
    const string Lobby = "UI Root/LoginPanel/Container/";
    const string Room5 = "UI Root/Team5V5Panel(Clone)/scaleContainer/";
    const string Found = "UI Root/Team5V5PlanPanel(Clone)/scaleContainer/";
    const string Royale = Lobby + "BattleRoyale_button/";
    const string RoyaleRoom = "UI Root/BattleRoyalePanel(Clone)/bg/";
    const string RankedReady = "UI Root/TeamQualifyingPanel(Clone)/";
    const string RankedOver = "UI Root/TeamQualifyingOverPanel(Clone)/";
    const string Board = "UI Root/QualifyingRankPanel(Clone)/";
    const string Over5 = "UI Root/Team5V5OverPanel(Clone)/";
    const string RoyaleOver = "UI Root/BattleRoyaleOverPanel(Clone)/bg/";

    /// <summary>
    /// Reads GameHost.Server on every use instead of caching it, so it always refers to whatever
    /// server the host holds at that moment.
    /// </summary>
    static GameServer Server { get { return GameHost.Server; } }

    public void Dispose()
    {
        TestEnv.Quit();
        // Clears the team state the 5v5 tests leave in the manager singleton, which a quit alone
        // does not reset.
        Team5v5Manager.Instance.reset();
        Server.Pair5v5MatePolls = 3;
        Server.Pair5v5EnemyPolls = 2;
        Server.RoomOpenTime = 180;
        Server.BattleRoyalePolls = 2;
        Server.BattleRoyaleCDTime = 30;
        Server.Bots = true;
        Server.HitPerSecond = 20f;
        Server.HitPerLevel = 5f;
    }

    // a returning player "Alice" in the lobby, synced
    static Player Start()
    {
        string dir = TestEnv.Fresh();
        // The six handlers are nulled so callbacks registered by a previous run's scripts are not
        // called by this run's replies.
        QualifyingNetManager q = QualifyingNetManager.Instance;   // a plain singleton: the last start's scripts' handlers
        q.CreateTeamHandle = null; q.StartMatchTeamHandle = null; q.CancelMatchTeamHandle = null;
        q.PollingStatusHandle = null; q.SettlementHandle = null; q.SeasonRewardHandle = null;
        if (Server != null) { Server.Players.Clear(); Server.RoyaleQueue.Clear(); }
        NativeDataManager.Instance.saveNewUser(true);
        NativeDataManager.Instance.saveNickName("Alice");
        NativeDataManager.Instance.setAcceptAward(1);
        UserDataManager.Instance.setCurDayFirstInGame();
        GameHost.Start(dir);
        // Set before the sync is awaited on the next line, so the sync reply already sees no
        // cool-down.
        Server.BattleRoyaleCDTime = 0;   // the royale button unlocked at the sync
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(5);
        GameObject.Find(Lobby + "nameInput").GetComponent<UIInput>().value = "Alice";
        return Server.Players[UserDataManager.Instance.UserId];
    }

    /// <summary>
    /// Twenty seconds by default. Matching and room-timeout waits pass 40 because the server's
    /// polls and the room timer take longer.
    /// </summary>
    static void Until(Func<bool> done, double seconds = 20) { Assert.True(TestEnv.Until(done, seconds)); }

    static bool Shown(string path) { return GameObject.Find(path) != null; }

    // the fight's kills come only from the test's own calls
    static void NoHits()
    {
        // Dispose sets these back to 20 and 5.
        Server.HitPerSecond = 0;
        Server.HitPerLevel = 0;
    }

    static GameServerStub.Room RoomOf(Player p)
    {
        // LINQ's Last throws if the player is in no room, so callers first wait for the battle UI.
        // With several matching rooms it takes the last one in Rooms.Values order.
        lock (Server.Lock) return Server.Rooms.Values.Last(r => r.Heros.Any(h => h.UserId == p.UserId));
    }

    // kills as the fight rule counts them: (victim, killer) pairs
    static void Kills(GameServerStub.Room room, params Hero[] pairs)
    {
        // Index i is the victim and i + 1 the killer, so the array needs an even length:
        // Kills(room, a, b, c, b) records b killing a and then c. The lock is held for the whole
        // list, so other code that takes Server.Lock never sees only some of the kills.
        lock (Server.Lock)
            for (int i = 0; i < pairs.Length; i += 2) Server.Kill(room, pairs[i], pairs[i + 1]);
    }

    // the lobby's 5v5 team matching (the mates found on the first poll) until the match-found board
    static void MatchFound()
    {
        // The mates are found on the first poll, so the team fills at once.
        Server.Pair5v5MatePolls = 1;
        TestEnv.Click(Lobby + "5v5_button", 1);
        // The title is filled only once the team board has its data; the empty check skips the
        // frame where the label exists but is still blank.
        Until(() => Shown(Room5 + "title") && TestEnv.Label(Room5 + "title") != "");
        TestEnv.Click(Room5 + "startBtn", 1);
        // The first skin slot appears only on the match-found board.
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
        // Confirms the leave dialog that the Return button opens.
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
        // A three-second room, so the match ends by itself without any kills.
        Server.RoomOpenTime = 3;
        MatchFound();
        Until(() => Singleton<TempNetData>.Instance.isInGame && BattleManager.Instance.getMainPlay() != null, 40);
        // The type pattern rejects a null label, which means the chest panel is not open yet.
        Until(() => TestEnv.Label("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number") is string n && n != "");
        TestEnv.Click("UI Root/BoxPanel(Clone)/boxContainer/scaleContainer/receiveLabel", 1);
        const string Over = "UI Root/Team5V5OverPanel(Clone)/";
        Until(() => Shown(Over + "button_again"));
        Assert.False(Shown("UI Root/wifiGood") || Shown("UI Root/wifibed") || Shown("UI Root/wifioff"));   // the battle's socket is quit
        int rooms;
        // Counts the player's rooms before the replay; a higher count later proves a new room was
        // made.
        lock (Server.Lock) rooms = Server.Rooms.Values.Count(r => r.Heros.Any(h => h.UserId == me.UserId));
        // Set back before the replay so the new battle does not end while it is being checked.
        Server.RoomOpenTime = 180;
        TestEnv.Click(Over + "button_again", 1);
        // the new room's snapshots reach the new socket: the hero is in the new battle
        Until(() => { lock (Server.Lock) return Server.Rooms.Values.Count(r => r.Heros.Any(h => h.UserId == me.UserId)) > rooms; });
        Until(() => BattleManager.Instance.getMainPlay() != null && Singleton<TempNetData>.Instance.isInGame);
        GameServerStub.Room room;
        lock (Server.Lock) room = Server.Rooms.Values.Last(r => r.Heros.Any(h => h.UserId == me.UserId));
        // A non-null Socket on the new room's hero shows that the client connected to that room.
        Until(() => { lock (Server.Lock) return room.Heros.Single(h => h.UserId == me.UserId).Socket != null; });
    }

    [Fact]
    public void Royale_WaitingRoom_ListsAPlayerWhoJoinsAfterMe()
    {
        Start();
        // The room starts after two polls; Ann must join before then.
        Server.BattleRoyalePolls = 2;
        TestEnv.Click(Royale + "startBtn");
        Until(() => Shown(RoyaleRoom + "players/Player_1/me"));
        // Ann's game joins the queue after Alice: Alice's next poll lists her before the room starts
        Server.Dispatch(new Request { Key = GameServer.BATTLE_ROYALE, Content = GameServer.ParseContent("{\"userId\":90024,\"nickName\":\"Ann\",\"skinId\":3,\"headId\":0}") });
        // Also stops waiting if the room starts first; the assert below then fails instead of
        // timing out.
        Until(() => TestEnv.Label(RoyaleRoom + "players/Player_2/Label_Name") == "Ann" || BattleManager.Instance.getMainPlay() != null);
        Assert.Equal("Ann", TestEnv.Label(RoyaleRoom + "players/Player_2/Label_Name"));
    }

    [Fact]
    public void Ranked_NoKillsAtTheFloor_ALossKeepsTheScoreAndShowsTheTier()
    {
        Player me = Start();
        NoHits();
        TestEnv.Click(Lobby + "unlock/qualifying");
        Until(() => Shown(RankedReady + "startButton"));
        // A two-second room with no hits, so the match ends with no kills.
        Server.RoomOpenTime = 2;
        TestEnv.Click(RankedReady + "startButton");
        Until(() => Shown(RankedOver + "segment/score"), 40);
        Assert.Equal("LOSE", TestEnv.Label(RankedOver + "title"));
        // The score stays at the floor of 1 after a loss.
        Assert.Equal("1", TestEnv.Label(RankedOver + "segment/score"));
        Assert.False(string.IsNullOrEmpty(TestEnv.Label(RankedOver + "segment/name")));
        Assert.Equal(1, me.QualifyingScore);
    }

    [Fact]
    public void Ranked_ScoreboardCountsBothTeamsKills_TheResultIsAWinFromThem()
    {
        Player me = Start();
        NoHits();
        TestEnv.Click(Lobby + "unlock/qualifying");
        Until(() => Shown(RankedReady + "startButton"));
        TestEnv.Click(RankedReady + "startButton");
        Until(() => Shown(Board + "Anchor2/teamkilling5V5_bg/my"), 40);
        GameServerStub.Room room = RoomOf(me);
        Hero mine = room.Heros.Single(h => h.UserId == me.UserId);
        List<Hero> blue = room.Heros.Where(h => h.Side == 0).ToList();
        Kills(room, blue[0], mine, blue[1], mine, room.Heros.First(h => h.Side == 1 && h.Bot), blue[2]);
        Until(() => TestEnv.Label(Board + "Anchor2/teamkilling5V5_bg/my") == "2" && TestEnv.Label(Board + "Anchor2/teamkilling5V5_bg/enemy") == "1");
        Assert.Equal("2", TestEnv.Label(Board + "Anchor1/rank6/killed"));   // the player's own row: first by kills
        Assert.Equal("1", TestEnv.Label(Board + "Anchor1/rank6/rank"));

        // Zero ends the running room at once.
        Server.RoomOpenTime = 0;   // the room's time is up
        Until(() => TestEnv.Label(RankedOver + "segment/score") == "21", 40);   // 1, the floor a new account starts at, and a win's 20
        Assert.Equal("WIN", TestEnv.Label(RankedOver + "title"));
        Assert.Equal("2", TestEnv.Label(RankedOver + "teamKilled"));
        Assert.False(string.IsNullOrEmpty(TestEnv.Label(RankedOver + "segment/name")));
        Assert.Equal("20", TestEnv.Label(RankedOver + "scoreChange/value"));
        Assert.Equal(21, me.QualifyingScore);
        string[] red = room.Heros.Where(h => h.Side == 1).Select(h => h.NickName).ToArray();
        for (int i = 0; i < 5; i++) Assert.Contains(TestEnv.Label(RankedOver + "players/player" + i + "/name"), red);   // the player's own team
    }

    [Fact]
    public void FiveVsFive_TheEnemyTeamKillsMore_ALossWithTheKillsAndTheMvp()
    {
        Player me = Start();
        NoHits();
        Server.RoomOpenTime = 60;
        MatchFound();
        Until(() => Shown("UI Root/rank5V5(Clone)/rank5v5/ownKilled"), 40);
        GameServerStub.Room room = RoomOf(me);
        Hero mine = room.Heros.Single(h => h.UserId == me.UserId);
        // Only side-1 bots, so the player's own hero is left out.
        List<Hero> red = room.Heros.Where(h => h.Side == 1 && h.Bot).ToList();
        List<Hero> blue = room.Heros.Where(h => h.Side == 0).ToList();
        // The player kills blue[0], and blue[1] kills two red bots: own team 1, enemy 2.
        Kills(room, blue[0], mine, red[0], blue[1], red[1], blue[1]);
        Until(() => TestEnv.Label("UI Root/rank5V5(Clone)/rank5v5/enemyKilled") == "2");
        Assert.Equal("1", TestEnv.Label("UI Root/rank5V5(Clone)/rank5v5/ownKilled"));

        // The enemy's third kill leaves the player dead, with the death countdown running when
        // time is up.
        Kills(room, mine, blue[1]);   // the player is dead as the time is up: the chest, then the result
        Until(() => Shown("UI Root/UITimeController/DeadTime_BG"));
        // The timer ends the room while the player is still dead.
        Server.RoomOpenTime = 0;
        Until(() => TestEnv.Label("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number") is string n && n != "", 40);
        TestEnv.Frames(200);   // longer than the death countdown
        TestEnv.Click("UI Root/BoxPanel(Clone)/boxContainer/scaleContainer/receiveLabel", 1);
        Until(() => TestEnv.Label(Over5 + "title") is string t && t != "");
        Assert.Equal("LOSE", TestEnv.Label(Over5 + "title"));
        // One kill for the team and one for the player, so the player leads the own team and takes
        // the MVP row p1.
        Assert.Equal("1", TestEnv.Label(Over5 + "allkills/Label_allkills_number"));
        Assert.Equal("1", TestEnv.Label(Over5 + "kill/Label_kill_number"));
        Assert.True(Shown(Over5 + "players/p1/me"));         // first by kills in the own team
        Assert.True(Shown(Over5 + "players/p1/mvp_bg"));
        Assert.Equal("1", TestEnv.Label(Over5 + "players/p1/Label_kill"));
        Assert.False(Shown(Over5 + "players/p2/mvp_bg"));
    }

    [Fact]
    public void Royale_TheFeedListsKills_TheLastOneStandingGetsTheResults_HomeToTheLobby()
    {
        Player me = Start();
        NoHits();
        Server.BattleRoyalePolls = 0;   // the room at once, its other seats bots
        TestEnv.Click(Royale + "startBtn");
        Until(() => BattleManager.Instance.getMainPlay() != null && Shown("UI Root/EscapeManager(Clone)"), 40);
        GameServerStub.Room room = RoomOf(me);
        Hero mine = room.Heros.Single(h => h.UserId == me.UserId);
        List<Hero> bots = room.Heros.Where(h => h.Bot).ToList();
        // The player kills the first bot; the feed's first label shows the killer and the second
        // the victim.
        Kills(room, bots[0], mine);
        Until(() => TestEnv.Label("UI Root/EscapeManager(Clone)/killBoard/killBoardInfo(Clone)/Label2") == bots[0].NickName);
        Assert.Equal("Alice", TestEnv.Label("UI Root/EscapeManager(Clone)/killBoard/killBoardInfo(Clone)/Label1"));

        Kills(room, bots.Skip(1).SelectMany(b => new[] { b, mine }).ToArray());   // Alice is the last one standing
        Until(() => TestEnv.Label(RoyaleOver + "rank/num") == "1", 40);
        Assert.Equal(bots.Count.ToString(), TestEnv.Label(RoyaleOver + "kill/num"));
        TestEnv.Click(RoyaleOver + "homeBtn");
        Until(() => Shown(Royale + "startBtn"));   // the lobby, the royale's cool-down over
    }
}
