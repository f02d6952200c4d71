/// <summary>
/// Gives Lua access to Singleton&lt;PropVarDataManger&gt; through ToLua, under the name
/// Singleton_PropVarDataManger. Register must be called once the state exists and before scripts
/// refer to that name. Lua then calls the static callbacks directly. Each callback validates the
/// stack, performs the call and returns the number of values pushed, or raises a Lua error built
/// from the caught exception.
/// </summary>
public class Singleton_PropVarDataMangerWrap {
	public Singleton_PropVarDataMangerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<PropVarDataManger>), typeof(UnityEngine.MonoBehaviour), "Singleton_PropVarDataManger");
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(OnDestroy));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method under ahead-of-time compilation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDestroy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<PropVarDataManger> obj = (Singleton<PropVarDataManger>)LuaInterface.ToLua.CheckObject<Singleton<PropVarDataManger>>(L, 1);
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
			// The Instance getter's result is pushed as the single return value.
			LuaInterface.ToLua.Push(L, Singleton<PropVarDataManger>.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
