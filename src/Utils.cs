using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Small helpers: the 5v5 side of an entity id, hero icon names, a direction angle and the local
/// log file (the feedback upload sends it).
/// </summary>
public class Utils
{
    // 5v5 双方：服务器给红方单数 entityId，蓝方双数
    public static bool isRed(long entityId)
    {
        return entityId % 2 != 0;
    }

    public static bool isBlue(long entityId)
    {
        return entityId % 2 == 0;
    }

    // 英雄头像的图片名
    public static string GetHeroIconName(string skinId)
    {
        return "char_" + skinId;
    }

    public static string GetHeroIconName(int skinId)
    {
        return GetHeroIconName(skinId.ToString());
    }

    // 方向 (x, y) 与 x 轴的夹角，单位度
    public static float getAngle(float x, float y)
    {
        return Mathf.Atan2(y, x) * Mathf.Rad2Deg;
    }

    public static string getLogFilePath()
    {
        return Path.Combine(Application.persistentDataPath, "log.txt");
    }

    // 追加一行带时间的日志
    public static void saveLog(string log)
    {
        try
        {
            File.AppendAllText(getLogFilePath(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + log + "\n");
        }
        catch (Exception e)
        {
            Debug.LogError("saveLog: " + e.Message);
        }
    }
}
