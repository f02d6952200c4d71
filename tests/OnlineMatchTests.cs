using System;
using System.Linq;
using GameServerStub;
using LuaFramework;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>
/// An online match from the lobby's start button to the results, the battle stream coming from the server
/// stand-in's WebSocket: level-up skills, death and the revive panel, the chest and the results.
/// </summary>
public class OnlineMatchTests : IDisposable
{
    const string Relive = "UI Root/ResurrectionPanel(Clone)/bg/";

    public void Dispose()
    {
        GameHost.Server.SnapshotInterval = 100;
        GameHost.Server.RoomOpenTime = 180;
        GameHost.Server.Bots = true;
        TestEnv.Quit();
    }

    // the lobby of a returning player, then the start button: in the match with the own hero
    static Player StartMatch()
    {
        Lobby();
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/startButton");
        Until(() => BattleManager.Instance.getMainPlay() != null);
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    static void Lobby()
    {
        string dir = TestEnv.Fresh();
        if (GameHost.Server != null) GameHost.Server.Players.Clear();
        NativeDataManager.Instance.saveNewUser(true);       // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();   // no daily pop-ups
        GameHost.Start(dir);
        GameHost.Server.SnapshotInterval = 20;            // the battle stream 5 times faster than the game's 100 ms
        GameHost.Server.Bots = false;                     // the player alone: no bot hits, no food
        TestEnv.Frames(30);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value = "Bob";
    }

    // frames until the condition holds (replies and snapshots come from the server's threads)
    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    // the server's hero of the player (another player's hit or the food it ate, as the server decides)
    static void OnHero(Player p, Action<Hero> change)
    {
        lock (GameHost.Server.Lock)
            foreach (Hero h in GameHost.Server.Rooms.Values.SelectMany(r => r.Heros).Where(h => h.UserId == p.UserId))
                change(h);
    }

    [Fact]
    public void OnlineMatch_LevelUpSkills_ReviveByDiamondsAndVideo_GiveUp_ChestResultsReplay()
    {
        Player p = StartMatch();
        int room = BattleManager.Instance.RoomId;
        Until(() => TestEnv.Label("UI Root/UITimeController/Time_BG/Label_time") == "02:59");

        // level 3 on the server: the skill choice offers three skills of the weight pool; one is learned
        OnHero(p, h => h.Level = 3);
        Until(() => LevelManager.Instance.getLevel() == 3 && SkillManager.Instance.SkillObject.activeSelf);
        SkillController skills = GameValues.Instance.m_skillController;
        Assert.All(new[] { skills.m_ran9[2], skills.m_ran9[5], skills.m_ran9[8] }, s => Assert.Contains(s, SkillManager.Instance.m_skillWeight[skills.skillRandomMix]));
        skills.switchSkillType(skills.m_ran9[2]);
        Assert.Equal(skills.m_ran9[2], TempNetData.Instance.learnSkillId);

        // killed: the revive panel; diamonds revive (the server takes 10 of 100) and the hero is back
        OnHero(p, h => h.Hp = 0);
        Until(() => TestEnv.Label(Relive + "reliveBtn/cost") == "10.5");
        TestEnv.Click(Relive + "reliveBtn");
        Until(() => BattleManager.Instance.getMainPlay() != null && GameObject.Find("UI Root/ResurrectionPanel(Clone)") == null);
        Assert.Equal(90, p.Diamond);

        // killed again: the price has grown; a video revives for free
        OnHero(p, h => h.Hp = 0);
        Until(() => TestEnv.Label(Relive + "reliveBtn/cost") == "15.75");
        TestEnv.Click(Relive + "freeReliveBtn");
        Until(() => BattleManager.Instance.getMainPlay() != null && GameObject.Find("UI Root/ResurrectionPanel(Clone)") == null);
        Assert.Equal(90, p.Diamond);

        // a third time: give up after 5 s -> the chest with the level's coins -> the results
        OnHero(p, h => h.Hp = 0);
        Until(() => TestEnv.Label(Relive + "reliveBtn/cost") == "23.625");
        Until(() => GameObject.Find(Relive + "Return") != null);
        TestEnv.Click(Relive + "Return");
        Until(() => TestEnv.Label("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number") == "8");   // online level 3: 3 * 4 - 4
        TestEnv.Click("UI Root/BoxPanel(Clone)/boxContainer/scaleContainer/receiveLabel");   // "just take it" (not the video)
        Until(() => TestEnv.Label("UI Root/GameOverPanel(Clone)/reward/reward") == "+8");
        Assert.Equal(508, p.Coin);
        Assert.Equal("25", TestEnv.Label("UI Root/GameOverPanel(Clone)/score"));        // level 3: 10 + 15 exp
        Assert.Equal("50", TestEnv.Label("UI Root/GameOverPanel(Clone)/finalscore"));   // online x2

        // replay: registers and pairs again, a new hero in a match
        TestEnv.Click("UI Root/GameOverPanel(Clone)/button_again");
        Until(() => BattleManager.Instance.getMainPlay() != null && BattleManager.Instance.RoomId != room);
        Assert.Null(GameObject.Find("UI Root/GameOverPanel(Clone)"));
    }

    [Fact]
    public void Revive_TooFewDiamonds_IsRefusedAndTheMatchEnds()
    {
        Player p = StartMatch();
        p.Diamond = 5;
        UserDataManager.Instance.DiamondNum = 5;
        OnHero(p, h => h.Hp = 0);
        Until(() => TestEnv.Label(Relive + "reliveBtn/cost") == "10.5");
        TestEnv.Click(Relive + "reliveBtn");
        Assert.Contains("Not enough gems to revive", GameObject.Find("UI Root/TipsPanel").GetComponentsInChildren<UILabel>().Select(l => l.text));
        Until(() => GameObject.Find("UI Root/BoxPanel(Clone)") != null);
        Assert.Null(GameObject.Find("UI Root/ResurrectionPanel(Clone)"));
        Assert.Equal(5, p.Diamond);
        Assert.Equal(0, TempNetData.Instance.ReliveTimes);
    }

    [Fact]
    public void OfflineMatch_TheHeroWithoutServerOrRoomTimer()
    {
        Lobby();
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/offlineButton");
        Assert.False(GameValues.Instance.OnNet);
        Assert.NotNull(GameValues.Instance.player);
        Assert.NotNull(GameObject.Find("UI Root/quitGameBtn"));
        Assert.NotNull(GameObject.Find("UI Root/moveJoy"));
        Assert.Null(GameObject.Find("UI Root/UITimeController/Time_BG"));
    }

    [Fact]
    public void TimedBattle_DeathCountdown_ThenBackInTheRoom()
    {
        Lobby();
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/TimerActivity");
        Until(() => BattleManager.Instance.getMainPlay() != null);
        Assert.Equal(EModeType.eOneLimited, GameLogic.ModeManager.getModeType());
        Player p = GameHost.Server.Players[UserDataManager.Instance.UserId];
        OnHero(p, h => h.Hp = 0);
        Until(() => TestEnv.Label("UI Root/UITimeController/DeadTime_BG/Label_DeadTime") == "5");
        Until(() => TestEnv.Label("UI Root/UITimeController/DeadTime_BG/Label_DeadTime") == "1");
        Until(() => BattleManager.Instance.getMainPlay() != null && GameObject.Find("UI Root/UITimeController/DeadTime_BG") == null);
    }

    [Fact]
    public void TimedBattle_TimeUp_ServerEndFlag_ChestThenResults()
    {
        Lobby();
        GameHost.Server.RoomOpenTime = 3;
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/TimerActivity");
        Until(() => BattleManager.Instance.getMainPlay() != null);
        Player p = GameHost.Server.Players[UserDataManager.Instance.UserId];
        // the server's end flag once the 3 s are up: the chest (alone, first in the ranking: 80 coins), then the results
        Until(() => TestEnv.Label("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number") == "80");
        TestEnv.Click("UI Root/BoxPanel(Clone)/boxContainer/scaleContainer/receiveLabel");
        Until(() => GameObject.Find("UI Root/TimerOverPanel(Clone)") != null);
        Assert.Equal(580, p.Coin);
    }
}
