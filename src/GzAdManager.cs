/*
 * Routes every ad request either to the Yomob SDK wrapper or to the older AdsManager/IronSource
 * path, and answers whether the current distribution channel may show each kind of ad. The routing
 * hinges on isYomobLogic and isShowYOMOBInsertScreen, both gated by IS_YOMOB. Channel checks read
 * either UmengUtils.m_channel or the string from DeviceHelper.getChannel, and some also need a
 * per-channel switch from the CDN data held by GzCdnManager. No state is stored here beyond the
 * static flags, so every query re-reads the channel and the CDN values.
 */
using UnityEngine;

/// <summary>
/// 广告管理类 播放全屏，插屏，视频
/// </summary>
public class GzAdManager
{
    //原生广告位（showAd / closeTuiaDobber 的参数），推啊浮标为 5
    public enum AdState
    {
        Adjump = 5,
    }

    /// <summary>
    /// Only consulted by haveAd, where it must be true for the Tuia float channels to count as
    /// having ads.
    /// </summary>
    public static bool SHOW_TUIA_AD = false;
    public static bool SHOW_TUIA_AD_2 = false;

    /// <summary>
    /// When false, both isYomobLogic and isShowYOMOBInsertScreen return false, so play,
    /// availability and pause calls all take the AdsManager/IronSource branch.
    /// </summary>
    public static bool IS_YOMOB = true; //总开关

    public static bool IS_YOMOB_BUG_LOGIC = true; //总开关
    public static void init()
    {
        if (GzLog.AD_LOG)
        {
            Debug.LogError("GzAdManager.init");
        }
        // Only the Yomob path is set up here; on other channels init does nothing beyond the
        // optional log.
        if (isYomobLogic())
        {
            YOMOB_Manager.init();
            YOMOB_Manager.initListener();
            YOMOB_Manager.preloadAd();
        }
        else
        {
        }
    }

    /// <summary>
    /// 播放插屏广告 直接播放没有回调
    /// </summary>
    public static void showInsertScreen()
    {
        // The route here follows isYomobLogic, which can be true on TapTap, while showInnerVideo
        // follows isShowYOMOBInsertScreen, which excludes TapTap.
        if (isYomobLogic())
        {
            YOMOB_Manager.playInner();
        }
        else
        {
            Singleton<AdsManager>.Instance.showInsertScreenOld();
        }
    }

    //播放视频广告，部分渠道只播放视频广告
    public static bool showVideo()
    {
        if (GzLog.AD_LOG)
        {
            Debug.LogError("播 放视频 广告" + isYomobLogic());
        }
        if (isYomobLogic())
        {
            return YOMOB_Manager.playVideo();
        }
        // Calls showLoginVideo with false when Yomob logic is off, and passes its result straight
        // back.
        return Singleton<AdsManager>.Instance.showLoginVideo(false);

    }

    /// <summary>
    /// 播放视频广告，部分渠道只播放视频广告
    /// </summary>
    public static bool showVideoOfYomob()
    {
        // Skips the isYomobLogic check and calls Yomob regardless of channel or IS_YOMOB.
        return YOMOB_Manager.playVideo();
    }
    //********************推啊浮标********************/

    public static bool showTuiaDobberAd()
    {
        // Each comparison calls DeviceHelper.getChannel again, and Equals is an exact,
        // case-sensitive match.
        return isYingYongBao()|| isJinLiSupportAd() || DeviceHelper.getChannel().Equals("jiuyou") || DeviceHelper.getChannel().Equals("wdj") || DeviceHelper.getChannel().Equals("lenovo") || DeviceHelper.getChannel().Equals("sisanjj") || DeviceHelper.getChannel().Equals("meizu") || DeviceHelper.getChannel().Equals("coolpad");
    }


    public static bool cdnShowTuia()
   {
        return Singleton<GzCdnManager>.Instance.getCdnData().IsShowTuiA();

    }

    /// <summary>
    /// 是否有视频广告位
    /// </summary>
    /// <returns></returns>
    public static bool IsSupportVedioAd()
    {
        // Unlike IsSupportInnerAd, this list has no isVivo, so a vivo build reports inner ads but
        // not video ads.
        return isJinLiSupportAd() || isToutiaochannel() ||   isYingYongBao() || isSiSanjj() || isJiuyou() || IsXiaoMi() || isWdj() || isIOSChannel() || isTaptaphannel()||isGPChannel()||
               isOppo() || isMeizu() || isLenovo() || isBaidu() ;
    }
    /// <summary>
    /// 是否有插屏广告位
    /// </summary>
    /// <returns></returns>
    public static bool IsSupportInnerAd() {
        return isJinLiSupportAd() || isToutiaochannel()  || isYingYongBao() || isSiSanjj() || isJiuyou() || isWdj() || isIOSChannel() || isTaptaphannel() || isGPChannel() 
            || isVivo() || IsXiaoMi()  || isOppo() || isMeizu() || isLenovo() || isBaidu() ;
    }

