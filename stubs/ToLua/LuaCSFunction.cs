// Stand-in for ToLua's LuaInterface.LuaCSFunction: the C# function type that the *Wrap.cs files register.
using System;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);
}
