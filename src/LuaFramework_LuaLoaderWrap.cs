/*
 * Exposes LuaFramework.LuaLoader to Lua through the tolua binding. Register builds the class
 * table, and each private callback reads its arguments off the Lua stack, calls the matching C#
 * member and returns how many values it pushed. Each callback catches C# exceptions and hands them
 * to toluaL_exception, which reports them to Lua as errors.
 */
using System;
using LuaInterface;

public class LuaFramework_LuaLoaderWrap
{
	public static void Register(LuaState L)
	{
		// LuaFileUtils is the base type, so members not registered here are looked up through the
		// base class binding. Every RegFunction call has to sit between BeginClass and EndClass.
		L.BeginClass(typeof(LuaFramework.LuaLoader), typeof(LuaFileUtils), null);
		L.RegFunction("AddBundle", new LuaCSFunction(LuaFramework_LuaLoaderWrap.AddBundle));
		L.RegFunction("ReadFile", new LuaCSFunction(LuaFramework_LuaLoaderWrap.ReadFile));
		L.RegFunction("New", new LuaCSFunction(LuaFramework_LuaLoaderWrap._CreateLuaFramework_LuaLoader));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLuaFramework_LuaLoader(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only a call with no arguments builds a loader. LuaLoader.New(x) with any argument at
			// all ends in a Lua error rather than ignoring the extras.
			if (num == 0)
			{
				LuaFramework.LuaLoader luaLoader = new LuaFramework.LuaLoader();
				ToLua.PushObject(L, luaLoader);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.LuaLoader.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddBundle(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are required: the loader itself (slot 1, as a colon call passes it) and
			// the name string.
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaLoader luaLoader = (LuaFramework.LuaLoader)ToLua.CheckObject<LuaFramework.LuaLoader>(L, 1);
			string functName = ToLua.CheckString(L, 2);
			luaLoader.AddBundle(functName);
			result = 0;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReadFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaLoader luaLoader = (LuaFramework.LuaLoader)ToLua.CheckObject<LuaFramework.LuaLoader>(L, 1);
			string functName = ToLua.CheckString(L, 2);
			byte[] array = luaLoader.ReadFile(functName);
			// The whole byte array goes to Lua as one value, which is why the callback reports one
			// result.
			ToLua.Push(L, (Array)array);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}
}
