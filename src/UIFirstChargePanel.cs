/*
 * First-charge offer screen. setDataToPanel shows the gifted skin chosen at start-up and the extra
 * diamond count from the server data. OnClickBuy starts the purchase, whose result arrives
 * elsewhere. OnClickClose pops this screen and re-creates the screen recorded by setFromeUIType if
 * that screen is no longer open.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// 首充界面（UIPanels/FirstPayPanel）和首充成功界面（UIPanels/FirstPayPanel2）：
/// 首充界面显示首充奖励（赠送的皮肤和服务器给的额外钻石）并购买首充商品；
/// 关闭时若打开它的界面已不在栈里就重新打开。
/// </summary>
public class UIFirstChargePanel : MonoBehaviour
{
    /// <summary>首充界面购买的商品</summary>
    public string productId;
    public UILabel skinNameLabel;
    public UISprite skinSprite;
    public UILabel diamondLabel;

    private JsonData m_data;
    /// <summary>
    /// UI_Null means no caller was recorded, so closing restores nothing.
    /// </summary>
    private UIType m_fromType = UIType.UI_Null;

    /// <summary>
    /// 首充奖励协议返回的 data: {firstCharge, diamond (首充额外赠送的钻石)}。
    /// </summary>
    public void setDataToPanel(JsonData data)
    {
        m_data = data;
        int skinId = Singleton<TempNetData>.Instance.m_nFirstChargeRewardSkinId;
        SkinItemConfig config = LoadSkill.getSkinItemConfigOfKey(skinId);
        skinNameLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skin_name_" + skinId);
        if (config != null)
        {
            skinSprite.spriteName = "char_" + config.skinId;
        }
        diamondLabel.text = "+" + m_data["diamond"].ToString();
    }

    public void setFromeUIType(UIType type)
    {
        m_fromType = type;
    }

    /// <summary>
    /// 购买首充商品，结果由 GamePurchaseManager.payCallback 回来。
    /// </summary>
    public void OnClickBuy()
    {
        // The loading indicator is not hidden here; the purchase callback path is expected to
        // clear it.
        UIManager.showLoading(true, true);
        DeviceHelper.CMPBuyProduct(productId);
    }

    public void OnClickClose()
    {
        // Pops first, so GetUI reflects the stack after this screen is gone.
        UIManager.PopUI();
        if (m_fromType != UIType.UI_Null && UIManager.GetUI(m_fromType) == null)
        {
            UIManager.CreateUI(m_fromType);
        }
    }
}
