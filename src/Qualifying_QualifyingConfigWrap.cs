/*
 * Publishes the static Qualifying.QualifyingConfig to Lua as a library table named
 * QualifyingConfig rather than as a class. Register adds four lookup functions that each take one
 * Qualifying.Segment, two numeric constants, and three read-write static fields; every callback
 * pushes its result onto the Lua stack and reports exceptions through toluaL_exception.
 */
using System;
using LuaInterface;

public class Qualifying_QualifyingConfigWrap
{
	public static void Register(LuaState L)
	{
		// All registrations must sit between BeginStaticLibs and EndStaticLibs to reach the
		// QualifyingConfig table.
		L.BeginStaticLibs("QualifyingConfig");
		L.RegFunction("GetSegmentIconName", GetSegmentIconName);
		L.RegFunction("GetSorceProgressBarColor", GetSorceProgressBarColor);
		L.RegFunction("GetSegmentTid", GetSegmentTid);
		L.RegFunction("getSegmentChinese", getSegmentChinese);
		// These numbers are written into the table as literals here, not read from
		// Qualifying.QualifyingConfig, so a change on the C# side needs a matching edit here.
		L.RegConstant("QualifyingSettleIntervals", 1.0);
		L.RegConstant("QualifyingPollingTimes", 3.0);
		// Unlike the constants, each read and write calls a callback that touches the static field
		// directly, so Lua sees the current C# value.
		L.RegVar("TeamNumber", get_TeamNumber, set_TeamNumber);
		L.RegVar("ShowCloseButtonCountDown", get_ShowCloseButtonCountDown, set_ShowCloseButtonCountDown);
		L.RegVar("IsOpen", get_IsOpen, set_IsOpen);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSegmentIconName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// One argument and no receiver, so Lua calls these with dot syntax; CheckObject
			// rejects a value that is not a Qualifying.Segment.
			Qualifying.Segment arg0 = (Qualifying.Segment)ToLua.CheckObject(L, 1, typeof(Qualifying.Segment));
			string o = Qualifying.QualifyingConfig.GetSegmentIconName(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSorceProgressBarColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Qualifying.Segment arg0 = (Qualifying.Segment)ToLua.CheckObject(L, 1, typeof(Qualifying.Segment));
			UnityEngine.Color o = Qualifying.QualifyingConfig.GetSorceProgressBarColor(arg0);
			// The UnityEngine.Color result is pushed with ToLua.Push.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSegmentTid(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Qualifying.Segment arg0 = (Qualifying.Segment)ToLua.CheckObject(L, 1, typeof(Qualifying.Segment));
			string o = Qualifying.QualifyingConfig.GetSegmentTid(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getSegmentChinese(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Qualifying.Segment arg0 = (Qualifying.Segment)ToLua.CheckObject(L, 1, typeof(Qualifying.Segment));
			string o = Qualifying.QualifyingConfig.getSegmentChinese(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamNumber(IntPtr L)
	{
		try
		{
			// Getters read no arguments and push the static field's current value.
			LuaDLL.lua_pushinteger(L, Qualifying.QualifyingConfig.TeamNumber);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowCloseButtonCountDown(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushinteger(L, Qualifying.QualifyingConfig.ShowCloseButtonCountDown);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsOpen(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, Qualifying.QualifyingConfig.IsOpen);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TeamNumber(IntPtr L)
	{
		try
		{
			// The new value sits at stack index 2; the cast drops any fraction, so 5.8 becomes 5.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Qualifying.QualifyingConfig.TeamNumber = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowCloseButtonCountDown(IntPtr L)
	{
		try
		{
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Qualifying.QualifyingConfig.ShowCloseButtonCountDown = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsOpen(IntPtr L)
	{
		try
		{
			// Only a real Lua boolean is accepted; anything else raises a Lua error.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			Qualifying.QualifyingConfig.IsOpen = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
