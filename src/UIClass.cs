using UnityEngine;

/// <summary>
/// One entry of UIManager's screen stacks: the screen type, its object, the optional pop listener
/// and, for Lua screens, the prefab name.
/// </summary>
public class UIClass
{
    public UIType type;
    public GameObject obj;
    public UI_Pop_Listener listener;
    public string luaUI_Name;
}
