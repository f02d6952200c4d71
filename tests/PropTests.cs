/*
 * Checks how PropVarDataManger turns "id:num" lists into held items. Each test gets a reset
 * singleton from Fresh and, where item type matters, registers dictionary rows through Dic. The
 * tests cover replacing and clearing items, adding deltas, overwriting selected totals, listing
 * pet pieces, and reward handling that writes into the user and native data and raises a
 * home-screen event.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// PropVarDataManger: the player's held items as the server sends them ("id:num,id:num").
/// </summary>
public class PropTests
{
    static PropVarDataManger Fresh()
    {
        TestEnv.Fresh();
        return Singleton<PropVarDataManger>.Instance;
    }

    // the item table rows the tests need (the bundled prop_config is not in the tree)
    static void Dic(int id, int type)
    {
        // Only id, type and vaid are filled in; the tests need nothing else from the dictionary.
        Singleton<PropDicDataManager>.Instance.PutPropItemData(new PropDicItem { propId = id, propType = type, vaid = 1 });
    }

    [Fact]
    public void InitDataFromHttp40_PutsEachPairAndReplacesAHeldId()
    {
        PropVarDataManger props = Fresh();
        List<PropVarDataItem> changed = props.InitDataFromHttp40("401:100,402:5");
        // The second call replaces 401's count with 7 and leaves 402 at 5, so two items stay held.
        props.InitDataFromHttp40("401:7");

        Assert.Equal(2, changed.Count);
        Assert.Equal(2, props.GetAllPropDataItems().Count);
        Assert.Equal(7, props.GetPropVarCountOfPropId(401));
        Assert.Equal(5, props.GetPropVarCountOfPropId(402));
        Assert.Equal(0, props.GetPropVarCountOfPropId(403));
    }

    [Fact]
    public void InitDataFromHttp40_EmptyStringClearsTheHeldItems()
    {
        PropVarDataManger props = Fresh();
        props.InitDataFromHttp40("401:100");
        props.InitDataFromHttp40(string.Empty);

        Assert.Empty(props.GetAllPropDataItems());
    }

    [Fact]
    public void RefreshAllPropStr_AddsTheChangeToHeldItemsOnly()
    {
        PropVarDataManger props = Fresh();
        props.InitDataFromHttp40("401:100");
        // 100 + 20 gives 120 for 401; 999 is not held, so its delta creates nothing.
        props.RefreshAllPropStr("401:20,999:3");

        Assert.Equal(120, props.GetPropVarCountOfPropId(401));
        Assert.Null(props.GetPropVarDataItemOfPropId(999));
    }

    [Fact]
    public void RefreshCoinAndDiamondAndEgg_OverwritesOnlyCoinsDiamondsAndEggCoins()
    {
        PropVarDataManger props = Fresh();
        Dic(500, 1);
        Dic(700, 1);
        props.InitDataFromHttp40("401:1,402:2,500:3,700:4");
        props.RefreshCoinAndDiamondAndEgg("401:10,402:20,500:30,700:40");

        Assert.Equal(10, props.GetPropVarCountOfPropId(401));
        Assert.Equal(20, props.GetPropVarCountOfPropId(402));
        Assert.Equal(30, props.GetPropVarCountOfPropId(500));
        // 700 keeps 4 even though its dictionary type matches 500's, so the type alone does not
        // select what gets overwritten.
        Assert.Equal(4, props.GetPropVarCountOfPropId(700));
    }

    [Fact]
    public void GetPetsPieces_ListsHeldPetPiecesWithACount()
    {
        PropVarDataManger props = Fresh();
        Dic(801, 8);
        Dic(805, 8);
        Dic(806, 8);
        Dic(401, 1);
        props.InitDataFromHttp40("801:3,805:0,401:5,806:1");

        // 805 is dropped for its count of 0, and 401 is dropped as a non-pet type.
        Assert.Equal("801:3,806:1", props.GetPetsPieces());
    }

    [Fact]
    public void HandleReceiveReward_StoresTotalsInTheUserDataAndTellsTheHomeScreen()
    {
        PropVarDataManger props = Fresh();
        Singleton<UserDataManager>.Instance.UserId = 1;   // a logged-in player (OnStart would register with the server)
        Dic(401, 1);
        int refreshed = 0;
        EventDispatcher.EventHandler onRefresh = data => refreshed++;
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshHomeGlodAndDiamond, onRefresh);
        try
        {
            props.HandleReceiveReward("401:100", "401:600,402:50");
        }
        finally
        {
            // The listener is removed in finally, so the global dispatcher does not count this
            // handler in later tests.
            EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshHomeGlodAndDiamond, onRefresh);
        }

        // The totals come from the second string (600 and 50), not from adding the first string's
        // 100.
        Assert.Equal(600, Singleton<UserDataManager>.Instance.CoinNum);
        Assert.Equal(50, Singleton<UserDataManager>.Instance.DiamondNum);
        Assert.Equal(600, Singleton<NativeDataManager>.Instance.getCoinNum(0));
        // One HandleReceiveReward call raises the refresh event twice.
        Assert.Equal(2, refreshed);
    }

    [Fact]
    public void HandleReceiveReward_ASkinRewardUnlocksThatSkin()
    {
        PropVarDataManger props = Fresh();
        Singleton<UserDataManager>.Instance.UserId = 1;
        Dic(7, 6);
        props.HandleReceiveReward("7:1", "7:1");

        // A type-6 row with id 7 unlocks the saved key "skinIdlock7".
        Assert.True(Singleton<NativeDataManager>.Instance.getSkinUnlock("skinIdlock7", false));
        Assert.Equal(1, props.GetPropVarCountOfPropId(7));
    }
}
