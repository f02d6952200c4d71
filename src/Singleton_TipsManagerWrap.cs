/// <summary>
/// Connects Singleton&lt;TipsManager&gt; to a ToLua state as Singleton_TipsManager. Register lists
/// the Lua-visible members, and the private callbacks carry out each call on the Lua stack. Every
/// callback returns the count of values it pushed, or the result of reporting a caught exception as
/// a Lua error.
/// </summary>
public class Singleton_TipsManagerWrap {
	public Singleton_TipsManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<TipsManager>), typeof(UnityEngine.MonoBehaviour), "Singleton_TipsManager");
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(OnDestroy));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDestroy(System.IntPtr L)
	{
		try
		{
			// The object must come from a colon call such as obj:OnDestroy(), which supplies it as
			// the one argument checked here.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<TipsManager> obj = (Singleton<TipsManager>)LuaInterface.ToLua.CheckObject<Singleton<TipsManager>>(L, 1);
			obj.OnDestroy();
			// Returning zero tells Lua that no results were pushed.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object o = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's == is used, so two references to the same object are equal, and an object
			// that has been destroyed equals nil passed from Lua.
			bool o_ = lhs == o;
			LuaInterface.LuaDLL.lua_pushboolean(L, o_);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, Singleton<TipsManager>.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
