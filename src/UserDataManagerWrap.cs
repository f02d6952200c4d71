/*
 * Exposes the UserDataManager singleton to Lua through tolua. Register fills one Lua class table
 * with names that point at the static callbacks below. Most callbacks check the argument count,
 * read their arguments off the Lua stack, call the matching UserDataManager member, push any
 * result and return how many values they pushed. Instance members expect the manager itself in
 * stack slot 1, so Lua calls them with colon syntax; offlineShowInsert, luandouShowInsert and
 * IsChannelHasAd take no arguments and are called with a dot. Field getters and setters read slot
 * 1 without a type check, and each callback turns a C# exception into a Lua error instead of
 * letting it reach native code.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Holds no state of its own; its only members are Register and the static LuaCSFunction callbacks
/// that Register hands to the Lua state.
/// </summary>
public class UserDataManagerWrap
{
	/// <summary>
	/// Everything registered between BeginClass and EndClass goes into the UserDataManager class
	/// table, so Register has to run while the Lua state is set up for class registration. The
	/// string given to RegFunction or RegVar is the exact name Lua scripts look up. It need not
	/// match the C# method name, as __eq mapping to op_Equality shows, but renaming a string here
	/// breaks every Lua caller that uses the old name.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing Singleton<UserDataManager> as the base type lets the class table fall back to
		// the base class's table for members that are not registered here.
		L.BeginClass(typeof(UserDataManager), typeof(Singleton<UserDataManager>));
		// From here down, each RegFunction entry binds one Lua-visible name to one static
		// callback. The lookup is by exact string, so case and spelling must match what the
		// scripts call.
		L.RegFunction("getCoinMultipleOfActive", new LuaCSFunction(getCoinMultipleOfActive));
		L.RegFunction("IsDoubleRechargeOpen", new LuaCSFunction(IsDoubleRechargeOpen));
		L.RegFunction("IsDoubleRechagePanelOpen", new LuaCSFunction(IsDoubleRechagePanelOpen));
		L.RegFunction("GetNewCardIsOpen", new LuaCSFunction(GetNewCardIsOpen));
		L.RegFunction("NewPlayerCardIsOverTime", new LuaCSFunction(NewPlayerCardIsOverTime));
		L.RegFunction("GetCurrentTimeUnix", new LuaCSFunction(GetCurrentTimeUnix));
		L.RegFunction("NewPlayerCardIsBuy", new LuaCSFunction(NewPlayerCardIsBuy));
		L.RegFunction("ActivityNewPlayerCardIsOpen", new LuaCSFunction(ActivityNewPlayerCardIsOpen));
		L.RegFunction("addCoin", new LuaCSFunction(addCoin));
		L.RegFunction("costCoin", new LuaCSFunction(costCoin));
		L.RegFunction("getIsFirstGame", new LuaCSFunction(getIsFirstGame));
		L.RegFunction("setIsFirstGame", new LuaCSFunction(setIsFirstGame));
		L.RegFunction("GetCurSelectBorder", new LuaCSFunction(GetCurSelectBorder));
		L.RegFunction("checkAccountSync", new LuaCSFunction(checkAccountSync));
		L.RegFunction("register", new LuaCSFunction(register));
		L.RegFunction("loadConfig", new LuaCSFunction(loadConfig));
		L.RegFunction("reloadConfigOfLocal", new LuaCSFunction(reloadConfigOfLocal));
		L.RegFunction("syncUserData", new LuaCSFunction(syncUserData));
		L.RegFunction("StartForceLogic", new LuaCSFunction(StartForceLogic));
		L.RegFunction("BothNoNeedForce", new LuaCSFunction(BothNoNeedForce));
		L.RegFunction("NewCardOpenLogic", new LuaCSFunction(NewCardOpenLogic));
		L.RegFunction("OpenFirstPanelLogic", new LuaCSFunction(OpenFirstPanelLogic));
		L.RegFunction("GetNewPlayerCardDataLogic", new LuaCSFunction(GetNewPlayerCardDataLogic));
		L.RegFunction("GetNewPlayerCardData", new LuaCSFunction(GetNewPlayerCardData));
		L.RegFunction("IsShowActivityPanel", new LuaCSFunction(IsShowActivityPanel));
		L.RegFunction("GetDoubleEggActivityLogic", new LuaCSFunction(GetDoubleEggActivityLogic));
		L.RegFunction("ShowActivityPanelLogic", new LuaCSFunction(ShowActivityPanelLogic));
		L.RegFunction("TrySyncNewEamil", new LuaCSFunction(TrySyncNewEamil));
		L.RegFunction("SyncNewEamil", new LuaCSFunction(SyncNewEamil));
		L.RegFunction("GetNewEmailData", new LuaCSFunction(GetNewEmailData));
		L.RegFunction("set5V5InviteFlagAndRquestPar", new LuaCSFunction(set5V5InviteFlagAndRquestPar));
		L.RegFunction("getUserSynchroizedType", new LuaCSFunction(getUserSynchroizedType));
		L.RegFunction("SaveArenaData", new LuaCSFunction(SaveArenaData));
		L.RegFunction("OnStart", new LuaCSFunction(OnStart));
		L.RegFunction("setAIBestScore", new LuaCSFunction(setAIBestScore));
		L.RegFunction("getAIBestScore", new LuaCSFunction(getAIBestScore));
		L.RegFunction("setBattleBestScore", new LuaCSFunction(setBattleBestScore));
		L.RegFunction("getBattleBestScore", new LuaCSFunction(getBattleBestScore));
		L.RegFunction("setBestScore", new LuaCSFunction(setBestScore));
		L.RegFunction("getBestScore", new LuaCSFunction(getBestScore));
		L.RegFunction("setFinalScore", new LuaCSFunction(setFinalScore));
		L.RegFunction("getFinalScore", new LuaCSFunction(getFinalScore));
		L.RegFunction("getIsCollect", new LuaCSFunction(getIsCollect));
		L.RegFunction("setNewCollect", new LuaCSFunction(setNewCollect));
		L.RegFunction("getCollectPercent", new LuaCSFunction(getCollectPercent));
		L.RegFunction("setSkinId", new LuaCSFunction(setSkinId));
		L.RegFunction("getSkinId", new LuaCSFunction(getSkinId));
		L.RegFunction("setUnlockSkinId", new LuaCSFunction(setUnlockSkinId));
		L.RegFunction("getIsUnlockSkinId", new LuaCSFunction(getIsUnlockSkinId));
		L.RegFunction("getIsUnlockSkinIdNeedLogic", new LuaCSFunction(getIsUnlockSkinIdNeedLogic));
		L.RegFunction("getArenaType", new LuaCSFunction(getArenaType));
		L.RegFunction("setArenaType", new LuaCSFunction(setArenaType));
		L.RegFunction("getArenaUnlock", new LuaCSFunction(getArenaUnlock));
		L.RegFunction("setArenaUnlock", new LuaCSFunction(setArenaUnlock));
		L.RegFunction("getArenaHeighFirstUnlock", new LuaCSFunction(getArenaHeighFirstUnlock));
		L.RegFunction("setArenaHeighFirstUnlock", new LuaCSFunction(setArenaHeighFirstUnlock));
		L.RegFunction("getShowHeighGuide", new LuaCSFunction(getShowHeighGuide));
		L.RegFunction("GetArenaData", new LuaCSFunction(GetArenaData));
		L.RegFunction("SetSkinResID", new LuaCSFunction(SetSkinResID));
		L.RegFunction("GetSkinResID", new LuaCSFunction(GetSkinResID));
		L.RegFunction("haveBreakThroughCard", new LuaCSFunction(haveBreakThroughCard));
		L.RegFunction("haveIncreaseGoldencoinsCard", new LuaCSFunction(haveIncreaseGoldencoinsCard));
		L.RegFunction("haveIncreaseLuckyboxCard", new LuaCSFunction(haveIncreaseLuckyboxCard));
		L.RegFunction("GetChristmasActivityData", new LuaCSFunction(GetChristmasActivityData));
		L.RegFunction("GetSevenLoginActivityData", new LuaCSFunction(GetSevenLoginActivityData));
		L.RegFunction("CanAcceptGift", new LuaCSFunction(CanAcceptGift));
		L.RegFunction("SevenDaysOver", new LuaCSFunction(SevenDaysOver));
		L.RegFunction("ReverseStr", new LuaCSFunction(ReverseStr));
		L.RegFunction("sendQualifyScore", new LuaCSFunction(sendQualifyScore));
		L.RegFunction("offlineShowInsert", new LuaCSFunction(offlineShowInsert));
		L.RegFunction("luandouShowInsert", new LuaCSFunction(luandouShowInsert));
		L.RegFunction("isCurDayFirstInGame", new LuaCSFunction(isCurDayFirstInGame));
		L.RegFunction("setCurDayFirstInGame", new LuaCSFunction(setCurDayFirstInGame));
		L.RegFunction("GetActivityVarItems", new LuaCSFunction(GetActivityVarItems));
		L.RegFunction("PutActivityVarItem", new LuaCSFunction(PutActivityVarItem));
		L.RegFunction("HasHaveCurActivity", new LuaCSFunction(HasHaveCurActivity));
		L.RegFunction("HaveHasOpenActivity", new LuaCSFunction(HaveHasOpenActivity));
		L.RegFunction("loadConfigLogic", new LuaCSFunction(loadConfigLogic));
		L.RegFunction("loadConfigLogicNew", new LuaCSFunction(loadConfigLogicNew));
		L.RegFunction("loadConfigLogicOld", new LuaCSFunction(loadConfigLogicOld));
		L.RegFunction("loadConfigOfCdnEnd", new LuaCSFunction(loadConfigOfCdnEnd));
		L.RegFunction("ForcePanelSucces", new LuaCSFunction(ForcePanelSucces));
		L.RegFunction("IsChannelHasAd", new LuaCSFunction(IsChannelHasAd));
		L.RegFunction("SetSyncFinished", new LuaCSFunction(SetSyncFinished));
		L.RegFunction("IsSyncFinished", new LuaCSFunction(IsSyncFinished));
		// __eq and __tostring are Lua metamethods rather than ordinary functions. With __eq, ==
		// between two wrapped objects runs op_Equality. With __tostring, Lua's tostring() on the
		// object goes through tolua's shared ToLua.op_ToString helper.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
        // RegVar with a null setter makes the name readable from Lua, but no setter is registered,
        // so Lua cannot write it through this binding. This block and the FOUI_FIRST_PAY_NUM and
        // FOUI_NEW_PLAYER_NUM entries below read no manager field; each getter just pushes a fixed
        // string.
        L.RegVar("FOUI_DIAMOND_SHOP_FIRST_BACK", new LuaCSFunction(get_FOUI_DIAMOND_SHOP_FIRST_BACK), null);
		L.RegVar("FOUI_HERO_CHOICE_FIRST_BACK", new LuaCSFunction(get_FOUI_HERO_CHOICE_FIRST_BACK), null);
		L.RegVar("FOUI_HERO_LEGEND_FIRST_BACK", new LuaCSFunction(get_FOUI_HERO_LEGEND_FIRST_BACK), null);
		L.RegVar("FOUI_FIRST_LOAD_GAME", new LuaCSFunction(get_FOUI_FIRST_LOAD_GAME), null);
		L.RegVar("TK_QUALIFY_SEND_DAY_SCORE", new LuaCSFunction(get_TK_QUALIFY_SEND_DAY_SCORE), null);
		L.RegVar("OFFLINE_SHOW_INTERSTITIAL_PER_DAY", new LuaCSFunction(get_OFFLINE_SHOW_INTERSTITIAL_PER_DAY), null);
		L.RegVar("LUADOU_SHOW_INTERSTITIAL_PER_DAY", new LuaCSFunction(get_LUADOU_SHOW_INTERSTITIAL_PER_DAY), null);
		// RegConstant stores a plain number directly in the class table, so Lua reads 1, 2 and 5
		// without calling back into C#. The values are given as doubles because that is the type
		// RegConstant takes.
		L.RegConstant("LOGIN_GAME_TYPE", 1.0);
		L.RegConstant("NEED_POP_TYPE", 2.0);
		L.RegVar("FOUI_FIRST_PAY_NUM", new LuaCSFunction(get_FOUI_FIRST_PAY_NUM), null);
		L.RegVar("FOUI_NEW_PLAYER_NUM", new LuaCSFunction(get_FOUI_NEW_PLAYER_NUM), null);
		L.RegConstant("FOUI_FORCE_LIMIT", 5.0);
		// Names registered with both a getter and a setter are read-write from Lua. mgr.x reads
		// through the get_ callback, and mgr.x = v writes through the set_ callback, which
		// type-checks v before storing it.
		L.RegVar("syncCallbacks", new LuaCSFunction(get_syncCallbacks), new LuaCSFunction(set_syncCallbacks));
		L.RegVar("localSyncDataIng", new LuaCSFunction(get_localSyncDataIng), new LuaCSFunction(set_localSyncDataIng));
		L.RegVar("isNewPlayer", new LuaCSFunction(get_isNewPlayer), new LuaCSFunction(set_isNewPlayer));
		L.RegVar("send63", new LuaCSFunction(get_send63), new LuaCSFunction(set_send63));
		L.RegVar("allActivityItem", new LuaCSFunction(get_allActivityItem), new LuaCSFunction(set_allActivityItem));
		// videoGetCoinMultiple, adDiamondNum, mQualifyingRewardCfgList, mEveryDayLoginAwardConfig,
		// mTotalLoginAwardConfig, arenaData and ChristmasRecvData have only a getter here, so this
		// binding offers Lua no way to assign them.
		L.RegVar("videoGetCoinMultiple", new LuaCSFunction(get_videoGetCoinMultiple), null);
		L.RegVar("adDiamondNum", new LuaCSFunction(get_adDiamondNum), null);
		L.RegVar("mQualifyingRewardCfgList", new LuaCSFunction(get_mQualifyingRewardCfgList), null);
		L.RegVar("mSaleActiveOpen", new LuaCSFunction(get_mSaleActiveOpen), new LuaCSFunction(set_mSaleActiveOpen));
		L.RegVar("mChristmasActivityStartTime", new LuaCSFunction(get_mChristmasActivityStartTime), new LuaCSFunction(set_mChristmasActivityStartTime));
		L.RegVar("mChristmasActivityEndTime", new LuaCSFunction(get_mChristmasActivityEndTime), new LuaCSFunction(set_mChristmasActivityEndTime));
		L.RegVar("mEveryDayLoginAwardConfig", new LuaCSFunction(get_mEveryDayLoginAwardConfig), null);
		L.RegVar("mTotalLoginAwardConfig", new LuaCSFunction(get_mTotalLoginAwardConfig), null);
		L.RegVar("doubleRechargeDataConfig", new LuaCSFunction(get_doubleRechargeDataConfig), new LuaCSFunction(set_doubleRechargeDataConfig));
		L.RegVar("newPlayerCardDataConfig", new LuaCSFunction(get_newPlayerCardDataConfig), new LuaCSFunction(set_newPlayerCardDataConfig));
		L.RegVar("GlobalRank", new LuaCSFunction(get_GlobalRank), new LuaCSFunction(set_GlobalRank));
		L.RegVar("QualifyingScore", new LuaCSFunction(get_QualifyingScore), new LuaCSFunction(set_QualifyingScore));
		L.RegVar("HasFirstCharge", new LuaCSFunction(get_HasFirstCharge), new LuaCSFunction(set_HasFirstCharge));
		L.RegVar("UserId", new LuaCSFunction(get_UserId), new LuaCSFunction(set_UserId));
		L.RegVar("NickName", new LuaCSFunction(get_NickName), new LuaCSFunction(set_NickName));
		L.RegVar("CoinNum", new LuaCSFunction(get_CoinNum), new LuaCSFunction(set_CoinNum));
		L.RegVar("DiamondNum", new LuaCSFunction(get_DiamondNum), new LuaCSFunction(set_DiamondNum));
		L.RegVar("SkinId", new LuaCSFunction(get_SkinId), new LuaCSFunction(set_SkinId));
		L.RegVar("ArenaType", new LuaCSFunction(get_ArenaType), new LuaCSFunction(set_ArenaType));
		L.RegVar("OfflineBestScore", new LuaCSFunction(get_OfflineBestScore), new LuaCSFunction(set_OfflineBestScore));
		L.RegVar("OnlineBestScore", new LuaCSFunction(get_OnlineBestScore), new LuaCSFunction(set_OnlineBestScore));
		L.RegVar("BestScore", new LuaCSFunction(get_BestScore), new LuaCSFunction(set_BestScore));
		L.RegVar("FinalScore", new LuaCSFunction(get_FinalScore), new LuaCSFunction(set_FinalScore));
		L.RegVar("arenaData", new LuaCSFunction(get_arenaData), null);
		L.RegVar("ResSkinId", new LuaCSFunction(get_ResSkinId), new LuaCSFunction(set_ResSkinId));
		L.RegVar("UserSynchroizedType", new LuaCSFunction(get_UserSynchroizedType), new LuaCSFunction(set_UserSynchroizedType));
		L.RegVar("ChristmasRecvData", new LuaCSFunction(get_ChristmasRecvData), null);
		L.RegVar("IsAutoOpen", new LuaCSFunction(get_IsAutoOpen), new LuaCSFunction(set_IsAutoOpen));
		// SyncDataEventHandler is registered as a function, not a variable. Calling
		// UserDataManager.SyncDataEventHandler(fn) from Lua builds a C# delegate of that type,
		// which Lua can then pass to checkAccountSync or assign to syncCallbacks.
		L.RegFunction("SyncDataEventHandler", new LuaCSFunction(UserDataManager_SyncDataEventHandler));
		// EndClass finishes the table opened by BeginClass. Names registered after this call would
		// not belong to the UserDataManager class.
		L.EndClass();
	}

	/// <summary>
	/// Lua call shape: mgr:getCoinMultipleOfActive(). The MonoPInvokeCallback attribute lets native
	/// Lua code call this static method back on ahead-of-time compiled builds. The int result is
	/// pushed as a Lua number. In Lua even 0 counts as true, so callers must compare the number
	/// rather than use it as a condition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getCoinMultipleOfActive(IntPtr L)
	{
		// result carries the count of pushed values on success, or whatever toluaL_exception
		// returns on failure.
		int result;
		try
		{
			// CheckArgsCount raises a Lua error when the number of stack values differs. For
			// example, mgr.getCoinMultipleOfActive() called with a dot leaves zero values instead
			// of one and fails here before the manager is touched.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject<UserDataManager> checks that slot 1 holds a UserDataManager before the
			// cast. A wrong value, such as a plain table, becomes a Lua argument error instead of
			// an invalid cast.
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.getCoinMultipleOfActive();
			LuaDLL.lua_pushinteger(L, value);
			// A LuaCSFunction returns how many results it left on the stack. Returning 1 hands Lua
			// exactly the integer pushed above.
			result = 1;
		}
		catch (Exception e)
		{
			// Any exception thrown by the manager call is turned into a Lua error here, so script
			// code can catch it with pcall instead of the exception unwinding into native code.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:IsDoubleRechargeOpen() takes only the manager and pushes its bool as a Lua boolean, so
	/// Lua can test it directly in an if.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsDoubleRechargeOpen(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.IsDoubleRechargeOpen();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This is a separate entry from IsDoubleRechargeOpen, and each name calls its own manager
	/// method. Lua must use the name exactly as registered at the top of Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsDoubleRechagePanelOpen(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.IsDoubleRechagePanelOpen();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetNewCardIsOpen() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNewCardIsOpen(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.GetNewCardIsOpen();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:NewPlayerCardIsOverTime() takes only the manager and returns one Lua boolean produced by
	/// the manager.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NewPlayerCardIsOverTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.NewPlayerCardIsOverTime();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetCurrentTimeUnix() returns a long. The push below uses tolua's 64-bit path rather than
	/// lua_pushinteger, which takes an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentTimeUnix(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			long value = userDataManager.GetCurrentTimeUnix();
			// tolua_pushint64 keeps all 64 bits. Pushing the value as a Lua double would round
			// anything above 2^53; for example, 9007199254740993 would arrive as 9007199254740992.
			LuaDLL.tolua_pushint64(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:NewPlayerCardIsBuy() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NewPlayerCardIsBuy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.NewPlayerCardIsBuy();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:ActivityNewPlayerCardIsOpen() takes only the manager and returns one Lua boolean. It is
	/// bound separately from GetNewCardIsOpen and calls a different manager method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ActivityNewPlayerCardIsOpen(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.ActivityNewPlayerCardIsOpen();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua call shape: mgr:addCoin(n), two stack values. The callback returns 0, so the Lua call
	/// yields nothing, and the resulting balance has to be read separately, for example through
	/// CoinNum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addCoin(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			// luaL_checknumber returns a double, and the cast to int truncates toward zero.
			// addCoin(2.9) passes 2 and addCoin(-1.5) passes -1. A non-number in slot 2 raises a
			// Lua argument error before addCoin runs.
			int count = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.addCoin(count);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:costCoin(n) has the same shape as addCoin and also returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int costCoin(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			// The same truncation applies as in addCoin: costCoin(0.9) passes 0 to the manager.
			int count = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.costCoin(count);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getIsFirstGame() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getIsFirstGame(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.getIsFirstGame();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setIsFirstGame() passes no value besides the manager, so Lua cannot choose what gets
	/// stored. Whatever setIsFirstGame records is decided inside the manager, and the call returns
	/// nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setIsFirstGame(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.setIsFirstGame();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetCurSelectBorder() returns an int pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurSelectBorder(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.GetCurSelectBorder();
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua call shape: mgr:checkAccountSync(cb). Slot 2 must be usable as a
	/// UserDataManager.SyncDataEventHandler; a value of the wrong kind raises a Lua argument error.
	/// The call returns nothing. Any result reaches Lua only if the manager invokes the delegate
	/// later.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int checkAccountSync(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			// CheckDelegate turns slot 2 into a delegate of the exact handler type. When the
			// manager invokes actionCB, control re-enters Lua through it.
			UserDataManager.SyncDataEventHandler actionCB = (UserDataManager.SyncDataEventHandler)ToLua.CheckDelegate<UserDataManager.SyncDataEventHandler>(L, 2);
			userDataManager.checkAccountSync(actionCB);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:register() takes only the manager and returns nothing. The Lua name register is separate
	/// from this class's static Register, which builds the binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int register(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.register();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:loadConfig() takes only the manager and returns nothing, so Lua gets no success flag
	/// from this call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loadConfig(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.loadConfig();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:reloadConfigOfLocal() takes only the manager and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int reloadConfigOfLocal(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.reloadConfigOfLocal();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:syncUserData() takes only the manager and returns nothing. Any outcome has to be
	/// observed through other members, such as IsSyncFinished or the callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int syncUserData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.syncUserData();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Worked shape: mgr:StartForceLogic("ShopPanel", 1) fills slots 1 to 3, which matches the
	/// count of 3. Slot 2 must be a string and slot 3 a number, truncated to int as in addCoin. The
	/// manager's bool is pushed back as one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartForceLogic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			string panelName = ToLua.CheckString(L, 2);
			int changeType = (int)LuaDLL.luaL_checknumber(L, 3);
			bool value = userDataManager.StartForceLogic(panelName, changeType);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:BothNoNeedForce() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BothNoNeedForce(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.BothNoNeedForce();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:NewCardOpenLogic(name) takes the manager plus one string and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NewCardOpenLogic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			string openResName = ToLua.CheckString(L, 2);
			userDataManager.NewCardOpenLogic(openResName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:OpenFirstPanelLogic(name) has the same shape as NewCardOpenLogic but calls its own
	/// manager method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenFirstPanelLogic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			string openResName = ToLua.CheckString(L, 2);
			userDataManager.OpenFirstPanelLogic(openResName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetNewPlayerCardDataLogic() takes only the manager and returns nothing. It is bound
	/// separately from GetNewPlayerCardData, which needs a NetData argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNewPlayerCardDataLogic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.GetNewPlayerCardDataLogic();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetNewPlayerCardData(body) needs a NetData object in slot 2. CheckObject&lt;NetData&gt;
	/// rejects a plain Lua table, so Lua can only pass a NetData it obtained from C#.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNewPlayerCardData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			NetData msgBody = (NetData)ToLua.CheckObject<NetData>(L, 2);
			userDataManager.GetNewPlayerCardData(msgBody);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:IsShowActivityPanel() returns an int, not a bool, even though the name reads like a yes
	/// or no question. Because Lua treats 0 as true, callers must compare the number, for example
	/// == 0, instead of writing if mgr:IsShowActivityPanel().
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsShowActivityPanel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.IsShowActivityPanel();
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetDoubleEggActivityLogic() takes only the manager and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDoubleEggActivityLogic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.GetDoubleEggActivityLogic();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:ShowActivityPanelLogic(body) takes a NetData object in slot 2, checked the same way as
	/// in GetNewPlayerCardData, and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowActivityPanelLogic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			NetData body = (NetData)ToLua.CheckObject<NetData>(L, 2);
			userDataManager.ShowActivityPanelLogic(body);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:TrySyncNewEamil() and the SyncNewEamil entry below are bound as two separate names. Each
	/// calls its own manager method with no arguments besides the manager.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TrySyncNewEamil(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.TrySyncNewEamil();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:SyncNewEamil() takes only the manager and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SyncNewEamil(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.SyncNewEamil();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetNewEmailData(body) takes a NetData object in slot 2 and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNewEmailData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			NetData msgBody = (NetData)ToLua.CheckObject<NetData>(L, 2);
			userDataManager.GetNewEmailData(msgBody);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This is the widest call in the binding: mgr:set5V5InviteFlagAndRquestPar(fightKey, chatData,
	/// handler) fills four slots. Slots 2 and 3 are strings, and slot 4 must convert to a
	/// Team5v5Manager.EventHandler. Any missing argument fails the count check of 4 before any
	/// conversion runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set5V5InviteFlagAndRquestPar(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			string fightKey = ToLua.CheckString(L, 2);
			string sendTo5V5ChatData = ToLua.CheckString(L, 3);
			// The handler type here belongs to Team5v5Manager, not UserDataManager. A delegate
			// built with UserDataManager.SyncDataEventHandler is a different delegate type from
			// the one this slot requires.
			Team5v5Manager.EventHandler eventHandler = (Team5v5Manager.EventHandler)ToLua.CheckDelegate<Team5v5Manager.EventHandler>(L, 4);
			userDataManager.set5V5InviteFlagAndRquestPar(fightKey, sendTo5V5ChatData, eventHandler);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getUserSynchroizedType() returns the enum through ToLua.Push. The UserSynchroizedType
	/// variable registered below reads the same member directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getUserSynchroizedType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			UserSynchroizedType synchroizedType = userDataManager.getUserSynchroizedType();
			ToLua.Push(L, synchroizedType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:SaveArenaData() takes only the manager and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SaveArenaData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.SaveArenaData();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:OnStart() lets Lua call the manager's OnStart explicitly. The callback adds no checks
	/// beyond the argument count and the manager type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnStart(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.OnStart();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setAIBestScore(score) takes a number truncated to int and returns nothing. Whether a
	/// lower score is kept or discarded is decided inside the manager.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setAIBestScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int score = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.setAIBestScore(score);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getAIBestScore() returns the int pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getAIBestScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.getAIBestScore();
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setBattleBestScore(score) has the same shape as setAIBestScore: one number truncated to
	/// int, and no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setBattleBestScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int score = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.setBattleBestScore(score);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getBattleBestScore() returns one Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getBattleBestScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.getBattleBestScore();
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setBestScore(score) goes through the manager's method. Assigning mgr.BestScore goes
	/// through set_BestScore instead, which writes the member directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setBestScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int score = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.setBestScore(score);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getBestScore() returns one Lua number from the manager's method, which is distinct from
	/// reading the BestScore variable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getBestScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.getBestScore();
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setFinalScore(score) goes through the manager method. The FinalScore variable setter
	/// writes the member directly without calling it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setFinalScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int score = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.setFinalScore(score);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getFinalScore() returns one Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getFinalScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.getFinalScore();
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getIsCollect(skinId) takes a number truncated to int and returns one Lua boolean. For
	/// example, getIsCollect(3.0) and getIsCollect(3.7) both ask about id 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getIsCollect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int skinId = (int)LuaDLL.luaL_checknumber(L, 2);
			bool value = userDataManager.getIsCollect(skinId);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setNewCollect(skinId) takes one truncated number and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setNewCollect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int skinId = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.setNewCollect(skinId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getCollectPercent() returns an int, so any fractional part has already been dropped
	/// before Lua sees it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getCollectPercent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.getCollectPercent();
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setSkinId(id) calls the manager method. Assigning mgr.SkinId = id goes through
	/// set_SkinId, which writes the member directly and does not call setSkinId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setSkinId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.setSkinId(id);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getSkinId() returns one Lua number from the manager method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getSkinId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int value = userDataManager.getSkinId();
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setUnlockSkinId(id, flag) takes three values. luaL_checkboolean accepts only a real Lua
	/// boolean in slot 3, so passing 1 or nil is rejected rather than read as true or false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setUnlockSkinId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			bool vaule = LuaDLL.luaL_checkboolean(L, 3);
			userDataManager.setUnlockSkinId(id, vaule);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getIsUnlockSkinId(id) takes one truncated number and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getIsUnlockSkinId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			bool value = userDataManager.getIsUnlockSkinId(id);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getIsUnlockSkinIdNeedLogic(id) has the same argument shape as getIsUnlockSkinId but
	/// calls a different manager method, so the two can return different answers for the same id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getIsUnlockSkinIdNeedLogic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			bool value = userDataManager.getIsUnlockSkinIdNeedLogic(id);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getArenaType() pushes the EArenaType value with ToLua.Push. The ArenaType variable
	/// registered below exposes the same member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getArenaType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			EArenaType arenaType = userDataManager.getArenaType();
			ToLua.Push(L, arenaType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setArenaType(type) requires an EArenaType value in slot 2 and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setArenaType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			// CheckObject with typeof(EArenaType) returns the enum boxed as object. The code
			// unboxes it as int and then converts it back to EArenaType.
			EArenaType type = (EArenaType)((int)ToLua.CheckObject(L, 2, typeof(EArenaType)));
			userDataManager.setArenaType(type);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getArenaUnlock(type) takes an EArenaType in slot 2, converted the same way as in
	/// setArenaType, and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getArenaUnlock(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			EArenaType type = (EArenaType)((int)ToLua.CheckObject(L, 2, typeof(EArenaType)));
			bool value = userDataManager.getArenaUnlock(type);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setArenaUnlock(type) takes only the arena type. No flag value is passed, so Lua cannot
	/// use this call to choose the stored state.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setArenaUnlock(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			EArenaType type = (EArenaType)((int)ToLua.CheckObject(L, 2, typeof(EArenaType)));
			userDataManager.setArenaUnlock(type);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getArenaHeighFirstUnlock() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getArenaHeighFirstUnlock(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.getArenaHeighFirstUnlock();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setArenaHeighFirstUnlock() takes only the manager and returns nothing. Like
	/// setIsFirstGame, it gives Lua no value to choose.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setArenaHeighFirstUnlock(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.setArenaHeighFirstUnlock();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:getShowHeighGuide() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getShowHeighGuide(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.getShowHeighGuide();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetArenaData() pushes the returned UserArenaData as a C# object through PushObject, so
	/// Lua indexes it through its own binding rather than as a converted Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetArenaData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			UserArenaData userArenaData = userDataManager.GetArenaData();
			ToLua.PushObject(L, userArenaData);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:SetSkinResID(id) calls the manager method. Assigning mgr.ResSkinId goes through
	/// set_ResSkinId, which writes the member directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSkinResID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int ResSkinId = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.SetSkinResID(ResSkinId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetSkinResID() returns one Lua number from the manager method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkinResID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			int skinResID = userDataManager.GetSkinResID();
			LuaDLL.lua_pushinteger(L, skinResID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:haveBreakThroughCard() and the two have...Card entries below each take only the manager
	/// and return one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int haveBreakThroughCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.haveBreakThroughCard();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:haveIncreaseGoldencoinsCard() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int haveIncreaseGoldencoinsCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.haveIncreaseGoldencoinsCard();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:haveIncreaseLuckyboxCard() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int haveIncreaseLuckyboxCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.haveIncreaseLuckyboxCard();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This is the only method in the binding that accepts more than one argument count. It picks a
	/// branch by stack size instead of calling CheckArgsCount. mgr:GetChristmasActivityData()
	/// passes false, and mgr:GetChristmasActivityData(true) passes true. Neither branch pushes a
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChristmasActivityData(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop returns how many values are on the stack, which counts the manager as
			// well. A colon call with one argument therefore gives 2.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
				// With one stack value, Lua left out the flag, and false is supplied in its place.
				userDataManager.GetChristmasActivityData(false);
				result = 0;
			}
			else if (num == 2)
			{
				UserDataManager userDataManager2 = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
				// With two values, slot 2 must be a real boolean. A value such as 1 or nil is
				// rejected by luaL_checkboolean.
				bool isOpen = LuaDLL.luaL_checkboolean(L, 2);
				userDataManager2.GetChristmasActivityData(isOpen);
				result = 0;
			}
			else
			{
				// A stack of zero values, or three or more, ends up here. luaL_throw raises a Lua
				// error with this message, and the manager is not called.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: UserDataManager.GetChristmasActivityData");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetSevenLoginActivityData() takes only the manager and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSevenLoginActivityData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.GetSevenLoginActivityData();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:CanAcceptGift() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CanAcceptGift(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.CanAcceptGift();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:SevenDaysOver() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SevenDaysOver(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.SevenDaysOver();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:ReverseStr(key) takes one string in slot 2 and pushes the manager's string result back
	/// as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReverseStr(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			string key = ToLua.CheckString(L, 2);
			string value = userDataManager.ReverseStr(key);
			LuaDLL.lua_pushstring(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Despite the send in its name, mgr:sendQualifyScore() returns a bool, which is pushed back as
	/// one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sendQualifyScore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.sendQualifyScore();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This is a static member, so CheckArgsCount(L, 0) requires a dot call:
	/// UserDataManager.offlineShowInsert(). A colon call puts one value on the stack and fails the
	/// count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int offlineShowInsert(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool value = UserDataManager.offlineShowInsert();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This is static like offlineShowInsert: UserDataManager.luandouShowInsert() must be called
	/// with a dot and no arguments, and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int luandouShowInsert(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool value = UserDataManager.luandouShowInsert();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:isCurDayFirstInGame() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isCurDayFirstInGame(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.isCurDayFirstInGame();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:setCurDayFirstInGame() takes only the manager and returns nothing. The value recorded is
	/// decided inside the manager.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setCurDayFirstInGame(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.setCurDayFirstInGame();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:GetActivityVarItems() pushes the List&lt;ActivityVarItem&gt; with PushSealed as a C#
	/// object of that exact list type. It is not converted into a Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetActivityVarItems(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			List<ActivityVarItem> activityVarItems = userDataManager.GetActivityVarItems();
			ToLua.PushSealed<List<ActivityVarItem>>(L, activityVarItems);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:PutActivityVarItem(item) requires an ActivityVarItem object in slot 2. A Lua table is
	/// rejected by CheckObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PutActivityVarItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			ActivityVarItem newItem = (ActivityVarItem)ToLua.CheckObject<ActivityVarItem>(L, 2);
			userDataManager.PutActivityVarItem(newItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:HasHaveCurActivity(item) takes an ActivityVarItem object and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HasHaveCurActivity(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			ActivityVarItem item = (ActivityVarItem)ToLua.CheckObject<ActivityVarItem>(L, 2);
			bool value = userDataManager.HasHaveCurActivity(item);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:HaveHasOpenActivity() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HaveHasOpenActivity(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.HaveHasOpenActivity();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// loadConfigLogic, loadConfigLogicNew, loadConfigLogicOld and loadConfigOfCdnEnd are bound as
	/// four separate names. The binding does not choose among them, so which one runs is up to the
	/// Lua caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loadConfigLogic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.loadConfigLogic();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:loadConfigLogicNew() takes only the manager and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loadConfigLogicNew(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.loadConfigLogicNew();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:loadConfigLogicOld() takes only the manager and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loadConfigLogicOld(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.loadConfigLogicOld();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:loadConfigOfCdnEnd() takes only the manager and returns nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loadConfigOfCdnEnd(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.loadConfigOfCdnEnd();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:ForcePanelSucces(a, b) takes two strings. Argument order matters: slot 2 goes to the
	/// closePanel parameter and slot 3 to openPanel, so swapping them in Lua swaps the parameters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ForcePanelSucces(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			string closePanel = ToLua.CheckString(L, 2);
			string openPanel = ToLua.CheckString(L, 3);
			userDataManager.ForcePanelSucces(closePanel, openPanel);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This is static: UserDataManager.IsChannelHasAd() must be called with a dot and no arguments,
	/// and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsChannelHasAd(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool value = UserDataManager.IsChannelHasAd();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:SetSyncFinished() takes only the manager and returns nothing. It is paired with
	/// IsSyncFinished below, which reads the state back as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSyncFinished(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			userDataManager.SetSyncFinished();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// mgr:IsSyncFinished() takes only the manager and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsSyncFinished(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UserDataManager userDataManager = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			bool value = userDataManager.IsSyncFinished();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This runs for the __eq metamethod. Lua only consults __eq when both operands are userdata
	/// sharing that metamethod, so comparing a manager with a number or a string never reaches this
	/// code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check. If either operand is not a UnityEngine.Object, the cast
			// throws, and the comparison becomes a Lua error through the catch.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded == operator rather than plain reference
			// equality. Under that operator, a destroyed engine object compares equal to null.
			bool value = obj == obj2;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This getter pushes a fixed string equal to the registered name. It does not call
	/// CheckArgsCount or read the manager, so reading UserDataManager.FOUI_DIAMOND_SHOP_FIRST_BACK
	/// works without holding an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FOUI_DIAMOND_SHOP_FIRST_BACK(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "FOUI_DIAMOND_SHOP_FIRST_BACK");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the fixed string FOUI_HERO_CHOICE_FIRST_BACK, the same text as its registered name,
	/// and ignores whatever is on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FOUI_HERO_CHOICE_FIRST_BACK(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "FOUI_HERO_CHOICE_FIRST_BACK");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the fixed string FOUI_HERO_LEGEND_FIRST_BACK, the same text as its registered name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FOUI_HERO_LEGEND_FIRST_BACK(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "FOUI_HERO_LEGEND_FIRST_BACK");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the fixed string FOUI_FIRST_LOAD_GAME, the same text as its registered name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FOUI_FIRST_LOAD_GAME(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "FOUI_FIRST_LOAD_GAME");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the fixed string TK_QUALIFY_SEND_DAY_SCORE, the same text as its registered name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TK_QUALIFY_SEND_DAY_SCORE(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "TK_QUALIFY_SEND_DAY_SCORE");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike its neighbours, this getter pushes text that differs from its registered name.
	/// Reading OFFLINE_SHOW_INTERSTITIAL_PER_DAY from Lua yields TIMMER_SHOW_INTERSTITIAL_PER_DAY,
	/// so anything that compares against or stores under this value uses that text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OFFLINE_SHOW_INTERSTITIAL_PER_DAY(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "TIMMER_SHOW_INTERSTITIAL_PER_DAY");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the fixed string LUADOU_SHOW_INTERSTITIAL_PER_DAY, the same text as its registered
	/// name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LUADOU_SHOW_INTERSTITIAL_PER_DAY(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "LUADOU_SHOW_INTERSTITIAL_PER_DAY");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the fixed string FOUI_FIRST_PAY_NUM, the same text as its registered name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FOUI_FIRST_PAY_NUM(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "FOUI_FIRST_PAY_NUM");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the fixed string FOUI_NEW_PLAYER_NUM, the same text as its registered name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FOUI_NEW_PLAYER_NUM(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "FOUI_NEW_PLAYER_NUM");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Field getters have a shape of their own. Reading mgr.syncCallbacks puts the manager in slot
	/// 1, and no argument count is checked. o is declared outside the try block so the catch can
	/// pass the object that was being indexed to toluaL_exception.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_syncCallbacks(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			// ToObject does no type check. If slot 1 held nil, o stays null and the field read
			// throws, which the catch reports with the attempt-to-index message. A value of
			// another type fails the cast instead.
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			UserDataManager.SyncDataEventHandler syncCallbacks = userDataManager.syncCallbacks;
			ToLua.Push(L, syncCallbacks);
			result = 1;
		}
		catch (Exception e)
		{
			// The message names the field, so a script indexing a nil manager sees which member it
			// asked for instead of a bare null-reference error.
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index syncCallbacks on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads localSyncDataIng and pushes it as a Lua boolean. The setter below lets Lua change it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_localSyncDataIng(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool localSyncDataIng = userDataManager.localSyncDataIng;
			LuaDLL.lua_pushboolean(L, localSyncDataIng);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index localSyncDataIng on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads isNewPlayer and pushes it as a Lua boolean. It is read-write through set_isNewPlayer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isNewPlayer(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool isNewPlayer = userDataManager.isNewPlayer;
			LuaDLL.lua_pushboolean(L, isNewPlayer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index isNewPlayer on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads send63 and pushes it as a Lua boolean. It is read-write through set_send63.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_send63(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool send = userDataManager.send63;
			LuaDLL.lua_pushboolean(L, send);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index send63 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes allActivityItem with PushSealed, the same way GetActivityVarItems pushes its list, so
	/// Lua receives a C# list object rather than a Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_allActivityItem(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			List<ActivityVarItem> allActivityItem = userDataManager.allActivityItem;
			ToLua.PushSealed<List<ActivityVarItem>>(L, allActivityItem);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index allActivityItem on a nil value");
		}
		return result;
	}

	/// <summary>
	/// videoGetCoinMultiple is read-only from Lua because Register gives it no setter. The int is
	/// pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_videoGetCoinMultiple(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int value = userDataManager.videoGetCoinMultiple;
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index videoGetCoinMultiple on a nil value");
		}
		return result;
	}

	/// <summary>
	/// adDiamondNum is read-only from Lua and is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_adDiamondNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int value = userDataManager.adDiamondNum;
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index adDiamondNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// mQualifyingRewardCfgList is read-only from Lua and is pushed as a C#
	/// List&lt;QualifyingRewardCfg&gt; object through PushSealed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mQualifyingRewardCfgList(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			List<QualifyingRewardCfg> mQualifyingRewardCfgList = userDataManager.mQualifyingRewardCfgList;
			ToLua.PushSealed<List<QualifyingRewardCfg>>(L, mQualifyingRewardCfgList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mQualifyingRewardCfgList on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads mSaleActiveOpen and pushes it as a Lua boolean. It is read-write through
	/// set_mSaleActiveOpen.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mSaleActiveOpen(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool mSaleActiveOpen = userDataManager.mSaleActiveOpen;
			LuaDLL.lua_pushboolean(L, mSaleActiveOpen);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mSaleActiveOpen on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes mChristmasActivityStartTime as a Lua string. The binding does not parse it as a date;
	/// any format rules live wherever the string is produced or read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mChristmasActivityStartTime(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			string mChristmasActivityStartTime = userDataManager.mChristmasActivityStartTime;
			LuaDLL.lua_pushstring(L, mChristmasActivityStartTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mChristmasActivityStartTime on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes mChristmasActivityEndTime as a Lua string, the counterpart of the start-time getter
	/// above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mChristmasActivityEndTime(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			string mChristmasActivityEndTime = userDataManager.mChristmasActivityEndTime;
			LuaDLL.lua_pushstring(L, mChristmasActivityEndTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mChristmasActivityEndTime on a nil value");
		}
		return result;
	}

	/// <summary>
	/// mEveryDayLoginAwardConfig is read-only from Lua and is pushed as a C#
	/// List&lt;ChristmasDayAwardConfig&gt; object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mEveryDayLoginAwardConfig(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			List<ChristmasDayAwardConfig> mEveryDayLoginAwardConfig = userDataManager.mEveryDayLoginAwardConfig;
			ToLua.PushSealed<List<ChristmasDayAwardConfig>>(L, mEveryDayLoginAwardConfig);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mEveryDayLoginAwardConfig on a nil value");
		}
		return result;
	}

	/// <summary>
	/// mTotalLoginAwardConfig is read-only from Lua and is pushed as a C#
	/// List&lt;ChristmasTotleAwardConfig&gt; object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mTotalLoginAwardConfig(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			List<ChristmasTotleAwardConfig> mTotalLoginAwardConfig = userDataManager.mTotalLoginAwardConfig;
			ToLua.PushSealed<List<ChristmasTotleAwardConfig>>(L, mTotalLoginAwardConfig);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mTotalLoginAwardConfig on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes doubleRechargeDataConfig with PushObject as a C# object. It is replaceable from Lua
	/// through set_doubleRechargeDataConfig.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_doubleRechargeDataConfig(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			DoubleRechargeData doubleRechargeDataConfig = userDataManager.doubleRechargeDataConfig;
			ToLua.PushObject(L, doubleRechargeDataConfig);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index doubleRechargeDataConfig on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes newPlayerCardDataConfig, typed as NewPlayerCardDataBase, with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_newPlayerCardDataConfig(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			NewPlayerCardDataBase newPlayerCardDataConfig = userDataManager.newPlayerCardDataConfig;
			ToLua.PushObject(L, newPlayerCardDataConfig);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index newPlayerCardDataConfig on a nil value");
		}
		return result;
	}

	/// <summary>
	/// GlobalRank is a long and is pushed through tolua_pushint64, just as GetCurrentTimeUnix is,
	/// so it keeps all 64 bits instead of being rounded as a double.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GlobalRank(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			long globalRank = userDataManager.GlobalRank;
			LuaDLL.tolua_pushint64(L, globalRank);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index GlobalRank on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads QualifyingScore and pushes it as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QualifyingScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int qualifyingScore = userDataManager.QualifyingScore;
			LuaDLL.lua_pushinteger(L, qualifyingScore);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index QualifyingScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads HasFirstCharge and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasFirstCharge(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool hasFirstCharge = userDataManager.HasFirstCharge;
			LuaDLL.lua_pushboolean(L, hasFirstCharge);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index HasFirstCharge on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads UserId, which is an int, and pushes it as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UserId(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int userId = userDataManager.UserId;
			LuaDLL.lua_pushinteger(L, userId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index UserId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads NickName and pushes it as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NickName(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			string nickName = userDataManager.NickName;
			LuaDLL.lua_pushstring(L, nickName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index NickName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads CoinNum directly. This bypasses getCoinMultipleOfActive and any other manager method,
	/// so Lua sees the raw stored value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CoinNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int coinNum = userDataManager.CoinNum;
			LuaDLL.lua_pushinteger(L, coinNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index CoinNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads DiamondNum and pushes it as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DiamondNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int diamondNum = userDataManager.DiamondNum;
			LuaDLL.lua_pushinteger(L, diamondNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index DiamondNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads the SkinId member directly, which is distinct from calling getSkinId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SkinId(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int skinId = userDataManager.SkinId;
			LuaDLL.lua_pushinteger(L, skinId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index SkinId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads ArenaType directly and pushes the enum through ToLua.Push, as getArenaType does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArenaType(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			EArenaType arenaType = userDataManager.ArenaType;
			ToLua.Push(L, arenaType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index ArenaType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads OfflineBestScore and pushes it as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OfflineBestScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int offlineBestScore = userDataManager.OfflineBestScore;
			LuaDLL.lua_pushinteger(L, offlineBestScore);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index OfflineBestScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads OnlineBestScore and pushes it as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnlineBestScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int onlineBestScore = userDataManager.OnlineBestScore;
			LuaDLL.lua_pushinteger(L, onlineBestScore);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index OnlineBestScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads BestScore directly rather than through getBestScore.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BestScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int bestScore = userDataManager.BestScore;
			LuaDLL.lua_pushinteger(L, bestScore);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index BestScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads FinalScore directly rather than through getFinalScore.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FinalScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int finalScore = userDataManager.FinalScore;
			LuaDLL.lua_pushinteger(L, finalScore);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index FinalScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// arenaData is read-only from Lua. It is read as a member here, while GetArenaData above goes
	/// through the manager method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_arenaData(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			UserArenaData arenaData = userDataManager.arenaData;
			ToLua.PushObject(L, arenaData);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index arenaData on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads ResSkinId directly rather than through GetSkinResID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ResSkinId(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int resSkinId = userDataManager.ResSkinId;
			LuaDLL.lua_pushinteger(L, resSkinId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index ResSkinId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads UserSynchroizedType directly and pushes the enum, the same value
	/// getUserSynchroizedType returns through the manager method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UserSynchroizedType(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			UserSynchroizedType userSynchroizedType = userDataManager.UserSynchroizedType;
			ToLua.Push(L, userSynchroizedType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index UserSynchroizedType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// ChristmasRecvData is read-only from Lua and is pushed as a ChristmasRecvContent object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChristmasRecvData(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			ChristmasRecvContent christmasRecvData = userDataManager.ChristmasRecvData;
			ToLua.PushObject(L, christmasRecvData);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index ChristmasRecvData on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads IsAutoOpen and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsAutoOpen(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool isAutoOpen = userDataManager.IsAutoOpen;
			LuaDLL.lua_pushboolean(L, isAutoOpen);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index IsAutoOpen on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setter shape: mgr.syncCallbacks = v puts the manager in slot 1 and v in slot 2. The code
	/// uses plain assignment rather than +=, so from the binding's side the new delegate takes the
	/// place of the one stored before.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_syncCallbacks(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			// CheckDelegate converts slot 2 to the exact SyncDataEventHandler type. A value that
			// cannot be converted raises an error, and the old delegate is left untouched.
			UserDataManager.SyncDataEventHandler syncCallbacks = (UserDataManager.SyncDataEventHandler)ToLua.CheckDelegate<UserDataManager.SyncDataEventHandler>(L, 2);
			userDataManager.syncCallbacks = syncCallbacks;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index syncCallbacks on a nil value");
		}
		return result;
	}

	/// <summary>
	/// luaL_checkboolean accepts only a real boolean, so mgr.localSyncDataIng = nil is rejected
	/// rather than treated as false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_localSyncDataIng(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool localSyncDataIng = LuaDLL.luaL_checkboolean(L, 2);
			userDataManager.localSyncDataIng = localSyncDataIng;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index localSyncDataIng on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes isNewPlayer from a real Lua boolean only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isNewPlayer(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool isNewPlayer = LuaDLL.luaL_checkboolean(L, 2);
			userDataManager.isNewPlayer = isNewPlayer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index isNewPlayer on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes send63 from a real Lua boolean only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_send63(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool send = LuaDLL.luaL_checkboolean(L, 2);
			userDataManager.send63 = send;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index send63 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The non-generic CheckObject requires slot 2 to already be a List&lt;ActivityVarItem&gt;
	/// object, such as one read from allActivityItem or GetActivityVarItems. A Lua table is not
	/// converted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_allActivityItem(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			List<ActivityVarItem> allActivityItem = (List<ActivityVarItem>)ToLua.CheckObject(L, 2, typeof(List<ActivityVarItem>));
			userDataManager.allActivityItem = allActivityItem;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index allActivityItem on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes mSaleActiveOpen from a real Lua boolean only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mSaleActiveOpen(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool mSaleActiveOpen = LuaDLL.luaL_checkboolean(L, 2);
			userDataManager.mSaleActiveOpen = mSaleActiveOpen;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mSaleActiveOpen on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes mChristmasActivityStartTime from slot 2, which CheckString requires to be usable as a
	/// string. The text is stored as given, with no date validation here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mChristmasActivityStartTime(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			string mChristmasActivityStartTime = ToLua.CheckString(L, 2);
			userDataManager.mChristmasActivityStartTime = mChristmasActivityStartTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mChristmasActivityStartTime on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes mChristmasActivityEndTime, checked the same way as the start time. Nothing here
	/// checks that it comes after the start.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mChristmasActivityEndTime(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			string mChristmasActivityEndTime = ToLua.CheckString(L, 2);
			userDataManager.mChristmasActivityEndTime = mChristmasActivityEndTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index mChristmasActivityEndTime on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Replaces doubleRechargeDataConfig with the DoubleRechargeData object in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_doubleRechargeDataConfig(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			DoubleRechargeData doubleRechargeDataConfig = (DoubleRechargeData)ToLua.CheckObject<DoubleRechargeData>(L, 2);
			userDataManager.doubleRechargeDataConfig = doubleRechargeDataConfig;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index doubleRechargeDataConfig on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Replaces newPlayerCardDataConfig. CheckObject&lt;NewPlayerCardDataBase&gt; checks slot 2
	/// against that declared type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_newPlayerCardDataConfig(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			NewPlayerCardDataBase newPlayerCardDataConfig = (NewPlayerCardDataBase)ToLua.CheckObject<NewPlayerCardDataBase>(L, 2);
			userDataManager.newPlayerCardDataConfig = newPlayerCardDataConfig;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index newPlayerCardDataConfig on a nil value");
		}
		return result;
	}

	/// <summary>
	/// tolua_checkint64 reads slot 2 as a 64-bit value, mirroring the getter's tolua_pushint64, so
	/// ranks larger than 2^53 survive a round trip.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_GlobalRank(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			long globalRank = LuaDLL.tolua_checkint64(L, 2);
			userDataManager.GlobalRank = globalRank;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index GlobalRank on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The number is truncated toward zero: mgr.QualifyingScore = 99.9 stores 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_QualifyingScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int qualifyingScore = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.QualifyingScore = qualifyingScore;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index QualifyingScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes HasFirstCharge from a real Lua boolean only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasFirstCharge(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool hasFirstCharge = LuaDLL.luaL_checkboolean(L, 2);
			userDataManager.HasFirstCharge = hasFirstCharge;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index HasFirstCharge on a nil value");
		}
		return result;
	}

	/// <summary>
	/// UserId is truncated to int like the other numeric setters, so a value outside the int range
	/// cannot be stored faithfully.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UserId(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int userId = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.UserId = userId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index UserId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes NickName from slot 2 as a string, with no length or content checks in the binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_NickName(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			string nickName = ToLua.CheckString(L, 2);
			userDataManager.NickName = nickName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index NickName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes the coin balance directly. Assigning mgr.CoinNum = mgr.CoinNum - 10 skips costCoin
	/// and addCoin entirely, so only the member itself changes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CoinNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int coinNum = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.CoinNum = coinNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index CoinNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes DiamondNum directly after truncating the number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DiamondNum(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int diamondNum = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.DiamondNum = diamondNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index DiamondNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes SkinId directly, without calling setSkinId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SkinId(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int skinId = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.SkinId = skinId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index SkinId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes ArenaType directly, without calling setArenaType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ArenaType(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			// The value is unboxed the same way as in setArenaType: the boxed enum is read as int,
			// then converted back to EArenaType.
			EArenaType arenaType = (EArenaType)((int)ToLua.CheckObject(L, 2, typeof(EArenaType)));
			userDataManager.ArenaType = arenaType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index ArenaType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes OfflineBestScore directly after truncating the number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OfflineBestScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int offlineBestScore = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.OfflineBestScore = offlineBestScore;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index OfflineBestScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes OnlineBestScore directly after truncating the number to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnlineBestScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int onlineBestScore = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.OnlineBestScore = onlineBestScore;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index OnlineBestScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes BestScore directly. Unlike setBestScore, this does not go through the manager method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BestScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int bestScore = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.BestScore = bestScore;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index BestScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes FinalScore directly. Unlike setFinalScore, this does not go through the manager
	/// method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FinalScore(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int finalScore = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.FinalScore = finalScore;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index FinalScore on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes ResSkinId directly, without calling SetSkinResID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ResSkinId(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			int resSkinId = (int)LuaDLL.luaL_checknumber(L, 2);
			userDataManager.ResSkinId = resSkinId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index ResSkinId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes UserSynchroizedType from an enum value in slot 2, unboxed via int as with ArenaType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UserSynchroizedType(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			UserSynchroizedType userSynchroizedType = (UserSynchroizedType)((int)ToLua.CheckObject(L, 2, typeof(UserSynchroizedType)));
			userDataManager.UserSynchroizedType = userSynchroizedType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index UserSynchroizedType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes IsAutoOpen from a real Lua boolean only.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsAutoOpen(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			UserDataManager userDataManager = (UserDataManager)o;
			bool isAutoOpen = LuaDLL.luaL_checkboolean(L, 2);
			userDataManager.IsAutoOpen = isAutoOpen;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index IsAutoOpen on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Builds a SyncDataEventHandler from Lua. UserDataManager.SyncDataEventHandler(fn) wraps a
	/// plain function. UserDataManager.SyncDataEventHandler(fn, tbl) wraps fn with tbl bound as its
	/// self table. The resulting delegate is pushed back as one value for Lua to pass on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UserDataManager_SyncDataEventHandler(IntPtr L)
	{
		int result;
		try
		{
			// The stack count chooses the branch. Unlike the other methods, no CheckArgsCount runs
			// here, so extra values beyond slot 2 are ignored.
			int num = LuaDLL.lua_gettop(L);
			// Slot 1 must be a Lua function in both branches. Anything else raises an error before
			// a delegate is created.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateTraits<UserDataManager.SyncDataEventHandler>.Create(func);
				ToLua.Push(L, o);
			}
			else
			{
				// With two or more values, slot 2 must be a table. It is handed to Create as the
				// self the function will be invoked with.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateTraits<UserDataManager.SyncDataEventHandler>.Create(func, self);
				ToLua.Push(L, o2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
