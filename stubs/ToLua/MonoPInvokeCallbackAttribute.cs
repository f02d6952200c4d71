// Stand-in for ToLua's LuaInterface.MonoPInvokeCallbackAttribute: marks the wraps' callbacks (no effect off IL2CPP).
using System;

namespace LuaInterface
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
