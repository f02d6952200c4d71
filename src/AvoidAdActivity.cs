/*
 * Decides whether the player may skip ads. SetCdnData copies the event switch from CDN data into
 * isActivityOpen, and SetLocalBuyCardMessage records in PlayerPrefs whether that switch was on
 * when the week card was bought. CanAvoidAd then combines card ownership, the live switch and that
 * stored flag.
 */
using UnityEngine;

public class AvoidAdActivity : Singleton<AvoidAdActivity>
{
	public bool isActivityOpen;
    public const string LOCAL_IS_ACTIVITY_OPEN_BUY = "LOCAL_IS_ACTIVITY_OPEN_BUY";

    /// <summary>
    /// Until this runs, isActivityOpen keeps its default of false, so a purchase made earlier is
    /// recorded as outside the event.
    /// </summary>
    public void SetCdnData()
	{
        GzCdnData cdnData = Singleton<GzCdnManager>.Instance.getCdnData();
        isActivityOpen = cdnData.isAvoidAdActivityOpen;
	}

	public bool IsActivityOpen()
	{
		return isActivityOpen && GzAdManager.haveAd();
	}

    /// <summary>
    /// Reads the raw field rather than IsActivityOpen, so ad availability does not affect the
    /// stored flag; each later purchase overwrites the earlier value.
    /// </summary>
    public void SetLocalBuyCardMessage()
    {
        if (isActivityOpen)
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("买了周卡 当前免广告活动开着，设置为活动期间购买");
            }
            PlayerPrefs.SetInt(LOCAL_IS_ACTIVITY_OPEN_BUY, 1);
        }
        else
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("买了周卡 当前免广告活动没开，不是活动期间买的");
            }
            PlayerPrefs.SetInt(LOCAL_IS_ACTIVITY_OPEN_BUY, 0);
        }
    }

    public bool CanAvoidAd() 
    {
        // A remaining value of 0 still counts as owning the card; only negative values mean none.
        bool hasWeekCard = Singleton<NativeDataManager>.Instance.getWeekCardCommonRemain() >= 0;
        bool localBuyInactivity = PlayerPrefs.GetInt(LOCAL_IS_ACTIVITY_OPEN_BUY, 0) == 1;

        if (!hasWeekCard)
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("没有周卡 不能免广告");
            }
            return false;
        }

        if (IsActivityOpen())
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("有周卡 活动也开着  免广告");
            }
            return true;
        }

        // Reached only when the event is off or no ad is available; a card bought during the event
        // keeps ads off after the event ends.
        if (localBuyInactivity)
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("有周卡 活动没开  周卡是活动期间买的 免广告");
            }
            return true;
        }

        if (GzLog.AD_LOG)
        {
            Debugger.LogError("有周卡 活动没开  周卡不是活动期间买的 不免广告");
        }
        return false;
    } 
}
