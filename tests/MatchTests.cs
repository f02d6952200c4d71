using System;
using System.Linq;
using GameServerStub;
using UnityEngine;
using Xunit;

/// <summary>
/// An online match from the lobby: the level-up skill choice view, the server's fight (bots, hits, kills, experience,
/// death), the timed battle's end and its results' buttons, the lobby's time-activity button.
/// </summary>
public class MatchTests : IDisposable
{
    const string Lobby = "UI Root/LoginPanel/Container/";

    public void Dispose()
    {
        GameHost.Server.SnapshotInterval = 100;
        GameHost.Server.RoomOpenTime = 180;
        GameHost.Server.Bots = true;
        TestEnv.Quit();
    }

    // a returning player "Bob" in the lobby, synced; the server fills rooms with bots or not
    static Player StartLobby(bool bots)
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);       // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();   // no daily pop-ups
        GameHost.Start(dir);
        GameHost.Server.SnapshotInterval = 20;
        GameHost.Server.Bots = bots;
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        GameObject.Find(Lobby + "nameInput").GetComponent<UIInput>().value = "Bob";
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    // the lobby's start button: in the match with the own hero
    static Player StartMatch(bool bots)
    {
        Player p = StartLobby(bots);
        TestEnv.Click(Lobby + "unlock/startButton");
        Until(() => BattleManager.Instance.getMainPlay() != null);
        return p;
    }

    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    static Hero ServerHero(Player p)
    {
        lock (GameHost.Server.Lock) return GameHost.Server.Rooms.Values.SelectMany(r => r.Heros).Last(h => h.UserId == p.UserId);
    }

    static bool Shown(string path) { return GameObject.Find(path) != null; }

    // a living bot of the player's room put where the player's hero stands: the bots fight each other as well, and one
    // may not come by itself for longer than the wait; the fight rule does the rest
    static void BotBeside(Player p)
    {
        lock (GameHost.Server.Lock)
        {
            Hero me = ServerHero(p);
            Hero bot = GameHost.Server.Rooms.Values.Last(r => r.Heros.Contains(me)).Heros
                .Where(h => h.Bot && h.Hp > 0).OrderBy(h => h.SafeUntil > GameServer.NowMs()).ThenByDescending(h => h.Hp).First();
            bot.X = me.X;
            bot.Y = me.Y;
        }
    }

    [Fact]
    public void LevelUp_TheChoiceViewOffersThree_AClickLearnsOne_TheServerKeepsIt()
    {
        Player p = StartMatch(false);
        lock (GameHost.Server.Lock) ServerHero(p).Level = 2;
        const string View = "UI Root/SkillObject/";
        Until(() => Shown(View + "skill1"));
        SkillController skills = GameValues.Instance.m_skillController;
        int offered = skills.m_ran9[5];
        Assert.Equal(SkillManager.Instance.GetSkillData(offered).icon, GameObject.Find(View + "skill1/icon").GetComponent<UISprite>().spriteName);
        TestEnv.Click(View + "skill1");
        Assert.False(Shown(View + "skill1"));
        Assert.Equal(offered, TempNetData.Instance.learnSkillId);
        Assert.Single(skills.m_learnSkillList);
        // the skill goes up with the next move and is kept on the server's hero
        Until(() => { lock (GameHost.Server.Lock) return ServerHero(p).Skills.TryGetValue(1, out var learned) && learned.SequenceEqual(new[] { offered }); });
    }

    [Fact]
    public void Bots_HitAndAreKilled_KillsAndExperienceReachTheClient_ThenThePlayerDies()
    {
        Player p = StartMatch(true);
        // a bot at the player's hero; at level 20 its hits kill the bot first: kills and experience
        lock (GameHost.Server.Lock) ServerHero(p).Level = 20;
        Until(() => LevelManager.Instance.getLevel() == 20);
        int score = TempNetData.Instance.score;
        long me = TempNetData.Instance.entityId;
        BotBeside(p);
        Until(() => NetDataCache.Instance.getRankList().Any(s => s.eid == me && s.killed > 0) && TempNetData.Instance.score > score);
        int[] kills = NetDataCache.Instance.getRankList().Select(s => s.killed).ToArray();
        Assert.Equal(kills.OrderByDescending(k => k), kills);   // the ranking goes by kills
        // one HP left and a bot at the hero: its next hit kills the player's hero, the client opens the revive panel
        lock (GameHost.Server.Lock) ServerHero(p).Hp = 1;
        BotBeside(p);
        Until(() => Shown("UI Root/ResurrectionPanel(Clone)"));
        Assert.True(EnemyManager.Instance.getPlayerIsDead());
    }

    [Fact]
    public void TimedBattle_EndsAtItsTime_PlayAgainConnectsANewMatch_HomeLeadsToTheLobby()
    {
        StartLobby(false);
        GameHost.Server.RoomOpenTime = 3;
        TestEnv.Click(Lobby + "unlock/TimerActivity");
        Until(() => BattleManager.Instance.getMainPlay() != null);
        int room = BattleManager.Instance.RoomId;
        const string Over = "UI Root/TimerOverPanel(Clone)/";
        for (int match = 0; match < 2; match++)
        {
            // the end flag at the room's time: the chest, then the results; the room has closed the socket
            Until(() => Shown("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number") && GameObject.Find("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number").GetComponent<UILabel>().text == "80");   // alone: first
            TestEnv.Click("UI Root/BoxPanel(Clone)/boxContainer/scaleContainer/receiveLabel");
            Until(() => Shown(Over + "button_again"));
            if (match == 0)
            {
                TestEnv.Click(Over + "button_again");
                Until(() => BattleManager.Instance.getMainPlay() != null && BattleManager.Instance.RoomId != room);
                Assert.Equal(EModeType.eOneLimited, GameLogic.ModeManager.getModeType());
            }
        }
        TestEnv.Click(Over + "button_return");
        Until(() => Shown(Lobby + "unlock/startButton"));
        Assert.False(Shown(Over + "button_return"));
    }

    [Fact]
    public void Lobby_TimeActivityButton_OpensTheTeamOfTheActivity()
    {
        StartLobby(false);
        TestEnv.Click(Lobby + "timeActivity/timeActivityBtn");
        Until(() => Shown("UI Root/Team5V5Panel(Clone)"));
    }
}
