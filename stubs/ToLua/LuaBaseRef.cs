// Stand-in for ToLua's LuaInterface.LuaBaseRef: a Lua value kept in the registry for C# (LuaFunction, LuaTable).
using System;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        protected int reference;
        protected LuaState luaState;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        internal void Push(IntPtr L)
        {
            KLua.FromIntPtr(L).RawGetInteger(LuaRegistry.Index, reference);
        }

        public void Dispose()
        {
            if (luaState != null)
            {
                luaState.Unref(reference);
                luaState = null;
            }
        }
    }
}
