using UnityEngine;

/// <summary>
/// 小地图: shown in the big online maps; follows the local player and can show the boxes.
/// </summary>
public class MiniMapManager : Singleton<MiniMapManager>
{
    public bool isShowMap;
    public Transform m_me;          //玩家
    private bool m_isShowBox;

    /// <summary>
    /// 小地图显示宝箱位置 (a skill turns it on).
    /// </summary>
    public bool IsShowBox
    {
        get { return m_isShowBox; }
        set { m_isShowBox = value; }
    }

    public void ShowMap()
    {
        isShowMap = true;
    }

    public void HideMap()
    {
        isShowMap = false;
    }

    public void HideBoxes()
    {
        m_isShowBox = false;
    }

    public void UpdateMePositon(Transform me)
    {
        m_me = me;
    }
}
