namespace LuaFramework {
    /// <summary>
    /// Element type of GameManager's pool callbacks (OnPoolGetElement / OnPoolPushElement).
    /// </summary>
    public class TestObjectClass {
    }
}
