/*
 * Exposes ReturnData to Lua through the LuaInterface bridge. Register declares the class with
 * ReturnDataConstant as its Lua base and binds each Lua name to a static callback. Each callback
 * reads its arguments from the Lua stack, calls the matching ReturnData member, pushes any result
 * and returns how many values it pushed. Overloads are chosen at call time from the argument count
 * and, where counts tie, from the Lua type of a later argument, tested in a fixed order. Every
 * callback catches exceptions and hands them to toluaL_exception so they surface as Lua errors
 * instead of crossing the native boundary.
 */
using System;
using System.Collections.Generic;

public class ReturnDataWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Registration must sit between BeginClass and EndClass; every RegFunction and RegVar
		// below attaches to the class opened here.
		L.BeginClass(typeof(ReturnData), typeof(ReturnDataConstant));
		L.RegFunction("setObject", setObject);
		L.RegFunction("getObject", getObject);
		L.RegFunction("getReturnDataOfLogic", getReturnDataOfLogic);
		L.RegFunction("getReturnDataOfLoad", getReturnDataOfLoad);
		L.RegFunction("getReturnDataOfDictate", getReturnDataOfDictate);
		L.RegFunction("getReturnDataOfMove", getReturnDataOfMove);
		L.RegFunction("getReturnDataOfViewRoleSta", getReturnDataOfViewRoleSta);
		L.RegFunction("getReturnDataOfRay", getReturnDataOfRay);
		L.RegFunction("setSuccess", setSuccess);
		L.RegFunction("setFAIL", setFAIL);
		L.RegFunction("setValue", setValue);
		L.RegFunction("getValue", getValue);
		L.RegFunction("getError_Code", getError_Code);
		L.RegFunction("isSuccess", isSuccess);
		L.RegFunction("apendReturnDataMessage", apendReturnDataMessage);
		L.RegFunction("getMessage", getMessage);
		L.RegFunction("ToString", ToString);
		L.RegFunction("append", append);
		L.RegFunction("appendNotChange", appendNotChange);
		L.RegFunction("getCopy", getCopy);
		L.RegFunction("setAdErrorCode", setAdErrorCode);
		L.RegFunction("getAdErrorCode", getAdErrorCode);
		// Lua-side construction goes through "New", which maps to _CreateReturnData rather than to
		// a C# constructor directly.
		L.RegFunction("New", _CreateReturnData);
		// __tostring uses the bridge's generic op_ToString, not the ToString callback registered
		// above.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// ad_code and ad_sub_error_list get both accessors, while the three shared instances below
		// pass a null setter and so are read-only from Lua.
		L.RegVar("ad_code", get_ad_code, set_ad_code);
		L.RegVar("ad_sub_error_list", get_ad_sub_error_list, set_ad_sub_error_list);
		L.RegVar("SUCCESS_ReturnData", get_SUCCESS_ReturnData, null);
		L.RegVar("Fail_ReturnData", get_Fail_ReturnData, null);
		L.RegVar("DEFAULT_RETURNDATA", get_DEFAULT_RETURNDATA, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks each callback as a LuaCSFunction so native Lua code can invoke it; this
	/// constructor picks an overload purely by argument count: 0, 1 or 2, anything else raises a
	/// Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateReturnData(IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ReturnData obj = new ReturnData();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1)
			{
				// luaL_checknumber raises a Lua error for a non-number; the int cast truncates
				// toward zero, so 3.9 becomes 3 and -3.9 becomes -3.
				int error_code = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				ReturnData obj = new ReturnData(error_code);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 2)
			{
				int error_code = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				// Both arguments are checked strictly here, so New(5, "x") raises an error rather
				// than falling through to another overload.
				System.Boolean tempString = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				ReturnData obj = new ReturnData(error_code,tempString);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ReturnData.New");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The second argument is converted with ToVarObject, which applies no type restriction, so any
	/// Lua value can be stored through setObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setObject(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			System.Object objs = LuaInterface.ToLua.ToVarObject(L, 2);
			returnDatas.setObject(objs);

			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getObject(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			System.Object objs = returnDatas.getObject();
			// Push chooses the Lua representation from the runtime type of whatever object
			// getObject returns.
			LuaInterface.ToLua.Push(L, objs);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getReturnDataOfLogic(IntPtr L)
	{
		try
		{
			// CheckArgsCount(L, 0) means these static factories must be called with a dot;
			// ReturnData:getReturnDataOfLogic() passes the class table as an extra argument and
			// fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ReturnData obj = ReturnData.getReturnDataOfLogic();
			LuaInterface.ToLua.PushObject(L, obj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getReturnDataOfLoad(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ReturnData obj = ReturnData.getReturnDataOfLoad();
			LuaInterface.ToLua.PushObject(L, obj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getReturnDataOfDictate(IntPtr L)
	{
		try
		{
			// With no arguments the parameterless overload runs; with one numeric argument it is
			// truncated to int and passed as state, so 2.5 becomes 2.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ReturnData obj = ReturnData.getReturnDataOfDictate();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1)
			{
				int state = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
				ReturnData obj = ReturnData.getReturnDataOfDictate(state);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ReturnData.getReturnDataOfDictate");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getReturnDataOfMove(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ReturnData obj = ReturnData.getReturnDataOfMove();
			LuaInterface.ToLua.PushObject(L, obj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getReturnDataOfViewRoleSta(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ReturnData obj = ReturnData.getReturnDataOfViewRoleSta();
			LuaInterface.ToLua.PushObject(L, obj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getReturnDataOfRay(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			ReturnData obj = ReturnData.getReturnDataOfRay();
			LuaInterface.ToLua.PushObject(L, obj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setSuccess(IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				returnDatas.setSuccess();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<ReturnData>(L, 2))
			{
				// The ReturnData test runs before the Int32 test, so an object argument never
				// reaches the numeric branch; ToObject is used unchecked because CheckTypes has
				// already confirmed the type.
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				ReturnData returnData = (ReturnData)LuaInterface.ToLua.ToObject(L, 2);
				returnDatas.setSuccess(returnData);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<Int32>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				// lua_tonumber needs no check after CheckTypes<Int32> succeeded; any fractional
				// part is dropped by the cast.
				int successCode = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				returnDatas.setSuccess(successCode);
				return 0;
			}
			else
			{
				// A second argument that is neither a ReturnData nor an integer, or any count
				// other than 1 or 2, ends here.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ReturnData.setSuccess");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setFAIL(IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// One argument calls the parameterless setFAIL; two arguments pass an explicit error
			// code, and a non-number second argument raises a Lua error.
			if (count == 1)
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				returnDatas.setFAIL();
				return 0;
			}
			else if (count == 2)
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				int error_code = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				returnDatas.setFAIL(error_code);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ReturnData.setFAIL");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setValue(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			// The value is truncated to int before setValue sees it, for example 7.8 is stored as
			// 7.
			int value = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			returnDatas.setValue(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getValue(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			int value = returnDatas.getValue();
			// The int result goes back as a Lua integer, not a float.
			LuaInterface.LuaDLL.lua_pushinteger(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getError_Code(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			int error_code = returnDatas.getError_Code();
			LuaInterface.LuaDLL.lua_pushinteger(L, error_code);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isSuccess(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			bool o = returnDatas.isSuccess();
			// The result is a real Lua boolean, so it can be used directly in Lua conditions.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int apendReturnDataMessage(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			// Both arguments must be ReturnData objects; the member is called on the first with
			// the second as its argument.
			ReturnData returnData = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 2);
			returnDatas.apendReturnDataMessage(returnData);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getMessage(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			string o = returnDatas.getMessage();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			// Exposed as an ordinary method, separate from the __tostring metamethod registered in
			// Register.
			string o = returnDatas.ToString();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int append(IntPtr L)
	{
		try
		{
			// Seven append forms share the name; the two-argument tests run float, bool,
			// ReturnData, StringBuffer, string, then long, so a plain Lua number is taken by the
			// float branch first.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				returnDatas.append();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<float>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				float data = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				returnDatas.append(data);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<bool>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				System.Boolean data = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				returnDatas.append(data);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<ReturnData>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				ReturnData data = (ReturnData)LuaInterface.ToLua.ToObject(L, 2);
				returnDatas.append(data);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<StringBuffer>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				StringBuffer data = (StringBuffer)LuaInterface.ToLua.ToObject(L, 2);
				returnDatas.append(data);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.String>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				string data = LuaInterface.ToLua.ToString(L, 2);
				returnDatas.append(data);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<long>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				// Reached only when the value fails the earlier tests but passes CheckTypes<long>;
				// tolua_toint64 reads it as a 64-bit integer.
				long data = LuaInterface.LuaDLL.tolua_toint64(L, 2);
				returnDatas.append(data);
				return 0;
			}
			else
			{
				// Reached for a count other than 1 or 2, or a second argument matching none of the
				// six tests.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ReturnData.append");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int appendNotChange(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			// CheckString raises a Lua error when the second argument cannot be read as a string.
			string msg = LuaInterface.ToLua.CheckString(L, 2);
			returnDatas.appendNotChange(msg);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getCopy(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			// The pushed object is whatever getCopy returns, wrapped as a new Lua reference.
			ReturnData o = returnDatas.getCopy();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setAdErrorCode(IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The last argument's Lua type selects the overload, string tested before Int32; the
			// optional middle argument is a boolean success flag.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<System.String>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				string message = LuaInterface.ToLua.ToString(L, 2);
				returnDatas.setAdErrorCode(message);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<Int32>(L, 2))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				int message = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				returnDatas.setAdErrorCode(message);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<System.String>(L, 3))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				// In the three-argument forms luaL_checkboolean raises a Lua error when the second
				// argument is not a boolean.
				bool success = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				string message = LuaInterface.ToLua.ToString(L, 3);
				returnDatas.setAdErrorCode(success, message);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes<Int32>(L, 3))
			{
				ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
				bool success = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				int message = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				returnDatas.setAdErrorCode(success, message);
				return 0;
			}
			else
			{
				// Counts other than 2 or 3, or a last argument that is neither string nor integer,
				// end here.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ReturnData.setAdErrorCode");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getAdErrorCode(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ReturnData returnDatas = (ReturnData)LuaInterface.ToLua.CheckObject<ReturnData>(L, 1);
			string o = returnDatas.getAdErrorCode();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ad_code(IntPtr L)
	{
		// o is declared outside the try so the catch block can pass it to toluaL_exception along
		// with the nil-index message.
		object o = null;

		try
		{
			// ToObject performs no type check; a nil or foreign receiver makes the cast or the
			// field access throw, which the catch reports.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ReturnData returnDatas = (ReturnData)o;
			string ret = returnDatas.ad_code;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ad_code on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ad_sub_error_list(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ReturnData returnDatas = (ReturnData)o;
			System.Collections.Generic.List<string> ret = returnDatas.ad_sub_error_list;
			// PushSealed pushes the List<string> as a List<string> object.
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ad_sub_error_list on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SUCCESS_ReturnData(IntPtr L)
	{
		try
		{
			// The shared static instance is pushed on each read, not a value captured at
			// registration.
			LuaInterface.ToLua.PushObject(L, ReturnData.SUCCESS_ReturnData);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Fail_ReturnData(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, ReturnData.Fail_ReturnData);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFAULT_RETURNDATA(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, ReturnData.DEFAULT_RETURNDATA);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ad_code(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ReturnData returnDatas = (ReturnData)o;
			// CheckString rejects a non-string value with a Lua error before the field is changed.
			string val = LuaInterface.ToLua.CheckString(L, 2);
			returnDatas.ad_code = val;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ad_code on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ad_sub_error_list(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ReturnData returnDatas = (ReturnData)o;
			// CheckObject with the List<string> type raises a Lua error for any other value,
			// leaving the field unchanged.
			System.Collections.Generic.List<string> val = (System.Collections.Generic.List<string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<string>));
			returnDatas.ad_sub_error_list = val;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ad_sub_error_list on a nil value");
		}
	}
}
