/*
 * Tracks the daily limited-time hero offer. AnalysisNetData sets the hero, the product code and
 * the remaining seconds from synced user data. Update then counts the time down every frame while
 * the offer is open. SetPriceData and OnPurchaseSuccess compare store results with ProductCode, so
 * they match only after a sync has set it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 限时购买英雄活动：同步数据里给出今日英雄、剩余秒数、商品编码和状态；活动期间每秒发
/// 刷新倒计时事件，时间到了活动关闭并发结束事件；商店的价格和支付结果由 GamePurchaseManager 交来。
/// </summary>
public class BuyHeroActivitiesDataManager : Singleton<BuyHeroActivitiesDataManager>
{
    /// <summary>活动是否开启（购买成功后由界面关闭）</summary>
    public bool IsOpen { get; set; }
    /// <summary>是否玩家主动打开的活动界面</summary>
    public bool IsInitiative { get; set; }
    /// <summary>今日限时英雄（皮肤id）</summary>
    public int HeroID { get; private set; }
    /// <summary>商品编码</summary>
    public string ProductCode { get; private set; }
    /// <summary>商品价格（商店返回的价格文本）</summary>
    public string Price { get; set; }

    /// <summary>
    /// Seconds left. It can dip below zero for one frame before Update clamps it.
    /// </summary>
    private float m_fRemainSecond;
    /// <summary>
    /// Time since the last refresh event, used to raise that event about once a second.
    /// </summary>
    private float m_fTick;

    /// <summary>
    /// 同步数据：limitHeroStatus 为 1 且还有剩余时间时活动开启。
    /// </summary>
    public void AnalysisNetData(RecvUserDataContent data)
    {
        if (data == null)
            return;
        HeroID = data.limitHeroToday;
        ProductCode = data.limitHeroProductCode;
        m_fRemainSecond = data.limitHeroRemainSecond;
        // For example, status 1 with 0 seconds left keeps the offer closed.
        IsOpen = data.limitHeroStatus == 1 && data.limitHeroRemainSecond > 0;
        DebugLog("AnalysisNetData", "hero=" + HeroID + " product=" + ProductCode + " remain=" + data.limitHeroRemainSecond + " status=" + data.limitHeroStatus);
    }

    /// <summary>
    /// 商店返回的价格（GamePurchaseManager.sendPurchaseInfo）：记下今日英雄商品的价格，发获取到商品数据事件。
    /// </summary>
    public void SetPriceData(Dictionary<string, string> priceInfo)
    {
        if (priceInfo.ContainsKey(ProductCode))
        {
            Price = priceInfo[ProductCode];
        }
        // Raised even when the price list lacks the product, so listeners hear back either way.
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventBuyHeroActivities_GetProductData, null);
    }

    /// <summary>
    /// 支付成功（GamePurchaseManager.payCallback）：买的是今日英雄时发购买成功事件。
    /// </summary>
    public void OnPurchaseSuccess(string productId)
    {
        if (productId == ProductCode)
        {
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventBuyHeroActivities_BuySuccsee, null);
        }
    }

    /// <summary>
    /// 剩余时间 HH:MM:SS。
    /// </summary>
    public string FormatTime()
    {
        // Negative time shows as 00:00:00. For example, 3725.6 s truncates to 3725, which gives 1
        // hour, 3725/60 = 62 minutes and 62 mod 60 = 2, and 5 seconds: 01:02:05.
        int total = m_fRemainSecond > 0 ? (int)m_fRemainSecond : 0;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", total / 3600, total / 60 % 60, total % 60);
    }

    void Update()
    {
        if (!IsOpen)
            return;
        m_fRemainSecond -= Time.deltaTime;
        m_fTick += Time.deltaTime;
        if (m_fRemainSecond <= 0)
        {
            m_fRemainSecond = 0;
            IsOpen = false;
            // One last refresh event before Over, so a countdown display can show zero.
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventBuyHeroActivities_RefreshTime, null);
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventBuyHeroActivities_Over, null);
            return;
        }
        if (m_fTick >= 1f)
        {
            // Reset to 0 rather than reduced by 1, so any fraction past the second is dropped.
            m_fTick = 0;
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventBuyHeroActivities_RefreshTime, null);
        }
    }

    public static void DebugLog(string tag, string message)
    {
        Debugger.Log("[BuyHeroActivities] " + tag + " : " + message);
    }
}
