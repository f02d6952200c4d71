/*
 * Summer one-dollar-to-diamonds screen. Start requests prices under the loading indicator, and
 * SetPriceData fills the price for productId. OnPurchaseSuccess reports the purchase, stores the
 * server's diamond total, tells the home screen to refresh, and disables the buy button.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 夏日活动“美元转钻石”界面（UIPanels/YiYuanPanel）：打开时请求商品价格，
/// GamePurchaseManager 把价格和支付结果交给本界面。
/// </summary>
public class UIOneDollarPanel : MonoBehaviour
{
    public string productId = "yiyuan_activity";
    public UILabel priceLabel;
    public UIButton buyBtn;

    void Start()
    {
        UIManager.showLoading(true, true);
        DeviceHelper.CMPRequestProducts();
    }

    /// <summary>
    /// priceInfo: 商品id -> 价格文本。
    /// </summary>
    public void SetPriceData(Dictionary<string, string> priceInfo)
    {
        UIManager.showLoading(false, true);
        if (priceInfo != null && priceInfo.ContainsKey(productId) && priceLabel != null)
        {
            priceLabel.text = priceInfo[productId];
        }
    }

    /// <summary>
    /// 支付成功：goldCount 为服务器上玩家的钻石总数。
    /// </summary>
    public void OnPurchaseSuccess(string productId, int goldCount, bool isBuy)
    {
        UIManager.showLoading(false, true);
        // Reported before the local diamond total changes.
        GamePurchaseManager.reportDimondById(productId, goldCount, isBuy);
        // A total of 0 or less is treated as no update and keeps the locally stored count.
        if (goldCount > 0)
        {
            Singleton<UserDataManager>.Instance.DiamondNum = goldCount;
        }
        // Fired even when the count was not updated, so the home display always re-reads it.
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
        if (buyBtn != null)
        {
            buyBtn.isEnabled = false;
        }
    }
}
