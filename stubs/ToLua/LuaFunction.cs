// Stand-in for ToLua's LuaInterface.LuaFunction: a Lua function called from C#; a Lua error comes back as LuaException.
using System;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(int reference, LuaState state) : base(reference, state)
        {
        }

        // calls the function with args and returns its results (numbers as double)
        public object[] Call(params object[] args)
        {
            if (luaState == null)
            {
                throw new LuaException("LuaFunction has been disposed");
            }
            LuaState state = luaState;
            IntPtr L = state.L;
            KLua l = KLua.FromIntPtr(L);
            int top = l.GetTop();
            state.PushTraceback();
            Push(L);
            int n = args != null ? args.Length : 0;
            for (int i = 0; i < n; i++)
            {
                ToLua.Push(L, args[i]);
            }
            int count = state.PCall(top, n);
            object[] results = new object[count];
            for (int i = 0; i < count; i++)
            {
                results[i] = ToLua.ToVarObject(L, top + 2 + i);
            }
            l.SetTop(top);
            return results;
        }
    }
}
