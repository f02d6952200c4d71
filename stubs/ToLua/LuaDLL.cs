// Stand-in for ToLua's LuaInterface.LuaDLL: the lua_*/luaL_*/tolua_* calls the wraps make, over KeraLua.
// None of them raises a Lua error from C#: checks throw a C# exception (which the wrap's catch hands to
// toluaL_exception), and toluaL_exception/luaL_throw push the message and return -1, which the trampoline
// in LuaState turns into an error raised on the Lua side.
using System;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L)
        {
            return KLua.FromIntPtr(L).GetTop();
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            KLua.FromIntPtr(L).PushBoolean(value);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            KLua.FromIntPtr(L).PushInteger(n);
        }

        public static void lua_pushnumber(IntPtr L, double n)
        {
            KLua.FromIntPtr(L).PushNumber(n);
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            KLua l = KLua.FromIntPtr(L);
            if (s == null)
            {
                l.PushNil();
            }
            else
            {
                l.PushString(s);
            }
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            return KLua.FromIntPtr(L).ToNumber(idx);
        }

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return KLua.FromIntPtr(L).ToBoolean(idx);
        }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            if (!l.IsNumber(stackPos))
            {
                throw ArgError(L, stackPos, "number");
            }
            return l.ToNumber(stackPos);
        }

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            if (l.Type(stackPos) != LuaType.Boolean)
            {
                throw ArgError(L, stackPos, "boolean");
            }
            return l.ToBoolean(stackPos);
        }

        public static void tolua_pushint64(IntPtr L, long n)
        {
            KLua.FromIntPtr(L).PushInteger(n);
        }

        public static long tolua_toint64(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            return l.IsInteger(stackPos) ? l.ToInteger(stackPos) : (long)l.ToNumber(stackPos);
        }

        public static long tolua_checkint64(IntPtr L, int stackPos)
        {
            if (!KLua.FromIntPtr(L).IsNumber(stackPos))
            {
                throw ArgError(L, stackPos, "long");
            }
            return tolua_toint64(L, stackPos);
        }

        // raises msg in Lua (through the trampoline) and returns its marker
        public static int luaL_throw(IntPtr L, string message)
        {
            KLua.FromIntPtr(L).PushString(message ?? "error");
            return -1;
        }

        // the message of e (or msg when the object read as self was nil), raised in Lua through the trampoline
        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            string text = o == null && msg != null ? msg : e.Message;
            return luaL_throw(L, text);
        }

        internal static LuaException ArgError(IntPtr L, int stackPos, string expected)
        {
            KLua l = KLua.FromIntPtr(L);
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, l.TypeName(stackPos)));
        }
    }
}
