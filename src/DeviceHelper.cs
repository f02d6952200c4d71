using UnityEngine;
using System;
using System.Web;

/// <summary>
/// 设备相关的工具类，可能需要针对不同平台做修改。
/// </summary>
public class DeviceHelper
{	
	/// <summary>
	/// 获得网络连接状态
	/// </summary>
	public static int getNetWorkState()
	{
        int netWorkState = 0;
#if Use_Google_Play || Use_Vungle
        netWorkState = Singleton<AndroidNativeUtils>.Instance.getNetWorkState();
#endif
		return netWorkState;
	}
	
	/// <summary>
	/// 网络有无
	/// </summary>
	public static bool isNetworkReady()
	{
		return	getNetWorkState()!= (int)NetworkReachability.NotReachable && getNetWorkState()!= 4;
	}
	
	/// <summary>
	/// 获得设备DeviceID
	/// </summary>
	public static string getDeviceId()
	{
        string deviceId = string.Empty;
#if Use_Google_Play || Use_Vungle
        deviceId = Singleton<AndroidNativeUtils>.Instance.getDeviceId();
#endif
		deviceId += "_";
        deviceId += getDevicePlatform();
        deviceId = deviceId.Replace(" ", string.Empty);
        deviceId = HttpUtility.UrlEncode(deviceId);
		return deviceId;
	}
	
	/// <summary>
	/// 获得设备平台，如android, windows phone, ios
	/// </summary>
	public static string getDevicePlatform()
	{
        string devicePlatform = string.Empty;
#if Use_Google_Play || Use_Vungle
        devicePlatform = Singleton<AndroidNativeUtils>.Instance.getDevicePlatform();
#endif
        return devicePlatform;
    }
	
	/// <summary>
	/// 获得设备型号
	/// </summary>
	public static string getDeviceModel()
	{
        string model = string.Empty;
#if Use_Google_Play || Use_Vungle 
        model = Singleton<AndroidNativeUtils>.Instance.getDeviceModel();
#endif
		return model;
    }
	
	/// infoc报表
	public static void reportInfoc(string table, string info)
	{
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.reportData(table, info);
#endif
    }

	//激活通知
	public static void setNoticeBoard(int id, string title, string des, long time)
	{
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.setNotify(id, title, des, time);
#endif
    }
	
	//取消通知
	public static void cancelNoticeBoard(int id)
	{	
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.cancelNotify(id);
#endif
    }
	
	//该应用程序已经存在(安卓)
	public static bool isAppExsit(string packageName)
    {        
        bool isExsit = false;
		isExsit = false;
        return isExsit;
	}

	//该应用程序已经存在(图腾)
	public static bool isApplicationExsit(string jsonStr)
    {        
        bool isExsit = false;
#if Use_Google_Play || Use_Vungle
        isExsit = Singleton<AndroidNativeUtils>.Instance.isInnerPushAppInstalled(jsonStr);
#endif
        return isExsit;
	}
	
	//获取云控
	public static string getCloudData(int fun_type, string section)
	{        
        string json = string.Empty;
#if Use_Google_Play || Use_Vungle
        json = Singleton<AndroidNativeUtils>.Instance.getCloudData(fun_type, section);
#endif
        return json;
    }

    /// <summary>
    /// 云控-拉取指定语种的数据
    /// </summary>
    /// <param name="curType">当前语种</param>
    /// <param name="defultType">默认语种</param>
    public static void pullCloudDataByLanguage(SystemLanguage curType, SystemLanguage defultType)
    {
        string curStr = getLanguageStr(curType);
        string defultStr = getLanguageStr(defultType);

#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.changeLanguage(curStr, defultStr);
#endif
    }

	//获取渠道
	public static string getChannel()
	{
		string channel = Singleton<AndroidNativeUtils>.Instance.getChanel();
		return channel;
	}

