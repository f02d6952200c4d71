using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// 把 Awake/Start/点击转给与 GameObject 同名的 Lua 模块 (如 ViewLoginPanel.Awake(gameObject))
    /// </summary>
    public class LuaBehaviour : MonoBehaviour {

        protected void Awake() {
            Util.CallMethod(name, "Awake", gameObject);
        }

        protected void Start() {
            Util.CallMethod(name, "Start");
        }

        protected void OnClick() {
            Util.CallMethod(name, "OnClick");
        }
    }
}
