/// <summary>
/// Binds Singleton&lt;LanguageManager&gt; into a ToLua state as Singleton_LanguageManager. The
/// bound members are OnDestroy, the __eq and __tostring metamethods and a read-only Instance
/// property. Register declares them, and Lua later invokes the private callbacks. Each callback
/// checks its stack arguments, does one C# operation and reports its pushed-result count, with
/// exceptions turned into Lua errors.
/// </summary>
public class Singleton_LanguageManagerWrap {
	public Singleton_LanguageManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Singleton<LanguageManager>), typeof(UnityEngine.MonoBehaviour), "Singleton_LanguageManager");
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
			// Only one argument is accepted, the receiver from a colon call. A different count, or
			// a first value that is not a Singleton<LanguageManager>, throws and is reported to
			// Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<LanguageManager> obj = (Singleton<LanguageManager>)LuaInterface.ToLua.CheckObject<Singleton<LanguageManager>>(L, 1);
			obj.OnDestroy();
			// No value is pushed, so the Lua call returns nothing.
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
			LuaInterface.ToLua.Push(L, Singleton<LanguageManager>.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
