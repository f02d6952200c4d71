/*
 * A recent-mate entry is clickable only while its plus_bg child exists and is active.
 */
using UnityEngine;

/// <summary>
/// 5v5 组队界面最近队友列表的一项：只有显示“+”（可邀请）时才能点击邀请。
/// </summary>
public class MateItemUI : MonoBehaviour
{
    public bool IsCanClick()
    {
        Transform plus = transform.Find("plus_bg");
        return plus != null && plus.gameObject.activeSelf;
    }
}
