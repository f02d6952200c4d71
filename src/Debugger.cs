using UnityEngine;

/// <summary>
/// The game's log switches and log calls; the messages go to UnityEngine.Debug.
/// </summary>
public class Debugger
{
    // 日志开关，发布包必须为 false（TestPackage 会检查）
    public static bool ifLog = false;
    // 测试用技能按钮/输入框
    public static bool ifShowSkill = false;
    // 登录界面的测试按钮
    public static bool ifStartUIShowTesting = false;
    // 微端包
    public static bool IsMicroDist = false;
    // 客户端版本
    public static string cv = Application.version;
    // 系统
    public static string os = Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android";
    public static string systemType = os;

    public static void Log(object message)
    {
        if (ifLog)
        {
            Debug.Log(message);
        }
    }

    public static void LogWarning(object message)
    {
        if (ifLog)
        {
            Debug.LogWarning(message);
        }
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void Assert(bool condition)
    {
        if (!condition)
        {
            Debug.LogError("Assert failed");
        }
    }
}
