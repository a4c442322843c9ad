// Stand-in for XLua's LuaEnv: the Lua state's global table and new tables. No Lua code runs here:
// the game's Lua scripts are content, and their functions are C# delegates put into the tables.
namespace XLua
{
    public class LuaEnv
    {
        private readonly LuaTable _global = new LuaTable();

        public LuaTable Global { get { return _global; } }

        public LuaTable NewTable()
        {
            return new LuaTable();
        }
    }
}
