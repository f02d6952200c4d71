using UnityEngine;

/// <summary>
/// 安卓原生接口: every call goes to the game's Java activity (UnityPlayer.currentActivity) by method
/// name; results come back as the Java return value, ad completions later through DeviceListener.
/// </summary>
public class AndroidNativeUtils : Singleton<AndroidNativeUtils>
{
    private AndroidJavaObject m_activity;

    private AndroidJavaObject Activity
    {
        get
        {
            if (m_activity == null)
            {
                using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    m_activity = player.GetStatic<AndroidJavaObject>("currentActivity");
                }
            }
            return m_activity;
        }
    }

    public void Call(string method, params object[] args)
    {
        Activity.Call(method, args);
    }

    public bool Call_bool(string method, params object[] args)
    {
        return Activity.Call<bool>(method, args);
    }

    private string Call_string(string method, params object[] args)
    {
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
}
