using LitJson;
using UnityEngine;

/// <summary>
/// 首充界面（UIPanels/FirstPayPanel）和首充成功界面（UIPanels/FirstPayPanel2）：
/// 保存首充奖励数据和打开它的界面；关闭时若打开它的界面已不在栈里就重新打开。
/// </summary>
public class UIFirstChargePanel : MonoBehaviour
{
    private JsonData m_data;
    private UIType m_fromType = UIType.UI_Null;

    /// <summary>
    /// 首充奖励协议返回的 data。
    /// </summary>
    public void setDataToPanel(JsonData data)
    {
        m_data = data;
    }

    public void setFromeUIType(UIType type)
    {
        m_fromType = type;
    }

    public void OnClickClose()
    {
        UIManager.PopUI();
        if (m_fromType != UIType.UI_Null && UIManager.GetUI(m_fromType) == null)
        {
            UIManager.CreateUI(m_fromType);
        }
    }
}
