/// <summary>
/// 热更状态: set by GzLogic when the game starts, true after a finished update, false after a failed one.
/// </summary>
public class HotUpdateSta {
    public static bool IsHotUpdateOver = false;
}
