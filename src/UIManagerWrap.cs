/// <summary>
/// Exposes the static members of UIManager to Lua scripts through ToLua bindings. Register builds a
/// Lua class table for UIManager, and each callback then runs as a Lua function: it reads its
/// arguments off the Lua stack, calls the matching UIManager static method, pushes any result, and
/// returns how many values it pushed. Where UIManager has overloads, the callback picks one by
/// argument count or by argument type. Each callback catches C# exceptions and turns them into Lua
/// errors. The static fields m_stack, message_stack and loadObject are shared with Lua as readable
/// and writable variables through getter and setter pairs.
/// </summary>
public class UIManagerWrap
{
	/// <summary>
	/// Every registration sits between BeginClass and EndClass, which open and close the Lua class
	/// table for UIManager with System.Object as its base; a callback added outside that pair would
	/// not belong to this class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIManager), typeof(System.Object));
		L.RegFunction("IsLoading", IsLoading);
		L.RegFunction("CreateUIOfLua", CreateUIOfLua);
		L.RegFunction("CreateUI", CreateUI);
		L.RegFunction("GetStackTopUIType", GetStackTopUIType);
		L.RegFunction("GetStackTopObj", GetStackTopObj);
		L.RegFunction("GetUI", GetUI);
		L.RegFunction("PopAll", PopAll);
		L.RegFunction("PopUI", PopUI);
		L.RegFunction("RemoveUI", RemoveUI);
		L.RegFunction("GetMessageUI", GetMessageUI);
		L.RegFunction("PopMessageUI", PopMessageUI);
		L.RegFunction("setLoadingResquestType", setLoadingResquestType);
		L.RegFunction("setLoadingResquestResult", setLoadingResquestResult);
		L.RegFunction("setLoadingResquestErrorCode", setLoadingResquestErrorCode);
		L.RegFunction("showCollider", showCollider);
		L.RegFunction("hideLoading", hideLoading);
		L.RegFunction("showLoading", showLoading);
		L.RegFunction("SetSpriteGray", SetSpriteGray);
		L.RegFunction("GetCurTopUIEventName", GetCurTopUIEventName);
		L.RegFunction("Peek", Peek);
		// Lua constructs instances by calling UIManager.New(), which is routed to the
		// _CreateUIManager wrapper.
		L.RegFunction("New", _CreateUIManager);
		// The __tostring metamethod lets Lua's tostring on a UIManager value return the C#
		// object's string form through the ToLua helper.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter, so reading UIManager.m_stack in Lua calls
		// get_m_stack and assigning to it calls set_m_stack.
		L.RegVar("m_stack", get_m_stack, set_m_stack);
		L.RegVar("message_stack", get_message_stack, set_message_stack);
		L.RegVar("loadObject", get_loadObject, set_loadObject);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUIManager(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack, which is the number of arguments
			// the Lua caller passed.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UIManager obj = new UIManager();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Passing any argument to New lands here, and luaL_throw raises a Lua error
				// carrying this message instead of returning a value.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UIManager.New");
			}
		}
		catch(System.Exception e)
		{
			// Turns a C# exception into a Lua error, so the failure reaches the Lua caller instead
			// of escaping the native callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsLoading(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly zero arguments were passed, so
			// IsLoading(1) fails before UIManager is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = UIManager.IsLoading();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// The return value is the number of results pushed, here the single boolean.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateUIOfLua(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The overload is chosen by argument count: CreateUIOfLua("a") calls the one-string
			// overload, CreateUIOfLua("a", "b") the two-string one, and three arguments fall
			// through to the error branch.
			if (count == 1)
			{
				// CheckString raises a Lua error if slot 1 cannot be read as a string.
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
				UIClass o = UIManager.CreateUIOfLua(arg0);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 2)
			{
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
				System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
				UIClass o = UIManager.CreateUIOfLua(arg0, arg1);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIManager.CreateUIOfLua");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 holds a UIType before the cast, so a wrong value
			// raises a Lua error rather than an invalid cast.
			UIType arg0 = (UIType)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIType));
			UIClass o = UIManager.CreateUI(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetStackTopUIType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UIType o = UIManager.GetStackTopUIType();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetStackTopObj(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UnityEngine.GameObject o = UIManager.GetStackTopObj();
			// The GameObject result is pushed with PushSealed, the same helper used for every
			// GameObject returned in this class.
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetUI(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The overload is chosen by the type of the single argument, with string tested first.
			// CheckTypes only tests and does not raise, so GetUI("x") takes this branch, a UIType
			// value falls to the next, and anything else reaches the error.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes<string>(L, 1))
			{
				// ToString is used without a further check because CheckTypes has already
				// confirmed the type.
				System.String arg0 = LuaInterface.ToLua.ToString(L, 1);
				UnityEngine.GameObject o = UIManager.GetUI(arg0);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<UIType>(L, 1))
			{
				UIType arg0 = (UIType)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.GameObject o = UIManager.GetUI(arg0);
				LuaInterface.ToLua.PushSealed(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIManager.GetUI");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PopAll(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UIManager.PopAll();
			// Returning 0 tells Lua that the call produces no results.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PopUI(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// With no argument the parameterless PopUI overload runs. With one argument, that
			// argument must be a UIType, so PopUI(someType) takes the second branch.
			if (count == 0)
			{
				UIManager.PopUI();
				return 0;
			}
			else if (count == 1)
			{
				UIType arg0 = (UIType)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIType));
				UIManager.PopUI(arg0);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIManager.PopUI");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The UIType is validated and cast before RemoveUI runs, so an invalid argument never
			// reaches UIManager.
			UIType arg0 = (UIType)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIType));
			UIManager.RemoveUI(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetMessageUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIType arg0 = (UIType)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIType));
			UnityEngine.GameObject o = UIManager.GetMessageUI(arg0);
			LuaInterface.ToLua.PushSealed(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PopMessageUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UIManager.PopMessageUI();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setLoadingResquestType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The three loading setters share this shape: exactly one argument, and that argument
			// must be readable as a string.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UIManager.setLoadingResquestType(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setLoadingResquestResult(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UIManager.setLoadingResquestResult(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setLoadingResquestErrorCode(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UIManager.setLoadingResquestErrorCode(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int showCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UIManager.showCollider();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int hideLoading(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UIManager.hideLoading();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int showLoading(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The count picks the overload: showLoading(true) passes one flag, showLoading(true,
			// false) passes two, and each value must be a Lua boolean or luaL_checkboolean raises
			// an error.
			if (count == 1)
			{
				System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
				UIManager.showLoading(arg0);
				return 0;
			}
			else if (count == 2)
			{
				System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
				System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				UIManager.showLoading(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UIManager.showLoading");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetSpriteGray(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The generic CheckObject enforces that slot 1 is a UISprite before the sprite is
			// passed on.
			UISprite arg0 = (UISprite)LuaInterface.ToLua.CheckObject<UISprite>(L, 1);
			UIManager.SetSpriteGray(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurTopUIEventName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.String str = UIManager.GetCurTopUIEventName();
			// The string from UIManager is pushed as a plain Lua string, which is the single
			// result.
			LuaInterface.LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Peek(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UIClass o = UIManager.Peek();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_stack(System.IntPtr L)
	{
		try
		{
			// Getters check no arguments; each one pushes the current value of the static field,
			// so Lua sees the live stack object and not a snapshot taken at registration.
			LuaInterface.ToLua.PushObject(L, UIManager.m_stack);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_message_stack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, UIManager.message_stack);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_loadObject(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushSealed(L, UIManager.loadObject);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_stack(System.IntPtr L)
	{
		try
		{
			// The new value is read from stack slot 2, and slot 1 is not read here. CheckObject
			// requires a Stack<UIClass>, so assigning any other type from Lua raises an error and
			// leaves the field unchanged.
			System.Collections.Generic.Stack<UIClass> arg0 = (System.Collections.Generic.Stack<UIClass>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.Stack<UIClass>>(L, 2);
			// This replaces the whole stack object held by UIManager rather than changing its
			// contents.
			UIManager.m_stack = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_message_stack(System.IntPtr L)
	{
		try
		{
			// The setter for message_stack reads slot 2 and checks its type the same way as
			// set_m_stack.
			System.Collections.Generic.Stack<UIClass> arg0 = (System.Collections.Generic.Stack<UIClass>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.Stack<UIClass>>(L, 2);
			UIManager.message_stack = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_loadObject(System.IntPtr L)
	{
		try
		{
			// The setter requires a GameObject in slot 2, so a value of another type raises a Lua
			// error before loadObject is assigned.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			UIManager.loadObject = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
