/*
 * Exposes the ELanguageType enum to Lua. Register opens an enum table, binds each member name to a
 * getter that pushes that value, adds an IntToEnum converter and closes the table. It then
 * installs type-check and push hooks so that generic marshalling code can handle the enum.
 * Register must run on a live state before scripts use these names.
 */
using System;
using LuaInterface;

public class ELanguageTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(ELanguageType));
		// A null setter leaves each member read-only from Lua.
		L.RegVar("eCN", get_eCN, null);
		L.RegVar("eEN", get_eEN, null);
		L.RegVar("eBaXi", get_eBaXi, null);
		L.RegVar("eES", get_eES, null);
		L.RegVar("eRU", get_eRU, null);
		L.RegVar("eCN_TR", get_eCN_TR, null);
		L.RegVar("eJP", get_eJP, null);
		L.RegVar("eKR", get_eKR, null);
		L.RegVar("eEND", get_eEND, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These hooks are static generic fields, so they apply process-wide rather than to this
		// one state.
		TypeTraits<ELanguageType>.Check = CheckType;
		StackTraits<ELanguageType>.Push = Push;
	}

	static void Push(IntPtr L, ELanguageType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(ELanguageType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eCN(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eCN);
		// Returning 1 tells Lua that one value was pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eEN(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eBaXi(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eBaXi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eES(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eES);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eRU(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eRU);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eCN_TR(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eCN_TR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eJP(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eJP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eKR(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eKR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eEND(IntPtr L)
	{
		ToLua.Push(L, ELanguageType.eEND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Argument 1 is truncated toward zero, so 2.7 becomes 2, and a non-numeric argument reads
		// as 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The cast does no range check, so an integer outside the declared members still yields an
		// ELanguageType value.
		ELanguageType o = (ELanguageType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
