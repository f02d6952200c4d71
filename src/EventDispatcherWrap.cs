/*
 * Exposes EventDispatcher to Lua through tolua. Register builds the Lua class table and binds each
 * Lua name to one static callback below. Each callback reads its arguments from the Lua stack by
 * position, with the dispatcher at position 1 for method calls. It then forwards to the C#
 * dispatcher, pushes any result and returns how many values it pushed. Every body turns a C#
 * exception into a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;

public class EventDispatcherWrap
{
	public static void Register(LuaState L)
	{
		// Opens the class table; every RegFunction and RegVar up to EndClass attaches to it, so
		// new bindings must stay between these two calls.
		L.BeginClass(typeof(EventDispatcher), typeof(object), null);
		L.RegFunction("AddEventListener", new LuaCSFunction(EventDispatcherWrap.AddEventListener));
		L.RegFunction("RemoveEventListener", new LuaCSFunction(EventDispatcherWrap.RemoveEventListener));
		L.RegFunction("RemoveEventListenerAll", new LuaCSFunction(EventDispatcherWrap.RemoveEventListenerAll));
		L.RegFunction("InvokeEvent", new LuaCSFunction(EventDispatcherWrap.InvokeEvent));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// instance gets both a getter and a setter, so Lua can read and also replace the shared
		// static EventDispatcher.instance.
		L.RegVar("instance", new LuaCSFunction(EventDispatcherWrap.get_instance), new LuaCSFunction(EventDispatcherWrap.set_instance));
		// Lets Lua build the delegate type that AddEventListener and RemoveEventListener check for
		// at position 3.
		L.RegFunction("EventHandler", new LuaCSFunction(EventDispatcherWrap.EventDispatcher_EventHandler));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddEventListener(IntPtr L)
	{
		int result;
		try
		{
			// A colon call such as dispatcher:AddEventListener(ev, fn) puts three values on the
			// stack (self, event name, listener), so any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 3);
			EventDispatcher eventDispatcher = (EventDispatcher)ToLua.CheckObject<EventDispatcher>(L, 1);
			EventNameList eventNameList = (EventNameList)ToLua.CheckObject(L, 2, typeof(EventNameList));
			EventDispatcher.EventHandler listener = (EventDispatcher.EventHandler)ToLua.CheckDelegate<EventDispatcher.EventHandler>(L, 3);
			eventDispatcher.AddEventListener(eventNameList, listener);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveEventListener(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			EventDispatcher eventDispatcher = (EventDispatcher)ToLua.CheckObject<EventDispatcher>(L, 1);
			EventNameList eventNameList = (EventNameList)ToLua.CheckObject(L, 2, typeof(EventNameList));
			EventDispatcher.EventHandler listener = (EventDispatcher.EventHandler)ToLua.CheckDelegate<EventDispatcher.EventHandler>(L, 3);
			eventDispatcher.RemoveEventListener(eventNameList, listener);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveEventListenerAll(IntPtr L)
	{
		int result;
		try
		{
			// Only self and the event name are expected here, so the count is two.
			ToLua.CheckArgsCount(L, 2);
			EventDispatcher eventDispatcher = (EventDispatcher)ToLua.CheckObject<EventDispatcher>(L, 1);
			EventNameList eventNameList = (EventNameList)ToLua.CheckObject(L, 2, typeof(EventNameList));
			eventDispatcher.RemoveEventListenerAll(eventNameList);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InvokeEvent(IntPtr L)
	{
		int result;
		try
		{
			// The stack size picks the overload: dispatcher:InvokeEvent(ev) leaves 2 values and
			// passes null data, while dispatcher:InvokeEvent(ev, x) leaves 3 and forwards x.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				EventDispatcher eventDispatcher = (EventDispatcher)ToLua.CheckObject<EventDispatcher>(L, 1);
				EventNameList eventNameList = (EventNameList)ToLua.CheckObject(L, 2, typeof(EventNameList));
				bool b = eventDispatcher.InvokeEvent(eventNameList, null);
				// The bool from InvokeEvent goes back to Lua; the 1 below tells Lua that one value
				// was pushed.
				LuaDLL.lua_pushboolean(L, b);
				result = 1;
			}
			else if (num == 3)
			{
				EventDispatcher eventDispatcher2 = (EventDispatcher)ToLua.CheckObject<EventDispatcher>(L, 1);
				EventNameList eventNameList2 = (EventNameList)ToLua.CheckObject(L, 2, typeof(EventNameList));
				// ToVarObject takes the third value whatever its Lua type, so the event data has
				// no fixed type.
				object eventData = ToLua.ToVarObject(L, 3);
				bool b2 = eventDispatcher2.InvokeEvent(eventNameList2, eventData);
				LuaDLL.lua_pushboolean(L, b2);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: EventDispatcher.InvokeEvent");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_instance(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, EventDispatcher.instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_instance(IntPtr L)
	{
		int result;
		try
		{
			// In a static variable assignment, position 1 holds the class table, so the new
			// dispatcher is read from position 2.
			EventDispatcher instance = (EventDispatcher)ToLua.CheckObject<EventDispatcher>(L, 2);
			EventDispatcher.instance = instance;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EventDispatcher_EventHandler(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The function is checked before the count, so position 1 must be a Lua function in
			// both forms.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate d = DelegateTraits<EventDispatcher.EventHandler>.Create(func);
				ToLua.Push(L, d);
			}
			else
			{
				// EventDispatcher.EventHandler(fn, obj) binds obj as self for fn; a second value
				// that is not a table raises a Lua error.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate d2 = DelegateTraits<EventDispatcher.EventHandler>.Create(func, self);
				ToLua.Push(L, d2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
