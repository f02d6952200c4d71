/*
 * Registers PropVarDataItem with the ToLua runtime so Lua can create items with New, call
 * GetPropDicItem, and read or write propId and propNum. Each callback reads its arguments from the
 * Lua stack and returns how many values it pushed. Any C# exception is turned into a Lua error
 * through toluaL_exception.
 */
using System;
using LuaInterface;

public class PropVarDataItemWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PropVarDataItem), typeof(System.Object), null);
		L.RegFunction("GetPropDicItem", new LuaCSFunction(GetPropDicItem));
		L.RegFunction("New", new LuaCSFunction(_CreatePropVarDataItem));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Exposes the fields as Lua properties, so reading item.propId goes through get_propId and
		// assigning it goes through set_propId.
		L.RegVar("propId", new LuaCSFunction(get_propId), new LuaCSFunction(set_propId));
		L.RegVar("propNum", new LuaCSFunction(get_propNum), new LuaCSFunction(set_propNum));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreatePropVarDataItem(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form is accepted; any argument raises the ctor error.
			if (count == 0)
			{
				PropVarDataItem obj = new PropVarDataItem();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PropVarDataItem.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPropDicItem(IntPtr L)
	{
		try
		{
			// The single argument is the item itself, so Lua calls item:GetPropDicItem().
			ToLua.CheckArgsCount(L, 1);
			PropVarDataItem obj = (PropVarDataItem)ToLua.CheckObject<PropVarDataItem>(L, 1);
			PropDicItem result = obj.GetPropDicItem();
			ToLua.PushObject(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_propId(IntPtr L)
	{
		// Declared outside try so that, when the cast fails, the handler can report whatever
		// object was at slot 1.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PropVarDataItem obj = (PropVarDataItem)o;
			int value = obj.propId;
			LuaDLL.lua_pushinteger(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index propId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_propNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PropVarDataItem obj = (PropVarDataItem)o;
			int value = obj.propNum;
			LuaDLL.lua_pushinteger(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index propNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_propId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PropVarDataItem obj = (PropVarDataItem)o;
			// luaL_checknumber yields a double and the cast truncates toward zero, so 2.7 stores
			// 2.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.propId = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index propId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_propNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PropVarDataItem obj = (PropVarDataItem)o;
			// Same truncation as set_propId.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.propNum = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index propNum on a nil value");
		}
	}
}
