/*
 * Exposes the NetData class to Lua through tolua. Register opens a class table deriving from
 * System.Object, binds a zero-argument constructor and a tostring hook, and pairs each of ten
 * NetData fields with a getter and a setter callback. Every callback follows the Lua C-function
 * contract: it reads its NetData instance from stack slot 1 and any new value from slot 2, then
 * returns how many values it pushed back. Exceptions inside a callback are caught and handed to
 * toluaL_exception, so they surface as Lua errors instead of escaping into native code.
 */
using System;
using LuaInterface;
using LitJson;

public class NetDataWrap
{
	/// <summary>
	/// Lua code can reach only the members registered between BeginClass and EndClass, so every new
	/// binding belongs inside that bracket.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(NetData), typeof(System.Object));
		L.RegFunction("New", new LuaCSFunction(_CreateNetData));
		// __tostring is routed to the shared ToLua.op_ToString, so tostring(obj) in Lua yields the
		// instance's C# ToString text.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar binds a Lua field name to a getter and a setter callback, so reading
		// obj.luaClass calls get_luaClass and assigning obj.luaClass = v calls set_luaClass.
		L.RegVar("luaClass", new LuaCSFunction(get_luaClass), new LuaCSFunction(set_luaClass));
		L.RegVar("luaFun", new LuaCSFunction(get_luaFun), new LuaCSFunction(set_luaFun));
		L.RegVar("_isSuccess", new LuaCSFunction(get__isSuccess), new LuaCSFunction(set__isSuccess));
		L.RegVar("_errorCode", new LuaCSFunction(get__errorCode), new LuaCSFunction(set__errorCode));
		L.RegVar("_data", new LuaCSFunction(get__data), new LuaCSFunction(set__data));
		L.RegVar("_key", new LuaCSFunction(get__key), new LuaCSFunction(set__key));
		L.RegVar("_jsonData", new LuaCSFunction(get__jsonData), new LuaCSFunction(set__jsonData));
		L.RegVar("_byte", new LuaCSFunction(get__byte), new LuaCSFunction(set__byte));
		L.RegVar("_byteLen", new LuaCSFunction(get__byteLen), new LuaCSFunction(set__byteLen));
		L.RegVar("subLogic", new LuaCSFunction(get_subLogic), new LuaCSFunction(set_subLogic));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call back into this managed method when the build is
	/// compiled ahead of time.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateNetData(IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count, and only the empty form is accepted.
			// NetData.New() yields a fresh instance, while NetData.New(1) has a count of 1 and
			// reaches the luaL_throw error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				NetData obj = new NetData();
				ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one result, the new userdata, is on the stack.
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: NetData.New");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_luaClass(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it to toluaL_exception. It stays
		// null when slot 1 held nil, and the nil-index message then describes the failure.
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			// If slot 1 is nil, o is null and the field read throws, which the catch reports as an
			// attempt to index luaClass on a nil value.
			NetData o = (NetData)obj;
			string ret = o.luaClass;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index luaClass on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_luaFun(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			string ret = o.luaFun;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index luaFun on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__isSuccess(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			bool ret = o._isSuccess;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _isSuccess on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__errorCode(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			long ret = o._errorCode;
			// tolua_pushint64 hands the error code to Lua as a 64-bit value rather than as a
			// double, which would round values above 2^53.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _errorCode on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__data(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			string ret = o._data;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _data on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__key(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			string ret = o._key;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _key on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__jsonData(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			JsonData ret = o._jsonData;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _jsonData on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__byte(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			byte[] ret = o._byte;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _byte on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__byteLen(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			int ret = o._byteLen;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _byteLen on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_subLogic(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			System.Action ret = o.subLogic;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index subLogic on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_luaClass(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			// Lua passes the object first and the assigned value second, so setters read slot 2.
			// CheckString raises a Lua error when slot 2 cannot be read as a string, and the field
			// is not touched in that case.
			string arg0 = ToLua.CheckString(L, 2);
			o.luaClass = arg0;
			// Returning 0 means the assignment pushes nothing back to Lua.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index luaClass on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_luaFun(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			string arg0 = ToLua.CheckString(L, 2);
			o.luaFun = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index luaFun on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__isSuccess(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			// luaL_checkboolean requires an actual boolean instead of applying Lua truthiness, so
			// assigning 1 or a string to _isSuccess raises an error.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o._isSuccess = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _isSuccess on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__errorCode(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			// tolua_checkint64 is the counterpart of tolua_pushint64 in the getter, so a value
			// read from _errorCode can be written back unchanged.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			o._errorCode = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _errorCode on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__data(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			string arg0 = ToLua.CheckString(L, 2);
			o._data = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _data on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__key(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			string arg0 = ToLua.CheckString(L, 2);
			o._key = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _key on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__jsonData(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			// CheckObject<JsonData> verifies that slot 2 holds a JsonData userdata before the
			// cast, so assigning a table or a string raises a type error.
			JsonData arg0 = (JsonData)ToLua.CheckObject<JsonData>(L, 2);
			o._jsonData = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _jsonData on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__byte(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			// CheckByteBuffer converts the Lua value in slot 2 into a byte array. _byteLen is a
			// separate field, and this setter leaves it unchanged.
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			o._byte = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _byte on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__byteLen(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			// luaL_checknumber returns a double and the cast truncates it toward zero, so
			// assigning 12.9 stores 12 and assigning -3.5 stores -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o._byteLen = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index _byteLen on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_subLogic(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			NetData o = (NetData)obj;
			// CheckDelegate<System.Action> turns the Lua function in slot 2 into a System.Action,
			// so C# code that invokes subLogic runs that Lua function.
			System.Action arg0 = (System.Action)ToLua.CheckDelegate<System.Action>(L, 2);
			o.subLogic = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index subLogic on a nil value");
		}
	}
}
