/*
 * Exposes the GetRewardEffect MonoBehaviour component to Lua scripts through the tolua binding
 * layer. Register must run once against a LuaState to install the class table. After that, each
 * private static callback reads its arguments from the Lua stack, checks their count and types,
 * calls the matching instance member and pushes any result back. Every callback catches C#
 * exceptions and turns them into Lua errors through toluaL_exception, so a failure shows up in the
 * calling Lua script. Each callback returns the number of values it left on the Lua stack for its
 * caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetRewardEffectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass must bracket every RegFunction and RegVar call. Naming
		// MonoBehaviour as the base type links this class table to its parent's bindings.
		L.BeginClass(typeof(GetRewardEffect), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("ShowGetRewardEffect", new LuaInterface.LuaCSFunction(GetRewardEffectWrap.ShowGetRewardEffect));
		L.RegFunction("RefreshRewardPanel", new LuaInterface.LuaCSFunction(GetRewardEffectWrap.RefreshRewardPanel));
		L.RegFunction("ShowCloseBtn", new LuaInterface.LuaCSFunction(GetRewardEffectWrap.ShowCloseBtn));
		L.RegFunction("CloseEffect", new LuaInterface.LuaCSFunction(GetRewardEffectWrap.CloseEffect));
		L.RegFunction("RestartEffectGo", new LuaInterface.LuaCSFunction(GetRewardEffectWrap.RestartEffectGo));
		// Lua's __eq metamethod goes to op_Equality, so == in Lua uses Unity's object comparison
		// instead of plain userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(GetRewardEffectWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Exposes the bool field test as a Lua property: reading it runs get_test, and assigning
		// it runs set_test.
		L.RegVar("test", new LuaInterface.LuaCSFunction(GetRewardEffectWrap.get_test), new LuaInterface.LuaCSFunction(GetRewardEffectWrap.set_test));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback, which AOT builds need so the Lua
	/// runtime can call it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowGetRewardEffect(IntPtr L)
	{
		int result;
		try
		{
			// Argument 1 is the component itself (self in a colon call) and argument 2 is the
			// string, so any other count raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GetRewardEffect getRewardEffect = (GetRewardEffect)LuaInterface.ToLua.CheckObject<GetRewardEffect>(L, 1);
			string name = LuaInterface.ToLua.CheckString(L, 2);
			getRewardEffect.ShowGetRewardEffect(name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RefreshRewardPanel(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GetRewardEffect getRewardEffect = (GetRewardEffect)LuaInterface.ToLua.CheckObject<GetRewardEffect>(L, 1);
			// CheckObject rejects either argument if it is not a List<PropVarDataItem>.
			List<PropVarDataItem> items = (List<PropVarDataItem>)LuaInterface.ToLua.CheckObject(L, 2, typeof(List<PropVarDataItem>));
			List<PropVarDataItem> items2 = (List<PropVarDataItem>)LuaInterface.ToLua.CheckObject(L, 3, typeof(List<PropVarDataItem>));
			getRewardEffect.RefreshRewardPanel(items, items2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowCloseBtn(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GetRewardEffect getRewardEffect = (GetRewardEffect)LuaInterface.ToLua.CheckObject<GetRewardEffect>(L, 1);
			getRewardEffect.ShowCloseBtn();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseEffect(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GetRewardEffect getRewardEffect = (GetRewardEffect)LuaInterface.ToLua.CheckObject<GetRewardEffect>(L, 1);
			GameObject go = (GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(GameObject));
			getRewardEffect.CloseEffect(go);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RestartEffectGo(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GetRewardEffect getRewardEffect = (GetRewardEffect)LuaInterface.ToLua.CheckObject<GetRewardEffect>(L, 1);
			getRewardEffect.RestartEffectGo();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a Unity object fails the cast
			// and is handled in the catch. Unity's == also treats a destroyed object as equal to
			// null.
			UnityEngine.Object left = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool b = left == right;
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
	private static int get_test(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Uses ToObject rather than CheckObject, so a nil self reaches the field access as
			// null and throws. obj is declared outside the try so the catch can pass it along with
			// the nil-index message.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GetRewardEffect getRewardEffect = (GetRewardEffect)obj;
			bool b = getRewardEffect.test;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index test on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_test(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GetRewardEffect getRewardEffect = (GetRewardEffect)obj;
			// luaL_checkboolean raises a Lua error if the assigned value is not a boolean.
			bool test = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			getRewardEffect.test = test;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index test on a nil value");
		}
		return result;
	}
}
