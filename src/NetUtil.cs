using System;

/// <summary>
/// Network helpers: the millisecond time stamp and the cleaning of server text before it is parsed
/// or shown.
/// </summary>
public class NetUtil
{
    private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    // 当前时间戳（毫秒）
    public static long GetTimeStamp()
    {
        return (long)(DateTime.UtcNow - UNIX_EPOCH).TotalMilliseconds;
    }

    // 去掉换行和制表符，字符串里出现这些字符时 JSON 解析会失败
    public static string replaceString(string str)
    {
        if (str == null)
        {
            return str;
        }
        return str.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);
    }

    // 名字里去掉换行和 NGUI 的 [] 标记符
    public static string replaceSpecialString(string str)
    {
        if (str == null)
        {
            return str;
        }
        return replaceString(str).Replace("[", string.Empty).Replace("]", string.Empty);
    }
}
