/*
 * Calls a Lua module function and converts its first return value to bool, string or int,
 * substituting a default when nothing comes back. Replace is a separate string helper.
 */
using System;

/// <summary>
/// C# 调 Lua 取值的工具：调用 Lua 模块 path 的函数 key，取第一个返回值。
/// 没有返回值时给出 false / 空串 / 0。
/// </summary>
public class UnityLuaTools
{
    public static string Replace(string str, string op, string val)
    {
        // string.Replace throws on a null or empty search string, so either empty input returns
        // str unchanged; a null val removes every match.
        if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(op))
            return str;
        return str.Replace(op, val);
    }

    public static bool getBoolValueOfLua(string path, string key, params object[] extensions)
    {
        object value = callLua(path, key, extensions);
        // Convert.ToBoolean treats numeric 0 as false and accepts the strings "true"/"false";
        // other strings throw.
        return value != null && Convert.ToBoolean(value);
    }

    public static string getStringValueOfLua(string path, string key, params object[] extensions)
    {
        object value = callLua(path, key, extensions);
        return value == null ? string.Empty : value.ToString();
    }

    public static int getIntValueOfLua(string path, string key, params object[] extensions)
    {
        object value = callLua(path, key, extensions);
        // Convert.ToInt32 rounds a double to the nearest even integer, so a Lua 2.5 yields 2 and
        // 3.5 yields 4.
        return value == null ? 0 : Convert.ToInt32(value);
    }

    private static object callLua(string path, string key, object[] extensions)
    {
        object[] ret = LuaFramework.Util.CallMethod(path, key, extensions);
        // Both a null result and an empty result mean no value, which the callers turn into their
        // default.
        if (ret == null || ret.Length == 0)
            return null;
        return ret[0];
    }
}
