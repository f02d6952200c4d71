/// <summary>
/// Binds LuaFramework.WrapGrid, a MonoBehaviour subclass, into Lua. Register exposes InitGrid as a
/// method, routes Lua's == between two values to Unity object equality, and uses the shared
/// tostring formatter.
/// </summary>
public class LuaFramework_WrapGridWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.WrapGrid), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("InitGrid", InitGrid);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitGrid(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error unless argument 1 is a WrapGrid, so Lua has to call
			// this as grid:InitGrid().
			LuaFramework.WrapGrid obj = (LuaFramework.WrapGrid)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.WrapGrid));
			obj.InitGrid();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object
			// as equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
