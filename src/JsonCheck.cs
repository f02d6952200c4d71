using System;
using LitJson;

/// <summary>
/// Tells whether a text is a JSON object or array that LitJson can read.
/// </summary>
public class JsonCheck
{
    public static bool IsJson(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }
        string trimmed = str.Trim();
        if (!(trimmed.StartsWith("{") && trimmed.EndsWith("}")) && !(trimmed.StartsWith("[") && trimmed.EndsWith("]")))
        {
            return false;
        }
        try
        {
            JsonMapper.ToObject(trimmed);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
