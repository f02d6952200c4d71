/// <summary>
/// Exposes Singleton&lt;QualifyingDataManager&gt; to ToLua scripts as
/// Singleton_QualifyingDataManager, with MonoBehaviour as its base. Register builds the class
/// between BeginClass and EndClass. The callbacks it names run when Lua calls OnDestroy, compares
/// two objects with == or reads Instance. Every callback catches exceptions and converts them into
/// Lua errors.
/// </summary>
public class Singleton_QualifyingDataManagerWrap {
	public Singleton_QualifyingDataManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// The second type sets the Lua-side base class, so members bound for MonoBehaviour are
		// reachable through this class as well.
		L.BeginClass(typeof(Singleton<QualifyingDataManager>), typeof(UnityEngine.MonoBehaviour), "Singleton_QualifyingDataManager");
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(OnDestroy));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// The getter is bound with no setter, so assigning Instance from Lua is not supported.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDestroy(System.IntPtr L)
	{
		try
		{
			// A count other than one, or a first argument of the wrong type, throws before
			// OnDestroy is reached.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Singleton<QualifyingDataManager> obj = (Singleton<QualifyingDataManager>)LuaInterface.ToLua.CheckObject<Singleton<QualifyingDataManager>>(L, 1);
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
			LuaInterface.ToLua.Push(L, Singleton<QualifyingDataManager>.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
