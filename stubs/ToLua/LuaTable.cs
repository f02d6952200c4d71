// Stand-in for ToLua's LuaInterface.LuaTable: a Lua table held by C# (bound as self of a delegate).
namespace LuaInterface
{
    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state)
        {
        }
    }
}
