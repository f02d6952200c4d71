/*
 * Exposes the AdsManager singleton to Lua through ToLua: Register builds a Lua class whose
 * functions and fields map to the static callbacks in this class, plus a few numeric constants.
 * Each callback receives the raw Lua state and reads its arguments from the stack, with the
 * AdsManager instance at slot 1 for instance members. It then forwards the call to AdsManager,
 * pushes any result, and returns how many values it pushed. Exceptions are caught inside every
 * callback and handed to toluaL_exception rather than escaping into native code. Instance fields
 * go through the object at slot 1, while static fields ignore it and read or write AdsManager's
 * static state directly.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class AdsManagerWrap
{
	/// <summary>
	/// Called once per Lua state to build the AdsManager class table; every RegFunction, RegVar and
	/// RegConstant call must sit between BeginClass and EndClass to attach to this class.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Singleton<AdsManager> is given as the base type, so the Lua class is declared as derived
		// from that wrapper's type rather than standing alone.
		L.BeginClass(typeof(AdsManager), typeof(Singleton<AdsManager>));
		// Each Lua-visible name is bound to a callback of the same name below; renaming a string
		// here changes the Lua API without touching AdsManager itself.
		L.RegFunction("getCanPlayTouTiaoThisTime", new LuaCSFunction(AdsManagerWrap.getCanPlayTouTiaoThisTime));
		L.RegFunction("UpdateTouTiaoRatioOfCDN", new LuaCSFunction(AdsManagerWrap.UpdateTouTiaoRatioOfCDN));
		L.RegFunction("checkToutiaoRatio", new LuaCSFunction(AdsManagerWrap.checkToutiaoRatio));
		L.RegFunction("addToutiaoRatio", new LuaCSFunction(AdsManagerWrap.addToutiaoRatio));
		L.RegFunction("disToutiaoRatio", new LuaCSFunction(AdsManagerWrap.disToutiaoRatio));
		L.RegFunction("LoadVedioAdsByChannel", new LuaCSFunction(AdsManagerWrap.LoadVedioAdsByChannel));
		L.RegFunction("initData", new LuaCSFunction(AdsManagerWrap.initData));
		L.RegFunction("gameStart", new LuaCSFunction(AdsManagerWrap.gameStart));
		L.RegFunction("endGameAndCheckInsert", new LuaCSFunction(AdsManagerWrap.endGameAndCheckInsert));
		L.RegFunction("showInsertScreen", new LuaCSFunction(AdsManagerWrap.showInsertScreen));
		L.RegFunction("showInsertScreenOld", new LuaCSFunction(AdsManagerWrap.showInsertScreenOld));
		L.RegFunction("loginVideoIsCanShow", new LuaCSFunction(AdsManagerWrap.loginVideoIsCanShow));
		L.RegFunction("loginVideoIsCanShowOfRD", new LuaCSFunction(AdsManagerWrap.loginVideoIsCanShowOfRD));
		L.RegFunction("ShowBannerAd", new LuaCSFunction(AdsManagerWrap.ShowBannerAd));
		L.RegFunction("DestroyBannerAd", new LuaCSFunction(AdsManagerWrap.DestroyBannerAd));
		L.RegFunction("showLoginVideo", new LuaCSFunction(AdsManagerWrap.showLoginVideo));
		L.RegFunction("showLoginVideoComplete", new LuaCSFunction(AdsManagerWrap.showLoginVideoComplete));
		L.RegFunction("Lua_ShowLoginVideoComplete", new LuaCSFunction(AdsManagerWrap.Lua_ShowLoginVideoComplete));
		L.RegFunction("showOpenScreenAds", new LuaCSFunction(AdsManagerWrap.showOpenScreenAds));
		L.RegFunction("checkAndroid", new LuaCSFunction(AdsManagerWrap.checkAndroid));
		L.RegFunction("CanShowHitTopRewardedVideo", new LuaCSFunction(AdsManagerWrap.CanShowHitTopRewardedVideo));
		L.RegFunction("ShowHitTopRewardedVideo", new LuaCSFunction(AdsManagerWrap.ShowHitTopRewardedVideo));
		L.RegFunction("RefreshPlayTt", new LuaCSFunction(AdsManagerWrap.RefreshPlayTt));
		L.RegFunction("SetAdValues", new LuaCSFunction(AdsManagerWrap.SetAdValues));
		L.RegFunction("GetAdMessage", new LuaCSFunction(AdsManagerWrap.GetAdMessage));
		L.RegFunction("getRandom", new LuaCSFunction(AdsManagerWrap.getRandom));
		L.RegFunction("canPlayInsertSence", new LuaCSFunction(AdsManagerWrap.canPlayInsertSence));
		// __eq is the Lua metamethod used when two userdata are compared with ==, so that
		// comparison runs op_Equality below instead of Lua's default identity test.
		L.RegFunction("__eq", new LuaCSFunction(AdsManagerWrap.op_Equality));
		// __tostring reuses ToLua's shared helper rather than a callback from this class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The setter slot is null, so Lua gets a getter for this name but no setter to write
		// through.
		L.RegVar("VEDIO_SUCCESS_TIME_KEY", new LuaCSFunction(AdsManagerWrap.get_VEDIO_SUCCESS_TIME_KEY), null);
		// Constants are registered as doubles because Lua numbers are stored that way; 5.0 reads
		// as 5 in Lua. They are fixed here at registration and are not re-read from AdsManager
		// later.
		L.RegConstant("loginVideoMaxNum", 5.0);
		L.RegConstant("vidoRewardNum", 400.0);
		L.RegConstant("StoreVedioMaxNum", 3.0);
		L.RegConstant("insertScreenMax", 99999.0);
		L.RegConstant("insertPrepareInterval", 1.0);
		// Each RegVar pairs a getter with a setter so Lua reads and assignments on the name run C#
		// code; the pairs below mix instance fields (which need the object at slot 1) and static
		// fields (which do not).
		L.RegVar("isNewPlayer", new LuaCSFunction(AdsManagerWrap.get_isNewPlayer), new LuaCSFunction(AdsManagerWrap.set_isNewPlayer));
		L.RegVar("touTiaoRatio", new LuaCSFunction(AdsManagerWrap.get_touTiaoRatio), new LuaCSFunction(AdsManagerWrap.set_touTiaoRatio));
		L.RegVar("playToutiaoThisTime", new LuaCSFunction(AdsManagerWrap.get_playToutiaoThisTime), new LuaCSFunction(AdsManagerWrap.set_playToutiaoThisTime));
		L.RegVar("toutiaoRewardADPrepare", new LuaCSFunction(AdsManagerWrap.get_toutiaoRewardADPrepare), new LuaCSFunction(AdsManagerWrap.set_toutiaoRewardADPrepare));
		L.RegVar("iosOtherRewardADPrerare", new LuaCSFunction(AdsManagerWrap.get_iosOtherRewardADPrerare), new LuaCSFunction(AdsManagerWrap.set_iosOtherRewardADPrerare));
		L.RegVar("havePlayVedio", new LuaCSFunction(AdsManagerWrap.get_havePlayVedio), new LuaCSFunction(AdsManagerWrap.set_havePlayVedio));
		L.RegVar("insertScreenValidTime", new LuaCSFunction(AdsManagerWrap.get_insertScreenValidTime), new LuaCSFunction(AdsManagerWrap.set_insertScreenValidTime));
		L.RegVar("insertScreenInterval", new LuaCSFunction(AdsManagerWrap.get_insertScreenInterval), new LuaCSFunction(AdsManagerWrap.set_insertScreenInterval));
		L.RegVar("insertScreenValidTimeNew", new LuaCSFunction(AdsManagerWrap.get_insertScreenValidTimeNew), new LuaCSFunction(AdsManagerWrap.set_insertScreenValidTimeNew));
		L.RegVar("insertScreenAdOverTimeNew", new LuaCSFunction(AdsManagerWrap.get_insertScreenAdOverTimeNew), new LuaCSFunction(AdsManagerWrap.set_insertScreenAdOverTimeNew));
		L.RegVar("insertScreenIntervalNew", new LuaCSFunction(AdsManagerWrap.get_insertScreenIntervalNew), new LuaCSFunction(AdsManagerWrap.set_insertScreenIntervalNew));
		L.RegVar("insertScreenAdOverTime", new LuaCSFunction(AdsManagerWrap.get_insertScreenAdOverTime), new LuaCSFunction(AdsManagerWrap.set_insertScreenAdOverTime));
		// Lua keys are case-sensitive, so HavePlayVedio and havePlayVedio above are two separate
		// entries backed by separate accessors and separate AdsManager members.
		L.RegVar("HavePlayVedio", new LuaCSFunction(AdsManagerWrap.get_HavePlayVedio), new LuaCSFunction(AdsManagerWrap.set_HavePlayVedio));
		L.RegVar("curVideoChannel", new LuaCSFunction(AdsManagerWrap.get_curVideoChannel), new LuaCSFunction(AdsManagerWrap.set_curVideoChannel));
		L.RegVar("curVideoChannelList", new LuaCSFunction(AdsManagerWrap.get_curVideoChannelList), new LuaCSFunction(AdsManagerWrap.set_curVideoChannelList));
		L.RegVar("curInsertChannel", new LuaCSFunction(AdsManagerWrap.get_curInsertChannel), new LuaCSFunction(AdsManagerWrap.set_curInsertChannel));
		L.RegVar("curVideoNum", new LuaCSFunction(AdsManagerWrap.get_curVideoNum), new LuaCSFunction(AdsManagerWrap.set_curVideoNum));
		L.RegVar("curInsertNum", new LuaCSFunction(AdsManagerWrap.get_curInsertNum), new LuaCSFunction(AdsManagerWrap.set_curInsertNum));
		L.RegVar("curInsertValidNum", new LuaCSFunction(AdsManagerWrap.get_curInsertValidNum), new LuaCSFunction(AdsManagerWrap.set_curInsertValidNum));
		// Closes the class opened by BeginClass; registrations made after this would not belong to
		// AdsManager.
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks the static method as callable from native code,
	/// which ahead-of-time compiled builds need for Lua to invoke it. Returns the boolean from
	/// AdsManager.getCanPlayTouTiaoThisTime as one Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getCanPlayTouTiaoThisTime(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the instance itself, so 1 means a colon call with no further
			// arguments; any other count raises an error before AdsManager is touched.
			ToLua.CheckArgsCount(L, 1);
			// Slot 1 must hold an AdsManager; a value of another type makes CheckObject raise, and
			// the catch below turns that into a Lua error.
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			bool flag = adsManager.getCanPlayTouTiaoThisTime();
			LuaDLL.lua_pushboolean(L, flag);
			// The return value tells Lua how many results were pushed: one boolean here.
			result = 1;
		}
		catch (Exception e)
		{
			// Any exception from AdsManager or from argument checks is routed through
			// toluaL_exception, so it never unwinds across the native Lua call boundary.
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards to AdsManager.UpdateTouTiaoRatioOfCDN and pushes nothing, so the result count is 0
	/// and the Lua call yields no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateTouTiaoRatioOfCDN(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			adsManager.UpdateTouTiaoRatioOfCDN();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Returns AdsManager.checkToutiaoRatio's boolean to Lua; the only argument is the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int checkToutiaoRatio(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			bool flag = adsManager.checkToutiaoRatio();
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the int returned by addToutiaoRatio with lua_pushinteger, so Lua receives it as an
	/// integer value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addToutiaoRatio(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			int i = adsManager.addToutiaoRatio();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Same shape as addToutiaoRatio: one instance argument, one integer result from
	/// disToutiaoRatio.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int disToutiaoRatio(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			int i = adsManager.disToutiaoRatio();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Takes the instance plus a channel name; exactly two arguments are required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadVedioAdsByChannel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			// CheckString raises if slot 2 is not a string, so LoadVedioAdsByChannel is only
			// reached with a string argument.
			string channelname = ToLua.CheckString(L, 2);
			adsManager.LoadVedioAdsByChannel(channelname);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards to initData with no arguments and returns no values to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int initData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			adsManager.initData();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards to gameStart with no arguments and returns no values to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int gameStart(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			adsManager.gameStart();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Emulates an optional parameter by branching on the stack size instead of using
	/// CheckArgsCount, so both obj:endGameAndCheckInsert() and obj:endGameAndCheckInsert(true) are
	/// accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int endGameAndCheckInsert(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of values on the stack, which here equals the argument
			// count including the instance.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
				// With only the instance present, false is passed as the default for the flag.
				adsManager.endGameAndCheckInsert(false);
				result = 0;
			}
			else if (num == 2)
			{
				AdsManager adsManager2 = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
				// luaL_checkboolean raises if slot 2 is not a boolean.
				bool isGoWeb = LuaDLL.luaL_checkboolean(L, 2);
				adsManager2.endGameAndCheckInsert(isGoWeb);
				result = 0;
			}
			else
			{
				// Any other count, for example three arguments, is rejected with an error naming
				// the method rather than silently ignoring extras.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: AdsManager.endGameAndCheckInsert");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the boolean from showInsertScreen as a single Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showInsertScreen(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			bool b = adsManager.showInsertScreen();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the boolean from showInsertScreenOld as a single Lua value; it is registered under
	/// its own name beside showInsertScreen.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showInsertScreenOld(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			bool b = adsManager.showInsertScreenOld();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the boolean from loginVideoIsCanShow; only the instance is accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loginVideoIsCanShow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			bool flag = adsManager.loginVideoIsCanShow();
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the ReturnData object from loginVideoIsCanShowOfRD to Lua as userdata via PushObject
	/// instead of a primitive value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loginVideoIsCanShowOfRD(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			ReturnData o = adsManager.loginVideoIsCanShowOfRD();
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards to ShowBannerAd and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowBannerAd(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			adsManager.ShowBannerAd();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards to DestroyBannerAd and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DestroyBannerAd(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			adsManager.DestroyBannerAd();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Same optional-flag pattern as endGameAndCheckInsert, but both branches push the boolean
	/// result, so each accepted form returns one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showLoginVideo(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
				// One argument means the flag defaults to false.
				bool b = adsManager.showLoginVideo(false);
				LuaDLL.lua_pushboolean(L, b);
				result = 1;
			}
			else if (num == 2)
			{
				AdsManager adsManager2 = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
				bool isGoWeb = LuaDLL.luaL_checkboolean(L, 2);
				bool b2 = adsManager2.showLoginVideo(isGoWeb);
				LuaDLL.lua_pushboolean(L, b2);
				result = 1;
			}
			else
			{
				// Only one or two arguments are valid; anything else raises an error naming
				// showLoginVideo.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: AdsManager.showLoginVideo");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Optional-flag wrapper that returns nothing; one argument passes false and two arguments pass
	/// the boolean in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showLoginVideoComplete(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
				adsManager.showLoginVideoComplete(false);
				result = 0;
			}
			else if (num == 2)
			{
				AdsManager adsManager2 = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
				bool isGoWeb = LuaDLL.luaL_checkboolean(L, 2);
				adsManager2.showLoginVideoComplete(isGoWeb);
				result = 0;
			}
			else
			{
				// Rejects argument counts other than one or two.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: AdsManager.showLoginVideoComplete");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Takes exactly three arguments: the instance, a UIType enum value and a string, and returns
	/// the boolean from Lua_ShowLoginVideoComplete.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ShowLoginVideoComplete(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			// The enum arrives as an object that CheckObject validates against UIType; it is
			// unboxed to int and then cast back to UIType.
			UIType uIType = (UIType)((int)ToLua.CheckObject(L, 2, typeof(UIType)));
			string arg = ToLua.CheckString(L, 3);
			bool b = adsManager.Lua_ShowLoginVideoComplete(uIType, arg);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Takes the instance and a number; the number is converted to int before reaching
	/// showOpenScreenAds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showOpenScreenAds(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			// The cast truncates toward zero, so a Lua value of 3.7 becomes 3 and -2.5 becomes -2;
			// values outside int range are not clamped here.
			int time = (int)LuaDLL.luaL_checknumber(L, 2);
			adsManager.showOpenScreenAds(time);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the boolean from checkAndroid; only the instance is accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int checkAndroid(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			bool flag = adsManager.checkAndroid();
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Takes the instance, a numeric id and a boolean, and returns one boolean from
	/// CanShowHitTopRewardedVideo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CanShowHitTopRewardedVideo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			// The id is truncated to int the same way as other numbers, so 12.9 from Lua becomes
			// 12.
			int guid = (int)LuaDLL.luaL_checknumber(L, 2);
			// The third argument must be a real boolean; luaL_checkboolean raises on other types.
			bool isChangePlayState = LuaDLL.luaL_checkboolean(L, 3);
			bool b = adsManager.CanShowHitTopRewardedVideo(guid, isChangePlayState);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Takes the instance and a numeric id, truncated to int, and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowHitTopRewardedVideo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			int guid = (int)LuaDLL.luaL_checknumber(L, 2);
			adsManager.ShowHitTopRewardedVideo(guid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards to RefreshPlayTt with no arguments and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshPlayTt(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			adsManager.RefreshPlayTt();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards to SetAdValues with no arguments and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAdValues(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			adsManager.SetAdValues();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the string from GetAdMessage with lua_pushstring as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAdMessage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			string s = adsManager.GetAdMessage();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the int from getRandom as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getRandom(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			int i = adsManager.getRandom();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Returns the boolean from canPlayInsertSence as a single Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int canPlayInsertSence(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AdsManager adsManager = (AdsManager)ToLua.CheckObject<AdsManager>(L, 1);
			bool flag = adsManager.canPlayInsertSence();
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Backs the __eq metamethod: both operands are read with ToObject, without CheckObject's type
	/// check, and compared after casting to UnityEngine.Object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses the == operator defined on UnityEngine.Object, not plain reference
			// equality on object.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Getter for the read-only name registered above; it pushes a fixed string literal and reads
	/// no field of AdsManager.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VEDIO_SUCCESS_TIME_KEY(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "VEDIO_SUCCESS_TIME_KEY");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Instance getter: reads isNewPlayer from the object at slot 1 and pushes it as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isNewPlayer(IntPtr L)
	{
		// Declared outside the try so the catch can pass whatever ToObject returned (or null if it
		// never ran) to toluaL_exception.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			bool isNewPlayer = adsManager.isNewPlayer;
			LuaDLL.lua_pushboolean(L, isNewPlayer);
			result = 1;
		}
		catch (Exception e)
		{
			// The object and a message naming the field are passed so the error can report
			// indexing a nil value when slot 1 held no AdsManager.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isNewPlayer on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance getter pushing touTiaoRatio as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_touTiaoRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			int touTiaoRatio = adsManager.touTiaoRatio;
			LuaDLL.lua_pushinteger(L, touTiaoRatio);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index touTiaoRatio on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance getter pushing playToutiaoThisTime as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_playToutiaoThisTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			bool playToutiaoThisTime = adsManager.playToutiaoThisTime;
			LuaDLL.lua_pushboolean(L, playToutiaoThisTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index playToutiaoThisTime on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Static getter: reads AdsManager.toutiaoRewardADPrepare directly and ignores slot 1, so it
	/// needs no instance and passes no object to the catch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_toutiaoRewardADPrepare(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, AdsManager.toutiaoRewardADPrepare);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static getter for iosOtherRewardADPrerare; like other static accessors it does not read slot
	/// 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iosOtherRewardADPrerare(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, AdsManager.iosOtherRewardADPrerare);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Instance getter for the lowercase havePlayVedio member, distinct from the HavePlayVedio
	/// accessor further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_havePlayVedio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			bool havePlayVedio = adsManager.havePlayVedio;
			LuaDLL.lua_pushboolean(L, havePlayVedio);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index havePlayVedio on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Static getter; insertScreenValidTime is a long, so it is pushed with tolua_pushint64 rather
	/// than lua_pushinteger, which is used for the int fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_insertScreenValidTime(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.tolua_pushint64(L, AdsManager.insertScreenValidTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static getter pushing the int insertScreenInterval.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_insertScreenInterval(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, AdsManager.insertScreenInterval);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static getter pushing the int insertScreenValidTimeNew.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_insertScreenValidTimeNew(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, AdsManager.insertScreenValidTimeNew);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static getter pushing the int insertScreenAdOverTimeNew.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_insertScreenAdOverTimeNew(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, AdsManager.insertScreenAdOverTimeNew);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static getter pushing the int insertScreenIntervalNew.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_insertScreenIntervalNew(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, AdsManager.insertScreenIntervalNew);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static getter pushing the int insertScreenAdOverTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_insertScreenAdOverTime(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, AdsManager.insertScreenAdOverTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Instance getter for the capitalised HavePlayVedio member, pushed as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HavePlayVedio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			bool havePlayVedio = adsManager.HavePlayVedio;
			LuaDLL.lua_pushboolean(L, havePlayVedio);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HavePlayVedio on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance getter for curVideoChannel; the ADChannel enum value is pushed with ToLua.Push so
	/// Lua receives it as an enum value, not a plain number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curVideoChannel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			AdsManager.ADChannel value = adsManager.curVideoChannel;
			ToLua.Push(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curVideoChannel on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance getter for curVideoChannelList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curVideoChannelList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			List<AdsManager.ADChannel> curVideoChannelList = adsManager.curVideoChannelList;
			// PushSealed pushes the List object as userdata.
			ToLua.PushSealed(L, curVideoChannelList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curVideoChannelList on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance getter for curInsertChannel, pushed as an ADChannel enum value the same way as
	/// curVideoChannel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curInsertChannel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			AdsManager.ADChannel value = adsManager.curInsertChannel;
			ToLua.Push(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curInsertChannel on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance getter pushing curVideoNum as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curVideoNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			int curVideoNum = adsManager.curVideoNum;
			LuaDLL.lua_pushinteger(L, curVideoNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curVideoNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance getter pushing curInsertNum as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curInsertNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			int curInsertNum = adsManager.curInsertNum;
			LuaDLL.lua_pushinteger(L, curInsertNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curInsertNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance getter pushing curInsertValidNum as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curInsertValidNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			int curInsertValidNum = adsManager.curInsertValidNum;
			LuaDLL.lua_pushinteger(L, curInsertValidNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curInsertValidNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter: slot 1 is the object being assigned to and slot 2 the new value; nothing is
	/// returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isNewPlayer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			// A non-boolean value raises through luaL_checkboolean, so Lua numbers such as 0 or 1
			// are not accepted in place of false or true.
			bool isNewPlayer = LuaDLL.luaL_checkboolean(L, 2);
			adsManager.isNewPlayer = isNewPlayer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isNewPlayer on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter for touTiaoRatio; the Lua number is truncated to int, so assigning 2.9
	/// stores 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_touTiaoRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			int touTiaoRatio = (int)LuaDLL.luaL_checknumber(L, 2);
			adsManager.touTiaoRatio = touTiaoRatio;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index touTiaoRatio on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter for playToutiaoThisTime; requires a boolean in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_playToutiaoThisTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			bool playToutiaoThisTime = LuaDLL.luaL_checkboolean(L, 2);
			adsManager.playToutiaoThisTime = playToutiaoThisTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index playToutiaoThisTime on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Static setter: only slot 2 is read, and the value is written to AdsManager's static field,
	/// shared across every use of the class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_toutiaoRewardADPrepare(IntPtr L)
	{
		int result;
		try
		{
			bool toutiaoRewardADPrepare = LuaDLL.luaL_checkboolean(L, 2);
			AdsManager.toutiaoRewardADPrepare = toutiaoRewardADPrepare;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static setter for iosOtherRewardADPrerare; only slot 2 is read and it must be a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iosOtherRewardADPrerare(IntPtr L)
	{
		int result;
		try
		{
			bool iosOtherRewardADPrerare = LuaDLL.luaL_checkboolean(L, 2);
			AdsManager.iosOtherRewardADPrerare = iosOtherRewardADPrerare;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Instance setter for the lowercase havePlayVedio member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_havePlayVedio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			bool havePlayVedio = LuaDLL.luaL_checkboolean(L, 2);
			adsManager.havePlayVedio = havePlayVedio;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index havePlayVedio on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Static setter for the long field; tolua_checkint64 reads slot 2 as a 64-bit integer,
	/// matching the int64 push in the getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_insertScreenValidTime(IntPtr L)
	{
		int result;
		try
		{
			long insertScreenValidTime = LuaDLL.tolua_checkint64(L, 2);
			AdsManager.insertScreenValidTime = insertScreenValidTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static setter; the number in slot 2 is truncated to int before being stored in
	/// insertScreenInterval.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_insertScreenInterval(IntPtr L)
	{
		int result;
		try
		{
			int insertScreenInterval = (int)LuaDLL.luaL_checknumber(L, 2);
			AdsManager.insertScreenInterval = insertScreenInterval;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static setter for insertScreenValidTimeNew with the same int truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_insertScreenValidTimeNew(IntPtr L)
	{
		int result;
		try
		{
			int insertScreenValidTimeNew = (int)LuaDLL.luaL_checknumber(L, 2);
			AdsManager.insertScreenValidTimeNew = insertScreenValidTimeNew;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static setter for insertScreenAdOverTimeNew with the same int truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_insertScreenAdOverTimeNew(IntPtr L)
	{
		int result;
		try
		{
			int insertScreenAdOverTimeNew = (int)LuaDLL.luaL_checknumber(L, 2);
			AdsManager.insertScreenAdOverTimeNew = insertScreenAdOverTimeNew;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static setter for insertScreenIntervalNew with the same int truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_insertScreenIntervalNew(IntPtr L)
	{
		int result;
		try
		{
			int insertScreenIntervalNew = (int)LuaDLL.luaL_checknumber(L, 2);
			AdsManager.insertScreenIntervalNew = insertScreenIntervalNew;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Static setter for insertScreenAdOverTime with the same int truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_insertScreenAdOverTime(IntPtr L)
	{
		int result;
		try
		{
			int insertScreenAdOverTime = (int)LuaDLL.luaL_checknumber(L, 2);
			AdsManager.insertScreenAdOverTime = insertScreenAdOverTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null, null);
		}
		return result;
	}

	/// <summary>
	/// Instance setter for the capitalised HavePlayVedio member; it does not write the lowercase
	/// havePlayVedio accessor's member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HavePlayVedio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			bool havePlayVedio = LuaDLL.luaL_checkboolean(L, 2);
			adsManager.HavePlayVedio = havePlayVedio;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HavePlayVedio on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter for curVideoChannel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curVideoChannel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			// CheckObject validates slot 2 as an ADChannel, then the boxed value is unboxed to int
			// and cast back to the enum.
			AdsManager.ADChannel curVideoChannel = (AdsManager.ADChannel)((int)ToLua.CheckObject(L, 2, typeof(AdsManager.ADChannel)));
			adsManager.curVideoChannel = curVideoChannel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curVideoChannel on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter for curVideoChannelList; slot 2 must be a List of ADChannel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curVideoChannelList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			// The list that CheckObject returns is assigned to the field as-is; a Lua value of
			// another type is rejected by CheckObject before assignment.
			List<AdsManager.ADChannel> curVideoChannelList = (List<AdsManager.ADChannel>)ToLua.CheckObject(L, 2, typeof(List<AdsManager.ADChannel>));
			adsManager.curVideoChannelList = curVideoChannelList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curVideoChannelList on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter for curInsertChannel, converting slot 2 to ADChannel the same way as
	/// curVideoChannel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curInsertChannel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			AdsManager.ADChannel curInsertChannel = (AdsManager.ADChannel)((int)ToLua.CheckObject(L, 2, typeof(AdsManager.ADChannel)));
			adsManager.curInsertChannel = curInsertChannel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curInsertChannel on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter for curVideoNum; the Lua number is truncated to int, so 4.5 is stored as 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curVideoNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			int curVideoNum = (int)LuaDLL.luaL_checknumber(L, 2);
			adsManager.curVideoNum = curVideoNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curVideoNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter for curInsertNum with the same int truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curInsertNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			int curInsertNum = (int)LuaDLL.luaL_checknumber(L, 2);
			adsManager.curInsertNum = curInsertNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curInsertNum on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Instance setter for curInsertValidNum with the same int truncation; errors name the field as
	/// in the other instance accessors.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curInsertValidNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdsManager adsManager = (AdsManager)obj;
			int curInsertValidNum = (int)LuaDLL.luaL_checknumber(L, 2);
			adsManager.curInsertValidNum = curInsertValidNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index curInsertValidNum on a nil value");
		}
		return result;
	}
}
