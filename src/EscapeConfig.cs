using System.Collections.Generic;

/// <summary>
/// 大逃杀配置: the poison circles of the match, from the pairing data.
/// </summary>
public static class EscapeConfig
{
    public static List<ToxicSmog> toxicSmogInfos = new List<ToxicSmog>();
}
