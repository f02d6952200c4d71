/*
 * Exposes the Singleton<AvoidAdActivity> base type to Lua as Singleton_AvoidAdActivity, deriving
 * from MonoBehaviour on the Lua side. Register binds OnDestroy, == through Unity's object
 * equality, the generic tostring handler and a read-only Instance property. Each callback reads
 * its arguments from the Lua stack, calls the C# member and converts exceptions into Lua errors.
 */
using System;
using UnityEngine;

public class Singleton_AvoidAdActivityWrap {
	public Singleton_AvoidAdActivityWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<AvoidAdActivity>), typeof(UnityEngine.MonoBehaviour), "Singleton_AvoidAdActivity");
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
			// Only the receiver is expected; any extra or missing argument raises a Lua error
			// before OnDestroy runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<AvoidAdActivity> obj = (Singleton<AvoidAdActivity>)LuaInterface.ToLua.CheckObject<Singleton<AvoidAdActivity>>(L, 1);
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
			// Neither operand is type-checked; both are cast to UnityEngine.Object so Unity's
			// equality rules, including destroyed-object checks, decide the result.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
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
			// The singleton is fetched fresh on each read; nothing is cached on the Lua side by
			// this property.
			LuaInterface.ToLua.Push(L, Singleton<AvoidAdActivity>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