    //是否有广告
    public static bool haveAd() {
        // && binds tighter than ||, so this reads as inner || video || (tuiaChannel &&
        // SHOW_TUIA_AD): a Tuia-only channel counts only while the flag is set.
        return IsSupportInnerAd() || IsSupportVedioAd() || showTuiaDobberAd()&&SHOW_TUIA_AD;
    }


    /// <summary>
    /// 是否有广告 视频+插屏，不包括推啊
    /// </summary>
    /// <returns></returns>
    public static bool IsChannelHaveAd()
    {
        return IsSupportInnerAd() || IsSupportVedioAd();
    }



    /// <summary>
    /// 播放插屏广告，播放完回去说明 插屏和视频连播
    /// </summary>
    public static bool showInnerVideo()
    {
        bool isShow = false;
        // Because isGP and isIOS both return false, this branch is not taken, and the old
        // AdsManager insert screen is used.
        if (isShowYOMOBInsertScreen())
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("isyomob=====================true");
            }
            isShow = YOMOB_Manager.playInnerVideo();
            if (isShow)
            {
                GzTK.TKEventOfValue("TKE_INSERT_ADVERTISE_START", "YomobInsert");
            }
        }
        else
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("isyomob=====================false");
            }
            isShow = Singleton<AdsManager>.Instance.showInsertScreenOld();
            if (isShow)
            {
                GzTK.TKEventOfValue("TKE_INSERT_ADVERTISE_START", "OldInsert");
            }
        }
        // Server report and the tracking events run only after an ad actually started. The mode
        // type is logged as its enum name.
        if (isShow)
        {
            Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction();
            EModeType type = GameLogic.ModeManager.getModeType();
            GzTK.TKEventOfValue("TKE_INSERT_ADVERTISE_START_FROM", type.ToString());
            GzAdTkManager.PlayAdReportTk("AD_INNER_ADVERTISE_TIMES");
        }

        return isShow;
    }


    /// <summary>
    /// 金立渠道
    /// </summary>
    /// <returns></returns>
    public static bool isJinliChannel()
    {
        bool isJinli = false;
        // The channel string is compared only for CN builds, so any other ChannelType yields
        // false.
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            isJinli = DeviceHelper.getChannel().Equals("gionee");
            if (isJinli && GzLog.AD_LOG)
            {
                Debugger.LogError("当前渠道为金立");
            }

        }
        return isJinli;
    }

    public static bool isJinLiSupportAd()
    {
        bool isJinli = isJinliChannel();
        // The CDN switch is read even when the channel does not match, but the result is true only
        // when both the channel and the switch hold.
        bool isJinLiSupport = Singleton<GzCdnManager>.Instance.getCdnData().IsJinLiSupportAD();
        if (GzLog.AD_LOG && isJinli)
        {
            Debugger.LogError("cdn 金立广告开关==========" + isJinLiSupport);
        }
        return isJinli && isJinLiSupport;

    }

    //YOMOB的开关
    public static bool isYomobLogic()
    {
        if (IS_YOMOB)
        {
            // With isIOS and isGP hardcoded to false, this is true only when IS_YOMOB is set and
            // the channel is ChannelType.TapTap.
            return isIOS() || isGP()|| isTaptap();
        }
        else
        {
            return false;
        }
    }

    public static bool canPlayYomob()
    {
        if (supportRandomTt())
        {
            // Inverted on return: if AdsManager says Toutiao may play this time, Yomob may not.
            // Channels without random Toutiao always allow Yomob.
            bool toutou = Singleton<AdsManager>.Instance.getCanPlayTouTiaoThisTime();
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("是否播放头条广告==" + toutou);
            }
            return !toutou;
        }
        else
        {
            return true;
        }
    }

    //召唤随机头条的
    public static bool supportRandomTt()
    {
        return isTaptap();
    }

    public static bool isTaptap()
    {
        return  UmengUtils.m_channel == ChannelType.TapTap;
    }

    public static bool isIOS()
    {
        // Returns a constant false, which switches off every Yomob route that depends on iOS.
        return false;
    }

    public static bool isGP()
    {
        // Returns a constant false, which switches off every Yomob route that depends on Google
        // Play.
        return false;
    }

    public static bool isCanShowVideo()
    {
        bool isCan = false;
        if (isYomobLogic())
        {
            isCan = YOMOB_Manager.isCanShowVideo();
        }
        else
        {
            // Non-Yomob channels ask IronSource directly whether a rewarded video is loaded.
            isCan = IronSource.Agent.isRewardedVideoAvailable();
        }
        // This log is not gated by GzLog.AD_LOG and prints on every call.
        UnityEngine.Debug.LogError("是否可以看视频 " + isCan);
        return isCan;
    }

    public static void adPause(bool isPaused)
    {
        // Under Yomob logic the pause state is not forwarded anywhere. Otherwise it goes to
        // IronSourceUtils.
        if (isYomobLogic())
        {

        }
        else
        {
            IronSourceUtils.adPause(isPaused);
        }
    }

    public static bool canAD()
    {
        // Only video support decides this. Inner-ad-only channels, such as vivo in
        // IsSupportInnerAd, return false.
        return IsSupportVedioAd();

    }

    /// <summary>
    /// 是否使用Yomob的插屏
    /// </summary>
    /// <returns></returns>
    public static bool isShowYOMOBInsertScreen()
    {
        if (IS_YOMOB)
        {
            // TapTap is deliberately absent here, so even when isYomobLogic is true there,
            // showInnerVideo keeps to the old insert screen.
            return isGP() || isIOS();
        }
        else
        {
            return false;
        }
    }

    //******************************各个渠道的判定***********************/

    public  static bool isGPChannel()
    {
        return UmengUtils.m_channel == ChannelType.GP;
    }



    public static bool isIOSChannel()
    {
        return  UmengUtils.m_channel == ChannelType.Ios;
    }


    public static bool isTaptaphannel()
    {
        return UmengUtils.m_channel == ChannelType.TapTap;
    }



    public static bool isToutiaochannel()
    {
        // Plain string channel checks like this one need no CDN switch. Compare isMeizu, isLenovo
        // and isBaidu.
        return DeviceHelper.getChannel().Equals("toutiao");
    }


    /// <summary>
    /// 四三九渠道
    /// </summary>
    /// <returns></returns>
    public static bool isSiSanjj()
    {
        return DeviceHelper.getChannel().Equals("sisanjj");
    }


    /// <summary>
    /// 久游渠道
    /// </summary>
    /// <returns></returns>
    public static bool isJiuyou()
    {
        return DeviceHelper.getChannel().Equals("jiuyou");
    }


    /// <summary>
    /// oppo渠道
    /// </summary>
    /// <returns></returns>
    public static bool isOppo()
    {
        return DeviceHelper.getChannel().Equals("oppo");
    }

    /// <summary>
    /// Meizu渠道
    /// </summary>
    /// <returns></returns>
    public static bool isMeizu()
    {
        // The channel match counts only while the CDN data enables ads for this channel. If the
        // switch is off, false is returned without reading the channel.
        if (Singleton<GzCdnManager>.Instance.getCdnData().isMeizuShowAd())
        {
            return DeviceHelper.getChannel().Equals("meizu");
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// vivo渠道
    /// </summary>
    /// <returns></returns>
    public static bool isVivo()
    {
        return DeviceHelper.getChannel().Equals("vivo");
    }


    /// <summary>
    /// 小米渠道
    /// </summary>
    /// <returns></returns>
    public static bool IsXiaoMi()
    {
        return DeviceHelper.getChannel().Equals("xiaomi");
    }


    /// <summary>
    ///  应用宝渠道
    /// </summary>
    /// <returns></returns>
    public static bool isYingYongBao()
    {
        return DeviceHelper.getChannel().Equals("yingyongbao");
    }

    public static bool isLenovo()
    {
        // Same CDN-gated pattern as isMeizu, using the Lenovo switch.
        if (Singleton<GzCdnManager>.Instance.getCdnData().isLenovoShowAd())
        {
            return DeviceHelper.getChannel().Equals("lenovo");
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 百度渠道
    /// </summary>
    /// <returns></returns>
    public static bool isBaidu()
    {
        // Same CDN-gated pattern, using the Baidu switch.
        if (Singleton<GzCdnManager>.Instance.getCdnData().isBaiduShowAd())
        {
            return DeviceHelper.getChannel().Equals("baidu");
        }
        else
        {
            return false;
        }
    }
    public static bool isWdj()
    {
        return DeviceHelper.getChannel().Equals("wdj");
    }


    /// <summary>
    /// 遮罩广告的渠道
    /// </summary>
    /// <returns></returns>
    public static bool MaskAds()
    {

		if (UmengUtils.m_channel == ChannelType.CN)
		{
            string channel = DeviceHelper.getChannel();
            // For a CN build with channel "xiaomi" this returns true. For "oppo", or for any
            // non-CN ChannelType, it returns false.
            if (!channel.Equals("oppo") && !channel.Equals("vivo") && !channel.Equals("yingyongbao"))
            {
                return true;
            }

        }
		return false;
	}

	/// <summary>
	/// oppo vivo是否可以看视频
	/// </summary>
	/// <returns>The vedio can show.</returns>
	public static bool isVedioCanShow(int scene)
	{
		// Asks the native Android side through AndroidNativeUtils, passing the fixed value 1 and
		// the caller's scene, and returns its boolean unchanged.
		bool canShow = Singleton<AndroidNativeUtils> .Instance.Call_bool ("adCanShow",1,scene);
		if (GzLog.AD_LOG) {
			Debugger.LogError ("oppo vivo视频广告是否可以播放==========================" + canShow);
		}
		return canShow;

	}
}
