/*
 * Exposes the EventNameList enum to Lua as a read-only table of named members plus an IntToEnum
 * converter. Register opens the enum table, binds each member name to a getter that pushes that
 * member, adds IntToEnum and closes the table. It then installs CheckType and Push as the hooks
 * tolua uses when an EventNameList is type-checked or pushed, as in EventDispatcherWrap's argument
 * checks. The getters share no state; each call only pushes a constant, so Register must simply
 * run before Lua reads any member.
 */
using System;
using LuaInterface;

public class EventNameListWrap
{
	public static void Register(LuaState L)
	{
		// Every RegVar and RegFunction up to EndEnum attaches to this enum table, so a new
		// member's registration must go inside that span.
		L.BeginEnum(typeof(EventNameList));
		// Each member passes null as its setter, so Lua can read the names but cannot assign to
		// them.
		L.RegVar("eEventNone", new LuaCSFunction(EventNameListWrap.get_eEventNone), null);
		L.RegVar("eEventUpdateScore", new LuaCSFunction(EventNameListWrap.get_eEventUpdateScore), null);
		L.RegVar("eEventTest", new LuaCSFunction(EventNameListWrap.get_eEventTest), null);
		L.RegVar("eEventBabyShoot", new LuaCSFunction(EventNameListWrap.get_eEventBabyShoot), null);
		L.RegVar("eEventBabyMove", new LuaCSFunction(EventNameListWrap.get_eEventBabyMove), null);
		L.RegVar("eEventCount", new LuaCSFunction(EventNameListWrap.get_eEventCount), null);
		L.RegVar("eEventTipsSkill", new LuaCSFunction(EventNameListWrap.get_eEventTipsSkill), null);
		L.RegVar("eEventTipsDefeat", new LuaCSFunction(EventNameListWrap.get_eEventTipsDefeat), null);
		L.RegVar("eEventUIWarningEnd", new LuaCSFunction(EventNameListWrap.get_eEventUIWarningEnd), null);
		L.RegVar("eEventUIHideLoginView", new LuaCSFunction(EventNameListWrap.get_eEventUIHideLoginView), null);
		L.RegVar("eEventUpdateDelayTime", new LuaCSFunction(EventNameListWrap.get_eEventUpdateDelayTime), null);
		L.RegVar("eEventMoveEnd", new LuaCSFunction(EventNameListWrap.get_eEventMoveEnd), null);
		L.RegVar("eEventNameChanged", new LuaCSFunction(EventNameListWrap.get_eEventNameChanged), null);
		L.RegVar("eEvent5v5DataChanged", new LuaCSFunction(EventNameListWrap.get_eEvent5v5DataChanged), null);
		L.RegVar("eEventUpdateIdUI", new LuaCSFunction(EventNameListWrap.get_eEventUpdateIdUI), null);
		L.RegVar("eEventUpdateFirstChargeState", new LuaCSFunction(EventNameListWrap.get_eEventUpdateFirstChargeState), null);
		L.RegVar("eEventUpdateOneUnlimitedMode", new LuaCSFunction(EventNameListWrap.get_eEventUpdateOneUnlimitedMode), null);
		L.RegVar("eEventUpdateBattleRoyaleState", new LuaCSFunction(EventNameListWrap.get_eEventUpdateBattleRoyaleState), null);
		L.RegVar("eEventOnTouch", new LuaCSFunction(EventNameListWrap.get_eEventOnTouch), null);
		L.RegVar("eEventRefreshSkinShopRedDot", new LuaCSFunction(EventNameListWrap.get_eEventRefreshSkinShopRedDot), null);
		L.RegVar("eEventStartGuide", new LuaCSFunction(EventNameListWrap.get_eEventStartGuide), null);
		L.RegVar("eEventRefreshLanguage", new LuaCSFunction(EventNameListWrap.get_eEventRefreshLanguage), null);
		L.RegVar("eEventRefreshQualifyingOpenTime", new LuaCSFunction(EventNameListWrap.get_eEventRefreshQualifyingOpenTime), null);
		L.RegVar("eEventRefreshHomeGlodAndDiamond", new LuaCSFunction(EventNameListWrap.get_eEventRefreshHomeGlodAndDiamond), null);
		L.RegVar("eEventBuyHeroActivities_Over", new LuaCSFunction(EventNameListWrap.get_eEventBuyHeroActivities_Over), null);
		L.RegVar("eEventBuyHeroActivities_GetProductData", new LuaCSFunction(EventNameListWrap.get_eEventBuyHeroActivities_GetProductData), null);
		L.RegVar("eEventBuyHeroActivities_BuySuccsee", new LuaCSFunction(EventNameListWrap.get_eEventBuyHeroActivities_BuySuccsee), null);
		L.RegVar("eEventBuyHeroActivities_RefreshTime", new LuaCSFunction(EventNameListWrap.get_eEventBuyHeroActivities_RefreshTime), null);
		L.RegVar("eEventChristmasUpdate", new LuaCSFunction(EventNameListWrap.get_eEventChristmasUpdate), null);
		L.RegVar("eEventSevenActivityUpdate", new LuaCSFunction(EventNameListWrap.get_eEventSevenActivityUpdate), null);
		L.RegVar("eEventNewPlayerCardBtnUpdate", new LuaCSFunction(EventNameListWrap.get_eEventNewPlayerCardBtnUpdate), null);
		L.RegVar("eEventChirsBtn", new LuaCSFunction(EventNameListWrap.get_eEventChirsBtn), null);
		L.RegVar("eEventNianShouBtn", new LuaCSFunction(EventNameListWrap.get_eEventNianShouBtn), null);
		L.RegVar("eEventActivityScore", new LuaCSFunction(EventNameListWrap.get_eEventActivityScore), null);
		L.RegVar("eEventWeekendActivityBtnRefresh", new LuaCSFunction(EventNameListWrap.get_eEventWeekendActivityBtnRefresh), null);
		L.RegVar("eEventActivityEggBtnRefresh", new LuaCSFunction(EventNameListWrap.get_eEventActivityEggBtnRefresh), null);
		L.RegVar("eEventActivityMatchTitleRefresh", new LuaCSFunction(EventNameListWrap.get_eEventActivityMatchTitleRefresh), null);
		L.RegVar("eEventActivityPanelDiamondAndGoldRefresh", new LuaCSFunction(EventNameListWrap.get_eEventActivityPanelDiamondAndGoldRefresh), null);
		L.RegVar("eEventGetEggEffectRefresh", new LuaCSFunction(EventNameListWrap.get_eEventGetEggEffectRefresh), null);
		L.RegVar("eEventRefreshEmailRedot", new LuaCSFunction(EventNameListWrap.get_eEventRefreshEmailRedot), null);
		L.RegVar("eEventRefreshNianShouMark", new LuaCSFunction(EventNameListWrap.get_eEventRefreshNianShouMark), null);
		L.RegVar("eEventShowDoubleRechargeRedDot", new LuaCSFunction(EventNameListWrap.get_eEventShowDoubleRechargeRedDot), null);
		L.RegVar("eEventRefreshUiTheatre", new LuaCSFunction(EventNameListWrap.get_eEventRefreshUiTheatre), null);
		L.RegVar("eEventRefreshAvoidAdIcon", new LuaCSFunction(EventNameListWrap.get_eEventRefreshAvoidAdIcon), null);
		// The order of registration sets no values; each getter pushes the C# member, so this name
		// reads 44 wherever its line sits in this list.
		L.RegVar("eEventRefreshLoginCircle", new LuaCSFunction(EventNameListWrap.get_eEventRefreshLoginCircle), null);
		// IntToEnum is the one path here from a raw Lua number to this enum; its body shows how
		// fractions and unnamed numbers are handled.
		L.RegFunction("IntToEnum", new LuaCSFunction(EventNameListWrap.IntToEnum));
		L.EndEnum();
		// These hooks are static fields of the generic TypeTraits and StackTraits classes, so they
		// hold one hook per enum type for the whole process, not one per LuaState.
		TypeTraits<EventNameList>.Check = new Func<IntPtr, int, bool>(EventNameListWrap.CheckType);
		StackTraits<EventNameList>.Push = new Action<IntPtr, EventNameList>(EventNameListWrap.Push);
	}

