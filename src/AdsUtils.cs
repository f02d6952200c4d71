using UnityEngine;

/// <summary>
/// 广告平台封装: rewarded videos of every channel go through the IronSource mediation; the
/// interstitial (SENCE_IMAGE) goes to the native layer by channel id. A finished video comes back
/// through DeviceListener (IronSourceEvents) to AdsManager.showLoginVideoComplete.
/// </summary>
public class AdsUtils
{
    private const string IRONSOURCE_APP_KEY = "YOUR_IRONSOURCE_APP_KEY";
    //视频不可播时记下的错误码
    private const string AD_CODE_NOT_READY = "N";

    private static bool s_ironSourceInited = false;

    public static void initADByChannel(AdsManager.ADChannel channel)
    {
        if (channel == AdsManager.ADChannel.ID_InsertScreen)
        {
            Singleton<AndroidNativeUtils>.Instance.Call("initAD", (int)channel);
            return;
        }
        initIronSource();
    }

    // IronSource is started once, whichever video channels the cloud config lists, and the
    // listener's IronSource handlers are registered at the same time.
    private static void initIronSource()
    {
        if (s_ironSourceInited)
            return;
        s_ironSourceInited = true;
        DeviceListener listener = (DeviceListener)Object.FindObjectOfType(typeof(DeviceListener));
        if (listener != null)
            listener.registerIronCallBack();
        IronSource.Agent.init(IRONSOURCE_APP_KEY);
    }

    public static bool adCanShow(AdsManager.AD_SENCE scene, AdsManager.ADChannel channel)
    {
        if (scene == AdsManager.AD_SENCE.SENCE_IMAGE)
            return Singleton<AndroidNativeUtils>.Instance.Call_bool("adCanShow", (int)channel, (int)scene);
        return IronSource.Agent.isRewardedVideoAvailable();
    }

    public static ReturnData adCanShowOfRD(AdsManager.AD_SENCE scene, AdsManager.ADChannel channel)
    {
        ReturnData rd = new ReturnData();
        if (adCanShow(scene, channel))
        {
            rd.setSuccess();
        }
        else
        {
            rd.setFAIL();
            rd.setAdErrorCode(AD_CODE_NOT_READY);
        }
        return rd;
    }

    public static bool showAd(AdsManager.AD_SENCE scene, AdsManager.ADChannel channel, bool isClick)
    {
        if (scene == AdsManager.AD_SENCE.SENCE_IMAGE)
            return Singleton<AndroidNativeUtils>.Instance.Call_bool("showAd", (int)channel, (int)scene);
        if (!IronSource.Agent.isRewardedVideoAvailable())
            return false;
        IronSource.Agent.showRewardedVideo(((int)scene).ToString());
        return true;
    }

    //视频加载完成
    public static void prepareComplete(AdsManager.AD_SENCE scene)
    {
        if (Debugger.ifLog)
            Debugger.Log("AdsUtils prepareComplete " + scene);
    }

    public static bool CanShowHitTopRewardedVideo(int scene, bool isClick)
    {
        return DeviceHelper.CanShowHitTopRewardedVideo(scene, isClick);
    }

    public static void ShowHitTopRewardedVideo(int scene)
    {
        DeviceHelper.ShowHitTopRewardedVideo(scene);
    }
}
