using System;
using LuaInterface;

public class UITypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UIType));
		L.RegVar("UI_Null", get_UI_Null, null);
		L.RegVar("UI_Start", get_UI_Start, null);
		L.RegVar("UI_Reconnecting", get_UI_Reconnecting, null);
		L.RegVar("UI_ChooseSkinPanel", get_UI_ChooseSkinPanel, null);
		L.RegVar("UI_SettingPanel", get_UI_SettingPanel, null);
		L.RegVar("UI_GameOver", get_UI_GameOver, null);
		L.RegVar("UI_Team", get_UI_Team, null);
		L.RegVar("UI_CreateTeam", get_UI_CreateTeam, null);
		L.RegVar("UI_TeamEasyTips", get_UI_TeamEasyTips, null);
		L.RegVar("UI_TeamSelectTips", get_UI_TeamSelectTips, null);
		L.RegVar("UI_FreeAd", get_UI_FreeAd, null);
		L.RegVar("UI_RoomOver", get_UI_RoomOver, null);
		L.RegVar("UI_Team5V5Panel", get_UI_Team5V5Panel, null);
		L.RegVar("UI_Team5V5Pre", get_UI_Team5V5Pre, null);
		L.RegVar("UI_Team5V5Over", get_UI_Team5V5Over, null);
		L.RegVar("UI_TimeActiviyPanel", get_UI_TimeActiviyPanel, null);
		L.RegVar("UI_UpdateTips", get_UI_UpdateTips, null);
		L.RegVar("UI_NetBadTips", get_UI_NetBadTips, null);
		L.RegVar("UI_CommonTips", get_UI_CommonTips, null);
		L.RegVar("UI_MessageTips", get_UI_MessageTips, null);
		L.RegVar("UI_Team5V5Return", get_UI_Team5V5Return, null);
		L.RegVar("UI_MoreGames", get_UI_MoreGames, null);
		L.RegVar("UI_SingleLimitedResultView", get_UI_SingleLimitedResultView, null);
		L.RegVar("UI_DiamondStore", get_UI_DiamondStore, null);
		L.RegVar("UI_GlodCoinStore", get_UI_GlodCoinStore, null);
		L.RegVar("UI_newMoneySystem", get_UI_newMoneySystem, null);
		L.RegVar("UI_GIFT_BOX", get_UI_GIFT_BOX, null);
		L.RegVar("UI_FirstCharge", get_UI_FirstCharge, null);
		L.RegVar("UI_FirstChargeSuc", get_UI_FirstChargeSuc, null);
		L.RegVar("UI_UpdateTips2", get_UI_UpdateTips2, null);
		L.RegVar("UI_NewHeroPanel", get_UI_NewHeroPanel, null);
		L.RegVar("UI_RelivePanel", get_UI_RelivePanel, null);
		L.RegVar("UI_RelivePanel2", get_UI_RelivePanel2, null);
		L.RegVar("UI_SharePanel", get_UI_SharePanel, null);
		L.RegVar("UI_NoticePanel", get_UI_NoticePanel, null);
		L.RegVar("UI_BattleRoyalePanel", get_UI_BattleRoyalePanel, null);
		L.RegVar("UI_BattleRoyaleEndPanel", get_UI_BattleRoyaleEndPanel, null);
		L.RegVar("UI_QualifyingReady", get_UI_QualifyingReady, null);
		L.RegVar("UI_QualifyingSelect", get_UI_QualifyingSelect, null);
		L.RegVar("UI_QualifyInfo", get_UI_QualifyInfo, null);
		L.RegVar("UI_GuideEnd", get_UI_GuideEnd, null);
		L.RegVar("UI_QualifyingRewardInfo", get_UI_QualifyingRewardInfo, null);
		L.RegVar("UI_QualifyingSettlement", get_UI_QualifyingSettlement, null);
		L.RegVar("UI_QualifyingSeasonSettlement", get_UI_QualifyingSeasonSettlement, null);
		L.RegVar("UI_BuyHeroActivities", get_UI_BuyHeroActivities, null);
		L.RegVar("UI_ChristmasPanel", get_UI_ChristmasPanel, null);
		L.RegVar("UI_SevenLoginActivity", get_UI_SevenLoginActivity, null);
		L.RegVar("UI_TheatrePanel", get_UI_TheatrePanel, null);
		L.RegVar("UI_OneDollarPanel", get_UI_OneDollarPanel, null);
		L.RegVar("UI_BuyHeroPanel", get_UI_BuyHeroPanel, null);
		L.RegVar("UI_NewPlayerPanel", get_UI_NewPlayerPanel, null);
		L.RegVar("UI_DoubleDenierPanel", get_UI_DoubleDenierPanel, null);
		L.RegVar("UI_ChooseHeroPanel", get_UI_ChooseHeroPanel, null);
		L.RegVar("UI_ActivityEggPanel", get_UI_ActivityEggPanel, null);
		L.RegVar("UI_EmailPanel", get_UI_EmailPanel, null);
		L.RegVar("UI_NianShouPanel", get_UI_NianShouPanel, null);
		L.RegVar("UI_RechargeActivityPanel", get_UI_RechargeActivityPanel, null);
		L.RegVar("UI_QualifyRewardPanel", get_UI_QualifyRewardPanel, null);
		L.RegVar("UI_LUA_UI", get_UI_LUA_UI, null);
		L.RegVar("UI_ChoosePetPanel", get_UI_ChoosePetPanel, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<UIType>.Check = CheckType;
		StackTraits<UIType>.Push = Push;
	}

	static void Push(IntPtr L, UIType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(UIType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_Null(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_Null);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_Start(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_Start);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_Reconnecting(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_Reconnecting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_ChooseSkinPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_ChooseSkinPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_SettingPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_SettingPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_GameOver(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_GameOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_Team(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_Team);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_CreateTeam(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_CreateTeam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_TeamEasyTips(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_TeamEasyTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_TeamSelectTips(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_TeamSelectTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_FreeAd(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_FreeAd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_RoomOver(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_RoomOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_Team5V5Panel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_Team5V5Panel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_Team5V5Pre(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_Team5V5Pre);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_Team5V5Over(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_Team5V5Over);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_TimeActiviyPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_TimeActiviyPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_UpdateTips(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_UpdateTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_NetBadTips(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_NetBadTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_CommonTips(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_CommonTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_MessageTips(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_MessageTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_Team5V5Return(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_Team5V5Return);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_MoreGames(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_MoreGames);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_SingleLimitedResultView(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_SingleLimitedResultView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_DiamondStore(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_DiamondStore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_GlodCoinStore(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_GlodCoinStore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_newMoneySystem(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_newMoneySystem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_GIFT_BOX(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_GIFT_BOX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_FirstCharge(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_FirstCharge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_FirstChargeSuc(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_FirstChargeSuc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_UpdateTips2(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_UpdateTips2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_NewHeroPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_NewHeroPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_RelivePanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_RelivePanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_RelivePanel2(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_RelivePanel2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_SharePanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_SharePanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_NoticePanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_NoticePanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_BattleRoyalePanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_BattleRoyalePanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_BattleRoyaleEndPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_BattleRoyaleEndPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_QualifyingReady(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_QualifyingReady);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_QualifyingSelect(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_QualifyingSelect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_QualifyInfo(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_QualifyInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_GuideEnd(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_GuideEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_QualifyingRewardInfo(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_QualifyingRewardInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_QualifyingSettlement(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_QualifyingSettlement);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_QualifyingSeasonSettlement(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_QualifyingSeasonSettlement);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_BuyHeroActivities(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_BuyHeroActivities);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_ChristmasPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_ChristmasPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_SevenLoginActivity(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_SevenLoginActivity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_TheatrePanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_TheatrePanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_OneDollarPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_OneDollarPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_BuyHeroPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_BuyHeroPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_NewPlayerPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_NewPlayerPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_DoubleDenierPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_DoubleDenierPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_ChooseHeroPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_ChooseHeroPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_ActivityEggPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_ActivityEggPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_EmailPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_EmailPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_NianShouPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_NianShouPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_RechargeActivityPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_RechargeActivityPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_QualifyRewardPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_QualifyRewardPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_LUA_UI(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_LUA_UI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI_ChoosePetPanel(IntPtr L)
	{
		ToLua.Push(L, UIType.UI_ChoosePetPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UIType o = (UIType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
