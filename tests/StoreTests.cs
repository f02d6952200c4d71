using System;
using System.Linq;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>
/// The store, purchases and offers from the start. The billing stand-in (GooglePlayBilling) answers the
/// prices and every purchase unpaid; a paid purchase is the platform's payCallBack, made here by the test itself.
/// </summary>
public class StoreTests : IDisposable
{
    /// <summary>
    /// Only the quit is done here; the server values that tests change are reset at the next Start
    /// instead.
    /// </summary>
    public void Dispose()
    {
        TestEnv.Quit();
    }

    const string Store = "UI Root/StorePanel(Clone)/";
    const string Grid = Store + "ScaleContainer/ScrollView/Grid/";

    // the game started on a device with a new account; events sets the server's running events
    static GameServerStub.Player Start(Action<GameServerStub.GameServer> events = null)
    {
        string dir = TestEnv.Fresh();
        // On a run's first start there may be no server yet. Otherwise the old players are cleared
        // so that a new account is registered, and the video count goes back to 5, which the
        // free-diamond test lowers.
        if (GameHost.Server != null)
        {
            GameHost.Server.Players.Clear();
            GameHost.Server.AdVideoTimes = 5;
        }
        NativeDataManager.Instance.saveNewUser(true);   // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();  // already in the game today: no daily pop-ups
        GameHost.Start(dir);
        // The offers are switched off before any frame runs, so the start's requests see them off
        // unless events turns them on.
        GameHost.Server.TrialCardActivity = GameHost.Server.DoubleRecharge = false;
        GameHost.Server.LimitHeroToday = 0;
        if (events != null) events(GameHost.Server);   // before the start's first request goes out
        TestEnv.Frames(30);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    // frames until the condition holds (replies come from the server's threads)
    static void Until(Func<bool> done)
    {
        Assert.True(TestEnv.Until(done));
    }

    [Fact]
    public void DiamondStore_ShowsBillingPrices_UnpaidGivesNothing_PaidCreditsAndEndsTheFirstChargeOffer()
    {
        GameServerStub.Player p = Start();
        TestEnv.Click("UI Root/LoginPanel/home_diamond/diamondButton");
        // The free-video count, 5 as set in Start, is filled in once the store's data has arrived,
        // so it serves as the wait's signal.
        Until(() => TestEnv.Label(Grid + "free_diamond_2/Free_button/btn_text/times") == "5");
        Assert.Equal("US$0.99", TestEnv.Label(Grid + "diamonds_60/Buy_button/btn_text"));
        Assert.Equal("US$4.99", TestEnv.Label(Grid + "diamonds_300/Buy_button/btn_text"));
        // A new account holds 100 diamonds.
        Assert.Equal("100", TestEnv.Label(Store + "MoveContainer/Num_diamond/diamond_label"));

        TestEnv.Click(Grid + "diamonds_60/Buy_button");
        Assert.Equal("diamonds_60", GooglePlayBilling.BuyRequests.Last());
        Assert.Equal(100, UserDataManager.Instance.DiamondNum);
        Assert.False(UserDataManager.Instance.HasFirstCharge);
        Assert.Contains("Purchase cancelled", TestEnv.Tips());

        // the platform's answer to a paid order: the diamonds the server now holds
        GameObject.Find("DeviceListener").GetComponent<DeviceListener>().payCallBack(
            "{\"status\":100,\"productId\":\"diamonds_60\",\"orderId\":\"GPA.1\",\"count\":160}");
        TestEnv.Frames(90);
        // The callback's count is taken as the new total, not added to it: 100 before, a count of
        // 160, 160 after, and the store's label follows.
        Assert.Equal(160, UserDataManager.Instance.DiamondNum);
        Assert.Equal("160", TestEnv.Label(Store + "MoveContainer/Num_diamond/diamond_label"));
        Assert.True(UserDataManager.Instance.HasFirstCharge);
    }

    [Fact]
    public void CoinStore_BuysCoinsWithDiamonds_TooFewDiamondsLeadsToTheDiamondStore()
    {
        GameServerStub.Player p = Start();
        TestEnv.Click("UI Root/LoginPanel/home_gold/goldButton");
        Until(() => TestEnv.Label(Grid + "coin_1000/Buy_button/btn_text") == "10");

        TestEnv.Click(Grid + "coin_1000/Buy_button");
        // Waiting on the label covers the server's reply; the 10 diamonds spent leave 90 of the
        // 100 on both sides.
        Until(() => TestEnv.Label(Store + "MoveContainer/Num_gold/gold_label") == "1500");
        Assert.Equal(1500, p.Coin);
        Assert.Equal(90, p.Diamond);
        Assert.Equal(90, UserDataManager.Instance.DiamondNum);

        TestEnv.Click(Grid + "coin_30000/Buy_button");   // 200 diamonds
        // 90 diamonds can't pay the 200, so a tip asks to buy gems; its right button closes the
        // tip and shows the diamond products, and the coins stay at 1500.
        Assert.Equal("Not enough gems. Buy some?", TestEnv.Label("UI Root/CommonTipsPanel(Clone)/content"));
        TestEnv.Click("UI Root/CommonTipsPanel(Clone)/double/rightButton");
        Assert.Null(GameObject.Find("UI Root/CommonTipsPanel(Clone)"));
        Until(() => TestEnv.Label(Grid + "diamonds_60/Buy_button/btn_text") == "US$0.99");
        Assert.Equal(1500, p.Coin);
    }

    [Fact]
    public void FreeDiamondsForAVideo_CountsDownTheDailyVideos()
    {
        GameServerStub.Player p = Start();
        TestEnv.Click("UI Root/LoginPanel/home_diamond/diamondButton");
        Until(() => TestEnv.Label(Grid + "free_diamond_2/Free_button/btn_text/times") == "5");

        TestEnv.Click(Grid + "free_diamond_2/Free_button");
        Until(() => TestEnv.Label(Grid + "free_diamond_2/Free_button/btn_text/times") == "4");
        // One video adds 2 diamonds to the 100, and the server's daily count drops from 5 to 4.
        Assert.Equal(102, p.Diamond);
        Assert.Equal(4, GameHost.Server.AdVideoTimes);
    }

    [Fact]
    public void WeekCard_BoughtGivesADailyClaimAndNoAds()
    {
        GameServerStub.Player p = Start();
        // A new account can't skip ads before it owns the week card.
        Assert.False(AvoidAdActivity.Instance.CanAvoidAd());
        TestEnv.Click("UI Root/LoginPanel/home_diamond/diamondButton");
        Until(() => TestEnv.Label(Grid + "diamonds_60/Buy_button/btn_text") == "US$0.99");
        // titlebar1 switches the store to the tab that holds the week card.
        TestEnv.Click(Store + "ScaleContainer/titlebar1");
        Assert.Equal("US$1.99", TestEnv.Label(Grid + "common_weekly_card/Buy_button/btn_text"));

        TestEnv.Click(Grid + "common_weekly_card/Buy_button");   // unpaid: nothing
        Assert.Equal("common_weekly_card", GooglePlayBilling.BuyRequests.Last());
        Assert.NotNull(GameObject.Find(Grid + "common_weekly_card/Buy_button"));
        // a paid order: the billing server records it, the platform calls back
        GameHost.Server.BuyWeekCard(p, 1);
        // After the server records the card, the callback's count of 100 matches the diamonds
        // already held, so the total stays at 100 and only the card's state changes.
        GameObject.Find("DeviceListener").GetComponent<DeviceListener>().payCallBack(
            "{\"status\":100,\"productId\":\"common_weekly_card\",\"orderId\":\"GPA.2\",\"count\":100}");
        TestEnv.Frames(60);
        Assert.True(AvoidAdActivity.Instance.CanAvoidAd());

        // The bought card shows a Get button; its claim adds 20 to make 120, and the card then
        // reads 6 days left.
        TestEnv.Click(Grid + "common_weekly_card/Get_button");
        Until(() => UserDataManager.Instance.DiamondNum == 120);
        Assert.Equal(120, p.Diamond);
        Assert.Equal("6 days left", TestEnv.Label(Grid + "common_weekly_card/info2"));

        // The request is sent directly, past the button, so the server's own refusal is what keeps
        // the diamonds at 120.
        CommonHttpManager.Instance.weekCardRewardRequest(1);   // a second claim the same day is refused
        TestEnv.Frames(30);
        Assert.Equal(120, p.Diamond);
    }

    [Fact]
    public void Offers_FirstCharge_TrialCardWithCountdown_DoubleRechargeLeadsToTheStore()
    {
        GameServerStub.Player p = Start(server => server.TrialCardActivity = server.DoubleRecharge = true);

        TestEnv.Click("UI Root/LoginPanel/Container/firstCharge");
        Until(() => GameObject.Find("UI Root/FirstPayPanel(Clone)") != null);
        TestEnv.Click("UI Root/FirstPayPanel(Clone)/closeButton");

        const string Card = "UI Root/ViewNewPlayerCardPanel(Clone)/Back/";
        TestEnv.Click("UI Root/LoginPanel/Container/newPlayerHero");
        // Before a purchase, the card's lastTime label shows the price, and an unpaid click leaves
        // it that way.
        Until(() => TestEnv.Label(Card + "buyBtn/lastTime") == "US$0.99");
        TestEnv.Click(Card + "buyBtn");
        Assert.Equal("gold_skins_trial_card", GooglePlayBilling.BuyRequests.Last());
        Assert.Equal("US$0.99", TestEnv.Label(Card + "buyBtn/lastTime"));
        GameHost.Server.BuyTrialCard(p);
        GameObject.Find("DeviceListener").GetComponent<DeviceListener>().payCallBack(
            "{\"status\":100,\"productId\":\"gold_skins_trial_card\",\"orderId\":\"GPA.3\",\"count\":100}");
        // Once paid, the same label counts down from 72 hours, so its first readings start with
        // 71:59:.
        Until(() => TestEnv.Label(Card + "buyBtn/lastTime").StartsWith("71:59:"));
        Assert.True(UserDataManager.Instance.NewPlayerCardIsBuy());

        TestEnv.Click(Card + "closeBtn");   // the double recharge's panel follows, once a day
        TestEnv.Click("UI Root/RechargeActivityPanel(Clone)/Bg/goRechargeBtn");
        Until(() => TestEnv.Label(Grid + "diamonds_60/Buy_button/btn_text") == "US$0.99");
        Assert.Equal("240", TestEnv.Label(Grid + "diamonds_60/buyDouble/num"));   // 60 + 60 bonus + 120 first charge
    }

    [Fact]
    public void LimitedHero_BuyAsksTheStoreForTheDaysProduct()
    {
        Start(server => server.LimitHeroToday = 153);
        // The panel is opened through LoginPanelManager's handler rather than a lobby button, then
        // given two frames to appear.
        GameObject.Find("UI Root/LoginPanel").GetComponent<LoginPanelManager>().OnClickLimitBuyHero();
        TestEnv.Frames(2);
        TestEnv.Click("UI Root/ChristmasHeroPanel(Clone)/buyButton");
        Assert.Equal("hero_153", GooglePlayBilling.BuyRequests.Last());
        Assert.Contains("Purchase cancelled", TestEnv.Tips());
        Assert.False(UserDataManager.Instance.getIsUnlockSkinId(153));
    }

    [Fact]
    public void OldPlayerAward_OkAfterTheCountdownCreditsTheDiamonds()
    {
        GameServerStub.Player p = Start();
        const string Gift = "UI Root/GiftPanel(Clone)/okButton";
        Assert.False(UICamera.Click(GameObject.Find(Gift)));   // not before the 5-second countdown ends
        TestEnv.Frames(160);
        TestEnv.Click(Gift);
        Until(() => GameObject.Find(Gift) == null);
        Assert.Equal(300, p.Diamond);   // 100 + the award's 200 that the panel announces
        Assert.Equal(300, UserDataManager.Instance.DiamondNum);
        // The accepted-award value becomes 1, the same value that ScreensTests' Start writes
        // before its start.
        Assert.Equal(1, NativeDataManager.Instance.getAcceptAward());
    }
}
