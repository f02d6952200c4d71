// Stand-in for ToLua's LuaInterface.LuaException: a Lua error (or a failed argument check) seen on the C# side.
using System;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg)
        {
        }
    }
}
