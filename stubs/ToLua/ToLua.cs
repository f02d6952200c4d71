// Stand-in for ToLua's LuaInterface.ToLua: moves values between the Lua stack and C# (Check*/To*/Push*).
// C# objects travel as full userdata holding a handle (LuaState.PushObject); a failed check throws a C#
// LuaException for the wrap's catch.
using System;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public static class ToLua
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object obj = ToObject(L, 1);
            KLua.FromIntPtr(L).PushString(obj != null ? obj.ToString() : "null");
            return 1;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        // ---- reading

        public static object ToObject(IntPtr L, int stackPos)
        {
            return LuaState.Get(L).ToObject(L, stackPos);
        }

        public static string ToString(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            switch (l.Type(stackPos))
            {
                case LuaType.String:
                case LuaType.Number:
                    return l.ToString(stackPos, false);
                case LuaType.UserData:
                    return ToObject(L, stackPos) as string;
                default:
                    return null;
            }
        }

        // any Lua value as a C# value: numbers as double, tables/functions as LuaTable/LuaFunction
        public static object ToVarObject(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            switch (l.Type(stackPos))
            {
                case LuaType.Number:
                    return l.ToNumber(stackPos);
                case LuaType.String:
                    return l.ToString(stackPos, false);
                case LuaType.Boolean:
                    return l.ToBoolean(stackPos);
                case LuaType.UserData:
                    return ToObject(L, stackPos);
                case LuaType.Table:
                    return new LuaTable(Ref(L, stackPos), LuaState.Get(L));
                case LuaType.Function:
                    return new LuaFunction(Ref(L, stackPos), LuaState.Get(L));
                default:
                    return null;
            }
        }

        public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
        {
            object[] list = new object[count > 0 ? count : 0];
            for (int i = 0; i < count; i++)
            {
                list[i] = ToVarObject(L, stackPos + i);
            }
            return list;
        }

        static int Ref(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            l.PushCopy(stackPos);
            return l.Ref(LuaRegistry.Index);
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            switch (l.Type(stackPos))
            {
                case LuaType.String:
                case LuaType.Number:
                    return l.ToString(stackPos, false);
                case LuaType.Nil:
                    return null;
                case LuaType.UserData:
                    string s = ToObject(L, stackPos) as string;
                    if (s != null)
                    {
                        return s;
                    }
                    break;
            }
            throw LuaDLL.ArgError(L, stackPos, "string");
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaType t = l.Type(stackPos);
            if (t == LuaType.Nil || t == LuaType.None)
            {
                if (!type.IsValueType)
                {
                    return null;
                }
            }
            else if (t == LuaType.UserData)
            {
                object obj = ToObject(L, stackPos);
                if (obj != null && type.IsInstanceOfType(obj))
                {
                    return obj;
                }
                if (obj != null)
                {
                    throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, type.FullName, obj.GetType().FullName));
                }
            }
            throw LuaDLL.ArgError(L, stackPos, type.FullName);
        }

        public static object CheckObject<T>(IntPtr L, int stackPos)
        {
            return CheckObject(L, stackPos, typeof(T));
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaType t = l.Type(stackPos);
            if (t == LuaType.Nil)
            {
                return null;
            }
            if (t != LuaType.Function)
            {
                throw LuaDLL.ArgError(L, stackPos, "function");
            }
            return new LuaFunction(Ref(L, stackPos), LuaState.Get(L));
        }

        public static LuaTable CheckLuaTable(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            LuaType t = l.Type(stackPos);
            if (t == LuaType.Nil)
            {
                return null;
            }
            if (t != LuaType.Table)
            {
                throw LuaDLL.ArgError(L, stackPos, "table");
            }
            return new LuaTable(Ref(L, stackPos), LuaState.Get(L));
        }

        // a Lua function becomes a new T; a T already on the stack as userdata is returned as it is
        public static Delegate CheckDelegate<T>(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            switch (l.Type(stackPos))
            {
                case LuaType.Nil:
                    return null;
                case LuaType.Function:
                    return DelegateTraits<T>.Create(CheckLuaFunction(L, stackPos));
                case LuaType.UserData:
                    Delegate d = ToObject(L, stackPos) as Delegate;
                    if (d is T)
                    {
                        return d;
                    }
                    break;
            }
            throw LuaDLL.ArgError(L, stackPos, typeof(T).FullName);
        }

        // the bytes of a Lua string (a copy), or a byte[] userdata
        public static byte[] CheckByteBuffer(IntPtr L, int stackPos)
        {
            KLua l = KLua.FromIntPtr(L);
            switch (l.Type(stackPos))
            {
                case LuaType.Nil:
                    return null;
                case LuaType.String:
                    return l.ToBuffer(stackPos, false);
                case LuaType.UserData:
                    byte[] b = ToObject(L, stackPos) as byte[];
                    if (b != null)
                    {
                        return b;
                    }
                    break;
            }
            throw LuaDLL.ArgError(L, stackPos, "string");
        }

        // ---- pushing

        // strings, booleans and numbers as Lua values, LuaFunction/LuaTable as themselves,
        // everything else (enums, arrays, delegates, structs, Unity objects) as userdata
        public static void Push(IntPtr L, object obj)
        {
            KLua l = KLua.FromIntPtr(L);
            if (obj == null)
            {
                l.PushNil();
                return;
            }
            if (obj is string)
            {
                l.PushString((string)obj);
                return;
            }
            if (obj is bool)
            {
                l.PushBoolean((bool)obj);
                return;
            }
            if (obj is LuaBaseRef)
            {
                ((LuaBaseRef)obj).Push(L);
                return;
            }
            switch (Type.GetTypeCode(obj.GetType()))
            {
                // Integral values, Int64 and UInt64 included, become plain Lua integers in this
                // stub, while ToLua pushes the 64-bit ones as its own int64 and uint64 userdata.
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.Char:
                    if (!(obj is Enum))
                    {
                        l.PushInteger(Convert.ToInt64(obj));
                        return;
                    }
                    break;
                case TypeCode.UInt64:
                    if (!(obj is Enum))
                    {
                        // The unchecked cast wraps anything above long.MaxValue to a negative Lua
                        // integer, so ulong.MaxValue arrives in Lua as -1.
                        l.PushInteger(unchecked((long)(ulong)obj));
                        return;
                    }
                    break;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    l.PushNumber(Convert.ToDouble(obj));
                    return;
            }
            LuaState.Get(L).PushObject(L, obj);
        }

        public static void PushObject(IntPtr L, object obj)
        {
            LuaState.Get(L).PushObject(L, obj);
        }

        public static void PushSealed<T>(IntPtr L, T obj)
        {
            LuaState.Get(L).PushObject(L, obj);
        }

        public static void PushValue(IntPtr L, ValueType v)
        {
            LuaState.Get(L).PushObject(L, v);
        }
    }
}
