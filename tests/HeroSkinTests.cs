using System;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// Heroes, skins and inventory from the start. The player starts with hero 1, 500 coins and 100 diamonds
/// (the server stand-in); CSV/skin_config sells hero 2 for 500 coins and hero 3 for 60 diamonds, hero 10 is made
/// of 30 shards (prop 710, CSV/skin_piece_config).
/// </summary>
public class HeroSkinTests : IDisposable
{
    public void Dispose()
    {
        Stop();
        GameHost.Server.LimitHeroToday = 0;
    }

    // what ends with the process: the network's threads, the views (their OnDestroy drop the event listeners), the UI
    // stack, the Lua state
    static void Stop()
    {
        TestEnv.Quit();
    }

    const string Lobby = "UI Root/LoginPanel/";
    const string HeroPanel = "UI Root/ChooseHeroPanel(Clone)";
    const string Hero = HeroPanel + "/";
    const string Shop = "UI Root/ChooseSkinPanel(Clone)/ScaleContainer/";
    const string Tips = "UI Root/TeamTips2(Clone)/";

    static GameServerStub.Player Start(Action<GameServerStub.Player> serverGives = null)
    {
        string dir = TestEnv.Fresh();
        if (GameHost.Server != null) GameHost.Server.Players.Clear();   // this device gets a new account
        NativeDataManager.Instance.saveNewUser(true);   // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();   // the daily seven-day pop-up is not in Resources
        StartGame(dir);
        GameServerStub.Player p = GameHost.Server.Players[UserDataManager.Instance.UserId];
        if (serverGives != null)
        {
            // what the server gave meanwhile (an event reward, today's offer) comes with the account at the next start
            serverGives(p);
            Stop();
            EngineLoop.Reset();
            StartGame(dir);
        }
        return p;
    }

    static int Asked(int key)
    {
        if (GameHost.Server == null) return 0;
        lock (GameHost.Server.Lock) return GameHost.Server.Log.Count(l => l.StartsWith(key + " "));
    }

    // does what starts a request, then runs frames until the server has answered it (on its own threads) and the
    // client has read the reply (done)
    static void Answered(int key, Action act, Func<bool> done)
    {
        int before = Asked(key);
        act();
        Assert.True(TestEnv.Until(() => Asked(key) > before && done()));
        TestEnv.Frames(30);
    }

    static void StartGame(string dir)
    {
        // the account sync
        Answered(40, () => GameHost.Start(dir), () => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
    }


    static GameObject Find(string path) { return GameObject.Find(path); }

    static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }

    static string Sprite(string path) { return Find(path).GetComponent<UISprite>().spriteName; }

    [Fact]
    public void SkinShop_BuyHeroWithCoins_ThenEquipAnotherOnTheHeroScreen_LobbyIconFollowsAndNewDotClears()
    {
        GameServerStub.Player p = Start();
        TestEnv.Click(Lobby + "SkinButton", 10);
        Assert.NotNull(Find(Hero + "hero_Bg/Scroll View/1"));
        Assert.Null(Find(Hero + "hero_Bg/Scroll View/2"));   // not owned

        TestEnv.Click(Hero + "heroShopBtn", 10);
        TestEnv.Click(Shop + "NormalScroll/NormalGrid/1003000002/front/choose_gold", 10);
        Answered(106, () => TestEnv.Click(Tips + "Button_ok", 10), () => UserDataManager.Instance.getIsUnlockSkinId(2));

        Assert.Contains(2, p.Skins);
        Assert.Equal(0, p.Coin);
        Assert.Equal("0", Label(Shop + "Num_gold/gold_label"));
        Assert.Equal("char_2", Sprite(Lobby + "chooseSkinButton"));   // the bought hero is worn at once
        Assert.True(Find(Lobby + "SkinButton/skin/redotnew").activeSelf);

        // back on the hero screen the new hero is listed; the first one is worn again
        TestEnv.Click(Shop + "Return", 10);
        Assert.NotNull(Find(Hero + "hero_Bg/Scroll View/2"));
        TestEnv.Click(Hero + "hero_Bg/Scroll View/1", 10);
        TestEnv.Click(Hero + "SureButton", 10);
        Assert.Equal(1, UserDataManager.Instance.getSkinId());
        Assert.Equal("char_1", Sprite(Lobby + "chooseSkinButton"));
        Assert.True(Find(Hero + "selected_icon").activeSelf);

        TestEnv.Click(Hero + "cancleBtn", 10);
        Assert.Null(Find(HeroPanel));
        Assert.False(Find(Lobby + "SkinButton").transform.Find("skin/redotnew").gameObject.activeSelf);
    }