	//语种类型转换
	public static string getLanguageStr(SystemLanguage _type)
	{
		string result = string.Empty;

		switch (_type)
		{
		case SystemLanguage.English:
			result = "en";
			break;
		case SystemLanguage.Portuguese:
			result = "pt";
			break;
		case SystemLanguage.Spanish:
			result = "es";
			break;
		case SystemLanguage.Russian:
			result = "ru";
			break;
		case SystemLanguage.ChineseSimplified:
			result = "zh_cn";
			break;
		case SystemLanguage.ChineseTraditional:
			result = "zh_tw";
			break;
		case SystemLanguage.Japanese:
			result = "ja";
			break;
		case SystemLanguage.Korean:
			result = "ko";
			break;
		}
		
		return result;
	}
	
	//展示激励视频(图腾大视频)
	public static bool showInnerpushVideo(int scene, bool isClick)
    {       
        bool isSuccess = true;
#if Use_Google_Play || Use_Vungle
        isSuccess = Singleton<AndroidNativeUtils>.Instance.showRewardedVideo(scene);
#endif
		return isSuccess;
	}

	//展示激励视频(金山视频)
	public static bool showEvrozoVideo()
	{       
		bool isSuccess = true;
		#if Use_Google_Play || Use_Vungle
		isSuccess = Singleton<AndroidNativeUtils>.Instance.showEvrozoVideo();
		#endif
		return isSuccess;
	}
	
	//激励视频是否可播放(图腾大视频)
	public static bool innerVideoCanShow(int scene, bool isClick)
	{       
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowRewardedVideo(scene);
#endif
        return isCanShow;
    }

	//激励视频是否可播放(金山视频)
	public static bool evrozoVideoCanShow()
	{       
		bool isCanShow = false;
		#if Use_Google_Play || Use_Vungle
		isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowEvrozoVideo();
		#endif
		return isCanShow;
	}

	//是否可播放腾讯大图激励视频(腾讯大图视频)
	public static bool TSGVideoCanShow()
	{       
		bool isCanShow = false;
		#if Use_Google_Play || Use_Vungle
		isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowTSGVideo();
		#endif
		return isCanShow;
	}

	//展示打开派激励视频(腾讯大图视频)
	public static bool showTSGVideo()
	{       
		bool isSuccess = false;
		#if Use_Google_Play || Use_Vungle
		isSuccess = Singleton<AndroidNativeUtils>.Instance.showTSGVideo();
		#endif
		return isSuccess;
	}

	//提前加载打开派激励视频(腾讯大图视频)
	public static bool prepareTSGVideo()
	{       
		bool isSuccess = false;
		#if Use_Google_Play || Use_Vungle
		isSuccess = Singleton<AndroidNativeUtils>.Instance.prepareTSGVideo();
		#endif
		return isSuccess;
	}

	//是否切换到腾讯大图视频(图腾大视频)
	public static bool isSwitchToTSGVideo()
	{       
		bool isCanShow = false;
		#if Use_Google_Play || Use_Vungle
		isCanShow = Singleton<AndroidNativeUtils>.Instance.isSwitchToTSGVideo();
		#endif
		return isCanShow;
	}
    
    //结算页面是否可展示内推(图腾内推)
    public static bool canShowResultInnerCard()
    {
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowResultCard();
#endif
        return isCanShow;
    }
    
    //获取结算页面的内推数据(图腾内推)
    public static string getResultInnerCardData()
    {
        string data = string.Empty;
#if Use_Google_Play || Use_Vungle
        data = Singleton<AndroidNativeUtils>.Instance.getResultCardData();
#endif
        return data;
    }
    
    //点击结算页面的内推(图腾内推)
    public static void clickResultInnerCard(string data)
    {
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.clickResultCard(data);
#endif
    }
    
    //设置页面是否可展示内推(图腾内推)
    public static bool canShowSettingInnerCard()
    {
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowSettingCard();
#endif
        return isCanShow;
    }
    
