/*
 * Wraps calls into the game's Android activity. Each public method calls the Java method of the
 * same name on that activity. Most go through Call, Call_bool or Call_string, which differ only in
 * the return type they ask for; getNetWorkState calls the activity itself to read an int. The
 * activity object is fetched on first use and reused for later calls, so only the first call pays
 * for the lookup. String results pass through Call_string, which turns a Java null into an empty
 * string.
 */
using UnityEngine;

/// <summary>
/// 安卓原生接口: every call goes to the game's Java activity (UnityPlayer.currentActivity) by method
/// name; results come back as the Java return value, ad completions later through DeviceListener.
/// </summary>
public class AndroidNativeUtils : Singleton<AndroidNativeUtils>
{
    /// <summary>
    /// Cached activity object. It stays null until the Activity getter first runs.
    /// </summary>
    private AndroidJavaObject m_activity;

    /// <summary>
    /// Looks up UnityPlayer.currentActivity only while the cache is null, so a null result is
    /// fetched again on the next access rather than kept.
    /// </summary>
    private AndroidJavaObject Activity
    {
        get
        {
            if (m_activity == null)
            {
                // The class handle is needed only for this static read, so the using block
                // disposes it at once; the activity object it returned is kept in the field.
                using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    m_activity = player.GetStatic<AndroidJavaObject>("currentActivity");
                }
            }
            return m_activity;
        }
    }

    /// <summary>
    /// No return value is read. params packs the caller's arguments into one array, which is passed
    /// on as the Java method's arguments in the same order. The Java method is matched by the boxed
    /// argument types, so an int here must meet an int parameter on the Java side.
    /// </summary>
    public void Call(string method, params object[] args)
    {
        Activity.Call(method, args);
    }

    /// <summary>
    /// Same as Call, but the Java return value is read as a bool and handed back unchanged.
    /// </summary>
    public bool Call_bool(string method, params object[] args)
    {
        return Activity.Call<bool>(method, args);
    }

    private string Call_string(string method, params object[] args)
    {
        // Java can return null for a string; callers get string.Empty instead, so they can test
        // the length without checking for null first.
        string result = Activity.Call<string>(method, args);
        return result == null ? string.Empty : result;
    }

    //子渠道名 (oppo, xiaomi...)
    public string getChanel()
    {
        return Call_string("getChanel");
    }

    public bool isExistGoogleMarket()
    {
        return Call_bool("isExistGoogleMarket");
    }

    //异形屏(刘海屏)
    public bool isHeteromorphism()
    {
        return Call_bool("isHeteromorphism");
    }

    public void LoadVedioAds()
    {
        Call("LoadVedioAds");
    }

    public void LoadBannerAds()
    {
        Call("LoadBannerAds");
    }

    /// <summary>
    /// scene goes across as a Java int, like the scene arguments of the other ad calls.
    /// </summary>
    public void VedioAdShow(int scene)
    {
        Call("VedioAdShow", scene);
    }

    public void VedioAdShowYLH(int scene)
    {
        Call("VedioAdShowYLH", scene);
    }

    public void InsertScreenAdShowOfYLH(int scene)
    {
        Call("InsertScreenAdShowOfYLH", scene);
    }

    public bool CanShowHitTopRewardedVideo(int scene)
    {
        return Call_bool("CanShowHitTopRewardedVideo", scene);
    }

    public void showHitTopRewardedVideo(int scene)
    {
        Call("showHitTopRewardedVideo", scene);
    }

    #region 分享
    public bool isMessengerInstalled()
    {
        return Call_bool("isMessengerInstalled");
    }

    public bool isFacebookInstalled()
    {
        return Call_bool("isFacebookInstalled");
    }

    public bool isTwitterInstalled()
    {
        return Call_bool("isTwitterInstalled");
    }

    public bool isWechatInstalled()
    {
        return Call_bool("isWechatInstalled");
    }

    public bool isQQInstalled()
    {
        return Call_bool("isQQInstalled");
    }

    //type 1 纯文本; qzone: 0 QQ, 1 QQ空间
    public void shareImageToQQ(int type, string imgPath, int qzone)
    {
        Call("shareImageToQQ", type, imgPath, qzone);
    }

    public void shareImageToSinaWeibo(int type, string imgPath, int scene)
    {
        Call("shareImageToSinaWeibo", type, imgPath, scene);
    }

    //timeline: 0 好友, 1 朋友圈
    public void shareImageToWechat(int type, string imgPath, int timeline)
    {
        Call("shareImageToWechat", type, imgPath, timeline);
    }

    public void shareImageToFacebookTimeLine(int type, string imgPath)
    {
        Call("shareImageToFacebookTimeLine", type, imgPath);
    }

    public void shareImageInstagram(int type, string imgPath)
    {
        Call("shareImageInstagram", type, imgPath);
    }

    public void shareToTwitter(int type, string content, string url, string imgPath)
    {
        Call("shareToTwitter", type, content, url, imgPath);
    }

    public void shareToSystem(int type, string content, string imgPath)
    {
        Call("shareToSystem", type, content, imgPath);
    }

    public void shareToMessenger(int type, string content, string imgPath)
    {
        Call("shareToMessenger", type, content, imgPath);
    }

    public void shareToWechat(int type, string content, string imgPath)
    {
        Call("shareToWechat", type, content, imgPath);
    }

    public void shareToQQ(int type, string content, string imgPath)
    {
        Call("shareToQQ", type, content, imgPath);
    }
    #endregion

    #region 设备、通知、云控
    public int getNetWorkState()
    {
        // Reads an int, which none of the three helpers does, so it uses Activity directly.
        return Activity.Call<int>("getNetWorkState");
    }

    public string getDeviceId()
    {
        return Call_string("getDeviceId");
    }

    public string getDevicePlatform()
    {
        return Call_string("getDevicePlatform");
    }

    public string getDeviceModel()
    {
        return Call_string("getDeviceModel");
    }

    public void reportData(string table, string info)
    {
        Call("reportData", table, info);
    }

    public void setNotify(int id, string title, string des, long time)
    {
        // time stays a long: the Java method is matched by argument types, so passing an int here
        // would look for a different signature.
        Call("setNotify", id, title, des, time);
    }

    public void cancelNotify(int id)
    {
        Call("cancelNotify", id);
    }

    public bool isInnerPushAppInstalled(string jsonStr)
    {
        return Call_bool("isInnerPushAppInstalled", jsonStr);
    }

    /// <summary>
    /// Returns an empty string, not null, when Java has no data, because it goes through
    /// Call_string.
    /// </summary>
    public string getCloudData(int fun_type, string section)
    {
        return Call_string("getCloudData", fun_type, section);
    }

    public void changeLanguage(string curType, string defultType)
    {
        Call("changeLanguage", curType, defultType);
    }

    public string getAdJavaMessage()
    {
        return Call_string("getAdJavaMessage");
    }
    #endregion

    #region 视频、插屏、开屏广告
    public bool showRewardedVideo(int scene)
    {
        return Call_bool("showRewardedVideo", scene);
    }

    public bool canShowRewardedVideo(int scene)
    {
        return Call_bool("canShowRewardedVideo", scene);
    }

    public bool showEvrozoVideo()
    {
        return Call_bool("showEvrozoVideo");
    }

    public bool canShowEvrozoVideo()
    {
        return Call_bool("canShowEvrozoVideo");
    }

    public bool canShowTSGVideo()
    {
        return Call_bool("canShowTSGVideo");
    }

    public bool showTSGVideo()
    {
        return Call_bool("showTSGVideo");
    }

    public bool prepareTSGVideo()
    {
        return Call_bool("prepareTSGVideo");
    }

    public bool isSwitchToTSGVideo()
    {
        return Call_bool("isSwitchToTSGVideo");
    }

    public void insertScreenAdPrepare(int adType)
    {
        Call("insertScreenAdPrepare", adType);
    }

    public void insertScreenAdShow(int adType, int scene)
    {
        Call("insertScreenAdShow", adType, scene);
    }

    public bool insertScreenAdCanShow(int adType, int scene)
    {
        return Call_bool("insertScreenAdCanShow", adType, scene);
    }

    public bool InsertScreenAdShowInformed(bool agree)
    {
        return Call_bool("InsertScreenAdShowInformed", agree);
    }

    /// <summary>
    /// Both values go across in order, scenes as an int and isNewPlayer as a boolean.
    /// </summary>
    public bool canShowOpenScreen(int scenes, bool isNewPlayer)
    {
        return Call_bool("canShowOpenScreen", scenes, isNewPlayer);
    }

    public void showOpenScreen()
    {
        Call("showOpenScreen");
    }
    #endregion

    #region 内推
    public bool canShowResultCard()
    {
        return Call_bool("canShowResultCard");
    }

    public string getResultCardData()
    {
        return Call_string("getResultCardData");
    }

    public void clickResultCard(string data)
    {
        Call("clickResultCard", data);
    }

    public bool canShowSettingCard()
    {
        return Call_bool("canShowSettingCard");
    }

    public bool canShowSettingCardRedDot()
    {
        return Call_bool("canShowSettingCardRedDot");
    }

    public string getSettingCardData()
    {
        return Call_string("getSettingCardData");
    }

    public void clickSettingCard(string data)
    {
        Call("clickSettingCard", data);
    }

    public bool canShowFamilyGamesCard()
    {
        return Call_bool("canShowFamilyGamesCard");
    }

    public bool canShowFamilyGamesRedDot()
    {
        return Call_bool("canShowFamilyGamesRedDot");
    }

    public string getFamilyGamesData()
    {
        return Call_string("getFamilyGamesData");
    }

    public void clickFamilyGameCard(string data)
    {
        Call("clickFamilyGameCard", data);
    }
    #endregion

    #region 内购 (结果由 DeviceListener.sendPurchaseInfo / payCallBack 回来)
    /// <summary>
    /// All four arguments are strings, including the protocol version and the token flag, so
    /// callers format them before the call.
    /// </summary>
    public void CMPInitPurchase(string httpProtocolVer, string userId, string httpUseNewToken, string productIds)
    {
        Call("CMPInitPurchase", httpProtocolVer, userId, httpUseNewToken, productIds);
    }

    public void CMPRequestProducts()
    {
        Call("CMPRequestProducts");
    }

    public void CMPBuyProduct(string userId, string httpUseNewToken, string productId)
    {
        Call("CMPBuyProduct", userId, httpUseNewToken, productId);
    }

    public void CMPAppsFlyerReportEvent(AppsFlyerUtils.AppsFlyerEventEnum eventType, string value)
    {
        // The enum is sent by its member name, so AF_Advertisement reaches Java as the string
        // "AF_Advertisement"; renaming a member changes what is reported.
        Call("CMPAppsFlyerReportEvent", eventType.ToString(), value);
    }
    #endregion
}
