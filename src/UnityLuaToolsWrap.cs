/// <summary>
/// Exposes the UnityLuaTools class to Lua through ToLua. Register opens a class entry, binds each
/// static callback under its Lua name and then closes the entry, so it must run on a LuaState
/// before any script uses these names. Each callback reads its arguments from the Lua stack, calls
/// the matching static UnityLuaTools method, pushes a single result and returns 1, the number of
/// values handed back to Lua. Any exception thrown inside a callback is turned into a Lua error by
/// toluaL_exception, so it does not cross into native code.
/// </summary>
public class UnityLuaToolsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityLuaTools), typeof(System.Object), null);
		L.RegFunction("Replace", new LuaInterface.LuaCSFunction(Replace));
		L.RegFunction("getBoolValueOfLua", new LuaInterface.LuaCSFunction(getBoolValueOfLua));
		L.RegFunction("getStringValueOfLua", new LuaInterface.LuaCSFunction(getStringValueOfLua));
		L.RegFunction("getIntValueOfLua", new LuaInterface.LuaCSFunction(getIntValueOfLua));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateUnityLuaTools));
		// Gives Lua's tostring() the generic ToLua conversion for UnityLuaTools instances.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// This attribute lets the native Lua runtime call the static method on ahead-of-time-compiled
	/// platforms.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUnityLuaTools(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The constructor accepts only a call with no arguments. For example,
			// UnityLuaTools.New(1) sees a count of 1 and raises the "invalid arguments" error.
			if (count == 0)
			{
				UnityLuaTools obj = new UnityLuaTools();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnityLuaTools.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Replace(System.IntPtr L)
	{
		try
		{
			// The call must pass exactly three strings, in the order source, op and val.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string str;
			str = LuaInterface.ToLua.CheckString(L, 1);
			string op;
			op = LuaInterface.ToLua.CheckString(L, 2);
			string val;
			val = LuaInterface.ToLua.CheckString(L, 3);
			string o = UnityLuaTools.Replace(str, op, val);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getBoolValueOfLua(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			System.String path;
			path = LuaInterface.ToLua.CheckString(L, 1);
			System.String key;
			key = LuaInterface.ToLua.CheckString(L, 2);
			// All arguments after path and key become the extensions array. A call with four
			// arguments gives 4 - 2 = 2 values, starting at stack index 3, and a call with only
			// two arguments gives an empty array.
			System.Object[] extensions = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
			bool o = UnityLuaTools.getBoolValueOfLua(path, key, extensions);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getStringValueOfLua(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			System.String path;
			path = LuaInterface.ToLua.CheckString(L, 1);
			System.String key;
			key = LuaInterface.ToLua.CheckString(L, 2);
			System.Object[] extensions = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
			string o = UnityLuaTools.getStringValueOfLua(path, key, extensions);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getIntValueOfLua(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			System.String path;
			path = LuaInterface.ToLua.CheckString(L, 1);
			System.String key;
			key = LuaInterface.ToLua.CheckString(L, 2);
			System.Object[] extensions = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
			int o = UnityLuaTools.getIntValueOfLua(path, key, extensions);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
