using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// Lets Lua lay out a list: InitGrid repositions the UIGrid on the same object after its children
    /// were added.
    /// </summary>
    public class WrapGrid : MonoBehaviour {
        public void InitGrid() {
            UIGrid grid = GetComponent<UIGrid>();
            if (grid != null) {
                grid.Reposition();
            }
        }
    }
}
