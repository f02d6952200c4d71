/*
 * Exposes the PropVarDataManger singleton to Lua through ToLua, with Singleton<PropVarDataManger>
 * as its registered base class. Every method callback expects the manager at stack slot 1, so Lua
 * calls use colon syntax and the argument counts include it. Each callback checks the remaining
 * arguments, forwards them to the C# method and pushes any result. Lists cross as
 * List<PropVarDataItem> through PushSealed, and exceptions become Lua errors via toluaL_exception.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class PropVarDataMangerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PropVarDataManger), typeof(Singleton<PropVarDataManger>), null);
		L.RegFunction("GetAllPropDataItems", new LuaCSFunction(GetAllPropDataItems));
		L.RegFunction("PutPropItemData", new LuaCSFunction(PutPropItemData));
		L.RegFunction("GetPropVarDataItemOfPropId", new LuaCSFunction(GetPropVarDataItemOfPropId));
		L.RegFunction("GetPropVarCountOfPropId", new LuaCSFunction(GetPropVarCountOfPropId));
		L.RegFunction("HasHavePropItem", new LuaCSFunction(HasHavePropItem));
		L.RegFunction("RefreshAllPropStr", new LuaCSFunction(RefreshAllPropStr));
		L.RegFunction("RefreshCoinAndDiamondAndEgg", new LuaCSFunction(RefreshCoinAndDiamondAndEgg));
		L.RegFunction("InitDataFromHttp40", new LuaCSFunction(InitDataFromHttp40));
		L.RegFunction("GetPropItemsFromPropStr", new LuaCSFunction(GetPropItemsFromPropStr));
		L.RegFunction("GetPetsPieces", new LuaCSFunction(GetPetsPieces));
		L.RegFunction("HandleReceiveReward", new LuaCSFunction(HandleReceiveReward));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// allPropLst is exposed as a property, so Lua can read or replace the list reference
		// directly without going through RefreshAllPropStr.
		L.RegVar("allPropLst", new LuaCSFunction(get_allPropLst), new LuaCSFunction(set_allPropLst));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllPropDataItems(IntPtr L)
	{
		try
		{
			// A count of 1 means the manager alone.
			ToLua.CheckArgsCount(L, 1);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			List<PropVarDataItem> result = obj.GetAllPropDataItems();
			ToLua.PushSealed<List<PropVarDataItem>>(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PutPropItemData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			// The item is appended as given. An item made with PropVarDataItem.New has propId and
			// propNum at 0 unless they are set first.
			PropVarDataItem item = (PropVarDataItem)ToLua.CheckObject<PropVarDataItem>(L, 2);
			obj.PutPropItemData(item);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPropVarDataItemOfPropId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			// The Lua number is truncated to int, so 7.9 looks up id 7.
			int propId = (int)LuaDLL.luaL_checknumber(L, 2);
			PropVarDataItem result = obj.GetPropVarDataItemOfPropId(propId);
			// An unknown id yields null, which reaches Lua as nil.
			ToLua.PushObject(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPropVarCountOfPropId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			int propId = (int)LuaDLL.luaL_checknumber(L, 2);
			int result = obj.GetPropVarCountOfPropId(propId);
			// Unheld ids push 0, not nil.
			LuaDLL.lua_pushinteger(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasHavePropItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			PropVarDataItem item = (PropVarDataItem)ToLua.CheckObject<PropVarDataItem>(L, 2);
			// Pushes false both for an unheld id and for a held count below item.propNum.
			bool result = obj.HasHavePropItem(item);
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshAllPropStr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			string propStr = ToLua.CheckString(L, 2);
			// Replaces the whole held list with the parsed string.
			obj.RefreshAllPropStr(propStr);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshCoinAndDiamondAndEgg(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			string propStr = ToLua.CheckString(L, 2);
			// Only lowers held counts, and nothing is returned to Lua.
			obj.RefreshCoinAndDiamondAndEgg(propStr);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitDataFromHttp40(IntPtr L)
	{
		try
		{
			// Besides returning a list, the C# call drives the package panel and letter UI before
			// it returns.
			ToLua.CheckArgsCount(L, 2);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			string propStr = ToLua.CheckString(L, 2);
			// The returned list holds only the shown props, and the held list is not changed by
			// this call.
			List<PropVarDataItem> result = obj.InitDataFromHttp40(propStr);
			ToLua.PushSealed<List<PropVarDataItem>>(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPropItemsFromPropStr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			string propStr = ToLua.CheckString(L, 2);
			// Only parses the string; the manager's state is untouched.
			List<PropVarDataItem> result = obj.GetPropItemsFromPropStr(propStr);
			ToLua.PushSealed<List<PropVarDataItem>>(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPetsPieces(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			// Gives an empty string when no held prop is a piece.
			string result = obj.GetPetsPieces();
			LuaDLL.lua_pushstring(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HandleReceiveReward(IntPtr L)
	{
		try
		{
			// Three slots: the manager, the prop string, and the type string that is compared
			// against the enum name.
			ToLua.CheckArgsCount(L, 3);
			PropVarDataManger obj = (PropVarDataManger)ToLua.CheckObject<PropVarDataManger>(L, 1);
			string propStr = ToLua.CheckString(L, 2);
			string type = ToLua.CheckString(L, 3);
			// Nothing is pushed, so Lua receives no return value.
			obj.HandleReceiveReward(propStr, type);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool result = left == right;
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_allPropLst(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PropVarDataManger obj = (PropVarDataManger)o;
			// Reading this after RefreshAllPropStr gives the new list, while an older Lua
			// reference still holds the previous one.
			List<PropVarDataItem> value = obj.allPropLst;
			ToLua.PushSealed<List<PropVarDataItem>>(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index allPropLst on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_allPropLst(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PropVarDataManger obj = (PropVarDataManger)o;
			// Assigning replaces the list the manager searches, so later lookups use the list Lua
			// supplied.
			List<PropVarDataItem> value = (List<PropVarDataItem>)ToLua.CheckObject(L, 2, typeof(List<PropVarDataItem>));
			obj.allPropLst = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index allPropLst on a nil value");
		}
	}
}
