/*
 * Makes the ActivityConstant class usable from Lua through the ToLua binding. Register opens a
 * class table, binds a constructor, a tostring handler, a set of numeric constants and two
 * read-write static integers, then closes the table. Each callback runs inside try/catch, and
 * toluaL_exception turns a C# exception into a Lua error instead of letting it cross the native
 * boundary. Register must run on a LuaState before scripts there can use ActivityConstant.
 */
using System;
using LuaInterface;

public class ActivityConstantWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass and EndClass must bracket every registration below, so that each entry lands
		// in the ActivityConstant table.
		L.BeginClass(typeof(ActivityConstant), typeof(System.Object));
		L.RegFunction("New", new LuaCSFunction(_CreateActivityConstant));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Constants are stored as doubles because Lua numbers are floating point. Values repeat
		// across names (WEEKEND_ACTIVITY_TYPE and WEEKEND_EGG_BOX_ID are both 1), so a value is
		// only meaningful next to constants of the same kind.
		L.RegConstant("ACTIVITY_TYPE_NULL", 0.0);
		L.RegConstant("DOUBLE_ACTIVITY_TYPE", 2.0);
		L.RegConstant("WEEKEND_ACTIVITY_TYPE", 1.0);
		L.RegConstant("NEW_YEAR_ACTIVITY_TYPE", 3.0);
		L.RegConstant("FIVE_ONE_ACTIVITY_TYPE", 5.0);
		L.RegConstant("DRAGON_BOAT_ACTIVITY_TYPE", 6.0);
		L.RegConstant("ACHIEVEMENT_IS_NOT_ARRIVED", 1.0);
		L.RegConstant("ACHIEVEMENT_IS_ARRIVED_NO_GET", 2.0);
		L.RegConstant("ACHIEVEMENT_IS_GOT", 3.0);
		L.RegConstant("PROP_COIN_ID", 401.0);
		L.RegConstant("PROP_DIAMOND_ID", 402.0);
		L.RegConstant("PROP_NEW_YEAR_SCORE_PROP_ID", 603.0);
		L.RegConstant("PROP_WEEKEND_SCORE_PROP_ID", 601.0);
		L.RegConstant("PROP_FIVE_ONE_SCORE_PROP_ID", 605.0);
		L.RegConstant("PROP_DRAGON_Boat_SCORE_PROP_ID", 606.0);
		L.RegConstant("MONEY_PROP_TYPE", 1.0);
		L.RegConstant("ACTIVITY_SCORE_PROP_TYPE", 2.0);
		L.RegConstant("SKIN_PROP_TYPE", 3.0);
		L.RegConstant("SKIN_PROP_SP_TYPE", 4.0);
		L.RegConstant("SKIN_ROLE_TYPE", 6.0);
		L.RegConstant("HEAD_BORDER_PROP_TYPE", 7.0);
		L.RegConstant("PROP_TYPE_PET_PIECE", 8.0);
		L.RegConstant("PROP_TYPE_PET", 9.0);
		L.RegConstant("WEI_ZHI_PROP_TYPE", 99.0);
		L.RegConstant("NIU_EGG_PROP_TYPE", 5.0);
		L.RegConstant("WEEKEND_EGG_BOX_ID", 1.0);
		L.RegConstant("TIME_EGG_BOX_ID", 2.0);
		L.RegConstant("NEW_YEAR_BOX_ID", 3.0);
		L.RegConstant("NEW_PIECEC_BOX_ID", 4.0);
		L.RegConstant("PROP_ID_EGG_NIU", 500.0);
		L.RegConstant("PROP_ID_EGG_PET_NIU", 501.0);
		L.RegConstant("PROP_ID_EGG_HIGH_PET_NIU", 502.0);
		L.RegConstant("EGG_ACTIVITY_NUM_ONE", 1.0);
		L.RegConstant("EGG_ACTIVITY_NUM_TEN", 10.0);
		L.RegConstant("EGG_ACTIVITY_DEFAULT", 1.0);
		L.RegConstant("EGG_ACTIVITY_ADS", 2.0);
		L.RegConstant("EGG_ACTIVITY_GOLD", 3.0);
		L.RegConstant("EGG_REWARD_LEVEL_1", 1.0);
		L.RegConstant("EGG_REWARD_LEVEL_2", 2.0);
		L.RegConstant("EGG_REWARD_LEVEL_3", 3.0);
		L.RegConstant("MATCH_TIME_ID", 3.0);
		L.RegConstant("MATCH_5V5_ID", 5.0);
		L.RegConstant("MATCH_BIG_RUN", 9.0);
		L.RegConstant("FROM_FORCE_OPEN_PANEL", 1.0);
		// Each getter/setter pair reads or writes a static member of ActivityConstant, so a value
		// set from Lua is seen by every other reader of that static.
		L.RegVar("CurChooseActivityId", new LuaCSFunction(get_CurChooseActivityId), new LuaCSFunction(set_CurChooseActivityId));
		L.RegVar("FROM_WHERE_TO_OPEN", new LuaCSFunction(get_FROM_WHERE_TO_OPEN), new LuaCSFunction(set_FROM_WHERE_TO_OPEN));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateActivityConstant(IntPtr L)
	{
		try
		{
			// lua_gettop counts the arguments passed to New; only a call with none builds an
			// object, and any other call raises a Lua error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ActivityConstant obj = new ActivityConstant();
				ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one result, the new object, is on the stack.
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ActivityConstant.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurChooseActivityId(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushinteger(L, ActivityConstant.CurChooseActivityId);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FROM_WHERE_TO_OPEN(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushinteger(L, ActivityConstant.FROM_WHERE_TO_OPEN);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurChooseActivityId(IntPtr L)
	{
		try
		{
			// Index 2 holds the assigned value, after the table at index 1. luaL_checknumber
			// raises a Lua error for a non-number, and the cast truncates, so 3.7 stores 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			ActivityConstant.CurChooseActivityId = arg0;
			// Returning 0 means the assignment leaves no results on the Lua stack.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FROM_WHERE_TO_OPEN(IntPtr L)
	{
		try
		{
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			ActivityConstant.FROM_WHERE_TO_OPEN = arg0;
		    return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