	/// <summary>
	/// Hook stored in StackTraits by Register; it hands the value to ToLua.Push, so generic pushing
	/// code yields the same Lua value as the member getters.
	/// </summary>
	private static void Push(IntPtr L, EventNameList arg)
	{
		ToLua.Push(L, arg);
	}

	/// <summary>
	/// Hook stored in TypeTraits by Register; it reports whether the Lua value at pos can be read
	/// as an EventNameList by delegating to TypeChecker.CheckEnumType.
	/// </summary>
	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(EventNameList), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventNone(IntPtr L)
	{
		// Pushes 0, the first member; returning 1 tells Lua that one value was left on the stack.
		ToLua.Push(L, EventNameList.eEventNone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventUpdateScore(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventUpdateScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventTest(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventTest);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventBabyShoot(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventBabyShoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventBabyMove(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventBabyMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventCount(IntPtr L)
	{
		// Pushes 5, the sixth member; every member declared after it has a larger value.
		ToLua.Push(L, EventNameList.eEventCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventTipsSkill(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventTipsSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventTipsDefeat(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventTipsDefeat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventUIWarningEnd(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventUIWarningEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventUIHideLoginView(IntPtr L)
	{
		// Pushes 9; like every getter it needs no try block, because it reads no arguments from
		// the stack.
		ToLua.Push(L, EventNameList.eEventUIHideLoginView);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventUpdateDelayTime(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventUpdateDelayTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventMoveEnd(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventMoveEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventNameChanged(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventNameChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEvent5v5DataChanged(IntPtr L)
	{
		// Pushes 13; Lua gets the same value by reading this name or by passing 13 to IntToEnum.
		ToLua.Push(L, EventNameList.eEvent5v5DataChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventUpdateIdUI(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventUpdateIdUI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventUpdateFirstChargeState(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventUpdateFirstChargeState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventUpdateOneUnlimitedMode(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventUpdateOneUnlimitedMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventUpdateBattleRoyaleState(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventUpdateBattleRoyaleState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventOnTouch(IntPtr L)
	{
		// Pushes 18; any values Lua passed are ignored, since only the constant is pushed.
		ToLua.Push(L, EventNameList.eEventOnTouch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshSkinShopRedDot(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventRefreshSkinShopRedDot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventStartGuide(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventStartGuide);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshLanguage(IntPtr L)
	{
		// Pushes 21, the member declared twenty-second, because numbering starts at 0.
		ToLua.Push(L, EventNameList.eEventRefreshLanguage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshQualifyingOpenTime(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventRefreshQualifyingOpenTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshHomeGlodAndDiamond(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventRefreshHomeGlodAndDiamond);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventBuyHeroActivities_Over(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventBuyHeroActivities_Over);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventBuyHeroActivities_GetProductData(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventBuyHeroActivities_GetProductData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventBuyHeroActivities_BuySuccsee(IntPtr L)
	{
		// Pushes 26; the Lua key is the exact string registered in Register, so Lua code must use
		// that same spelling.
		ToLua.Push(L, EventNameList.eEventBuyHeroActivities_BuySuccsee);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventBuyHeroActivities_RefreshTime(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventBuyHeroActivities_RefreshTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventChristmasUpdate(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventChristmasUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventSevenActivityUpdate(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventSevenActivityUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventNewPlayerCardBtnUpdate(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventNewPlayerCardBtnUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventChirsBtn(IntPtr L)
	{
		// Pushes 31; the Lua key comes from the string in Register, not from the C# identifier, so
		// a rename must change both together.
		ToLua.Push(L, EventNameList.eEventChirsBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventNianShouBtn(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventNianShouBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventActivityScore(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventActivityScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventWeekendActivityBtnRefresh(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventWeekendActivityBtnRefresh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventActivityEggBtnRefresh(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventActivityEggBtnRefresh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventActivityMatchTitleRefresh(IntPtr L)
	{
		// Pushes 36; the returned count must equal the number of values pushed, which here is one.
		ToLua.Push(L, EventNameList.eEventActivityMatchTitleRefresh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventActivityPanelDiamondAndGoldRefresh(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventActivityPanelDiamondAndGoldRefresh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventGetEggEffectRefresh(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventGetEggEffectRefresh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshEmailRedot(IntPtr L)
	{
		// Pushes 39, one below eEventRefreshNianShouMark at 40, since neighbouring members differ
		// by one.
		ToLua.Push(L, EventNameList.eEventRefreshEmailRedot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshNianShouMark(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventRefreshNianShouMark);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventShowDoubleRechargeRedDot(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventShowDoubleRechargeRedDot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshUiTheatre(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventRefreshUiTheatre);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshAvoidAdIcon(IntPtr L)
	{
		ToLua.Push(L, EventNameList.eEventRefreshAvoidAdIcon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eEventRefreshLoginCircle(IntPtr L)
	{
		// Pushes 44, the largest named value; a higher number reaches Lua only through IntToEnum.
		ToLua.Push(L, EventNameList.eEventRefreshLoginCircle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives a double and the int cast truncates toward zero, so 3.7 becomes 3
		// (eEventBabyMove) and -0.5 becomes 0. A value at position 1 that is neither a number nor
		// a numeric string reads as 0, which is eEventNone.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		// The enum cast does no range check: 45 or -1 becomes an EventNameList with no named
		// member, and that value is pushed as it is.
		EventNameList arg = (EventNameList)num;
		ToLua.Push(L, arg);
		return 1;
	}
}
