using System;
using System.Linq;
using GameServerStub;
using UnityEngine;
using Xunit;

/// <summary>
/// An online match from the lobby's start button: the level-up skill choice view.
/// </summary>
public class MatchTests : IDisposable
{
    public void Dispose()
    {
        GameHost.Server.SnapshotInterval = 100;
        TestEnv.Quit();
    }

    // a returning player's lobby, then the start button: in the match with the own hero
    static Player StartMatch()
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);       // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();   // no daily pop-ups
        GameHost.Start(dir);
        GameHost.Server.SnapshotInterval = 20;
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value = "Bob";
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/startButton");
        Until(() => BattleManager.Instance.getMainPlay() != null);
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    static Hero ServerHero(Player p)
    {
        lock (GameHost.Server.Lock) return GameHost.Server.Rooms.Values.SelectMany(r => r.Heros).Last(h => h.UserId == p.UserId);
    }

    [Fact]
    public void LevelUp_TheChoiceViewOffersThree_AClickLearnsOne()
    {
        Player p = StartMatch();
        lock (GameHost.Server.Lock) ServerHero(p).Level = 2;
        const string View = "UI Root/SkillObject/";
        Until(() => GameObject.Find(View + "skill1") != null);
        SkillController skills = GameValues.Instance.m_skillController;
        int offered = skills.m_ran9[5];
        Assert.NotEqual(string.Empty, GameObject.Find(View + "skill1/name").GetComponent<UILabel>().text);
        TestEnv.Click(View + "skill1");
        Assert.Null(GameObject.Find(View + "skill1"));
        Assert.Equal(offered, TempNetData.Instance.learnSkillId);
        Assert.Single(skills.m_learnSkillList);
    }
}
