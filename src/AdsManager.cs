/*
 * Decides when interstitial and rewarded video ads may play, picks the ad channel to use, and
 * sends the "video finished" callback to whichever panel is on top of the UI stack. Start runs the
 * setup steps in a fixed order: it checks the store, builds the channel list from cloud data,
 * initialises the SDKs and seeds the touTiao weight. initData loads the daily counters. gameStart
 * and endGameAndCheckInsert bracket each round so its length in seconds can decide whether an
 * interstitial is due. For rewarded videos, loginVideoIsCanShowOfRD chooses curVideoChannel, and
 * showLoginVideo then uses that channel, so the check should run before the show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaFramework;
using System;

using System.Text;
/// <summary>
/// 广告管理类
/// </summary>
public class AdsManager : Singleton<AdsManager>
{
    //播放视频广告是的时间key
    public const string VEDIO_SUCCESS_TIME_KEY = "VEDIO_SUCCESS_TIME_KEY";
    /// <summary>
    /// sortAdsIndexByCloudData casts cloud ids straight to this enum, so an id that matches no
    /// member still becomes an ADChannel value. Ids below 2001 count as video channels.
    /// </summary>
    public enum ADChannel
    {
        ID_Unity = 1001,
        ID_Vungle = 1002,
        ID_Chartboost = 1003,
        ID_Mopub = 1004,
        ID_Supersonic = 1005,
        ID_ApplovinVideo = 1006,
        ID_Fyber = 1007,
        ID_AdClony = 1008,
        ID_InnerPush = 1009,
        ID_JINSHAN_VEDIO = 1010,//金山视频
        ID_CHANNEL_VEDIO = 1021, //此处为用户自行选择渠道广告
        ID_InsertScreen = 2001
    }
    //广告的场景
    public enum AD_SENCE
    {
        SENCE_IMAGE = 1,//插屏广告
        SENCE_LOGIN_VIDEO = 11,//登录视频
        SENCE_GIFTBOX_ONLINE_VIDEO = 14,//领取直播礼包的视频
        SENCE_GIFTBOX_5V5_VIDEO = 13,//领取5v5礼包的视频
        SENCE_GIFTBOX_OFFLINE_VIDEO = 12,//领取礼包的视频
        SENCE_OFFLINE_RELIVE = 6,//单机复活视频
        SENCE_ONLINE_RELIVE = 7,//跨服复活视频
        SENCE_ROYALE_RESULT_DOUBLE = 8,//战地结算奖励翻倍视频
        SENCE_STORE_VIDEO = 9,//商城视频
        SENCE_STORE_ByStore = 10,//商城后出视频
        SENCE_STORE_DOUBLE = 13, //详细款式奖励翻倍视频
        SENCE_EGG_ACTIVITY = 14, // 砸金蛋活动广告
    };
    /// <summary>
    /// Passed to DeviceHelper.openScreenAdCanShow by showOpenScreenAds, and used nowhere else in
    /// this class.
    /// </summary>
    public bool isNewPlayer = false;
    private int _curVideoNum = 0; //当前的视频次数
    /// <summary>
    /// Every assignment, including ++ and the daily reset in initData, is written through to
    /// NativeDataManager, so the stored count matches memory. initData reads it back later the same
    /// day.
    /// </summary>
    public int curVideoNum
    {
        get { return _curVideoNum; }
        set { _curVideoNum = value; NativeDataManager.Instance.SetLoginVideoCount(_curVideoNum); }
    }

	private int _curInsertNum = 0; //当前插屏次数
    public int curInsertNum
    {
        get { return _curInsertNum; }
        set { _curInsertNum = value; NativeDataManager.Instance.SetInsertScreenCount(_curInsertNum); }
    }

    /// <summary>
    /// Counts qualifying rounds since the last successful interstitial. endGameAndCheckInsert
    /// raises it per round and resets it to 0 after a show; each change is persisted by the setter.
    /// </summary>
    private int _curInsertValidNum = 0;//当前插屏有效局数
    public int curInsertValidNum
    {
        get { return _curInsertValidNum; }
        set { _curInsertValidNum = value; NativeDataManager.Instance.SetInsertScreenValidNum(_curInsertValidNum); }
    }
    /// <summary>
    /// Starts as ID_Unity; Start sets it to ID_Supersonic. loginVideoIsCanShowOfRD may overwrite it
    /// with the first channel that can show, and showLoginVideo and initAd then use whatever value
    /// it holds at that moment.
    /// </summary>
    private ADChannel _curVideoChannel = ADChannel.ID_Unity; //当前激励视频播哪个平台的
    public ADChannel curVideoChannel
    {
        get { return _curVideoChannel; }
        set
        {
            _curVideoChannel = value;
        }
    }

    /// <summary>
    /// Filled only by sortAdsIndexByCloudData, in cloud order. That order is the priority
    /// loginVideoIsCanShowOfRD follows. The method appends and never clears, so running it twice
    /// duplicates entries.
    /// </summary>
    private List<ADChannel> _curVideoChannelList = new List<ADChannel>();
    public List<ADChannel> curVideoChannelList
    {
        get { return _curVideoChannelList; }
        set
        {
            _curVideoChannelList = value;
        }
    }

    private ADChannel _curInsertChannel = ADChannel.ID_InsertScreen; //当前插屏播哪个平台的
    public ADChannel curInsertChannel
    {
        get { return _curInsertChannel; }
        set { _curInsertChannel = value; }
    }

    //插屏广告播放的时间
    public static long insertScreenValidTime = 30;
    //插屏播放的频率
    public static int insertScreenInterval = 2;
    //插屏变量
    public static int insertScreenValidTimeNew = -1;
    /// <summary>
    /// -1 means "not loaded yet". SetAdValues fills these from CDN data the first time any of the
    /// three is negative, and endGameAndCheckInsert reads only these New values.
    /// </summary>
    public static int insertScreenAdOverTimeNew = -1;
    public static int insertScreenIntervalNew = -1;
    public static int insertScreenAdOverTime = 180;

    //每天播放登录视频广告的次数
    public const int loginVideoMaxNum = 5;

    //看一个登录广告获得的免广钻石数量
    public const int vidoRewardNum = 400;

    //每次进入商城播放视频的次数
    public const int StoreVedioMaxNum = 3;

    //每天最大插屏播放次数
    public const int insertScreenMax = 99999;

    //正常情况下，新一局开始时请求广告SDK完成插屏广告的准备
    public const int insertPrepareInterval = 1;

    /// <summary>
    /// Wraps the public field havePlayVedio. showLoginVideoComplete sets it to true after a
    /// non-avoided completion.
    /// </summary>
    public bool HavePlayVedio
    {
        get { return havePlayVedio; }
        set { havePlayVedio = value; }
    }
    //本次激励视频播放头条作为随机的结果概率为 touTiaoRatio/10
    public int touTiaoRatio = 0;
    //本次激励视频时播放头条作为随机的结果为true
    public bool playToutiaoThisTime = false;

    /// <summary>
    /// A forced touTiao turn from GzTouTiaoRateBuffer wins over the last roll. Otherwise the result
    /// is the roll stored by RandomNextTouTiaoOfReward. Users who are neither China iOS nor on a
    /// supportRandomTt channel always get false.
    /// </summary>
    public bool getCanPlayTouTiaoThisTime()
    {
        if (Singleton<GzChannel>.Instance.isChinaIOSUser()||GzAdManager.supportRandomTt())
        {
            if (Singleton<GzTouTiaoRateBuffer>.Instance.nextForceToutiaoVedio(false))
            {
                if (GzLog.AD_LOG)
                { Debugger.LogError("本次一定播头条"); }
                return true;
            }
            else
            {
                return playToutiaoThisTime; 
            }
        }
        else {
            return false;
        }
       
    }
	public static bool toutiaoRewardADPrepare=false;

    /// <summary>
    /// IOS国内厂商其他奖励广告是否已经请求了
    /// </summary>
    public static bool iosOtherRewardADPrerare = false;
    public bool havePlayVedio = false;// 是否已经看过视频
    /// <summary>
    /// Round start in whole seconds (DateTime ticks / 10,000,000). It is reset to 0 at round end,
    /// so 0 means gameStart has not run since the last round.
    /// </summary>
    private long startGameTime = 0;
    /// <summary>
    /// 是否可以采用头条方式播放视频广告
    /// </summary>
    public void UpdateTouTiaoRatioOfCDN() {
        // On iOS the weight comes from CDN data within a range, with a fallback. Other platforms
        // go through RefreshPlayTt, which copies the CDN value without a range check.
        if (Singleton<GzChannel>.Instance.isIOS())
        {
            // Only values from 1 to 10 are accepted. For example, 5 is used as is, while 0 or 12
            // fall back to the default of 2.
            if (Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio > 0 && Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio < 11)
            {
                Debug.LogError("使用cdn的权重++++++++++++++++++++++++++++++++++++++++++++++++++++++++++权=" + Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio);
                touTiaoRatio = Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio;
            }
            else
            {
                Debug.LogError("未获取到cdn值,使用默认值2++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                touTiaoRatio = 2;
            }
            WMSDKUtils.Instance.getToutiaoFullRatio();
        }
        else {
            // On non-iOS, touTiaoRatio changes here only when GzAdManager.supportRandomTt() is
            // true; otherwise it keeps its current value.
            RefreshPlayTt();
        }
    }
    /// <summary>
    /// 这里进行头条用户进行球奖励视频头条概率计算，如果播放头条，返回true
    /// </summary>
    /// <returns></returns>
    public bool checkToutiaoRatio()
    {
        // Rolls a new playToutiaoThisTime for China iOS users and for supportRandomTt channels,
        // and clears it for everyone else. The returned value still passes through the forced-turn
        // check.
        if (Singleton<GzChannel>.Instance.isIOS())
        {
            if (Singleton<GzChannel>.Instance.isChinaIOSUser() )
            {
                RandomNextTouTiaoOfReward();
            }else
            {
                playToutiaoThisTime = false;
            }

        }
        else if (GzAdManager.supportRandomTt()) {
            RandomNextTouTiaoOfReward();
        }
        else
        {
            playToutiaoThisTime = false;
        }
        // A forced turn can still return true when the flag was just cleared: an iOS non-China
        // user on a supportRandomTt channel reaches the force check inside
        // getCanPlayTouTiaoThisTime.
        return getCanPlayTouTiaoThisTime();
    }

    /// <summary>
    /// 下次是选择头条广告
    /// </summary>
    private void RandomNextTouTiaoOfReward() {

       
        // Range(0, 11) on ints returns one of the 11 values 0 to 10. With touTiaoRatio 2, only 0
        // and 1 pass, a 2-in-11 chance. A ratio of 0 never passes, and 11 or more always passes.
        playToutiaoThisTime = UnityEngine.Random.Range(0, 11) < touTiaoRatio;
    }
    /// <summary>
    /// Raises the weight by 2 and caps it at 10. For example, 7 becomes 9, while 9 or 10 becomes
    /// 10. It writes through the singleton instance and returns the new value.
    /// </summary>
    public  int addToutiaoRatio() {
        Debug.LogError(string.Format("点击了看头条加权,权={0},增加后为{1},", AdsManager.Instance.touTiaoRatio, AdsManager.Instance.touTiaoRatio <= 8 ? AdsManager.Instance.touTiaoRatio + 2 : 10));
        return  AdsManager.Instance.touTiaoRatio =  AdsManager.Instance.touTiaoRatio <= 8 ?  AdsManager.Instance.touTiaoRatio + 2 : 10;
    }
    /// <summary>
    /// Lowers the weight by 2 with a floor of 0. For example, 5 becomes 3, while 1 becomes 0.
    /// </summary>
    public int disToutiaoRatio()
    {
        Debug.LogError(string.Format("点击了看头条减权,权={0},增加后为{1},", AdsManager.Instance.touTiaoRatio, AdsManager.Instance.touTiaoRatio >= 2 ? AdsManager.Instance.touTiaoRatio - 2 : 0));
        return AdsManager.Instance.touTiaoRatio = AdsManager.Instance.touTiaoRatio >= 2 ? AdsManager.Instance.touTiaoRatio - 2 : 0;
    }
   





    /// <summary>
    /// Runs the setup steps in order. The store check must come before checkAndroid, and the
    /// channel list must exist before initAd initialises each channel in it.
    /// </summary>
    void Start()
    {
        if (GzLog.AD_LOG)
        {
            Debug.LogError("AdsManager.Start");
        }
        GzAdTkManager.CheckAdverTimesTk("AD_INNER_ADVERTISE_TIMES");
        GzAdTkManager.CheckAdverTimesTk("AD_VEDIO_ADVERTISE_TIMES");
        GzAdTkManager.SetHaveReportAdTk();
        GzTimeManage.Instance.addStartTime(VEDIO_SUCCESS_TIME_KEY);
        // checkAndroid reads this field, so it has to be set before the gate just below. Until
        // then it is false, and a GP-channel check made earlier would fail.
        isExistGoogleMarket = AndroidNativeUtils.Instance.isExistGoogleMarket();
        // When the gate fails, the channels keep their defaults and no SDK is initialised. The
        // ad-times trackers and the video timer above have already started.
        if (!checkAndroid())
        {
            if (GzLog.AD_LOG)
            {
                Debug.LogError("AdsManager.checkAndroid return");
            }
            return;
        }

        // These values are initialised by initAd. curVideoChannel stays the fallback when the
        // cloud list turns out empty.
        curVideoChannel = ADChannel.ID_Supersonic;
        curInsertChannel = ADChannel.ID_InsertScreen;
        // This call sits outside the try below. If int.Parse or the JSON parse throws inside it,
        // Start ends before initAd and GzAdManager.init run.
        sortAdsIndexByCloudData();
        // A throw from one channel's SDK setup is only logged. GzAdManager.init and the touTiao
        // setup still run afterwards.
        try
        {
            initAd();
        }
        catch(Exception e) {
            Debug.LogException(e);
        }
        if (GzLog.AD_LOG)
        {
            Debug.LogError("GzAdManager.init start");
        }
        GzAdManager.init();
        if (GzLog.AD_LOG)
        {
            Debug.LogError("GzAdManager.init end");
        }
        // The weight is refreshed first so that the roll in checkToutiaoRatio uses the CDN value
        // instead of the field's initial 0.
        Singleton<AdsManager>.Instance.UpdateTouTiaoRatioOfCDN();
        checkToutiaoRatio();
    }
    /// <summary>
    /// 根据云端数据排序广告优先级
    /// </summary>
    void sortAdsIndexByCloudData()
    {
        // Fills curVideoChannelList from cloud JSON. The CN channel gets only ID_CHANNEL_VEDIO;
        // other channels take the video ids listed under "ad_platform", or ID_JINSHAN_VEDIO when
        // that key is missing.
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ sortAdsIndexByCloudData");
        }
        string section = "section_ad";
        string cloudDataAd = DeviceHelper.getCloudData(2, section);
        if (Debugger.ifLog) Debugger.Log(new StringBuilder("cheng ad cloud:").Append(cloudDataAd).ToString());
        // Empty cloud data leaves the list unchanged, so loginVideoIsCanShowOfRD then uses only
        // curVideoChannel.
        if (cloudDataAd == string.Empty) return;
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(cloudDataAd);
        // For CN, the cloud list is ignored and ID_CHANNEL_VEDIO is the single candidate.
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            curVideoChannelList.Add(ADChannel.ID_CHANNEL_VEDIO);
        }
        else if (((IDictionary)data).Contains("ad_platform"))
        {
            LitJson.JsonData videoAD = data["ad_platform"];
            if (videoAD.IsArray)
            {
                for (int i = 0; i < videoAD.Count; i++)
                {
                    // Each entry needs a string "id" holding a number. A non-numeric id makes
                    // int.Parse throw.
                    string id = (string)videoAD[i]["id"];
                    int idNum = int.Parse(id);
                    // Ids of 2001 and above, such as ID_InsertScreen, are skipped. A cloud list of
                    // 1003, 2001, 1001 gives [ID_Chartboost, ID_Unity].
                    if (idNum < 2001)//视频广告才读取
                    {
                        curVideoChannelList.Add((ADChannel)idNum);
                        if (Debugger.ifLog) Debugger.Log(new StringBuilder("cloud Channel id :").Append(idNum).ToString());
                    }
                }
            }
        }
        else
        {
            if (Debugger.ifLog) Debugger.Log("cheng default ID_JINSHAN_VEDIO");
            // When "ad_platform" is present but is not an array, no branch adds anything, and the
            // list stays empty.
            curVideoChannelList.Add(ADChannel.ID_JINSHAN_VEDIO);
        }
    }

    /// <summary>
    /// 通过渠道区分加载那些广告平台
    /// 目前加载Oppo激励视频广告平台（统一由AndroidNativeUtils.Instance.LoadVedioAds();方法调用）
    /// </summary>
    public void LoadVedioAdsByChannel(string channel)
    {
        // Only the one channel string compared here triggers a native video load; every other
        // channel does nothing.
        if (channel.Equals("oppo")) {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("加载视频广告");
            }
            AndroidNativeUtils.Instance.LoadVedioAds();
        }
    }
    /// <summary>
    /// 通过渠道区分加载那些广告平台
    /// 目前加载Oppo Banner广告平台（统一由AndroidNativeUtils.Instance.LoadBannerAds();方法调用）
    /// </summary>
    private void LoadBannerAdsByChannel(string channel)
    {
        if (channel.Equals("oppo")) {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("加载banner广告");
            }
            AndroidNativeUtils.Instance.LoadBannerAds();
        }
    }

    /// <summary>
    /// Initialises the two current channels, then every channel in the list, so a listed channel
    /// equal to curVideoChannel is passed to AdsUtils.initADByChannel twice.
    /// </summary>
    private void initAd()
    {
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ initAd");
        }
        LoadVedioAdsByChannel(DeviceHelper.getChannel());
        AdsUtils.initADByChannel(curVideoChannel);
        AdsUtils.initADByChannel(curInsertChannel);
        for (int i = 0; i < curVideoChannelList.Count; i++)
        {
            AdsUtils.initADByChannel(curVideoChannelList[i]);
            if (Debugger.ifLog) Debugger.Log(new StringBuilder("init video channel :").Append(curVideoChannelList[i]).ToString());
        }
    }

    

    /// <summary>
    /// 初始化每天插屏观看次数限额
    /// </summary>
    public void initData()
    {
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ initData");
        }
        // The yyyyMMdd digits are compared as one integer, not as a day count: any later calendar
        // day gives a difference of at least 1. The day of the reset is stored in its place, so the
        // counts reset once a day and are read back on the rest of that day.
        int nowDate = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
        int fistActivateDate = NativeDataManager.Instance.getFistActivateDate();
        if (nowDate - fistActivateDate >= 1)
        {
            // On a new day, the login-video count goes back to loginVideoMaxNum (5), the
            // interstitial allowance to insertScreenMax (99999), and the valid-round count to 0.
            // Each setter persists its value.
            curVideoNum = loginVideoMaxNum;
            curInsertNum = insertScreenMax;
            curInsertValidNum = 0;
            NativeDataManager.Instance.setFistActivateDate(nowDate);
            if (Debugger.ifLog) Debugger.Log(new StringBuilder("AdsManager new day, curInsertNum  is ").Append(curInsertNum).Append(" insertScreenMax is ").Append(insertScreenMax).ToString());
        }
        else
        {
            // On the same day, the values persisted by the property setters are loaded back.
            curVideoNum = NativeDataManager.Instance.GetLoginVideoCount();
            curInsertNum = NativeDataManager.Instance.GetInsertScreenCount();
            curInsertValidNum = NativeDataManager.Instance.GetInsertScreenValidNum();
            if (Debugger.ifLog) Debugger.Log(new StringBuilder("AdsManager today curInsertNum is ").Append(curInsertNum).ToString());
        }
    }
	/// <summary>
	/// 开始游戏
	/// </summary>
    public void gameStart()
    {
        // Whole seconds since DateTime's epoch; endGameAndCheckInsert subtracts this value to get
        // the round length.
        startGameTime = DateTime.Now.Ticks / 10000000;
    }
	
	/// <summary>
    /// 结束游戏处理 广告相关
	/// </summary>
	/// <param name="forcePlay">if set to <c>true</c> [force play].</param>
    public void endGameAndCheckInsert(bool forcePlay = false)
    {
        // An ad-free privilege skips everything, including the reset of startGameTime, so the next
        // round's length is measured from the older start.
        if (AvoidAdActivity.Instance.CanAvoidAd())
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("有免广告特权 不播插屏");
            }
            return;
        }
		
		//用于战斗结算界面触发强制播放插屏
        if (forcePlay)
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("强制开始插屏广告");
            }
            // The forced path skips the timing and valid-round counting and does not change
            // curInsertValidNum.
            showInsertScreen();
            startGameTime = 0;
            return;
        }
        // Must run before the branches below, because they compare against the New thresholds,
        // which stay at -1 until loaded.
        SetAdValues();
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ endGameAndCheckInsert");
        }

        

        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ endGameAndCheckInsert");
        }
		
		//引导阶段和第一场游戏时禁止插屏广告播放
        if ( UserDataManager.Instance.getIsFirstGame() || GuideManager.Instance.guideStep != eGuideStep.None)
        {
            if (GzLog.AD_LOG)
            {
                Debug.LogError("ADSM_ endGameAndCheckInsert return "+UserDataManager.Instance.getIsFirstGame()+":"+GuideManager.Instance.guideStep);
            }
            // This early return also leaves startGameTime as it is, so the round is not reported
            // and not counted.
            return;
        }
        if (Debugger.ifLog) Debugger.Log(new StringBuilder("AdsManager endGameAndCheckInsert curInsertNum is ").Append(curInsertNum).ToString());
        // If gameStart was not called, startGameTime is 0 and passTime becomes the seconds since
        // year 1. That far exceeds any limit and reaches the over-time branch below.
        long nowTime = DateTime.Now.Ticks / 10000000;

        ///计算游戏时长
        long passTime = nowTime - startGameTime;

        ///上报游戏局时长
        InfocUtils.reportBattleInfo((int)passTime);

        if (Debugger.ifLog) Debugger.Log(new StringBuilder("AdsManager curTime is ").Append(nowTime).Append(" startGameTime is ").Append(startGameTime).Append(" insertScreenValidTime is ").Append(insertScreenValidTimeNew).ToString());
        
        // The two mode-specific branches show an interstitial after every round of their mode and
        // record the day string under their own PlayerPrefs key. They leave curInsertValidNum
        // untouched.
        if (UserDataManager.offlineShowInsert() && GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimited)
        {
            showInsertScreen();
            PlayerPrefs.SetString("TIMMER_SHOW_INTERSTITIAL_PER_DAY", GzOptimization.getCurDayStrig());
        }
        else if (UserDataManager.luandouShowInsert() && GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew)
        {
            showInsertScreen();
            PlayerPrefs.SetString("LUADOU_SHOW_INTERSTITIAL_PER_DAY", GzOptimization.getCurDayStrig());
        }
            //如果战斗时长在有效时间内 开始计算有效局数
        else if ((passTime > insertScreenValidTimeNew && passTime < insertScreenAdOverTimeNew )
           || (AndroidNativeUtils.Instance.getChanel().Equals("sisanjj") || AndroidNativeUtils.Instance.getChanel().Equals("jiuyou") || AndroidNativeUtils.Instance.getChanel().Equals("wdj")) )
        {
            if (Debugger.ifLog) Debugger.LogError("有效局+1======================");
            // A round is valid when it lasts strictly between the two limits. With limits 30 and
            // 180, rounds of 90 or 179 seconds count, while rounds of 30 or 180 do not. Rounds on
            // the three channel strings checked above always count, so those channels never reach
            // the over-time branch.
            curInsertValidNum++;
			//九游渠道插屏次数减一
            int insertScreenIntervalNewTemp = insertScreenIntervalNew;
            // For these two channel strings the target drops by one. An interval of 2 becomes 1,
            // so every valid round tries an interstitial.
            if (AndroidNativeUtils.Instance.getChanel().Equals("jiuyou")
                || AndroidNativeUtils.Instance.getChanel().Equals("wdj"))
            {
                insertScreenIntervalNewTemp = insertScreenIntervalNew - 1;
            }
            if (Debugger.ifLog) Debugger.Log(new StringBuilder("AdsManager curInsertValidNum is ").Append(curInsertValidNum).Append(" insertScreenIntervalNew is ").Append(insertScreenIntervalNewTemp).ToString());
            
            // With interval 2, the first valid round brings the count to 1 and shows nothing, and
            // the second reaches 2 and tries. A failed show keeps the count, so the next valid
            // round tries again.
            if (curInsertValidNum >= insertScreenIntervalNewTemp)
            {
                if (Debugger.ifLog) Debugger.LogError("有效局达到目标 开始插屏广告");
                if (showInsertScreen())
                {
                    if (Debugger.ifLog) Debugger.LogError("插屏广告成功，清空有效局");
                    // Only a show reported as successful resets the count.
                    curInsertValidNum = 0;
					if (Debugger.ifLog) Debugger.LogError("curInsertValidNumcurInsertValidNum" + curInsertValidNum);
                }
                else
                {
                    if (Debugger.ifLog) Debugger.LogError("由于未知原因 插屏广告未能完成播放");
                }
            }
            if (Debugger.ifLog) Debugger.Log(new StringBuilder("AdsManager - is Valid curInsertValidNum :").Append(curInsertValidNum).Append(" insertScreenIntervalNew : ").Append(insertScreenIntervalNewTemp).ToString());
        }
        else if (passTime >= insertScreenAdOverTimeNew)
        {
            // Rounds of at least the upper limit (for example 180 seconds or more) show an
            // interstitial without changing the valid-round count.
            if (Debugger.ifLog) Debugger.LogError("游戏时长超过180秒 开始插屏广告");
            showInsertScreen();
        }
        else
        {
            if (Debugger.ifLog) Debugger.LogError("无效局");
            if (Debugger.ifLog) Debugger.Log("AdsManager - is not Valid");
        }
        // Clears the start so that a later call without gameStart falls into the over-time branch
        // instead of reusing this round's start.
        startGameTime = 0;
    }
    /// <summary>
    /// 播放插屏广告
    /// </summary>
    public bool showInsertScreen()
    {
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ showInsertScreen");
            Debugger.LogError("m_channel============================" + UmengUtils.m_channel);
            Debugger.LogError("getChanel()==============" + AndroidNativeUtils.Instance.getChanel());
        }
        // On the CN channel, interstitials are allowed only for the channel strings listed in this
        // condition; any other channel returns false before the allowance check.
        if (UmengUtils.m_channel == ChannelType.CN) {
            //非海外地区 && 不是OPPO && 不是小米 && 不是应用宝 && 不是QQ浏览器 && 不是腾讯手机助手 && 不是九游 && 不是豌豆荚 && 不是vivo && 不是优酷 && 不是4399 && 不是金立
            if (!AndroidNativeUtils.Instance.getChanel().Equals("oppo") && !AndroidNativeUtils.Instance.getChanel().Equals("xiaomi") && !AndroidNativeUtils.Instance.getChanel().Equals("yingyongbao") && !AndroidNativeUtils.Instance.getChanel().Equals("qqbrowser") && !AndroidNativeUtils.Instance.getChanel().Equals("txphone") &&
                !AndroidNativeUtils.Instance.getChanel().Equals("jiuyou") && !AndroidNativeUtils.Instance.getChanel().Equals("wdj") && !AndroidNativeUtils.Instance.getChanel().Equals("vivo") && !AndroidNativeUtils.Instance.getChanel().Equals("youku")
                && !AndroidNativeUtils.Instance.getChanel().Equals("sisanjj")
                && !AndroidNativeUtils.Instance.getChanel().Equals("gionee")
                    //将国内渠道（toutiao/jinli/meizu/lenovo）加入可播放平台 只针对内购无限模式（CN版权更新项目）
                    && !AndroidNativeUtils.Instance.getChanel().Equals("toutiao")
                    && !AndroidNativeUtils.Instance.getChanel().Equals("jinli")
                    && !AndroidNativeUtils.Instance.getChanel().Equals("meizu")
                    && !AndroidNativeUtils.Instance.getChanel().Equals("lenovo")
                    && !AndroidNativeUtils.Instance.getChanel().Equals("baidu"))
            {
                Debugger.Log(new StringBuilder("AdsManager showInsertScreen  not").ToString());
                if (Debugger.ifLog) Debugger.LogError("如果是国内 并且 （ 不是oppo  不是小米 不是应用宝 不是QQ浏览器 不是腾讯手机助手是九游 豌豆荚中，vivo 优酷 4399) 时 退出 */");
                return false;
            }
        }
        Debugger.Log(new StringBuilder("AdsManager showInsertScreen  yes").ToString());

        if (Debugger.ifLog) Debugger.Log("showInsertScreen 1");
        if (Debugger.ifLog) Debugger.LogError("插屏广告次数还有======" + curInsertNum);
        // The daily allowance blocks the show at 0 or below. In this class, only
        // showInsertScreenOld decrements it.
        if (curInsertNum <= 0) {
            return false;
        }

        // This channel rolls between two sources. The native one always reports true and adds to
        // the interstitial total, while the other returns GzAdManager's result without adding.
        if (AndroidNativeUtils.Instance.getChanel().Equals("yingyongbao"))
        {
            YouLiangHuiRateBuffer.Instance.RangeOfTTOrYLHOfInster();
            YouLiangHuiRateBuffer.Instance.SetCurInsterChannel();

            if (!YouLiangHuiRateBuffer.Instance.isOpenToutiaoInsterNew())
            {
                AndroidNativeUtils.Instance.InsertScreenAdShowOfYLH(1);
            }
            else
            {
                return GzAdManager.showInnerVideo();
            }
            YouLiangHuiRateBuffer.Instance.AddAllNumsOfInster();
            return true;
        }


        return GzAdManager.showInnerVideo();
    }

    public bool showInsertScreenOld()
    {
            // Shows through AdsUtils on curInsertChannel and uses one of the daily allowance per
            // show.
            if (AdsUtils.adCanShow(AD_SENCE.SENCE_IMAGE, curInsertChannel)) //如果播放次数不为0
            {
                if (Debugger.ifLog) Debugger.Log("AdsManager showInsertScreen 2");
                curInsertNum--;
                AdsUtils.showAd(AD_SENCE.SENCE_IMAGE, curInsertChannel, false);
                if (Debugger.ifLog) Debugger.Log("AdsManager showInsertScreen 3");

                // The next interstitial is pre-requested whether or not this one showed, so both
                // return paths make the same call.
                DeviceHelper.insertScreenAdPrepare(2); //预请求下一次的广告
                if (Debugger.ifLog)
                    Debugger.LogError("插屏广告返回了true");
                return true;
            }
        DeviceHelper.insertScreenAdPrepare(2); //预请求下一次的广告
        if (Debugger.ifLog)
            Debugger.LogError("插屏广告返回了false");
        return false;
    }

    /// <summary>
    /// Shortcut that keeps only the success flag from loginVideoIsCanShowOfRD.
    /// </summary>
    public bool loginVideoIsCanShow()
    {
        return loginVideoIsCanShowOfRD().isSuccess();
    }
    /// <summary>
    /// Returns a ReturnData carrying success or failure plus an error code that records which path
    /// decided. It also sets curVideoChannel for the next showLoginVideo.
    /// </summary>
    public ReturnData loginVideoIsCanShowOfRD()
    {
        ReturnData rd = new ReturnData();
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_loginVideoIsCanShow");
        }
        if (!checkAndroid())
        {
            if (GzLog.AD_LOG)
            {
                Debug.Log("不是安卓 直接 退出");
            }
            // Code 100 marks the store gate failing. The return comes before setSuccess or
            // setFAIL, so that status is whatever a new ReturnData holds.
            rd.setAdErrorCode(100);
            return rd;
        }
        bool result = false;
        ReturnData cs_rd = null;
        //国内用户以及非海外地区
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            if (GzLog.AD_LOG)
            {
                Debug.LogError("cn 不是taptap 看广告");
            }
            // Two channels ask GzAdManager with scene 11 and record the result under tag "Z1". All
            // other CN channels switch curVideoChannel to ID_CHANNEL_VEDIO and ask AdsUtils.
            if (GzAdManager.isOppo() || GzAdManager.isYingYongBao())
            {
                result = GzAdManager.isVedioCanShow(11);
                rd.setAdErrorCode(result, "Z1");
            }
            else
            {
                curVideoChannel = ADChannel.ID_CHANNEL_VEDIO;
                cs_rd = AdsUtils.adCanShowOfRD(AD_SENCE.SENCE_LOGIN_VIDEO, curVideoChannel);
                result = cs_rd.isSuccess();
                rd.setAdErrorCode(cs_rd.getAdErrorCode());
            }
        }
        else
        {
            if (GzLog.AD_LOG)
            {
                Debug.LogError("非cn 看广告");
            }
            ///taptap视频显示逻辑
            if ( GzAdManager.isYomobLogic() && GzAdManager.canPlayYomob())
            {
                // On the Yomob path the answer comes only from GzAdManager, and curVideoChannel is
                // not changed.
                result = GzAdManager.isCanShowVideo();
                rd.setAdErrorCode(result, "Z2");
                if (GzLog.AD_LOG)
                {
                    Debug.LogError(" taptap 是否可看广告" + result);
                }
            } else
            //非taptap逻辑
            if (curVideoChannelList.Count > 0)
            {
                if (GzLog.AD_LOG)
                {
                    Debug.LogError("列表大于0 看广告" + curVideoChannelList.Count);
                }
                rd.appendNotChange("list " + curVideoChannelList.Count);
                // Builds a failure code: "F" plus the list size, then each channel's error code in
                // order. Two failing channels with codes "a" and "b" give "F2ab".
                string total = "F" + curVideoChannelList.Count;
                List<string> subReturnValueList = new List<string>();
                for (int i = 0; i < curVideoChannelList.Count; i++)
                {
                    ReturnData trd = AdsUtils.adCanShowOfRD(AD_SENCE.SENCE_LOGIN_VIDEO, curVideoChannelList[i]);
                    result = trd.isSuccess();
                    if (result)
                    {
                        // The first ready channel in list order wins and becomes curVideoChannel.
                        // The loop stops there, so later channels are not checked, and the
                        // collected codes are discarded.
                        curVideoChannel = curVideoChannelList[i];
                        break;
                    }
                    subReturnValueList.Add(trd.getAdErrorCode());
                    total += trd.getAdErrorCode();
                }
                // Only a failure across the whole list stores the combined code and the
                // per-channel list.
                if (!result)
                {
                    rd.setAdErrorCode(total);
                    rd.ad_sub_error_list = subReturnValueList;
                }
            }
            else
            {
                if (GzLog.AD_LOG)
                {
                    Debug.Log("列表等于0 看广告");
                }
                // With an empty list, the only candidate is whatever curVideoChannel holds, which
                // is ID_Supersonic after Start.
                cs_rd = AdsUtils.adCanShowOfRD(AD_SENCE.SENCE_LOGIN_VIDEO, curVideoChannel);
                result = cs_rd.isSuccess();
                rd.setAdErrorCode(cs_rd.getAdErrorCode());
                if (Debugger.ifLog) Debugger.Log(new StringBuilder("Channel:").Append(curVideoChannel).Append("is :").Append(result).ToString());
            }

        }
        // The final status is set from the last path's result, after the error code has been
        // filled in.
        if (result)
        {
            rd.setSuccess();
        }
        else
        {
            rd.setFAIL();
        }
        return rd;
    }

    public void ShowBannerAd()
    {
    }

    public void DestroyBannerAd()
    {
    }

    /// <summary>
    /// Plays a rewarded video for scene 11. Only the AdsUtils path reports a result; the native
    /// paths leave isSuccess false, so they return false even after a show is started.
    /// </summary>
    public bool showLoginVideo(bool isClick=false)
    {
        bool isSuccess = false;
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ showLoginVideo");
        }
        if (!checkAndroid())
        {
            return isSuccess;
        }
        // These channels play through AndroidNativeUtils without consulting curVideoChannel.
        if (GzAdManager.isOppo() || GzAdManager.isYingYongBao()
            || GzAdManager.isSiSanjj())
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("播放  视频广告");
            }
            if (GzAdManager.isYingYongBao())
            {
                // Rolls the source for this video and tracks which one was used.
                // YouLiangHuiRateBuffer.AddAllNums is later called in showLoginVideoComplete.
                YouLiangHuiRateBuffer.Instance.RangeOfTTOrYLH();
                YouLiangHuiRateBuffer.Instance.SetCurVideoChannel();
                if (!YouLiangHuiRateBuffer.Instance.isShowToutiao())
                {
                    AndroidNativeUtils.Instance.VedioAdShowYLH(11);
                    GzTK.TKEvent("YYB_SUCCESS_YLH_ADS_SHOW");
                }
                else
                {
                    AndroidNativeUtils.Instance.VedioAdShow(11);
                    GzTK.TKEvent("YYB_SUCCESS_TOUTIAO_ADS_SHOW");
                }
            }
            else
            {
                AndroidNativeUtils.Instance.VedioAdShow(11);
            }
        }
        else
        {
            // Uses the channel chosen by the most recent loginVideoIsCanShowOfRD, or the Start
            // default when no check has run.
            isSuccess = AdsUtils.showAd(AD_SENCE.SENCE_LOGIN_VIDEO, curVideoChannel, isClick);
        }
        return isSuccess;
    }

    /// <summary>
    /// 视频播放完成后会回到这里
    /// </summary>
    public void showLoginVideoComplete(bool canAvoidVedio=false)
    {
        // Becomes false only when neither Lua nor any C# branch handled the callback. It then
        // suppresses only the ad-times report below.
        bool isYesCanGive = true;
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ showLoginVideoComplete");
        }
        if (!checkAndroid())
        {
            return;
        }
        // The completion statistics and a fresh touTiao roll run before the reward dispatch, so
        // the next video uses the new roll.
        GzAdEventSta.Instance().clearFail();
        GzAdEventSta.Instance().SetAdVideoComplete(UIManager.GetCurTopUIEventName());
        //这里进行头条用户进行球奖励视频头条概率计算
        checkToutiaoRatio();
        // The top UI is read once for Lua. The C# branches below read the stack again and look
        // each panel up by type.
        UIType topType = UIManager.GetStackTopUIType();
        GameObject gameObject = UIManager.GetStackTopObj();
        string topUIname=string.Empty;
        if (gameObject!=null)
        {
            topUIname= gameObject.name;

        }

        // The completion check runs only when the CDN flag is on and the player has no ad-free
        // privilege.
        if (Singleton<GzCdnManager>.Instance.getCdnData().ad_check_logic== true && !Singleton<AvoidAdActivity>.Instance.CanAvoidAd())
            GzAdEventSta.Instance().checkAdVideoComplete();
        // Lua gets the first chance; when it returns true, no C# panel handler runs, but the
        // timing and counting code after the chain still does.
        if (Lua_ShowLoginVideoComplete(topType,topUIname))
        {
            
            //nothing todo
        }
        else if (UIManager.GetStackTopUIType() == UIType.UI_DiamondStore)
        {
            // Each branch rewards only when the panel of that type can still be found, and calls
            // that panel's OnVideoAdComplete.
            GameObject go_livestore = UIManager.GetUI(UIType.UI_DiamondStore);
            if (go_livestore)
            {
                InfocUtils.reportAdsArchive(AD_SENCE.SENCE_LOGIN_VIDEO, 3);
                StorePanelManager spm = go_livestore.GetComponent<StorePanelManager>();
                spm.OnVideoAdComplete();
            }
        }
        else if (UIManager.GetStackTopUIType() == UIType.UI_GIFT_BOX)
        {
            GameObject go_giftbox = UIManager.GetUI(UIType.UI_GIFT_BOX);
            if (go_giftbox)
            {
                GiftBoxPanelManager gpm = go_giftbox.GetComponent<GiftBoxPanelManager>();
                gpm.ShowAdRewardUi(false);
                gpm.OnVideoAdComplete();
                if (!AvoidAdActivity.Instance.CanAvoidAd())
                {
                    GzTK.TKEvent("TKE_AD_VIDEO_OVER_GIFT_BOX");
                }
            }
        }
        else if (UIManager.GetStackTopUIType() == UIType.UI_RelivePanel)
        {
            GameObject go_relive = UIManager.GetUI(UIType.UI_RelivePanel);
            if (go_relive)
            {
                UIRelivePanel relivePanel = go_relive.GetComponent<UIRelivePanel>();
                relivePanel.OnVideoAdComplete();
                if (!AvoidAdActivity.Instance.CanAvoidAd())
                {
                    EModeType modeType = GameLogic.ModeManager.getModeType();
                    GzTK.TKEventOfValue("TKE_AD_VIDEO_OVER_RELIVE", modeType.ToString());
                }
            }
        }
        else if (UIManager.GetStackTopUIType() == UIType.UI_TeamSelectTips)
        {
            GameObject go_team_select = UIManager.GetUI(UIType.UI_TeamSelectTips);
            if (go_team_select)
            {
                TeamTipsSelected teamSelected = go_team_select.GetComponent<TeamTipsSelected>();
                teamSelected.OnVideoAdComplete();
            }

        }
        else if (UIManager.GetStackTopUIType() == UIType.UI_TheatrePanel)
        {
            GameObject go_theatre = UIManager.GetUI(UIType.UI_TheatrePanel);
            if (go_theatre)
            {
                UITheatrePanelScript theatrePS = go_theatre.GetComponent<UITheatrePanelScript>();
                theatrePS.OnVideoAdComplete();
                Debugger.LogError("钻石操作请求模块");
                if (!AvoidAdActivity.Instance.CanAvoidAd())
                {
                    if (GzAdManager.isOppo() || GzAdManager.isYingYongBao())
                    {
                        InfocUtils.reportAdsArchive(AD_SENCE.SENCE_STORE_VIDEO, 2);
                    }
                    GzTK.TKEvent("TKE_AD_VIDEO_OVER_THEATE");
                }
            }
        }
        else if (UIManager.GetStackTopUIType() == UIType.UI_ActivityEggPanel)
        {
            GameObject go_theatre = UIManager.GetUI(UIType.UI_ActivityEggPanel);
            if (go_theatre)
            {
                ViewEggActivityPanel theatrePS = go_theatre.GetComponent<ViewEggActivityPanel>();
                theatrePS.OnVideoAdComplete();
                Debugger.LogError("钻石操作请求模块");
                if (!AvoidAdActivity.Instance.CanAvoidAd())
                {
                    GzTK.TKEvent("TKE_AD_VIDEO_OVER_EGG");
                    GzTK.TKEventOfAD_RoleMessage("TKE_AD_ROLE_INFO_EGG");
                }
            }
        }
        else
        {
            isYesCanGive = false;
        }
        // With canAvoidVedio set, the timer, the gap event and HavePlayVedio are left unchanged.
        // YouLiangHuiRateBuffer.AddAllNums below still runs.
        if (!canAvoidVedio)
        {
            // Measures the seconds since the timer last started, which is either in Start or at
            // the previous completion. It reports that gap as a grade, then restarts the timer for
            // the next gap.
            GzTimeManage.Instance.setEndTime(VEDIO_SUCCESS_TIME_KEY);
            int seconds = GzTimeManage.Instance.getDiffSeconds(VEDIO_SUCCESS_TIME_KEY);
            string strSeextra = GzTimeManage.Instance.GetSecondsGrade(seconds);
            GzTK.TKEventOfValue("TKE_ADVERTISE_COMPLETE_BETWEEN_LAST", strSeextra);
            GzTimeManage.Instance.addStartTime(VEDIO_SUCCESS_TIME_KEY);
            HavePlayVedio = true;
            if (isYesCanGive && !AvoidAdActivity.Instance.CanAvoidAd())
            {
                if (GzLog.AD_LOG)
                {
                    Debugger.LogError("正常激励视频回调");
                }
                GzAdTkManager.PlayAdReportTk("AD_VEDIO_ADVERTISE_TIMES");
            }
        }
        // Runs for every completion that passes the store gate, avoided or not.
        YouLiangHuiRateBuffer.Instance.AddAllNums();
        if (Debugger.ifLog) Debugger.Log(new StringBuilder("AdsManager - show Login Video Complete!").ToString());
    }

    /// <summary>
    /// Lua处理回调
    /// </summary>
    /// <param name="topUiType"></param>
    /// <param name="topUiName"></param>
    /// <returns>如果返回false,表示没处理,那么必须走c#代码，如果true，表示Lua处理了，那么不走C#代码</returns>
    public bool Lua_ShowLoginVideoComplete(UIType topUiType, string topUiName)
    {
        // Expects the Lua function's first return value to read as a boolean. bool.Parse accepts
        // "True" or "False" in any case.
        bool result = false;
        try
        {
            // Any failure is caught below. This includes no return values, a null result, or text
            // that is not a boolean. In each case the result is false and the C# handlers run.
            string res = LuaFramework.Util.CallMethod("Lua_AdsManager", "VedioAdvertiseCallBack", topUiType, topUiName)[0].ToString();
            result = bool.Parse(res);
        }
        catch (Exception ex)
        {
            // The failure is tracked together with the top UI name and then logged.
            GzTK.TKEventOfValue("TKE_AD_LUA_AD_ERROR", topUiName);
            Debug.LogException(ex);
            result = false;
        } 
        return result;
    }

    public void showOpenScreenAds(int scene)
    {
        
        //如果不是海外地区的话
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ showOpenScreenAds");
        }
        // The CN channel never shows open-screen ads.
        if (UmengUtils.m_channel == ChannelType.CN) {
            return;
        }
        if (DeviceHelper.openScreenAdCanShow(scene, isNewPlayer))
        {
            DeviceHelper.openScreenAdShow();
        }
    }

    /// <summary>
    /// Set once in Start, before the checkAndroid gate, and never changed afterwards in this class.
    /// </summary>
    private bool isExistGoogleMarket = false;//是否存在谷歌市场 true安装了谷歌市场，false则没有
    /// <summary>
    /// Despite its name, this checks the store, not the platform. Only the GP channel depends on
    /// isExistGoogleMarket, and every other channel passes.
    /// </summary>
    public bool checkAndroid()
    {
        bool result = true;//不用谷歌市场的安卓渠道 返回true
        if(UmengUtils.m_channel == ChannelType.GP)
        {
            result = isExistGoogleMarket;//用了谷歌市场的渠道才返回该值。该值不为this.channel==UmengUtils.ChannelType.GP Debugger.IsMicroDist; 谷歌市场因为微端才不为GP
        }
        return result;
    }

    public bool CanShowHitTopRewardedVideo(int scene ,bool isClick)
    {
        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ CanShowHitTopRewardedVideo");
        }
        return AdsUtils.CanShowHitTopRewardedVideo(scene, isClick);
    }

    public void ShowHitTopRewardedVideo(int scene)
    {

        if (GzLog.AD_LOG)
        {
            Debug.LogError("ADSM_ ShowHitTopRewardedVideo");
        }
        AdsUtils.ShowHitTopRewardedVideo(scene);
    }

    /// <summary>
    /// Returns 0, 1 or 2, because the upper bound of the int overload of Range is exclusive.
    /// </summary>
    public int getRandom()
    {
        return UnityEngine.Random.Range(0, 3);
    }
    #region YOMOB新广告平台
    /// <summary>
    /// Copies the raw CDN weight into touTiaoRatio for supportRandomTt channels. The clamp to 0 to
    /// 10 applies only to the logged percentage.
    /// </summary>
    public void RefreshPlayTt()
    {
        if (GzAdManager.supportRandomTt())
        {
            //头条加权相关
            GzCdnData gzCdnData = Singleton<GzCdnManager>.Instance.getCdnData();
            int innerAdMinTime = gzCdnData.inCreaseToutiaoRatio;
            // For example, a CDN value of 3 logs 30 percent, and 15 logs 100 percent.
            int playPercent = Mathf.Clamp(innerAdMinTime, 0, 10);
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("当前播放头条广告的概率为百分之" + playPercent * 10);
            }
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("下次是否播放头条广告====" + playToutiaoThisTime);
            }
            // The stored weight is not clamped. A value of 11 or more makes every
            // RandomNextTouTiaoOfReward roll true.
            touTiaoRatio=Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio;

        }
    }

    /// <summary>
    /// 广告相关数值赋值
    /// </summary>
    public void SetAdValues()
    {
        // Reloads all three thresholds from CDN data whenever any one of them is still negative. A
        // CDN value below 0 therefore keeps triggering a reload on each round end.
        if (insertScreenValidTimeNew < 0 || insertScreenAdOverTimeNew < 0 || insertScreenIntervalNew < 0)
        {
            GzCdnData gzCdnData = Singleton<GzCdnManager>.Instance.getCdnData();
            insertScreenValidTimeNew = gzCdnData.innerAdMinTime;
            insertScreenAdOverTimeNew = gzCdnData.innerAdMaxTime;
            insertScreenIntervalNew = gzCdnData.adEffectSession;
            if (GzLog.AD_LOG)
            {
                Debugger.LogError(string.Format("赋值广告相关数值   下限时间:{0},上限时间:{1},有效局数:{2}", insertScreenValidTimeNew, insertScreenAdOverTimeNew, insertScreenIntervalNew));
            }
        }
    }


    
    /// <summary>
    /// 广告记录
    /// </summary>
    /// <returns></returns>
    public string GetAdMessage()
    {

        // Builds a debug summary of the reward weight, the reward record entries before nextIndex,
        // the interstitial weight, and the interstitial record entries before fullIndex.
        StringBuffer sb = new StringBuffer();
        sb.append("奖励权重" + touTiaoRatio);
        sb.append("当前index" + Singleton<GzTouTiaoRateBuffer>.Instance.nextIndex);
        // Reads advertiseRecord only up to nextIndex, so entries at or after that index are left
        // out.
        for (int i = 0; i < Singleton<GzTouTiaoRateBuffer>.Instance.nextIndex; i++)
        {
            sb.append("第" + i + "个是" + Singleton<GzTouTiaoRateBuffer>.Instance.advertiseRecord[i]);
        }
        sb.append("插屏权重" + WMSDKUtils.toutiaoFullRatio + "当前index" + Singleton<GzTouTiaoRateBuffer>.Instance.fullIndex);
        for (int i = 0; i < Singleton<GzTouTiaoRateBuffer>.Instance.fullIndex; i++)
        {
            sb.append("插屏第" + i + "个是" + Singleton<GzTouTiaoRateBuffer>.Instance.fullRecord[i]);
        }

        return sb.getMessage();

    }
    #endregion
    /// <summary>
    /// Asks the Yomob manager when GzAdManager selects Yomob interstitials; otherwise asks AdsUtils
    /// about the image scene on curInsertChannel.
    /// </summary>
    public bool canPlayInsertSence()
    {
        var result = false;
        if (GzAdManager.isShowYOMOBInsertScreen())
        {
            result = YOMOB_Manager.isCanShowInsertVideo();
        }
        else
        {
            return AdsUtils.adCanShow(AD_SENCE.SENCE_IMAGE, curInsertChannel);
        }
        return result;
    }
}
