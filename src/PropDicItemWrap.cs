/*
 * Makes PropDicItem constructible and usable from Lua. Register binds a zero-argument New, two
 * query methods, a tostring hook and seven fields, each field with a getter and a setter. The
 * methods take the item in slot 1 with no further arguments and push one bool or int result.
 * Getters push a field value, and setters copy slot 2 into the field and push nothing. Five of the
 * fields are integers carried through Lua numbers, and two are strings.
 */
using System;
using LuaInterface;

public class PropDicItemWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PropDicItem), typeof(System.Object));
		L.RegFunction("isEggCoin", new LuaCSFunction(isEggCoin));
		L.RegFunction("getShowEggColor", new LuaCSFunction(getShowEggColor));
		// New is registered alongside the methods, so PropDicItem.New() creates an instance from
		// Lua.
		L.RegFunction("New", new LuaCSFunction(_CreatePropDicItem));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("propId", new LuaCSFunction(get_propId), new LuaCSFunction(set_propId));
		L.RegVar("propSprite", new LuaCSFunction(get_propSprite), new LuaCSFunction(set_propSprite));
		L.RegVar("propName", new LuaCSFunction(get_propName), new LuaCSFunction(set_propName));
		L.RegVar("propTagType", new LuaCSFunction(get_propTagType), new LuaCSFunction(set_propTagType));
		L.RegVar("propType", new LuaCSFunction(get_propType), new LuaCSFunction(set_propType));
		L.RegVar("vaid", new LuaCSFunction(get_vaid), new LuaCSFunction(set_vaid));
		L.RegVar("quality", new LuaCSFunction(get_quality), new LuaCSFunction(set_quality));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreatePropDicItem(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an item. PropDicItem.New(5) has a count of 1
			// and reaches the luaL_throw error naming PropDicItem.New.
			if (count == 0)
			{
				PropDicItem obj = new PropDicItem();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PropDicItem.New");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isEggCoin(IntPtr L)
	{
		try
		{
			// The single required argument is the item itself. item:isEggCoin() passes the count
			// check, while item.isEggCoin() passes zero arguments and fails it.
			ToLua.CheckArgsCount(L, 1);
			PropDicItem obj = (PropDicItem)ToLua.CheckObject<PropDicItem>(L, 1);
			bool o = obj.isEggCoin();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getShowEggColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PropDicItem obj = (PropDicItem)ToLua.CheckObject<PropDicItem>(L, 1);
			// The int result is pushed with lua_pushinteger, so Lua receives an integer value with
			// no fractional part.
			int o = obj.getShowEggColor();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_propId(IntPtr L)
	{
		object obj = null;

		try
		{
			// ToObject reads slot 1 without a type check. A nil receiver leaves obj null, so the
			// field access throws and the catch reports an attempt to index propId on a nil value.
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			int ret = o.propId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_propSprite(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			string ret = o.propSprite;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propSprite on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_propName(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			string ret = o.propName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_propTagType(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			int ret = o.propTagType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propTagType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_propType(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			int ret = o.propType;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_vaid(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			int ret = o.vaid;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index vaid on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_quality(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			int ret = o.quality;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index quality on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_propId(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			// luaL_checknumber rejects non-numbers, and the cast truncates the double toward zero,
			// so item.propId = 42.8 stores 42.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.propId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_propSprite(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			// CheckString raises a Lua error for a value that cannot be read as a string, and
			// propSprite keeps its previous value in that case.
			string arg0 = ToLua.CheckString(L, 2);
			o.propSprite = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propSprite on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_propName(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			string arg0 = ToLua.CheckString(L, 2);
			o.propName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_propTagType(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			// propTagType uses the same numeric conversion as propId, so assigning 2.0 or 2.5
			// stores 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.propTagType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propTagType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_propType(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.propType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index propType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_vaid(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			// vaid follows the same integer path, so the manager's IS_VAID constant of 1.0 would
			// be stored here as 1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.vaid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index vaid on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_quality(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			PropDicItem o = (PropDicItem)obj;
			// quality is stored without a range check, so any number Lua passes, negatives
			// included, lands in the field after truncation.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.quality = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index quality on a nil value");
		}
	}
}
