using UnityEngine;
using Together;

public class YOMOB_Manager
{

	public const int REWARD_VEDIO_AD = 1;
	public const int INNER_VEDIO_AD = 2;
    

	/// <summary>
	/// Set just before each play call so the reward callback knows which ad kind is showing.
	/// </summary>
	public static int currentAd = 0;

    public YOMOB_Manager()
    {
    }

	/// <summary>
	/// Scene keys here are replaced at init when running the GP build.
	/// </summary>
	public static string appkey = "YOUR_TGSDK_APP_KEY";
	public static string defaultSceneKey = "YOUR_TGSDK_REWARD_VIDEO_SCENE_ID";
	public static string defaultInnerVideoKey = "YOUR_TGSDK_INTERSTITIAL_VIDEO_SCENE_ID";
	public static string defaultInnerKey = "YOUR_TGSDK_INTERSTITIAL_SCENE_ID";

	public static YOMOB_Sta sta = new YOMOB_Sta();

	public static bool isTest = false;

	/// <summary>
	/// 初始化
	/// </summary>
	public static void init()
	{


		// Nothing is initialised unless the Yomob path is enabled; a second call is skipped by the
		// init flag.
		if(!GzAdManager.isYomobLogic())
		{
			return;
		}

		if (sta.isInit ()) {
			return;
		}

		if (isTest) {
			// Debug mode must be set before Initialize to take effect at startup.
			setDebug(true);
		}

		// Only three keys are swapped; defaultInnerKey keeps its non-GP value.
		if (GzAdManager.isGP()) {
			
			appkey = "YOUR_TGSDK_GP_APP_KEY";
			defaultSceneKey = "YOUR_TGSDK_GP_REWARD_VIDEO_SCENE_ID";
			defaultInnerVideoKey = "YOUR_TGSDK_GP_INTERSTITIAL_VIDEO_SCENE_ID";
		}


		if (GzLog.AD_LOG) {
			Debug.LogError("初始化 TG : " + isTest + " : " +appkey + ":" + defaultInnerVideoKey);
		}

		TGSDK.Initialize (appkey);
		
		// Marked after Initialize is called, not after it succeeds, so a failed start is not
		// retried.
		sta.setInit ();
	}

	/// <summary>
	/// 预加载
	/// </summary>
	public static void preloadAd()
	{
		if (!GzAdManager.isYomobLogic()) {
			return;
		}

		// Skips once the success callback has flagged preload; failures leave it false so a retry
		// is allowed.
		if(sta.isPreload())
		{
			return;
		}

		if (GzLog.AD_LOG) {
			Debug.LogError("预加载");
		}


		TGSDK.PreloadAd ();

		
		
	}


	/// <summary>
	///  播放广告
	/// </summary>
	/// <returns><c>true</c>, if was ploayed, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public static bool play(string key)
	{


		if (GzLog.AD_LOG) {
			Debug.LogError("key============================================" + key);
		}

		if (TGSDK.CouldShowAd (key)) {

			if (GzLog.AD_LOG) {
				Debug.LogError("播放广告" + key);
			}
			TGSDK.ShowAd (key);

			return true;
				
		}else{
			
			
			if (GzLog.AD_LOG) {
				Debug.LogError("播放广告" + key + "失败 不能显示 ");
			}
			
			return false;
		}

	}

	/// <summary>
	/// Determines whether this instance is TG could the specified key.
	/// </summary>
	/// <returns><c>true</c> if this instance is TG could the specified key; otherwise, <c>false</c>.</returns>
	public static bool isTGCould(string key)
	{

		if (!GzAdManager.isYomobLogic()) {
			return false;
		}

		return TGSDK.CouldShowAd (key);
	}


	/// <summary>
	/// play the where part of the banner.
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="type">Type.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="w">The width.</param>
	/// <param name="h">The height.</param>
	/// <param name="interval">Interval.</param>
	public static void playBanner(string key,string type,float x,float y,float w,float h,int interval)
	{
	}
	
	
	/// <summary>
	/// Sets the debug.
	/// </summary>
	/// <param name="yn">If set to <c>true</c> yn.</param>
	public static void setDebug(bool yn)
	{
		TGSDK.SetDebugModel(yn);
	}
	
