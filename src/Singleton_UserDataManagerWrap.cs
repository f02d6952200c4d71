/// <summary>
/// Publishes Singleton&lt;UserDataManager&gt; to Lua through ToLua as Singleton_UserDataManager,
/// deriving from MonoBehaviour. Register must run on the state before scripts use the class. Lua
/// invokes the static callbacks registered there. Each one reads its arguments from the stack,
/// calls the singleton, pushes any result, and converts a thrown exception into a Lua error.
/// </summary>
public class Singleton_UserDataManagerWrap {
	public Singleton_UserDataManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// Registration after this call goes to this class until EndClass, so reordering these
		// calls would attach members to the wrong table.
		L.BeginClass(typeof(Singleton<UserDataManager>), typeof(UnityEngine.MonoBehaviour), "Singleton_UserDataManager");
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(OnDestroy));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// The null setter leaves Instance readable but not writable from Lua.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDestroy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<UserDataManager> obj = (Singleton<UserDataManager>)LuaInterface.ToLua.CheckObject<Singleton<UserDataManager>>(L, 1);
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
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object o = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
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
			// The value read from Instance is pushed as the one result.
			LuaInterface.ToLua.Push(L, Singleton<UserDataManager>.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
