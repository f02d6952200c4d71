namespace LuaFramework {
    /// <summary>
    /// Names the managers are registered under in the facade.
    /// </summary>
    public class ManagerName {
        public const string Lua = "LuaManager";
        public const string Game = "GameManager";
        public const string Resource = "ResourceManager";
        public const string Network = "NetworkManager";
        public const string Thread = "ThreadManager";
    }
}
