/*
 * Binds LuaFramework.LuaManager for Lua. Register names twelve methods, the __eq and __tostring
 * metamethods, and two properties: the static instance and the per-object loadBundleOver flag.
 * Each method callback expects the manager in stack slot 1, as a colon call passes it, forwards to
 * the C# member and returns the count of values it pushed, 0 or 1. Every callback except
 * CallFunction first checks the exact argument count. Properties are getter/setter callback pairs
 * handed to RegVar, and every callback turns a caught exception into a Lua error.
 */
using System;
using LuaInterface;
using LuaFramework;
using UnityEngine;

public class LuaFramework_LuaManagerWrap
{
	public static void Register(LuaState L)
	{
		// Manager is given as the base type, so members not listed here are looked up through that
		// base class binding.
		L.BeginClass(typeof(LuaFramework.LuaManager), typeof(Manager), null);
		L.RegFunction("GetLuaState", new LuaCSFunction(LuaFramework_LuaManagerWrap.GetLuaState));
		L.RegFunction("InitStart", new LuaCSFunction(LuaFramework_LuaManagerWrap.InitStart));
		L.RegFunction("InitStartOfSynicStart", new LuaCSFunction(LuaFramework_LuaManagerWrap.InitStartOfSynicStart));
		L.RegFunction("InitStartOfSynicMid", new LuaCSFunction(LuaFramework_LuaManagerWrap.InitStartOfSynicMid));
		L.RegFunction("InitStartOfSynicEnd", new LuaCSFunction(LuaFramework_LuaManagerWrap.InitStartOfSynicEnd));
		L.RegFunction("CallMainDispose", new LuaCSFunction(LuaFramework_LuaManagerWrap.CallMainDispose));
		L.RegFunction("InitBundlePackage", new LuaCSFunction(LuaFramework_LuaManagerWrap.InitBundlePackage));
		L.RegFunction("GetLuaLoader", new LuaCSFunction(LuaFramework_LuaManagerWrap.GetLuaLoader));
		L.RegFunction("DoFile", new LuaCSFunction(LuaFramework_LuaManagerWrap.DoFile));
		L.RegFunction("CallFunction", new LuaCSFunction(LuaFramework_LuaManagerWrap.CallFunction));
		L.RegFunction("LuaGC", new LuaCSFunction(LuaFramework_LuaManagerWrap.LuaGC));
		L.RegFunction("Close", new LuaCSFunction(LuaFramework_LuaManagerWrap.Close));
		L.RegFunction("__eq", new LuaCSFunction(LuaFramework_LuaManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// instance is static: its getter ignores the stack, so Lua reads LuaManager.instance
		// without needing an object.
		L.RegVar("instance", new LuaCSFunction(LuaFramework_LuaManagerWrap.get_instance), new LuaCSFunction(LuaFramework_LuaManagerWrap.set_instance));
		L.RegVar("loadBundleOver", new LuaCSFunction(LuaFramework_LuaManagerWrap.get_loadBundleOver), new LuaCSFunction(LuaFramework_LuaManagerWrap.set_loadBundleOver));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLuaState(IntPtr L)
	{
	int result;
	try
	{
		// A count of 1 means only self may be passed. mgr:GetLuaState(x) is an error rather than
		// the extra value being ignored.
		ToLua.CheckArgsCount(L, 1);
		LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
		LuaState luaState = luaManager.GetLuaState();
		// PushObject wraps the returned LuaState as userdata, so Lua can pass it back into other
		// bound calls.
		ToLua.PushObject(L, luaState);
		result = 1;
	}
	catch (Exception exception)
	{
		result = LuaDLL.toluaL_exception(L, exception, null);
	}
	return result;
}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitStart(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
			luaManager.InitStart();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitStartOfSynicStart(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
			luaManager.InitStartOfSynicStart();
			// Nothing is pushed, so the call yields no values in Lua.
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitStartOfSynicMid(IntPtr L)
	{
	int result;
	try
	{
		ToLua.CheckArgsCount(L, 1);
		LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
		luaManager.InitStartOfSynicMid();
		result = 0;
	}
	catch (Exception exception)
	{
		result = LuaDLL.toluaL_exception(L, exception, null);
	}
	return result;
}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitStartOfSynicEnd(IntPtr L)
	{
	int result;
	try
	{
		ToLua.CheckArgsCount(L, 1);
		LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
		luaManager.InitStartOfSynicEnd();
		result = 0;
	}
	catch (Exception exception)
	{
		result = LuaDLL.toluaL_exception(L, exception, null);
	}
	return result;
}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CallMainDispose(IntPtr L)
	{
	int result;
	try
	{
		ToLua.CheckArgsCount(L, 1);
		LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
		luaManager.CallMainDispose();
		result = 0;
	}
	catch (Exception exception)
	{
		result = LuaDLL.toluaL_exception(L, exception, null);
	}
	return result;
}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitBundlePackage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
			// Like the other parameterless calls here, this is reached from Lua as
			// mgr:InitBundlePackage() and returns nothing to the caller.
			luaManager.InitBundlePackage();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLuaLoader(IntPtr L)
	{
	int result;
	try
	{
		ToLua.CheckArgsCount(L, 1);
		LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
		LuaFramework.LuaLoader luaLoader = luaManager.GetLuaLoader();
		ToLua.PushObject(L, luaLoader);
		result = 1;
	}
	catch (Exception exception)
	{
		result = LuaDLL.toluaL_exception(L, exception, null);
	}
	return result;
}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoFile(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two slots: self and the file name. Any extra argument raises a Lua error.
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
			string luaFileName = ToLua.CheckString(L, 2);
			luaManager.DoFile(luaFileName);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CallFunction(IntPtr L)
	{
	int result;
	try
	{
		// There is no fixed count because the call is variadic. Everything after the name is
		// forwarded. For example, mgr:CallFunction("f", 1, 2) gives a top of 4, so ToParamsObject
		// reads 4 - 2 = 2 values starting at slot 3. With only self and the name, the count is 0.
		int num = LuaDLL.lua_gettop(L);
		LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
		string functName = ToLua.CheckString(L, 2);
		object[] args = ToLua.ToParamsObject(L, 3, num - 2);
		object[] array = luaManager.CallFunction(functName, args);
		// The returned object array is pushed as a single Lua value rather than spread into
		// separate return values, hence one result.
		ToLua.Push(L, (Array)array);
		result = 1;
	}
	catch (Exception exception)
	{
		result = LuaDLL.toluaL_exception(L, exception, null);
	}
	return result;
}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LuaGC(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
			luaManager.LuaGC();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 1);
			luaManager.Close();
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of a typed check, so any value is accepted here. A value
			// that is not a UnityEngine.Object fails the cast and becomes a Lua error. The
			// comparison uses Unity's overloaded == rather than plain reference equality.
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object3 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool flag = object2 == object3;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_instance(IntPtr L)
	{
		int result;
		try
		{
			// The cast selects the UnityEngine.Object overload of Push.
			ToLua.Push(L, (UnityEngine.Object)LuaFramework.LuaManager.instance);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_loadBundleOver(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it to toluaL_exception along with
		// the nil-index message.
		object obj = null;
		int result;
		try
		{
			// If slot 1 is nil, the cast yields null and reading the field throws, which lands in
			// the catch with that message.
			obj = ToLua.ToObject(L, 1);
			LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)obj;
			bool loadBundleOver = luaManager.loadBundleOver;
			LuaDLL.lua_pushboolean(L, loadBundleOver);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, obj, "attempt to index loadBundleOver on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_instance(IntPtr L)
	{
		int result;
		try
		{
			// The new value is read from slot 2, and CheckObject requires it to be a LuaManager.
			// The assignment replaces the static instance that get_instance returns.
			LuaFramework.LuaManager instance = (LuaFramework.LuaManager)ToLua.CheckObject<LuaFramework.LuaManager>(L, 2);
			LuaFramework.LuaManager.instance = instance;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loadBundleOver(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The target object comes from slot 1 and the new value from slot 2, the order in
			// which a field assignment reaches the setter.
			obj = ToLua.ToObject(L, 1);
			LuaFramework.LuaManager luaManager = (LuaFramework.LuaManager)obj;
			// luaL_checkboolean raises a Lua error when slot 2 is not a boolean, so numbers or
			// strings are not converted into the flag.
			bool loadBundleOver = LuaDLL.luaL_checkboolean(L, 2);
			luaManager.loadBundleOver = loadBundleOver;
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, obj, "attempt to index loadBundleOver on a nil value");
		}
		return result;
	}
}
