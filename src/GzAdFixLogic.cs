using UnityEngine;

/// <summary>
/// 此类暂时屏蔽
/// </summary>
public class GzAdFixLogic
{

    /// <summary>
    /// 广告显示
    /// </summary>
    public const bool AD_FIX_LOGIC_TRUE = true;

    /// <summary>
    /// 广告限制
    /// </summary>
    public const bool AD_FIX_LOGIC_FALSE = true;


}