    //是否可展示小红点(图腾内推)
    public static bool canShowSettingInnerCardRedDot()
    {
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowSettingCardRedDot();
#endif
        return isCanShow;
    }

    //获取窗口的内推数据(图腾内推)
    public static string getSettingInnerCardData()
    {
        string data = string.Empty;
#if Use_Google_Play || Use_Vungle
        data = Singleton<AndroidNativeUtils>.Instance.getSettingCardData();
#endif
        return data;
    }
    
    //点击窗口的获取内推数据(图腾内推)
    public static void clickSettingInnerCard(string data)
    {
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.clickSettingCard(data);
#endif
    }
    
    //登录页面 游戏推荐是否可展示(图腾内推)
    public static bool canShowFamilyGames()
    {
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowFamilyGamesCard();
#endif
        return isCanShow;
    }
    
    //登录页面 游戏推荐是否可展示小红点(图腾内推)
    public static bool canShowFamilyGamesRedDot()
    {
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowFamilyGamesRedDot();
#endif
        return isCanShow;
    }
    
	//本地读取 登录页面 游戏推荐(图腾内推)
    public static string getFamilyGamesData()
    {
        string data = string.Empty;
#if Use_Google_Play || Use_Vungle
        data = Singleton<AndroidNativeUtils>.Instance.getFamilyGamesData();
#endif
        return data;
    }
    
    //点击 游戏推荐(图腾内推)
    public static void clickFamilyGames(string data)
    {
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.clickFamilyGameCard(data);
#endif
    }
    
    /// <summary>
    /// 准备插屏广告
    /// </summary>
    public static void insertScreenAdPrepare(int adType = 2)
    {
        try
        {
#if Use_Google_Play || Use_Vungle
            Singleton<AndroidNativeUtils>.Instance.insertScreenAdPrepare(adType);
#endif
            InsertScreenAdShowInformed(PlayerPrefs.GetInt("GDPR_AGREED_COLLECT_DATA", 0) == 1);
        }
        catch (Exception e)
        {
            Debugger.LogError("播放插屏广告期间出现了错误：" + e.Message);
        }
    }

    public static void insertScreenAdShow(int adType = 2, int scene = 0)
	{
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.insertScreenAdShow(adType, scene);
#endif
    }
    
    //插屏广告是否可显示
    public static bool insertScreenAdCanShow(int adType = 2, int scene = 0)
    {
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.insertScreenAdCanShow(adType, scene);
#endif
        return isCanShow;
    }

    //播放插屏期间展示弹框
    public static bool InsertScreenAdShowInformed(bool agree)
    {
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.InsertScreenAdShowInformed(agree);
#endif
        return isCanShow;
    }

    //开屏广告是否可显示
    public static bool openScreenAdCanShow(int scenes, bool isNewPlayer)
    {
        bool isCanShow = false;
#if Use_Google_Play || Use_Vungle
        isCanShow = Singleton<AndroidNativeUtils>.Instance.canShowOpenScreen(scenes, isNewPlayer);
#endif
        return isCanShow;
    }
    
    //开屏广告展示
    public static void openScreenAdShow()
    {
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.showOpenScreen();
#endif
    }

    //获取版本名称
    public static string getVersionName()
    {
        return Singleton<NetManager>.Instance.getVersionName();
    }

    //获取版本号code
    public static string getVersionCode()
    {
        string code = Singleton<NetManager>.Instance.getVersionCode();

        return code;
    }
    
    /// <summary>
    /// 初始化内购
    /// </summary>
    public static void CMPInitPurchase()
    {
        string userId = Singleton<UserDataManager>.Instance.UserId.ToString();
        string productIds = GamePurchaseManager.getProductIds();
        string httpProtocolVer = NetConfig.httpProtocolVer.ToString();
        string httpUseNewToken = "0";
        Debugger.Log("CMPInitPurchase: " + userId + "  productIds : " + productIds);

#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.Call("setDeviceId", getDeviceId());
        Singleton<AndroidNativeUtils>.Instance.CMPInitPurchase(httpProtocolVer, userId, httpUseNewToken, productIds);
#endif
    }

