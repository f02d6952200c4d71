namespace LuaFramework {
    /// <summary>
    /// Starts and ends the Lua network module (Logic/Network, loaded by GameManager before OnInit).
    /// The game's own HTTP/socket traffic goes through the global NetManager.
    /// </summary>
    public class NetworkManager : Manager {
        public void OnInit() {
            CallMethod("Start");
        }

        public void Unload() {
            CallMethod("Unload");
        }

        object[] CallMethod(string func, params object[] args) {
            return Util.CallMethod("Network", func, args);
        }
    }
}
