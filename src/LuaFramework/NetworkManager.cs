namespace LuaFramework {
    /// <summary>
    /// Starts and ends the game's network: the global NetManager (its HTTP/socket task loops, which carry
    /// the game's own traffic) and the Lua network module (Logic/Network, loaded by GameManager before OnInit).
    /// </summary>
    public class NetworkManager : Manager {
        public void OnInit() {
            global::NetManager.Instance.OnInit();
            CallMethod("Start");
        }

        public void Unload() {
            global::NetManager.Instance.Unload();
            CallMethod("Unload");
        }

        object[] CallMethod(string func, params object[] args) {
            return Util.CallMethod("Network", func, args);
        }
    }
}
