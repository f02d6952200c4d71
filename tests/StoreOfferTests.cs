using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Store offers from the start: the first-charge panel, the limited hero, paid packs recorded on the server stand-in,
/// the trial card's activity. The billing stand-in answers every purchase unpaid; a paid purchase is made here by the
/// test itself, as the billing platform does it: the order check to the server, then the platform's payCallBack.
/// </summary>
public class StoreOfferTests : IDisposable
{
    public void Dispose()
    {
        TestEnv.Quit();
        GameHost.Server.LimitHeroToday = 0;
    }

    const string Lobby = "UI Root/LoginPanel/";
    const string FirstPay = "UI Root/FirstPayPanel(Clone)/";
    const string HeroOffer = "UI Root/ChristmasHeroPanel(Clone)/";

    // a returning player on a new device (its own account); events sets the server's offers before the first request
    static GameServerStub.Player Start(Action<GameServerStub.GameServer> events = null)
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);   // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();  // already in the game today: no daily pop-ups
        GameHost.Start(dir);
        GameHost.Server.TrialCardActivity = GameHost.Server.DoubleRecharge = false;
        GameHost.Server.LimitHeroToday = 0;
        if (events != null) events(GameHost.Server);
        TestEnv.Frames(30);
        Assert.True(TestEnv.Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish));
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    // a paid order: the billing platform's order check to the game server, then its answer to the game
    static void Paid(string productId, string orderId)
    {
        string answer = GameHost.Server.CheckOrder(UserDataManager.Instance.UserId.ToString(), productId, orderId).ToJsonString();
        GameObject.Find("DeviceListener").GetComponent<DeviceListener>().payCallBack(answer);
        TestEnv.Frames(2);
    }

    [Fact]
    public void FirstCharge_ShowsTheReward_UnpaidIsRefused_PaidGivesDiamondsOnBothSidesAndTheSkin()
    {
        GameServerStub.Player p = Start();
        TestEnv.Click(Lobby + "Container/firstCharge");
        Assert.True(TestEnv.Until(() => TestEnv.Label(FirstPay + "reward/diamond") != null));
        Assert.Equal("Swordswoman", TestEnv.Label(FirstPay + "reward/skinName"));
        Assert.Equal("char_4", GameObject.Find(FirstPay + "reward/skin").GetComponent<UISprite>().spriteName);
        Assert.Equal("+120", TestEnv.Label(FirstPay + "reward/diamond"));

        TestEnv.Click(FirstPay + "buyButton");
        Assert.Equal("diamonds_60", GooglePlayBilling.BuyRequests.Last());
        Assert.Contains("Purchase cancelled", TestEnv.Tips());
        Assert.False(UserDataManager.Instance.HasFirstCharge);
        Assert.False(UserDataManager.Instance.getIsUnlockSkinId(4));

        Paid("diamonds_60", "GPA.first");
        Assert.Equal(280, p.Diamond);   // 100 + 60 + the first charge's 120
        Assert.Equal(1, p.FirstCharge);
        Assert.Contains(4, p.Skins);
        Assert.Equal(280, UserDataManager.Instance.DiamondNum);
        Assert.True(UserDataManager.Instance.HasFirstCharge);
        Assert.True(UserDataManager.Instance.getIsUnlockSkinId(4));
    }

    [Fact]
    public void PaidPack_IsRecordedOnTheServer_ItsDiamondsCanBeSpent()
    {
        GameServerStub.Player p = Start();
        Paid("diamonds_300", "GPA.pack");
        Paid("diamonds_300", "GPA.pack");   // the same order again is refused, not counted twice
        Assert.Equal(520, p.Diamond);
        Assert.Equal(520, UserDataManager.Instance.DiamondNum);

        TestEnv.Click(Lobby + "home_gold/goldButton");
        const string Grid = "UI Root/StorePanel(Clone)/ScaleContainer/ScrollView/Grid/";
        Assert.True(TestEnv.Until(() => TestEnv.Label(Grid + "coin_30000/Buy_button/btn_text") == "200"));
        TestEnv.Click(Grid + "coin_30000/Buy_button");
        Assert.True(TestEnv.Until(() => p.Diamond == 320));
        Assert.True(TestEnv.Until(() => UserDataManager.Instance.DiamondNum == 320));
    }

    [Fact]
    public void LimitedHero_ShowsItsPrice_UnpaidIsRefused_PaidUnlocksTheHero()
    {
        GameServerStub.Player p = Start(server => server.LimitHeroToday = 153);
        const string Shop = "UI Root/ChooseSkinPanel(Clone)/ScaleContainer/";
        TestEnv.Click(Lobby + "SkinButton", 10);
        TestEnv.Click("UI Root/ChooseHeroPanel(Clone)/heroShopBtn", 10);
        TestEnv.Click(Shop + "titlebar2/titlebg_off", 10);
        TestEnv.Click(Shop + "SuperScroll/SuperGrid/1000000153/front/choose_christmas", 10);
        Assert.True(TestEnv.Until(() => TestEnv.Label(HeroOffer + "buyButton/price") == "US$2.99"));

        TestEnv.Click(HeroOffer + "buyButton");
        Assert.Equal("hero_153", GooglePlayBilling.BuyRequests.Last());
        Assert.Contains("Purchase cancelled", TestEnv.Tips());
        Assert.False(UserDataManager.Instance.getIsUnlockSkinId(153));

        Paid("hero_153", "GPA.hero");
        Assert.Contains(153, p.Skins);
        Assert.True(UserDataManager.Instance.getIsUnlockSkinId(153));
        Assert.NotNull(GameObject.Find(HeroOffer + "completeButton"));
        Assert.Null(GameObject.Find(HeroOffer + "buyButton"));
    }

    [Fact]
    public void TrialCard_StaysClosedWhileItsActivityIsOff()
    {
        Start();
        TestEnv.Click(Lobby + "Container/newPlayerHero");
        Assert.True(TestEnv.Until(() => TestEnv.Tips().Contains("The event has ended")));
        Assert.Null(GameObject.Find("UI Root/ViewNewPlayerCardPanel(Clone)"));
        Assert.False(UserDataManager.Instance.ActivityNewPlayerCardIsOpen());
    }
}
