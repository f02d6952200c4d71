using System;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The start when the hot update's list can't be fetched, and what the stand-ins' engine timing lets a screen do
/// twice (a second capsule draw).
/// </summary>
public class StartupTests : IDisposable
{
    const string Egg = "UI Root/ViewEggActivityPanel(Clone)/AllGo/";

    public void Dispose()
    {
        AppConst.UpdateMode = false;
        TestEnv.Quit();
    }

    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    // a returning player (no guide, no daily pop-ups) started with or without the hot update
    static void Start(bool updateMode)
    {
        TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);
        UserDataManager.Instance.setCurDayFirstInGame();
        AppConst.UpdateMode = updateMode;
        GameHost.Start(Application.persistentDataPath);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(5);
    }

    [Fact]
    public void UpdateListUnreachable_StillRegistersAndSyncs()
    {
        Start(true);   // the server stand-in serves no update files: files.txt is not found
        GameServerStub.Player p = GameHost.Server.Players[UserDataManager.Instance.UserId];
        Assert.Equal(p.Coin.ToString(), TestEnv.Label("UI Root/LoginPanel/home_gold/goldLabel"));
    }

    [Fact]
    public void CapsuleDraw_SecondDrawOnTheSameScreenShowsItsPrize()
    {
        Start(false);
        TestEnv.Click("UI Root/LoginPanel/Container/eggActivityBtn");
        for (int draw = 0; draw < 2; draw++)
        {
            TestEnv.Click(Egg + "buttons/AdsEggBtn");
            Assert.True(TestEnv.Until(() => GameObject.Find(Egg + "getOneRewardPanel/oneGo/0/propGo/propIcon") != null), "draw " + (draw + 1));
            TestEnv.Frames(120);                       // the board may be closed 3 s after the reveal
            TestEnv.Click(Egg + "getOneRewardPanel");
        }
    }
}