    [Fact]
    public void SkinShop_TooFewCoins_ServerRefusesAndTheBuyBoardLeadsToTheCoinStore()
    {
        GameServerStub.Player p = Start();
        p.Coin = 100;
        TestEnv.Click(Lobby + "SkinButton", 10);
        TestEnv.Click(Hero + "heroShopBtn", 10);
        TestEnv.Click(Shop + "NormalScroll/NormalGrid/1003000002/front/choose_gold", 10);
        Answered(106, () => TestEnv.Click(Tips + "Button_ok", 10), () => Find(Tips + "Tips/tip5") != null && Find(Tips + "Tips/tip5").activeSelf);

        Assert.DoesNotContain(2, p.Skins);
        Assert.Equal(100, p.Coin);
        Assert.False(UserDataManager.Instance.getIsUnlockSkinId(2));
        Assert.True(Find(Tips + "Tips/tip5").activeSelf);   // "not enough coins"

        TestEnv.Click(Tips + "Button_ZJBuy", 10);
        Assert.NotNull(Find("UI Root/StorePanel(Clone)"));
        Assert.Null(Find("UI Root/ChooseSkinPanel(Clone)"));
    }

    [Fact]
    public void SkinShop_MoneyOnlyHero_OpensTheLimitedHeroOffer()
    {
        Start(p0 => GameHost.Server.LimitHeroToday = 153);
        TestEnv.Click(Lobby + "SkinButton", 10);
        TestEnv.Click(Hero + "heroShopBtn", 10);
        TestEnv.Click(Shop + "titlebar2/titlebg_off", 10);
        TestEnv.Click(Shop + "SuperScroll/SuperGrid/1000000153/front/choose_christmas", 10);

        Assert.Equal("Dragon", Label("UI Root/ChristmasHeroPanel(Clone)/heroName"));
        Assert.Equal("150", Label("UI Root/ChristmasHeroPanel(Clone)/hp"));
        Assert.False(UserDataManager.Instance.getIsUnlockSkinId(153));
    }

    [Fact]
    public void Synthesis_ThirtyShardsMakeTheHero_ServerTakesThemAndTheHeroIsWorn()
    {
        GameServerStub.Player p = Start(p0 => p0.Props[710] = 30);
        Assert.Equal(30, PropVarDataManger.Instance.GetPropVarCountOfPropId(710));
        TestEnv.Click(Lobby + "SkinButton", 10);
        TestEnv.Click(Hero + "hero_Bg/Scroll View/10", 10);
        Answered(143, () => TestEnv.Click(Hero + "CompositeButton", 10), () => HeroSkinManager.Instance.isHasHero(10));

        Assert.Contains(10, p.Skins);
        Assert.Equal(0, p.Props[710]);
        Assert.Equal(0, PropVarDataManger.Instance.GetPropVarCountOfPropId(710));
        Assert.True(HeroSkinManager.Instance.isHasHero(10));
        Assert.Equal(10, UserDataManager.Instance.getSkinId());
        Assert.Equal("char_10", Sprite(Lobby + "chooseSkinButton"));
    }

    [Fact]
    public void Synthesis_TooFewShards_ShowsProgressAndSendsNothing()
    {
        GameServerStub.Player p = Start(p0 => p0.Props[710] = 29);
        TestEnv.Click(Lobby + "SkinButton", 10);
        TestEnv.Click(Hero + "hero_Bg/Scroll View/10", 10);

        Assert.Equal("[b12c08]29[04285d]/30", Label(Hero + "Piece/pictureLabel"));
        Assert.Null(Find(Hero + "CompositeButton"));   // hidden; were it pressed, nothing is sent
        int asked = Asked(143);
        Find(HeroPanel).GetComponent<ChooseHeroPanel>().SynthesisLogic(null);
        TestEnv.Frames(30);
        Assert.Equal(asked, Asked(143));
        Assert.DoesNotContain(10, p.Skins);
    }

    [Fact]
    public void Reward_AchievementShardsAddToHeldCounts_TheirHeroTurnsNew()
    {
        Start();
        // an achievement's reward (CSV/achievement_config) as the server hands it: the change and the new totals
        string reward = AchievementDicDataManger.Instance.getPropDicItemOfKey(2).rewardStr;
        PropVarDataManger.Instance.HandleReceiveReward(reward, "401:500,402:100,710:10");
        TestEnv.Frames(1);

        Assert.Equal("710:10", reward);
        Assert.Equal(10, PropVarDataManger.Instance.GetPropVarCountOfPropId(710));
        Assert.Equal(500, UserDataManager.Instance.CoinNum);
        Assert.True(HeroSkinManager.Instance.getSkinSystem(10)._new);
        Assert.True(Find(Lobby + "SkinButton/skin/redotnew").activeSelf);
    }

    [Fact]
    public void Pet_ChosenInTheLuaPanel_StandsBesideTheHeroWithItsSkill()
    {
        Start();
        TestEnv.Click(Lobby + "SkinButton", 10);
        Assert.True(Find(Hero + "petSetting/petSp").activeSelf);

        TestEnv.Click(Hero + "choosePetBtn", 10);
        TestEnv.Click("UI Root/ChoosePetPanel/pet4000", 10);

        Assert.Null(Find("UI Root/ChoosePetPanel"));
        Assert.NotNull(Find(Hero + "petSetting/petGo/model"));
        Assert.Equal("skill_1", Sprite(Hero + "petSkill"));
    }
}
