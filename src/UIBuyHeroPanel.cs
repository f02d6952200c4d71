/*
 * Limited-time hero purchase screen. Opening it shows the loading indicator and requests product
 * prices. SetPriceData later fills in the price for productId, and OnPurchaseSuccess unlocks
 * heroSkinId and disables the buy button when the reported product matches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 夏日活动限时购买英雄界面（UIPanels/LimitedtimeSalePanel）：打开时请求商品价格，
/// GamePurchaseManager 把价格和支付结果交给本界面；买到后解锁英雄皮肤。
/// </summary>
public class UIBuyHeroPanel : MonoBehaviour
{
    public string productId;
    public int heroSkinId;
    public UILabel priceLabel;
    public UIButton buyBtn;

    void Start()
    {
        // The loading indicator stays up until SetPriceData or OnPurchaseSuccess hides it.
        UIManager.showLoading(true, true);
        DeviceHelper.CMPRequestProducts();
    }

    public void SetPriceData(Dictionary<string, string> priceInfo)
    {
        UIManager.showLoading(false, true);
        if (priceInfo != null && !string.IsNullOrEmpty(productId) && priceInfo.ContainsKey(productId) && priceLabel != null)
        {
            priceLabel.text = priceInfo[productId];
        }
    }

    public void OnPurchaseSuccess(string productId)
    {
        UIManager.showLoading(false, true);
        // Loading is hidden first, so a result for another product still clears the indicator but
        // unlocks nothing.
        if (productId != this.productId)
        {
            return;
        }
        Singleton<UserDataManager>.Instance.setUnlockSkinId(heroSkinId, true);
        if (buyBtn != null)
        {
            buyBtn.isEnabled = false;
        }
    }
}