    /// <summary>
    /// 请求商店信息
    /// </summary>
	public static void CMPRequestProducts()
	{
        if (GamePurchaseManager.curPurchaseinfo == string.Empty)
        {
#if Use_Google_Play || Use_Vungle
            Singleton<AndroidNativeUtils>.Instance.CMPRequestProducts();
#endif
        }
        else
        {
            GamePurchaseManager.sendPurchaseInfo(GamePurchaseManager.curPurchaseinfo);
        }
    }

    /// <summary>
    /// 购买商品
    /// </summary>
    /// <param name="productId">商品ID</param>
    public static void CMPBuyProduct(string productId)
    {
        string userId = Singleton<UserDataManager>.Instance.UserId.ToString();
        string httpUseNewToken = "0";
        Debugger.Log("CMPBuyProduct: " + userId + " productId: " + productId);
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.CMPBuyProduct(userId, httpUseNewToken, productId);
#endif
    }
    
    /// <summary>
    /// 显示吐司
    /// </summary>
    /// <param name="text">吐司内容</param>
    public static void showToast(string text)
    {
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.Call("showToast", text);
#endif
    }
    
    /// <summary>
    /// 打开URL
    /// </summary>
    /// <param name="url">指定URL</param>
    public static void openURLWebView(string url)
    {
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.Call("openFeedback", url);
#endif
    }

    /// <summary>
    /// 反馈
    /// </summary>
    public static void openFeedBack()
    {
        string url = string.Empty;

        if (UmengUtils.m_channel == ChannelType.GP)
        {
            url = "http://board.feedback.example/feedback/ar.html";
		}
		else
		{
			url = "http://board.feedback.example/feedback/ar_cn.html";
		}
#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.Call("setUserId", Singleton<UserDataManager>.Instance.UserId.ToString());
        Singleton<AndroidNativeUtils>.Instance.Call("setDeviceId", getDeviceId());
        Singleton<AndroidNativeUtils>.Instance.Call("openFeedback", url);
        Singleton<AndroidNativeUtils>.Instance.Call("setLogFilePath", Utils.getLogFilePath());
#endif
    }

    public static void CMPAppsFlyerReportEvent(AdsManager.AD_SENCE adScene)
    {
        string afValue = "{{\"placement\" : {0}}}";
        afValue = string.Format(afValue, (int)adScene);
        UnityEngine.Debug.LogError("AppsFlyer --> " + afValue);

#if Use_Google_Play || Use_Vungle
        Singleton<AndroidNativeUtils>.Instance.CMPAppsFlyerReportEvent(AppsFlyerUtils.AppsFlyerEventEnum.AF_Advertisement, afValue);
#endif
    }

    /// <summary>
    /// 是否可播放触顶激励视频
    /// </summary>
    /// <param name="scene">场景</param>
    public static bool CanShowHitTopRewardedVideo(int scene, bool isClick)
    {
        return Singleton<AndroidNativeUtils>.Instance.CanShowHitTopRewardedVideo(scene);
    }

    /// <summary>
    /// 展示触顶激励视频
    /// </summary>
    /// <param name="scene">场景</param>
    public static void ShowHitTopRewardedVideo(int scene)
    {
        Singleton<AndroidNativeUtils>.Instance.showHitTopRewardedVideo(scene);
    }

    /// <summary>
    /// 获取android javamessage 
    /// </summary>
    public static string GetAdJavaMessage()
    {
        string message = "nona";
        UnityEngine.Debug.LogError("是安卓");
#if Use_Google_Play || Use_Vungle
       message= Singleton<AndroidNativeUtils>.Instance.getAdJavaMessage();
#endif
        return message;
    }


}
