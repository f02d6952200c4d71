/*
 * Binds PropDicDataManager to Lua with Singleton<PropDicDataManager> as its base class. It exposes
 * four instance methods, an equality hook, a read-only eggCoin field, the IS_VAID constant and a
 * read-write allPropItems list. Method callbacks check the exact argument count with the manager
 * itself in slot 1, so Lua calls them with colon syntax. Field callbacks read the instance from
 * slot 1 and report nil access with a message naming the field.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class PropDicDataManagerWrap
{
	public static void Register(LuaState L)
	{
		// Naming the Singleton base links this class table to the base's table, so members bound
		// for the base stay reachable from a PropDicDataManager in Lua.
		L.BeginClass(typeof(PropDicDataManager), typeof(Singleton<PropDicDataManager>));
		L.RegFunction("GetAllPropItems", new LuaCSFunction(GetAllPropItems));
		L.RegFunction("PutPropItemData", new LuaCSFunction(PutPropItemData));
		L.RegFunction("getPropDicItemOfKey", new LuaCSFunction(getPropDicItemOfKey));
		L.RegFunction("HasHavePropItem", new LuaCSFunction(HasHavePropItem));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Passing null as the setter leaves eggCoin without an assignment path from Lua.
		L.RegVar("eggCoin", new LuaCSFunction(get_eggCoin), null);
		// IS_VAID is registered on the class table as the number 1.0, so it can be read without an
		// instance.
		L.RegConstant("IS_VAID", 1.0);
		L.RegVar("allPropItems", new LuaCSFunction(get_allPropItems), new LuaCSFunction(set_allPropItems));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllPropItems(IntPtr L)
	{
		try
		{
			// CheckArgsCount(L, 1) accepts only the receiver, so mgr:GetAllPropItems() works and
			// mgr:GetAllPropItems(x) raises an argument-count error.
			ToLua.CheckArgsCount(L, 1);
			PropDicDataManager obj = (PropDicDataManager)ToLua.CheckObject<PropDicDataManager>(L, 1);
			System.Collections.Generic.List<PropDicItem> o = obj.GetAllPropItems();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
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
			PropDicDataManager obj = (PropDicDataManager)ToLua.CheckObject<PropDicDataManager>(L, 1);
			PropDicItem arg0 = (PropDicItem)ToLua.CheckObject<PropDicItem>(L, 2);
			obj.PutPropItemData(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getPropDicItemOfKey(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PropDicDataManager obj = (PropDicDataManager)ToLua.CheckObject<PropDicDataManager>(L, 1);
			// The key arrives as a Lua number and is truncated to int, so a lookup with 7.9 asks
			// for key 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			PropDicItem o = obj.getPropDicItemOfKey(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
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
			PropDicDataManager obj = (PropDicDataManager)ToLua.CheckObject<PropDicDataManager>(L, 1);
			PropDicItem arg0 = (PropDicItem)ToLua.CheckObject<PropDicItem>(L, 2);
			bool o = obj.HasHavePropItem(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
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
			// Both operands are read as UnityEngine.Object and compared with that type's ==
			// operator, which is what Lua's == on two such userdata values invokes.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_eggCoin(IntPtr L)
	{
		try
		{
			// The getter ignores its arguments and pushes a fixed string literal that does not
			// depend on any instance.
			LuaDLL.lua_pushstring(L, "扭蛋币");
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_allPropItems(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicDataManager o = (PropDicDataManager)obj;
			System.Collections.Generic.List<PropDicItem> ret = o.allPropItems;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index allPropItems on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_allPropItems(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicDataManager o = (PropDicDataManager)obj;
			// Slot 2 must hold a List<PropDicItem> userdata, so assigning a plain Lua table raises
			// a type error.
			System.Collections.Generic.List<PropDicItem> arg0 = (System.Collections.Generic.List<PropDicItem>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<PropDicItem>));
			o.allPropItems = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index allPropItems on a nil value");
		}
	}
}
