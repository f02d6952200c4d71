/*
 * Exposes SkinItemConfig to Lua scripts through the ToLua binding layer. Register runs against a
 * LuaState to declare the class: a no-argument constructor, one instance method, a string
 * conversion, and a getter/setter pair for each data field. Every other method is a native
 * callback that Lua invokes with the object and any new value on its stack. Each callback reads
 * its operands from fixed stack slots, touches one member of the object, and pushes at most one
 * result. It returns how many values it pushed. Each callback catches any exception and passes it
 * to toluaL_exception instead of letting it leave the method.
 */
using System;
using LuaInterface;

public class SkinItemConfigWrap
{
	/// <summary>
	/// Every RegFunction and RegVar between BeginClass and EndClass attaches to the class that
	/// BeginClass opened, so new registrations must stay inside that pair. The quoted strings are
	/// the names Lua code writes: renaming one changes the Lua-side key but not the C# member it
	/// reaches. RegVar takes the getter first and the setter second, and swapping them would break
	/// both reading and assignment.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SkinItemConfig), typeof(object));
		L.RegFunction("hasWiQiIcon", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.hasWiQiIcon));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(SkinItemConfigWrap._CreateSkinItemConfig));
		// tostring(cfg) in Lua goes through ToLua's shared op_ToString helper rather than any code
		// in this class.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Every field is registered as read/write. In Lua, reading cfg.id calls get_id, and cfg.id
		// = 5 calls set_id with the object in slot 1 and 5 in slot 2.
		L.RegVar("id", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_id), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_id));
		L.RegVar("name", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_name), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_name));
		L.RegVar("skinId", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_skinId), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_skinId));
		L.RegVar("hp", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_hp), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_hp));
		L.RegVar("skillIds", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_skillIds), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_skillIds));
		L.RegVar("skinDes", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_skinDes), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_skinDes));
		L.RegVar("skinDescn", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_skinDescn), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_skinDescn));
		L.RegVar("buy", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_buy), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_buy));
		L.RegVar("skinPrice", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_skinPrice), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_skinPrice));
		L.RegVar("unlockConditions", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_unlockConditions), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_unlockConditions));
		L.RegVar("skinType", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_skinType), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_skinType));
		L.RegVar("skinIndex", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_skinIndex), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_skinIndex));
		L.RegVar("skinNew", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_skinNew), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_skinNew));
		L.RegVar("deathshow", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_deathshow), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_deathshow));
		L.RegVar("bloodposition", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_bloodposition), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_bloodposition));
		L.RegVar("prefabName", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_prefabName), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_prefabName));
		L.RegVar("handPrefab", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_handPrefab), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_handPrefab));
		L.RegVar("arrowPath", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_arrowPath), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_arrowPath));
		L.RegVar("wuqiName", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_wuqiName), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_wuqiName));
		L.RegVar("wuqi_icon", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_wuqi_icon), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_wuqi_icon));
		L.RegVar("spriteType", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_spriteType), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_spriteType));
		L.RegVar("changeWeaponType", new LuaInterface.LuaCSFunction(SkinItemConfigWrap.get_changeWeaponType), new LuaInterface.LuaCSFunction(SkinItemConfigWrap.set_changeWeaponType));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method so that native Lua code can call it on
	/// ahead-of-time compiled platforms. Every callback here carries it, and a new callback needs
	/// it too. This one backs SkinItemConfig.New in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSkinItemConfig(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of values on the stack, which here is the argument
			// count. SkinItemConfig.New() gives 0 and creates an object; SkinItemConfig.New(1)
			// gives 1 and raises an error.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				SkinItemConfig o = new SkinItemConfig();
				// PushObject hands the new managed instance to Lua, and returning 1 tells Lua that
				// one result is on the stack.
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Any nonzero argument count is rejected with a Lua error rather than silently
				// ignored.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SkinItemConfig.New");
			}
		}
		catch (Exception e)
		{
			// A constructor exception is converted by toluaL_exception, and no object is pushed.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Meant to be called as cfg:hasWiQiIcon(). The colon form passes cfg as the sole argument, so
	/// CheckArgsCount(L, 1) accepts it. A dot call with no arguments (count 0) or a call with extra
	/// values is rejected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int hasWiQiIcon(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Unlike the field getters, which use ToObject and a plain cast,
			// CheckObject<SkinItemConfig> verifies that slot 1 holds that type before the cast.
			SkinItemConfig skinItemConfig = (SkinItemConfig)LuaInterface.ToLua.CheckObject<SkinItemConfig>(L, 1);
			bool b = skinItemConfig.hasWiQiIcon();
			// The C# bool becomes a Lua boolean, and returning 1 tells Lua that one value was
			// pushed.
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// All get_ methods follow this pattern: slot 1 holds the object, one field is read and pushed,
	/// and the method returns 1. obj is declared before the try so the catch can pass it to
	/// toluaL_exception. If slot 1 is nil, obj stays null, the field access throws
	/// NullReferenceException, and the "attempt to index id on a nil value" message is passed along
	/// with it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject performs no type check. If slot 1 holds some other managed type, the cast
			// on the next line throws InvalidCastException, which the same catch handles.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.id;
			// Integer fields go to Lua through lua_pushinteger, so Lua sees whole numbers for id.
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index id on a nil value");
		}
		return result;
	}

	/// <summary>
	/// name is pushed as a Lua string, and a Lua assignment to it goes through set_name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.name;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinId is a string field while id is an int. Lua receives a string here, and in Lua "1" == 1
	/// is false, so comparisons with numbers need an explicit conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_skinId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.skinId;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// hp is an int field and is pushed the same way as id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_hp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.hp;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index hp on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skillIds is pushed as a single string. Any splitting into separate ids is up to the Lua
	/// caller, since nothing here parses it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_skillIds(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.skillIds;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skillIds on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinDes and skinDescn are separate string fields with separate Lua keys. Reading one never
	/// returns the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_skinDes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.skinDes;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinDes on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Reads skinDescn, the second description string. It is independent of skinDes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_skinDescn(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.skinDescn;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinDescn on a nil value");
		}
		return result;
	}

	/// <summary>
	/// buy is an int field, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_buy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.buy;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index buy on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinPrice is an int, so prices reach Lua as whole numbers. Fractions cannot round-trip
	/// through set_skinPrice either, because that setter truncates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_skinPrice(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.skinPrice;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinPrice on a nil value");
		}
		return result;
	}

	/// <summary>
	/// unlockConditions is handed to Lua as one raw string, with no interpretation on the C# side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_unlockConditions(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.unlockConditions;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index unlockConditions on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinType is an int, and Lua receives the raw number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_skinType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.skinType;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinIndex is an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_skinIndex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.skinIndex;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinIndex on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinNew is an int rather than a bool, so Lua receives a number such as 0 or 1, not true or
	/// false. In Lua, 0 is truthy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_skinNew(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.skinNew;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinNew on a nil value");
		}
		return result;
	}

	/// <summary>
	/// deathshow is a string field and is pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_deathshow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.deathshow;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index deathshow on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The only float field. The float is widened to a double for lua_pushnumber, so Lua may see
	/// the float's exact binary value: a stored 0.1f reads back as about 0.100000001490116, not
	/// 0.1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_bloodposition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			float d = skinItemConfig.bloodposition;
			LuaInterface.LuaDLL.lua_pushnumber(L, d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index bloodposition on a nil value");
		}
		return result;
	}

	/// <summary>
	/// prefabName is a string field, pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_prefabName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.prefabName;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index prefabName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// handPrefab is a string field, pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_handPrefab(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.handPrefab;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index handPrefab on a nil value");
		}
		return result;
	}

	/// <summary>
	/// arrowPath is a string field, pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_arrowPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.arrowPath;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index arrowPath on a nil value");
		}
		return result;
	}

	/// <summary>
	/// wuqiName is a string field, pushed as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_wuqiName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.wuqiName;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index wuqiName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// wuqi_icon keeps its underscore as the Lua key, so Lua must write cfg.wuqi_icon.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_wuqi_icon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string s = skinItemConfig.wuqi_icon;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index wuqi_icon on a nil value");
		}
		return result;
	}

	/// <summary>
	/// spriteType is an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_spriteType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.spriteType;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index spriteType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The last getter. changeWeaponType is an int, pushed like the other integer fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_changeWeaponType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int num = skinItemConfig.changeWeaponType;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index changeWeaponType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// All set_ methods follow this pattern: slot 1 holds the object, slot 2 holds the new value,
	/// the field is assigned, and the method returns 0 because nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The cast to int drops
			// any fraction toward zero: 3.7 stores 3, and -3.7 stores -3.
			int id = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.id = id;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index id on a nil value");
		}
		return result;
	}

	/// <summary>
	/// CheckString reads slot 2 as a string for the name field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			// If slot 1 is nil, the assignment below throws before any field changes. The object
			// is either fully updated or untouched.
			string name = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.name = name;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinId is assigned from a string, so Lua code must pass a string, unlike set_id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_skinId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string skinId = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.skinId = skinId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// hp is truncated like id: assigning 99.9 in Lua stores 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_hp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int hp = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.hp = hp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index hp on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skillIds takes one string as a whole. No parsing or validation happens here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_skillIds(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string skillIds = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.skillIds = skillIds;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skillIds on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setting skinDes leaves skinDescn unchanged. The two fields are assigned separately.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_skinDes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string skinDes = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.skinDes = skinDes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinDes on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Assigns skinDescn from slot 2 without touching skinDes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_skinDescn(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string skinDescn = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.skinDescn = skinDescn;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinDescn on a nil value");
		}
		return result;
	}

	/// <summary>
	/// buy goes through the same number check and int truncation as id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_buy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int buy = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.buy = buy;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index buy on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinPrice is truncated toward zero, so a Lua value of 19.99 stores 19.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_skinPrice(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int skinPrice = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.skinPrice = skinPrice;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinPrice on a nil value");
		}
		return result;
	}

	/// <summary>
	/// unlockConditions is stored as the given string, with no check of its contents.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_unlockConditions(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string unlockConditions = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.unlockConditions = unlockConditions;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index unlockConditions on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinType is read as a number and truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_skinType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int skinType = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.skinType = skinType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinIndex is read as a number and truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_skinIndex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int skinIndex = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.skinIndex = skinIndex;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinIndex on a nil value");
		}
		return result;
	}

	/// <summary>
	/// skinNew takes a number, not a boolean. Passing true fails luaL_checknumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_skinNew(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int skinNew = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.skinNew = skinNew;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index skinNew on a nil value");
		}
		return result;
	}

	/// <summary>
	/// deathshow is assigned from a string argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_deathshow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string deathshow = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.deathshow = deathshow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index deathshow on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The only float setter. The value is read as a double and narrowed to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_bloodposition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			// Narrowing to float loses precision, so assigning 0.1 stores the nearest float, and
			// get_bloodposition returns about 0.100000001490116.
			float bloodposition = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.bloodposition = bloodposition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index bloodposition on a nil value");
		}
		return result;
	}

	/// <summary>
	/// prefabName is assigned from the string in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_prefabName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string prefabName = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.prefabName = prefabName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index prefabName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// handPrefab is assigned from the string in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_handPrefab(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string handPrefab = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.handPrefab = handPrefab;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index handPrefab on a nil value");
		}
		return result;
	}

	/// <summary>
	/// arrowPath is assigned from the string in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_arrowPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string arrowPath = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.arrowPath = arrowPath;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index arrowPath on a nil value");
		}
		return result;
	}

	/// <summary>
	/// wuqiName is assigned from the string in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_wuqiName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string wuqiName = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.wuqiName = wuqiName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index wuqiName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// wuqi_icon is assigned from the string in slot 2, under the same underscore key as its
	/// getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_wuqi_icon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			string wuqi_icon = LuaInterface.ToLua.CheckString(L, 2);
			skinItemConfig.wuqi_icon = wuqi_icon;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index wuqi_icon on a nil value");
		}
		return result;
	}

	/// <summary>
	/// spriteType is read as a number and truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_spriteType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int spriteType = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.spriteType = spriteType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index spriteType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The last setter. changeWeaponType is truncated to int like the other integer fields, and the
	/// method returns 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_changeWeaponType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			SkinItemConfig skinItemConfig = (SkinItemConfig)obj;
			int changeWeaponType = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			skinItemConfig.changeWeaponType = changeWeaponType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj, "attempt to index changeWeaponType on a nil value");
		}
		return result;
	}
}
