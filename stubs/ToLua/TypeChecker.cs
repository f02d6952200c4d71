// Stand-in for ToLua's LuaInterface.TypeChecker: does the value at a stack slot fit a C# type (picks overloads).
using System;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public static class TypeChecker
    {
        public static bool CheckTypes<T1>(IntPtr L, int begin)
        {
            return CheckType<T1>(L, begin);
        }

        public static bool CheckTypes<T1, T2>(IntPtr L, int begin)
        {
            return CheckType<T1>(L, begin) && CheckType<T2>(L, begin + 1);
        }

        public static bool CheckTypes<T1, T2, T3, T4>(IntPtr L, int begin)
        {
            return CheckType<T1>(L, begin) && CheckType<T2>(L, begin + 1) && CheckType<T3>(L, begin + 2) && CheckType<T4>(L, begin + 3);
        }

        public static bool CheckType<T>(IntPtr L, int pos)
        {
            Func<IntPtr, int, bool> check = TypeTraits<T>.Check;
            return check != null ? check(L, pos) : CheckType(typeof(T), L, pos);
        }

        // only an enum userdata of exactly that type
        public static bool CheckEnumType(Type type, IntPtr L, int pos)
        {
            if (KLua.FromIntPtr(L).Type(pos) != LuaType.UserData)
            {
                return false;
            }
            object obj = ToLua.ToObject(L, pos);
            return obj != null && obj.GetType() == type;
        }

        public static bool CheckType(Type t, IntPtr L, int pos)
        {
            if (t == typeof(object))
            {
                return true;
            }
            KLua l = KLua.FromIntPtr(L);
            switch (l.Type(pos))
            {
                case LuaType.Nil:
                    return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaType.Number:
                    return t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr);
                case LuaType.String:
                    return t == typeof(string) || t == typeof(byte[]);
                case LuaType.Boolean:
                    return t == typeof(bool);
                case LuaType.Function:
                    return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.Table:
                    return t == typeof(LuaTable);
                case LuaType.UserData:
                    object obj = ToLua.ToObject(L, pos);
                    return obj != null && t.IsInstanceOfType(obj);
                default:
                    return false;
            }
        }
    }
}
