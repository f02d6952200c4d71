/// <summary>
/// Makes Singleton&lt;GzChannel&gt; usable from Lua through ToLua, under the name
/// Singleton_GzChannel and with MonoBehaviour as its base class. Register must run on a Lua state
/// before any script uses that name. Each static callback reads its arguments from the Lua stack,
/// calls into C#, pushes any result and returns how many values it pushed. A thrown exception
/// becomes a Lua error instead of escaping into native code.
/// </summary>
public class Singleton_GzChannelWrap {
	public Singleton_GzChannelWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// Every member registered below attaches to this class until EndClass closes it, so the
		// registrations must stay between these two calls.
		L.BeginClass(typeof(Singleton<GzChannel>), typeof(UnityEngine.MonoBehaviour), "Singleton_GzChannel");
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(OnDestroy));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Passing null as the setter makes Instance read-only from Lua.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDestroy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<GzChannel> obj = (Singleton<GzChannel>)LuaInterface.ToLua.CheckObject<Singleton<GzChannel>>(L, 1);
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
			LuaInterface.ToLua.Push(L, Singleton<GzChannel>.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
