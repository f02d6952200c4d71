using System;
using System.Linq;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>
/// Ranked play (Qualifying) from the lobby's ranked entry, against the server stand-in.
/// </summary>
public class RankedTests : IDisposable
{
    const string Ready = "UI Root/TeamQualifyingPanel(Clone)/";
    const string Select = "UI Root/TeamQualifyingSelectPanel(Clone)/";

    public void Dispose()
    {
        // Only quits. The first test restores the server settings it changes in its own finally.
        TestEnv.Quit();
    }

    static GameServerStub.Player Start()
    {
        string dir = TestEnv.Fresh();
        // The handlers are cleared before GameHost.Start so that only this boot's scripts register
        // new ones.
        ForgetHandlers();
        if (GameHost.Server != null) GameHost.Server.Players.Clear();
        NativeDataManager.Instance.saveNewUser(true);       // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();   // no daily pop-ups
        NativeDataManager.Instance.setAcceptAward(1);      // no old-player award on top of the lobby
        GameHost.Start(dir);
        TestEnv.Frames(30);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(5);
        // Throws if the sync did not register this user id on the server.
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    // QualifyingNetManager lives for the process (a plain singleton): the handlers of the scripts of earlier starts in
    // this process (the polling proxy made by every sync) would answer this start's replies too
    static void ForgetHandlers()
    {
        QualifyingNetManager q = QualifyingNetManager.Instance;
        q.CreateTeamHandle = null; q.StartMatchTeamHandle = null; q.CancelMatchTeamHandle = null;
        q.PollingStatusHandle = null; q.SettlementHandle = null; q.SeasonRewardHandle = null;
    }

    static void Until(Func<bool> done)
    {
        // The waiter's result is ignored; the condition is then asserted against the state after
        // waiting.
        TestEnv.Until(done);
        Assert.True(done());
    }

    static GameServerStub.Team RankedTeam(GameServerStub.Player p)
    {
        // Returns null when the player is in no ranked team, which the leave and no-name tests
        // assert.
        return GameHost.Server.Teams.Values.FirstOrDefault(t => t.Id.StartsWith("Q") && t.Members.Contains(p.UserId));
    }

    static GameServerStub.Player EnterRanked()
    {
        GameServerStub.Player p = Start();
        GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value = "Bob";
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/qualifying");
        Until(() => GameObject.Find(Ready + "startButton") != null);
        return p;
    }

    [Fact]
    public void Ranked_ReadyMatchHeroSelectBattleAndResult()
    {
        GameServerStub.Player p = EnterRanked();
        Assert.Equal(QualifyingDataManager.Instance.TeamId, RankedTeam(p).Id);
        UserDataManager.Instance.setUnlockSkinId(2, true);   // a second hero owned: the select lists it last

        // the reward list from the sync's season table
        TestEnv.Click(Ready + "rewardInfoButton");
        Transform rows = GameObject.Find("UI Root/TeamQualifyingInfoPanel(Clone)/ScrollView/Grid").transform;
        Assert.Equal("400", rows.GetChild(1).Find("item0/Label").GetComponent<UILabel>().text);
        Assert.Equal("20", rows.GetChild(1).Find("item2/Label").GetComponent<UILabel>().text);
        TestEnv.Click("UI Root/TeamQualifyingInfoPanel(Clone)/closeButton");
        // Closing the info panel must leave the ready screen on top of the UI stack.
        Assert.Equal(UIType.UI_QualifyingReady, UIManager.GetStackTopUIType());

        // start matching: polls -> the hero select with its countdown; pick the last hero, it goes into the room
        int before = p.QualifyingScore;
        // A 2-second room makes the end flag arrive quickly during the test.
        GameHost.Server.RoomOpenTime = 2;
        GameHost.Server.HitPerSecond = GameHost.Server.HitPerLevel = 0;   // the fight's kills: only the test's
        try
        {
            TestEnv.Click(Ready + "startButton");
            Until(() => GameObject.Find(Select + "time") != null);
            TestEnv.Frames(1);
            Transform grid = GameObject.Find(Select + "heroes/Grid").transform;
            GameObject cell = grid.GetChild(grid.childCount - 1).gameObject;
            Assert.True(UICamera.Click(cell));
            int skin = cell.GetComponent<QualifyingHeroCellComponent>().HeroInfo.id;
            Assert.Equal(2, skin);
            Assert.Equal(skin, UserDataManager.Instance.getSkinId());
            Until(() => QualifyingDataManager.Instance.CurClientStatus == Qualifying.QualifyingClientStatus.GAMING);
            GameServerStub.Team team = RankedTeam(p);
            // The server room's hero for this player carries the picked skin.
            Assert.Equal(skin, team.Room.Heros.Single(h => h.UserId == p.UserId).SkinId);

            // the room's time is up (the end flag): three settlement polls count once on the server; the result shows the new score
            lock (GameHost.Server.Lock)   // the player kills three of the enemy team: a win
                foreach (GameServerStub.Hero blue in team.Room.Heros.Where(h => h.Side == 0).Take(3))
                    GameHost.Server.Kill(team.Room, blue, team.Room.Heros.Single(h => h.UserId == p.UserId));
            // The three kills happen under the server lock, since server threads also walk the
            // room's heroes.
            Until(() => GameObject.Find("UI Root/TeamQualifyingOverPanel(Clone)/segment") != null);
        }
        finally { GameHost.Server.RoomOpenTime = 180; GameHost.Server.HitPerSecond = 20f; GameHost.Server.HitPerLevel = 5f; }
        // Waits for the server score first, then asserts it; the finally above has already
        // restored RoomOpenTime 180, HitPerSecond 20 and HitPerLevel 5.
        TestEnv.Until(() => p.QualifyingScore == before + GameHost.Server.QualifyingWinScore);
        Assert.Equal(before + GameHost.Server.QualifyingWinScore, p.QualifyingScore);
        Assert.Equal("WIN", TestEnv.Label("UI Root/TeamQualifyingOverPanel(Clone)/title"));
        Assert.Equal(p.QualifyingScore.ToString(), TestEnv.Label("UI Root/TeamQualifyingOverPanel(Clone)/segment/score"));
        // The client's stored score must equal the server's after settlement.
        Assert.Equal(p.QualifyingScore, UserDataManager.Instance.QualifyingScore);
        TestEnv.Click("UI Root/TeamQualifyingOverPanel(Clone)/backButton");
        Until(() => TestEnv.Label("UI Root/LoginPanel/Container/unlock/qualifying/segment/score") == p.QualifyingScore.ToString());
    }

    [Fact]
    public void ReadyScreen_CancelMatchingThenLeaveWithConfirm()
    {
        GameServerStub.Player p = EnterRanked();
        TestEnv.Click(Ready + "startButton");
        Until(() => GameObject.Find(Ready + "cancelButton") != null);
        TestEnv.Click(Ready + "cancelButton");
        Until(() => GameObject.Find(Ready + "startButton") != null);
        Assert.Equal(0, RankedTeam(p).State);   // CREATE_TEAM again

        // close asks first: cancel keeps the team, confirm leaves it (148 EXIST)
        TestEnv.Click(Ready + "closeButton");
        TestEnv.Click("UI Root/TeamTips2(Clone)/Button_Cancel");
        Assert.NotNull(GameObject.Find(Ready + "startButton"));
        Assert.NotNull(RankedTeam(p));
        TestEnv.Click(Ready + "closeButton");
        TestEnv.Click("UI Root/TeamTips2(Clone)/Button_Confirm");
        // Confirming leaves the team, so no "Q" team lists the player any more.
        Until(() => GameObject.Find(Ready + "startButton") == null);
        Assert.Null(RankedTeam(p));
    }

    [Fact]
    public void EnterRanked_WithoutName_SendsNothing()
    {
        GameServerStub.Player p = Start();
        GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value = "";
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/qualifying");
        // A fixed frame count is used because the test expects nothing to happen, so there is no
        // condition to wait for.
        TestEnv.Frames(10);
        Assert.Null(RankedTeam(p));
        Assert.Null(GameObject.Find(Ready + "startButton"));
        // The tip is compared with the language table's "inputname" text rather than a literal.
        Assert.Contains(LanguageManager.Instance.getLanguageByTID("inputname"), GameObject.Find("UI Root/TipsPanel").GetComponentsInChildren<UILabel>().Select(l => l.text));
    }

    [Fact]
    public void SavedMatch_IsResumedAtLogin()
    {
        EnterRanked();
        TestEnv.Click(Ready + "startButton");
        Until(() => GameObject.Find(Ready + "cancelButton") != null);
        string teamId = QualifyingDataManager.Instance.TeamId;
        // Quits the first run without a fresh data directory, so the saved team survives on disk.
        Dispose();

        // the next start polls the saved team and opens its screen (the match has moved on to the hero select)
        NetManager net = (NetManager)Object.FindObjectOfType(typeof(NetManager));
        if (net != null) net.Unload();
        // A new dispatcher and a reset loop keep the first run's listeners and updates out of the
        // second boot.
        EventDispatcher.instance = new EventDispatcher();
        EngineLoop.Reset();
        ForgetHandlers();
        // Boots on the existing persistentDataPath instead of calling Start, which would make a
        // fresh one.
        GameHost.Start(Application.persistentDataPath);
        // By now the server has moved the team to hero select, so the resume opens that screen.
        Until(() => GameObject.Find(Select + "heroes") != null);
        Assert.Equal(teamId, QualifyingDataManager.Instance.TeamId);
    }

    [Fact]
    public void SeasonSettlement_RewardBoxOnceWithTheRowsBorder_ThenNewSeason_TheLobbyTipsTheBorder()
    {
        GameServerStub.Player p = Start();
        GameHost.Server.QualifyingSeasonRewardDue.Add(p.UserId);
        int coin = p.Coin;
        GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value = "Bob";
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/qualifying");   // 146 answers -205: the season is settled first
        const string Info = "UI Root/QualifyingInfoPanel(Clone)/";
        Until(() => GameObject.Find(Info + "nextButton") != null);
        TestEnv.Click(Info + "nextButton");
        // The score changes after the first screen and before the claim. The box then pays from
        // the 450 row.
        p.QualifyingScore = 450;
        TestEnv.Click(Info + "reward/box");
        Until(() => GameObject.Find(Info + "reward/gold/num") != null);
        Assert.Equal(coin + 600, p.Coin);   // the table's row for 450: minScore 400
        // The client's coins equal the server's after the claim.
        Assert.Equal(p.Coin, UserDataManager.Instance.CoinNum);
        Assert.Equal("600", TestEnv.Label(Info + "reward/gold/num"));
        Until(() => GameObject.Find(Info + "reward/propReward(Clone)/ani/name") != null);
        Assert.Equal("Silver season frame", TestEnv.Label(Info + "reward/propReward(Clone)/ani/name"));   // the row's head border
        Until(() => GameObject.Find(Info + "nextButton") != null);
        TestEnv.Click(Info + "nextButton");
        Assert.Equal("450", TestEnv.Label(Info + "newSeason/score"));   // the claim's reply carries the new season's score
        Assert.Equal(LanguageManager.Instance.getLanguageByTID("ranked_grading_silver") + "4", TestEnv.Label(Info + "newSeason/segment"));   // tiers count down: 400..600 is the 4th of silver
        Until(() => GameObject.Find(Info + "nextButton") != null);
        TestEnv.Click(Info + "nextButton");
        TestEnv.Frames(2);
        Assert.Null(GameObject.Find(Info + "newSeason"));
        Assert.NotNull(GameObject.Find("UI Root/LoginPanel/ViewLoginPanel/borderTip"));   // the lobby's new border tip
    }

    [Fact]
    public void SeasonRewardBox_AlreadyClaimed_OffersClose()
    {
        GameServerStub.Player p = Start();
        GameHost.Server.QualifyingSeasonRewardDue.Add(p.UserId);
        GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value = "Bob";
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/qualifying");
        const string Info = "UI Root/QualifyingInfoPanel(Clone)/";
        Until(() => GameObject.Find(Info + "nextButton") != null);
        TestEnv.Click(Info + "nextButton");
        GameHost.Server.QualifyingSeasonRewardDue.Remove(p.UserId);   // claimed elsewhere meanwhile
        int coin = p.Coin;
        // With nothing due on the server, opening the box pays nothing and offers a close button.
        TestEnv.Click(Info + "reward/box");
        Until(() => GameObject.Find(Info + "reward/closeButton") != null);
        Assert.Equal(coin, p.Coin);
        TestEnv.Click(Info + "reward/closeButton");
        TestEnv.Frames(2);
        Assert.Null(GameObject.Find(Info + "reward"));
    }

    [Fact]
    public void TierMaths()
    {
        QualifyingDataManager data = QualifyingDataManager.Instance;
        // Each segment's boundary list gains the next segment's first value, so row 0 becomes
        // 0,100,200,300; the last row ends with int.MaxValue.
        data.ParseQualifyingRankData("[[0,100,200],[300,400]]");
        Assert.Equal(new[] { 0, 100, 200, 300 }, data.StaticRankData[0]);
        Assert.Equal(int.MaxValue, data.StaticRankData[1][2]);
        // 150 lies in bronze's 100..200 interval, which is reported as section 2. The rate is
        // (150-100)/(200-100) = 0.5.
        Qualifying.QualifyingRankData r = data.GetSegment(150);
        Assert.Equal(Qualifying.Segment.BRONZE, r.segment);
        Assert.Equal(2, r.section);
        Assert.Equal(0.5f, data.GetScoreRate(r));
        Assert.Equal(Qualifying.Segment.SILVER, data.GetSegment(350).segment);
        // A score below the first boundary belongs to no segment.
        Assert.Equal(Qualifying.Segment.NONE, data.GetSegment(-5).segment);
        Assert.Equal("Qualifying02", Qualifying.QualifyingConfig.GetSegmentIconName(Qualifying.Segment.SILVER));
        Assert.Equal("ranked_grading_silver", Qualifying.QualifyingConfig.GetSegmentTid(Qualifying.Segment.SILVER));
    }
}
