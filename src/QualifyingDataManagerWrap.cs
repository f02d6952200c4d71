/*
 * Exposes the QualifyingDataManager singleton to Lua through tolua. Register declares the class,
 * its methods, the __eq and __tostring metamethods and its properties, and points each Lua name at
 * one static callback below. Every callback follows the Lua C-function contract: it reads
 * arguments off the Lua stack, calls the matching manager member, pushes any result, and returns
 * how many values it pushed. C# exceptions are caught and passed to LuaDLL.toluaL_exception so
 * they surface as Lua errors instead of unwinding through native code.
 */
using System;
using LuaInterface;

public class QualifyingDataManagerWrap
{
	/// <summary>
	/// Every RegFunction and RegVar has to sit between BeginClass and EndClass; a name registered
	/// outside that bracket would not land on this class's table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// The second argument gives Singleton<QualifyingDataManager> as the base type on the Lua
		// side; the null third argument leaves the Lua name to come from the type.
		L.BeginClass(typeof(QualifyingDataManager), typeof(Singleton<QualifyingDataManager>), null);
		L.RegFunction("Reset", Reset);
		L.RegFunction("SaveData", SaveData);
		L.RegFunction("GetSaveData", GetSaveData);
		L.RegFunction("ParseQualifyingRankData", ParseQualifyingRankData);
		L.RegFunction("ParseQualifyingRewardData", ParseQualifyingRewardData);
		L.RegFunction("GetSpName", GetSpName);
		L.RegFunction("GetCurQualifyName", GetCurQualifyName);
		L.RegFunction("GetSegment", GetSegment);
		L.RegFunction("GetScoreRate", GetScoreRate);
		// __eq is Lua's equality metamethod, so == between two wrapped objects in Lua is routed to
		// op_Equality.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback, so both reads such as mgr.RoomId and
		// assignments such as mgr.RoomId = 5 go through them.
		L.RegVar("IsReceiveNet", get_IsReceiveNet, set_IsReceiveNet);
		L.RegVar("IsSeasonReward", get_IsSeasonReward, set_IsSeasonReward);
		L.RegVar("WinKilledNumber", get_WinKilledNumber, set_WinKilledNumber);
		L.RegVar("OpenTime", get_OpenTime, set_OpenTime);
		L.RegVar("RoomId", get_RoomId, set_RoomId);
		L.RegVar("StartMatchTime", get_StartMatchTime, set_StartMatchTime);
		L.RegVar("QualifyingUserCount", get_QualifyingUserCount, set_QualifyingUserCount);
		L.RegVar("CountDownTime", get_CountDownTime, set_CountDownTime);
		L.RegVar("CurClientStatus", get_CurClientStatus, set_CurClientStatus);
		L.RegVar("TeamId", get_TeamId, set_TeamId);
		// These two are registered with a null setter, so Lua gets a getter for them but no
		// callback for assigning them.
		L.RegVar("StaticRankData", get_StaticRankData, null);
		L.RegVar("StaticRewardInfo", get_StaticRewardInfo, null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets native Lua call this static method back when the build is compiled
	/// ahead of time, as under IL2CPP.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		try
		{
			// Exactly one argument, the manager itself, so Lua must use colon syntax
			// (mgr:Reset()); a dot call with no receiver fails this count check.
			ToLua.CheckArgsCount(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)ToLua.CheckObject<QualifyingDataManager>(L, 1);
			obj.Reset();
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveData(IntPtr L)
	{
		try
		{
			// Receiver at index 1 and the string payload at index 2; any other argument count
			// raises a Lua error.
			ToLua.CheckArgsCount(L, 2);
			QualifyingDataManager obj = (QualifyingDataManager)ToLua.CheckObject<QualifyingDataManager>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.SaveData(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSaveData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)ToLua.CheckObject<QualifyingDataManager>(L, 1);
			string o = obj.GetSaveData();
			// The returned string is the single result, which is why the method returns 1.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseQualifyingRankData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QualifyingDataManager obj = (QualifyingDataManager)ToLua.CheckObject<QualifyingDataManager>(L, 1);
			// The raw string goes straight to the manager; parsing happens there, and anything it
			// throws is turned into a Lua error by the catch below.
			string arg0 = ToLua.CheckString(L, 2);
			obj.ParseQualifyingRankData(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseQualifyingRewardData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QualifyingDataManager obj = (QualifyingDataManager)ToLua.CheckObject<QualifyingDataManager>(L, 1);
			// Same shape as ParseQualifyingRankData: receiver plus one string, nothing returned to
			// Lua.
			string arg0 = ToLua.CheckString(L, 2);
			obj.ParseQualifyingRewardData(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpName(IntPtr L)
	{
		try
		{
			// No receiver: GetSpName is static on the manager, so Lua calls it with dot syntax and
			// zero arguments; a colon call would pass one argument and fail this check.
			ToLua.CheckArgsCount(L, 0);
			string o = QualifyingDataManager.GetSpName();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurQualifyName(IntPtr L)
	{
		try
		{
			// Also static, so the same zero-argument dot-call rule applies.
			ToLua.CheckArgsCount(L, 0);
			string o = QualifyingDataManager.GetCurQualifyName();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSegment(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QualifyingDataManager obj = (QualifyingDataManager)ToLua.CheckObject<QualifyingDataManager>(L, 1);
			// luaL_checknumber yields a double and the cast drops the fraction, so a Lua value of
			// 2.9 reaches GetSegment as 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Qualifying.QualifyingRankData o = obj.GetSegment(arg0);
			// GetScoreRate reads this same Qualifying.QualifyingRankData type back with
			// StackTraits, so a value returned here can be passed straight into
			// mgr:GetScoreRate(...).
			ToLua.PushValue(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetScoreRate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QualifyingDataManager obj = (QualifyingDataManager)ToLua.CheckObject<QualifyingDataManager>(L, 1);
			// StackTraits<T>.Check converts the Lua value at index 2 to
			// Qualifying.QualifyingRankData and raises a Lua error when it does not match.
			Qualifying.QualifyingRankData arg0 = StackTraits<Qualifying.QualifyingRankData>.Check(L, 2);
			float o = obj.GetScoreRate(arg0);
			// The float result is widened to a Lua number.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Operands are fetched with ToObject, not type-checked, and cast to
			// UnityEngine.Object, so the result follows UnityEngine.Object's == operator; a value
			// of another type makes the cast throw and the catch reports it as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsReceiveNet(IntPtr L)
	{
		// o is declared outside the try so the catch can hand it to toluaL_exception together with
		// the "attempt to index" message; a nil receiver makes the property access throw, and that
		// message then describes the failure.
		object o = null;

		try
		{
			// ToObject does no type check; a receiver of the wrong type makes the cast on the next
			// line throw into the catch.
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			bool ret = obj.IsReceiveNet;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsReceiveNet on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSeasonReward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			bool ret = obj.IsSeasonReward;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsSeasonReward on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WinKilledNumber(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			int ret = obj.WinKilledNumber;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WinKilledNumber on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			long ret = obj.OpenTime;
			// OpenTime is a long, so it goes through tolua's int64 push instead of lua_pushnumber,
			// which would round large values through a double.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OpenTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoomId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			int ret = obj.RoomId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RoomId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartMatchTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			// StartMatchTime takes the same int64 path as OpenTime.
			long ret = obj.StartMatchTime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StartMatchTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QualifyingUserCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			int ret = obj.QualifyingUserCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index QualifyingUserCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CountDownTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			int ret = obj.CountDownTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CountDownTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurClientStatus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			Qualifying.QualifyingClientStatus ret = obj.CurClientStatus;
			// CurClientStatus is pushed with the generic ToLua.Push; set_CurClientStatus reads it
			// back with CheckObject against the same type.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurClientStatus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			string ret = obj.TeamId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TeamId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StaticRankData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			System.Collections.Generic.List<System.Collections.Generic.List<int>> ret = obj.StaticRankData;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StaticRankData on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StaticRewardInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			System.Collections.Generic.List<Qualifying.QualifyingRewardInfo> ret = obj.StaticRewardInfo;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StaticRewardInfo on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsReceiveNet(IntPtr L)
	{
		object o = null;

		try
		{
			// Setters get the receiver at index 1 and the new value at index 2; only the value is
			// checked, the receiver is just cast.
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			// Only a real Lua boolean passes this check; nil or a number raises a Lua error.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsReceiveNet = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsReceiveNet on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSeasonReward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsSeasonReward = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsSeasonReward on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WinKilledNumber(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			// The cast truncates, so assigning 10.5 from Lua stores 10.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.WinKilledNumber = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WinKilledNumber on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OpenTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			// tolua_checkint64 reads the value as a 64-bit integer, matching the int64 push in
			// get_OpenTime.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.OpenTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OpenTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RoomId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RoomId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RoomId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StartMatchTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			// Same int64 path as set_OpenTime.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.StartMatchTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StartMatchTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_QualifyingUserCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.QualifyingUserCount = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index QualifyingUserCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CountDownTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CountDownTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CountDownTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurClientStatus(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			// The value must be of type Qualifying.QualifyingClientStatus; CheckObject rejects
			// anything else before the cast.
			Qualifying.QualifyingClientStatus arg0 = (Qualifying.QualifyingClientStatus)ToLua.CheckObject(L, 2, typeof(Qualifying.QualifyingClientStatus));
			obj.CurClientStatus = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurClientStatus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TeamId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QualifyingDataManager obj = (QualifyingDataManager)o;
			// TeamId is read as a string from index 2.
			string arg0 = ToLua.CheckString(L, 2);
			obj.TeamId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TeamId on a nil value");
		}
	}

	/// <summary>
	/// Holds no state; Register and every callback are static.
	/// </summary>
	public QualifyingDataManagerWrap()
	{
	}

}
