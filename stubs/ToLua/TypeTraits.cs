// Stand-in for ToLua's LuaInterface.TypeTraits<T>: a per-type check hook that TypeChecker uses when set.
using System;

namespace LuaInterface
{
    public static class TypeTraits<T>
    {
        public static Func<IntPtr, int, bool> Check;
    }
}
