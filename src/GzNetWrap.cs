/*
 * Exposes GzNet to Lua through ToLua with the same callback pattern: each bound function unpacks
 * its stack arguments, calls a static GzNet method and routes any exception through
 * toluaL_exception. Call chooses between two four-argument overloads by checking argument types
 * rather than count.
 */
using System;
using LuaInterface;

public class GzNetWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GzNet), typeof(object), null);
		L.RegFunction("Call", new LuaCSFunction(GzNetWrap.Call));
		L.RegFunction("gzHandler", new LuaCSFunction(GzNetWrap.gzHandler));
		L.RegFunction("New", new LuaCSFunction(GzNetWrap._CreateGzNet));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGzNet(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// New accepts only an empty call; any argument sends it to the throw branch.
			if (num == 0)
			{
				GzNet o = new GzNet();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GzNet.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Call(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The int form is tested first, so a Lua number in the first slot takes this branch;
			// only a first argument that fails the int check but passes the HttpTaskType check
			// reaches the enum overload.
			if (num == 4 && TypeChecker.CheckTypes<int, JsonObject, string, string>(L, 1))
			{
				// CheckTypes has already verified all four types, so the unchecked ToObject and
				// ToString reads are enough here.
				int type = (int)LuaDLL.lua_tonumber(L, 1);
				JsonObject json = (JsonObject)ToLua.ToObject(L, 2);
				string url = ToLua.ToString(L, 3);
				string callback = ToLua.ToString(L, 4);
				GzNet.Call(type, json, url, callback);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes<NetConfig.HttpTaskType, JsonObject, string, string>(L, 1))
			{
				NetConfig.HttpTaskType type2 = (NetConfig.HttpTaskType)ToLua.ToObject(L, 1);
				JsonObject json2 = (JsonObject)ToLua.ToObject(L, 2);
				string url2 = ToLua.ToString(L, 3);
				string callback2 = ToLua.ToString(L, 4);
				GzNet.Call((NetConfig.HttpTaskType)type2, json2, url2, callback2);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: GzNet.Call");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int gzHandler(IntPtr L)
	{
		int result;
		try
		{
			// gzHandler takes exactly one NetData and returns nothing to Lua.
			ToLua.CheckArgsCount(L, 1);
			NetData data = (NetData)ToLua.CheckObject<NetData>(L, 1);
			GzNet.gzHandler(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
