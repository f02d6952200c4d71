/*
 * Exposes the plain C# class GzAdEventSta to Lua through tolua. Register installs the class table,
 * and each callback unpacks and checks its Lua stack arguments, calls the matching member and
 * pushes any result. Lua gets an instance either by creating one with New or by fetching one
 * through Instance, then calls the ad-event methods, several of which take a string. The fields
 * adFrontUI and adFrontStackTrace can be read and written from Lua as properties. Every callback
 * turns C# exceptions into Lua errors and returns how many values it pushed.
 */
using System;
using UnityEngine;

public class GzAdEventStaWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registers System.Object as the base type, and no __eq handler is installed for this
		// class.
		L.BeginClass(typeof(GzAdEventSta), typeof(System.Object), null);
		L.RegFunction("Instance", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.Instance));
		L.RegFunction("clearFail", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.clearFail));
		L.RegFunction("setIsFail", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.setIsFail));
		L.RegFunction("isFail", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.isFail));
		L.RegFunction("setClickAdVideo", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.setClickAdVideo));
		L.RegFunction("SetAdVideoComplete", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.SetAdVideoComplete));
		L.RegFunction("setShowADOfUI", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.setShowADOfUI));
		L.RegFunction("checkAdVideoComplete", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.checkAdVideoComplete));
		// New is the Lua-side constructor name and maps to _CreateGzAdEventSta.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(GzAdEventStaWrap._CreateGzAdEventSta));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("adFrontUI", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.get_adFrontUI), new LuaInterface.LuaCSFunction(GzAdEventStaWrap.set_adFrontUI));
		L.RegVar("adFrontStackTrace", new LuaInterface.LuaCSFunction(GzAdEventStaWrap.get_adFrontStackTrace), new LuaInterface.LuaCSFunction(GzAdEventStaWrap.set_adFrontStackTrace));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateGzAdEventSta(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of arguments on the stack, and only a call with none
			// builds an object. For example, GzAdEventSta.New() has 0 arguments and succeeds,
			// while GzAdEventSta:New() passes the class table as argument 1, so the count is 1 and
			// the call fails.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				GzAdEventSta o = new GzAdEventSta();
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Any nonzero argument count ends here, with a Lua error that names the
				// constructor.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GzAdEventSta.New");
			}
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Instance(IntPtr L)
	{
		int result;
		try
		{
			// Instance takes no arguments, so it must be called with a dot; a colon call would
			// pass the class table and fail the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GzAdEventSta o = GzAdEventSta.Instance();
			LuaInterface.ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int clearFail(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error unless argument 1 is a GzAdEventSta, and the catch
			// converts any exception thrown inside clearFail.
			GzAdEventSta gzAdEventSta = (GzAdEventSta)LuaInterface.ToLua.CheckObject<GzAdEventSta>(L, 1);
			gzAdEventSta.clearFail();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setIsFail(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)LuaInterface.ToLua.CheckObject<GzAdEventSta>(L, 1);
			// Argument 2 must be a string. It goes straight to setIsFail, and the boolean result
			// is handed back to Lua as the single return value.
			string trace = LuaInterface.ToLua.CheckString(L, 2);
			bool b = gzAdEventSta.setIsFail(trace);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int isFail(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)LuaInterface.ToLua.CheckObject<GzAdEventSta>(L, 1);
			bool b = gzAdEventSta.isFail();
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setClickAdVideo(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)LuaInterface.ToLua.CheckObject<GzAdEventSta>(L, 1);
			string stackTrace = LuaInterface.ToLua.CheckString(L, 2);
			// Same shape as setIsFail: one string goes in and one boolean comes out.
			bool b = gzAdEventSta.setClickAdVideo(stackTrace);
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAdVideoComplete(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)LuaInterface.ToLua.CheckObject<GzAdEventSta>(L, 1);
			string trace = LuaInterface.ToLua.CheckString(L, 2);
			// Unlike setIsFail and setClickAdVideo, this method returns nothing, so the callback
			// pushes no value and returns 0.
			gzAdEventSta.SetAdVideoComplete(trace);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setShowADOfUI(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)LuaInterface.ToLua.CheckObject<GzAdEventSta>(L, 1);
			gzAdEventSta.setShowADOfUI();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int checkAdVideoComplete(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)LuaInterface.ToLua.CheckObject<GzAdEventSta>(L, 1);
			gzAdEventSta.checkAdVideoComplete();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_adFrontUI(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// These getters and setters read self with ToObject, so a nil receiver becomes a null
			// reference, and the exception is reported with the nil-index message. obj is declared
			// before the try so the catch can reach it.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)obj;
			UIClass adFrontUI = gzAdEventSta.adFrontUI;
			// The UIClass reference is pushed to Lua as a wrapped object.
			LuaInterface.ToLua.PushObject(L, adFrontUI);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index adFrontUI on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_adFrontStackTrace(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)obj;
			string adFrontStackTrace = gzAdEventSta.adFrontStackTrace;
			// The field's text is pushed as a Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, adFrontStackTrace);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index adFrontStackTrace on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_adFrontUI(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)obj;
			// The assigned value must be a UIClass; CheckObject raises a Lua error for other
			// types.
			UIClass adFrontUI = (UIClass)LuaInterface.ToLua.CheckObject<UIClass>(L, 2);
			gzAdEventSta.adFrontUI = adFrontUI;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index adFrontUI on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_adFrontStackTrace(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GzAdEventSta gzAdEventSta = (GzAdEventSta)obj;
			// CheckString requires a string value for the new trace.
			string adFrontStackTrace = LuaInterface.ToLua.CheckString(L, 2);
			gzAdEventSta.adFrontStackTrace = adFrontStackTrace;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index adFrontStackTrace on a nil value");
		}
		return result;
	}
}
