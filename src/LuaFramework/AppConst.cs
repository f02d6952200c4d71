namespace LuaFramework {
    /// <summary>
    /// Framework settings.
    /// </summary>
    public class AppConst {
        /// <summary>
        /// 是否检测热更: false starts from the packaged resources without asking the update server.
        /// </summary>
        public static bool UpdateMode = false;

        /// <summary>
        /// Name of the game's folder under the writable data path.
        /// </summary>
        public const string AppName = "LuaFramework";
    }
}
