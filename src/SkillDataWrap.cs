/*
 * Exposes SkillData to Lua scripts through ToLua. Register declares the class with a zero-argument
 * constructor, a static create function that builds one from a SkillData2, a string conversion,
 * and a getter/setter pair for each of twenty-one fields. Every callback follows the Lua C
 * function convention: it reads its arguments from the stack of L and returns how many results it
 * pushed. Field accessors find the SkillData instance at index 1. Getters push one value using the
 * push call that matches the field's C# type, while setters read index 2, convert it, store it and
 * push nothing. Any exception inside a callback is caught and handed to LuaDLL.toluaL_exception,
 * so it becomes a Lua error instead of unwinding into the native Lua caller.
 */
using System;
using LuaInterface;

public class SkillDataWrap
{
	/// <summary>
	/// BeginClass must come first so the following RegFunction and RegVar calls attach to
	/// SkillData's Lua table, and EndClass closes that table, so any new member has to be
	/// registered between the two.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SkillData), typeof(System.Object));
		// The string is the name Lua scripts call, and the delegate is the callback that runs;
		// "New" maps to the constructor callback and "create" to the static factory wrapper.
		L.RegFunction("create", create);
		L.RegFunction("New", _CreateSkillData);
		// Lets Lua's tostring on a SkillData use ToLua's shared conversion instead of a
		// class-specific one.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar binds a Lua field name to a getter and a setter, and the callbacks decide
		// which C# member is touched. The names in the nil-index messages below repeat these
		// strings, so keep them in step when renaming.
		L.RegVar("type", get_type, set_type);
		L.RegVar("ContentID", get_ContentID, set_ContentID);
		L.RegVar("ModiHit", get_ModiHit, set_ModiHit);
		L.RegVar("ModiDefence", get_ModiDefence, set_ModiDefence);
		L.RegVar("ModiSpeed", get_ModiSpeed, set_ModiSpeed);
		L.RegVar("ModiDistance", get_ModiDistance, set_ModiDistance);
		L.RegVar("ModiArrowSpeed", get_ModiArrowSpeed, set_ModiArrowSpeed);
		L.RegVar("ModiHitInter", get_ModiHitInter, set_ModiHitInter);
		L.RegVar("ModiHP", get_ModiHP, set_ModiHP);
		L.RegVar("rate", get_rate, set_rate);
		L.RegVar("maxLevel", get_maxLevel, set_maxLevel);
		L.RegVar("value1", get_value1, set_value1);
		L.RegVar("value2", get_value2, set_value2);
		L.RegVar("value3", get_value3, set_value3);
		L.RegVar("value4", get_value4, set_value4);
		L.RegVar("repel", get_repel, set_repel);
		L.RegVar("arrowScale", get_arrowScale, set_arrowScale);
		L.RegVar("icon", get_icon, set_icon);
		L.RegVar("level", get_level, set_level);
		L.RegVar("path", get_path, set_path);
		L.RegVar("skillList", get_skillList, set_skillList);
		L.EndClass();
	}

	/// <summary>
	/// Constructor behind SkillData.New. SkillData.New() leaves zero arguments on the stack, pushes
	/// one new object and returns 1, while SkillData.New(5) sees a count of 1 and takes the error
	/// branch.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSkillData(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed to this call.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SkillData obj = new SkillData();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// The error names SkillData.New so a script can tell which call was given
				// arguments.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SkillData.New");
			}
		}
		catch (System.Exception e)
		{
			// Failures from construction or from the push are turned into a Lua error here rather
			// than crossing back into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Wraps the static SkillData.create. CheckArgsCount demands exactly one argument, and
	/// CheckObject requires it to be a SkillData2 at index 1. A dot call such as
	/// SkillData.create(x) passes, but SkillData:create(x) supplies two arguments and fails. The
	/// resulting SkillData is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int create(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SkillData2 arg0 = (SkillData2)ToLua.CheckObject<SkillData2>(L, 1);
			SkillData o = SkillData.create(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pattern shared by every get_ callback below. ToObject fetches index 1, the object being
	/// indexed, and casts it to SkillData. The field is pushed as one result, hence return 1. o is
	/// declared outside the try so the catch can pass whatever was fetched, possibly null, together
	/// with the nil-index message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_type(System.IntPtr L)
	{
		// Stays null when the fetch itself fails, which is what the catch receives in that case.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// A value of another type at index 1 makes this cast throw, and a null object makes
			// the field read throw; both are handled by the catch.
			SkillData obj = (SkillData)o;
			ESkillType ret = obj.type;
			// The enum field goes through the general ToLua.Push overload, unlike the numeric
			// fields below, which use raw Lua push calls.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index type on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ContentID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Int32 ret = obj.ContentID;
			// Int32 fields use lua_pushinteger so Lua receives an integer, not a float.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ContentID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ModiHit(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.ModiHit;
			// Single fields are widened to double by lua_pushnumber. The widening is exact, so a
			// value read and written back unchanged keeps the same float.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiHit on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ModiDefence(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// Same float path as ModiHit; only the field and the message text differ.
			System.Single ret = obj.ModiDefence;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiDefence on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ModiSpeed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.ModiSpeed;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ModiDistance(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.ModiDistance;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiDistance on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ModiArrowSpeed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.ModiArrowSpeed;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiArrowSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ModiHitInter(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.ModiHitInter;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiHitInter on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ModiHP(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.ModiHP;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiHP on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// rate is pushed as a Lua number like the other Single fields; no scaling or range
			// check happens on the way out.
			System.Single ret = obj.rate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index rate on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// maxLevel is an Int32, so it follows the integer path used by ContentID and level.
			System.Int32 ret = obj.maxLevel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index maxLevel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value1(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// value1 through value4 are four independent Single fields, each read with its own
			// getter.
			System.Single ret = obj.value1;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value1 on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value2(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.value2;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value2 on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value3(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.value3;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value3 on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_value4(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.value4;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value4 on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_repel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single ret = obj.repel;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index repel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_arrowScale(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// arrowScale follows the same float path.
			System.Single ret = obj.arrowScale;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index arrowScale on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_icon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// Strings are pushed with lua_pushstring, the path shared with path.
			System.String ret = obj.icon;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index icon on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_level(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// level is pushed as an integer, the same as maxLevel.
			System.Int32 ret = obj.level;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index level on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_path(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.String ret = obj.path;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index path on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_skillList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Collections.Generic.List<System.Int32> ret = obj.skillList;
			// The List<int> is pushed as a ToLua object through PushSealed rather than being
			// turned into Lua numbers one by one.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index skillList on a nil value");
		}
	}

	/// <summary>
	/// Pattern shared by every set_ callback below: index 1 is the object and index 2 is the new
	/// value. Each check on index 2 runs before the assignment, so a rejected value leaves the old
	/// field untouched. Nothing is pushed, so the callback returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_type(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// CheckObject raises an error unless index 2 is of type ESkillType, and the cast then
			// unboxes it.
			ESkillType arg0 = (ESkillType)ToLua.CheckObject(L, 2, typeof(ESkillType));
			obj.type = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index type on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ContentID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// luaL_checknumber raises a Lua error when index 2 is not a number. The (int) cast
			// truncates toward zero, so assigning 7.9 from Lua stores 7 and -2.5 stores -2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ContentID = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ContentID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ModiHit(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// The Lua double is narrowed to float, dropping extra precision. For example, 0.1 is
			// stored as the nearest float, and reading it back gives about 0.10000000149.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ModiHit = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiHit on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ModiDefence(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// Same narrowing as ModiHit; any finite number is accepted, including negatives, since
			// this setter does no range check.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ModiDefence = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiDefence on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ModiSpeed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ModiSpeed = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ModiDistance(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ModiDistance = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiDistance on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ModiArrowSpeed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ModiArrowSpeed = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiArrowSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ModiHitInter(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ModiHitInter = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiHitInter on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ModiHP(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ModiHP = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ModiHP on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// rate is narrowed like the other floats, and the stored value is exactly what the
			// cast produced.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.rate = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index rate on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_maxLevel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// maxLevel is truncated like ContentID, and nothing in this setter compares it with
			// level. A script assigning -1 stores -1.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.maxLevel = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index maxLevel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value1(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// The same float narrowing applies to each of value1 through value4.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.value1 = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value1 on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value2(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.value2 = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value2 on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value3(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.value3 = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value3 on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_value4(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.value4 = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index value4 on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_repel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// repel takes any Lua number narrowed to float.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.repel = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index repel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrowScale(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// arrowScale uses the same float conversion as the other Single setters.
			System.Single arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.arrowScale = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index arrowScale on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_icon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// CheckString validates index 2 before icon is replaced; when it raises, the previous
			// icon remains.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.icon = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index icon on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_level(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// level is truncated toward zero like ContentID, so 3.99 becomes 3.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.level = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index level on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_path(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// path is validated the same way as icon, so a rejected value leaves the previous path
			// in place.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.path = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index path on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_skillList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillData obj = (SkillData)o;
			// CheckObject requires a value of type List<int> at index 2. Anything else raises an
			// error before obj.skillList is reassigned.
			System.Collections.Generic.List<System.Int32> arg0 = (System.Collections.Generic.List<System.Int32>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<System.Int32>));
			obj.skillList = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			// The catch for the last setter reuses the message pattern of the others, so errors
			// from a missing object at index 1 carry the field name skillList.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index skillList on a nil value");
		}
	}
}
