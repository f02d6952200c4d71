/// <summary>
/// Registers Singleton&lt;PropDicDataManager&gt; with a ToLua state so scripts can reach it as
/// Singleton_PropDicDataManager, a subclass of MonoBehaviour. Register sets up the class table. The
/// private static callbacks then serve Lua calls: destroying through OnDestroy, comparing through
/// __eq and reading the shared Instance. Each callback wraps its work so any C# exception is handed
/// to Lua as an error.
/// </summary>
public class Singleton_PropDicDataManagerWrap {
	public Singleton_PropDicDataManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<PropDicDataManager>), typeof(UnityEngine.MonoBehaviour), "Singleton_PropDicDataManager");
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
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<PropDicDataManager> obj = (Singleton<PropDicDataManager>)LuaInterface.ToLua.CheckObject<Singleton<PropDicDataManager>>(L, 1);
			obj.OnDestroy();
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
			// ToObject does no type check here, so a value that is not a UnityEngine.Object fails
			// the cast and the exception is reported to Lua.
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object o = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so an object that has been destroyed compares equal
			// to null.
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
			LuaInterface.ToLua.Push(L, Singleton<PropDicDataManager>.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
