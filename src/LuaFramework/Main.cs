/*
 * Unity entry component that starts the application facade from Start.
 */
using UnityEngine;
using LuaFramework;

namespace LuaFramework {
    public class Main : MonoBehaviour {

        void Start() {
            AppFacade.Instance.StartUp();
        }
    }
}