	/// <summary>
	/// Plays the test.
	/// </summary>
	/// <param name="key">Key.</param>
	public static void playTest(string key)
	{
		if (GzLog.AD_LOG) {
			Debug.LogError ("播 放测试" + key);
		}
		TGSDK.ShowTestView(key);
	}

	/// <summary>
	/// Inits the listener.
	/// </summary>
	public static void initListener()
	{
		

		initBaseListener ();

		initEventListener ();
		
		
	}

	/// <summary>
	/// Inits the base listener.
	/// </summary>
	private static void initBaseListener()
	{
		// Callbacks are wired only on the Yomob path, so other setups receive none of them.
		if (!GzAdManager.isYomobLogic()) {
			return;
		}

		TGSDK.PreloadAdSuccessCallback = YOMOB_Listener.PreloadAdSuccessCallback;
		TGSDK.PreloadAdFailedCallback = YOMOB_Listener.PreloadAdFailedCallback;
		TGSDK.CPAdLoadedCallback = YOMOB_Listener.CPAdLoadedCallback;
		TGSDK.VideoAdLoadedCallback = YOMOB_Listener.VideoAdLoadedCallback;
	}

	/// <summary>
	/// Inits the event listener.
	/// </summary>
	private static void initEventListener()
	{
		if (!GzAdManager.isYomobLogic()) {
			return;
		}

		TGSDK.AdShowSuccessCallback = YOMOB_Listener.OnADShowSuccess;
		TGSDK.AdShowFailedCallback = YOMOB_Listener.OnAdShowFailed;
		TGSDK.AdCompleteCallback = YOMOB_Listener.OnAdComplete;
		TGSDK.AdCloseCallback = YOMOB_Listener.OnAdClose;
		TGSDK.AdClickCallback = YOMOB_Listener.OnAdClick;
		TGSDK.AdRewardSuccessCallback = YOMOB_Listener.OnAdRewardSuccess;
		TGSDK.AdRewardFailedCallback = YOMOB_Listener.OnAdRewardFailed;
		
		TGSDK.BannerLoadedCallback = YOMOB_Listener.OnBannerLoaded;
		TGSDK.BannerFailedCallback = YOMOB_Listener.OnBannerFailed;
		TGSDK.BannerClickCallback = YOMOB_Listener.OnBannerClick;
		TGSDK.BannerCloseCallback = YOMOB_Listener.OnBannerClose;
	}

	/// <summary>
	/// 逻辑
	/// </summary>
	/// <returns><c>true</c>, if logic was played, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public static bool playLogic(string key)
	{
		if(isTest)
		{
			
			if (GzLog.AD_LOG) {
				Debugger.LogError("isTest==================================真" + isTest);
			}
			
			
			playTest(key);
			
			
			return true;
		}
		
		if (GzLog.AD_LOG) {
			Debugger.LogError("isTest==================================假" + isTest);
		}
		
		return play(key);
	}

	/// <summary>
	/// Plays the inner video.
	/// </summary>
	/// <returns><c>true</c>, if inner video was played, <c>false</c> otherwise.</returns>
	public static bool playInnerVideo()
	{

		if (GzLog.AD_LOG) {
			Debugger.LogError("当前播放的是yomob的插屏视频  不会有激励回调");
		}

		// Set before playing so a reward callback arriving during the ad sees the right kind.
		currentAd = INNER_VEDIO_AD;
		return playLogic(defaultInnerVideoKey);
	}

	/// <summary>
	/// Plays the inner.
	/// </summary>
	/// <returns><c>true</c>, if inner was played, <c>false</c> otherwise.</returns>
	public static bool playInner()
	{

		// Does not update currentAd, so it keeps whatever the previous video call set.
		return playLogic(defaultInnerKey);
	}


	public static bool playVideo()
	{

		if (GzLog.AD_LOG) {
			Debugger.LogError("当前播放的是yomob的激励视频 ");
		}

		currentAd = REWARD_VEDIO_AD;
		return playLogic(defaultSceneKey);
	}


	public static bool isCanShowVideo()
	{
		return isTGCould (defaultSceneKey);
	}
	public static bool isCanShowInsertVideo()
	{
		return isTGCould (defaultInnerVideoKey);
	}

   



}
