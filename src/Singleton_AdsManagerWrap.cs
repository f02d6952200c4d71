/*
 * Exposes the Singleton<AdsManager> base type to Lua under the plain name Singleton_AdsManager,
 * with MonoBehaviour as its Lua base. Register binds OnDestroy, Unity-object equality for ==, the
 * generic tostring handler and a read-only Instance property. Each callback converts its Lua
 * arguments, calls the C# member and turns exceptions into Lua errors.
 */
using System;
using UnityEngine;

public class Singleton_AdsManagerWrap {
	public Singleton_AdsManagerWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<AdsManager>), typeof(UnityEngine.MonoBehaviour), "Singleton_AdsManager");
		L.RegFunction("OnDestroy", OnDestroy);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		try
		{
			// Exactly one argument, the singleton component itself, is accepted; call it with a
			// colon from Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<AdsManager> obj = (Singleton<AdsManager>)LuaInterface.ToLua.CheckObject<Singleton<AdsManager>>(L, 1);
			obj.OnDestroy();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// UnityEngine.Object's == operator is used, so a destroyed component compares equal to
			// nil from Lua.
			bool o = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// Instance is read on every access, so Lua always sees the singleton's current value.
			LuaInterface.ToLua.Push(L, Singleton<AdsManager>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
