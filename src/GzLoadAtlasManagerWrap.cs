/*
 * Exposes GzLoadAtlasManager to Lua through ToLua. Register binds Lua-visible names to static
 * callbacks. Each callback reads its arguments off the Lua stack, calls the matching manager
 * member, pushes any result and returns how many values it pushed. Overloads are told apart only
 * by the argument count from lua_gettop. An exception raised inside a callback is caught and
 * passed to toluaL_exception, so it surfaces as a Lua error instead of escaping the callback.
 */
using System;
using LuaInterface;

public class GzLoadAtlasManagerWrap
{
	public static void Register(LuaState L)
	{
		// Opens the class table with object as its base; every RegFunction and RegVar between this
		// call and EndClass is attached to that table.
		L.BeginClass(typeof(GzLoadAtlasManager), typeof(object), null);
		L.RegFunction("GetBorderSpriteMessageById", new LuaCSFunction(GzLoadAtlasManagerWrap.GetBorderSpriteMessageById));
		L.RegFunction("SetSpriteByBorderId", new LuaCSFunction(GzLoadAtlasManagerWrap.SetSpriteByBorderId));
		L.RegFunction("SetHeadSprite", new LuaCSFunction(GzLoadAtlasManagerWrap.SetHeadSprite));
		L.RegFunction("SetAtlasAndSprite", new LuaCSFunction(GzLoadAtlasManagerWrap.SetAtlasAndSprite));
		L.RegFunction("ClearAtalasBuffer", new LuaCSFunction(GzLoadAtlasManagerWrap.ClearAtalasBuffer));
		L.RegFunction("New", new LuaCSFunction(GzLoadAtlasManagerWrap._CreateGzLoadAtlasManager));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// atlasDic gets both a getter and a setter, so Lua can replace the whole dictionary as
		// well as read it.
		L.RegVar("atlasDic", new LuaCSFunction(GzLoadAtlasManagerWrap.get_atlasDic), new LuaCSFunction(GzLoadAtlasManagerWrap.set_atlasDic));
		// Instance is registered with a null setter, so Lua can read it but assigning to it has no
		// callback to reach.
		L.RegVar("Instance", new LuaCSFunction(GzLoadAtlasManagerWrap.get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGzLoadAtlasManager(IntPtr L)
	{
		int result;
		try
		{
			// New accepts only an empty call; any argument at all, for example New(1), takes the
			// throw branch instead of constructing.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				GzLoadAtlasManager o = new GzLoadAtlasManager();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GzLoadAtlasManager.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBorderSpriteMessageById(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two stack values are required: the manager as self and the border id.
			ToLua.CheckArgsCount(L, 2);
			GzLoadAtlasManager gzLoadAtlasManager = (GzLoadAtlasManager)ToLua.CheckObject<GzLoadAtlasManager>(L, 1);
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 3.7 becomes border id 3.
			int borderId = (int)LuaDLL.luaL_checknumber(L, 2);
			string[] a = gzLoadAtlasManager.GetBorderSpriteMessageById(borderId);
			// The whole string array is pushed as one Lua value, which is why the callback returns
			// 1.
			ToLua.Push(L, (Array)a);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSpriteByBorderId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			GzLoadAtlasManager gzLoadAtlasManager = (GzLoadAtlasManager)ToLua.CheckObject<GzLoadAtlasManager>(L, 1);
			UISprite component = (UISprite)ToLua.CheckObject<UISprite>(L, 2);
			int borderId = (int)LuaDLL.luaL_checknumber(L, 3);
			string[] a = gzLoadAtlasManager.SetSpriteByBorderId(component, borderId);
			// As with GetBorderSpriteMessageById, the returned string array goes back to Lua as a
			// single value.
			ToLua.Push(L, (Array)a);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetHeadSprite(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// With three arguments the atlas file is fixed at "heroHead"; a fourth argument
			// supplies the atlas file instead, and any other count is rejected.
			if (num == 3)
			{
				GzLoadAtlasManager gzLoadAtlasManager = (GzLoadAtlasManager)ToLua.CheckObject<GzLoadAtlasManager>(L, 1);
				UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 2);
				string spriteName = ToLua.CheckString(L, 3);
				gzLoadAtlasManager.SetHeadSprite(sprite, spriteName, "heroHead");
				// Returns 0 because SetHeadSprite pushes nothing back to Lua.
				result = 0;
			}
			else if (num == 4)
			{
				GzLoadAtlasManager gzLoadAtlasManager2 = (GzLoadAtlasManager)ToLua.CheckObject<GzLoadAtlasManager>(L, 1);
				UISprite sprite2 = (UISprite)ToLua.CheckObject<UISprite>(L, 2);
				string spriteName2 = ToLua.CheckString(L, 3);
				string atlasFile = ToLua.CheckString(L, 4);
				gzLoadAtlasManager2.SetHeadSprite(sprite2, spriteName2, atlasFile);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: GzLoadAtlasManager.SetHeadSprite");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAtlasAndSprite(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 4)
			{
				GzLoadAtlasManager gzLoadAtlasManager = (GzLoadAtlasManager)ToLua.CheckObject<GzLoadAtlasManager>(L, 1);
				UISprite sprite = (UISprite)ToLua.CheckObject<UISprite>(L, 2);
				string spriteName = ToLua.CheckString(L, 3);
				string defaultSpriteName = ToLua.CheckString(L, 4);
				// With four arguments the atlas name is passed as string.Empty; a fifth argument
				// supplies it explicitly.
				bool b = gzLoadAtlasManager.SetAtlasAndSprite(sprite, spriteName, defaultSpriteName, string.Empty);
				// The manager's bool result is pushed so the Lua caller receives true or false.
				LuaDLL.lua_pushboolean(L, b);
				result = 1;
			}
			else if (num == 5)
			{
				GzLoadAtlasManager gzLoadAtlasManager2 = (GzLoadAtlasManager)ToLua.CheckObject<GzLoadAtlasManager>(L, 1);
				UISprite sprite2 = (UISprite)ToLua.CheckObject<UISprite>(L, 2);
				string spriteName2 = ToLua.CheckString(L, 3);
				string defaultSpriteName2 = ToLua.CheckString(L, 4);
				string atlasName = ToLua.CheckString(L, 5);
				bool b2 = gzLoadAtlasManager2.SetAtlasAndSprite(sprite2, spriteName2, defaultSpriteName2, atlasName);
				LuaDLL.lua_pushboolean(L, b2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: GzLoadAtlasManager.SetAtlasAndSprite");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearAtalasBuffer(IntPtr L)
	{
		int result;
		try
		{
			// Only self is expected, since ClearAtalasBuffer takes no parameters.
			ToLua.CheckArgsCount(L, 1);
			GzLoadAtlasManager gzLoadAtlasManager = (GzLoadAtlasManager)ToLua.CheckObject<GzLoadAtlasManager>(L, 1);
			gzLoadAtlasManager.ClearAtalasBuffer();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_atlasDic(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject is used here rather than CheckObject, so a nil self casts to null and
			// reading atlasDic then throws; the catch reports that with the nil-index message and
			// the offending object.
			obj = ToLua.ToObject(L, 1);
			GzLoadAtlasManager gzLoadAtlasManager = (GzLoadAtlasManager)obj;
			System.Collections.Generic.Dictionary<string, UIAtlas> atlasDic = gzLoadAtlasManager.atlasDic;
			ToLua.PushSealed<System.Collections.Generic.Dictionary<string, UIAtlas>>(L, atlasDic);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index atlasDic on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// No stack argument is read; the static Instance is pushed directly.
			ToLua.PushObject(L, GzLoadAtlasManager.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_atlasDic(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// As in the getter, a nil self surfaces through the catch with the nil-index message.
			obj = ToLua.ToObject(L, 1);
			GzLoadAtlasManager gzLoadAtlasManager = (GzLoadAtlasManager)obj;
			// The new value must be a Dictionary<string, UIAtlas>; CheckObject raises a Lua error
			// for an argument of another type.
			System.Collections.Generic.Dictionary<string, UIAtlas> atlasDic = (System.Collections.Generic.Dictionary<string, UIAtlas>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, UIAtlas>));
			gzLoadAtlasManager.atlasDic = atlasDic;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index atlasDic on a nil value");
		}
		return result;
	}
}
