/*
 * Static callback targets that YOMOB_Manager.initListener assigns to the TGSDK callbacks. Preload
 * success marks sta as preloaded, reward success forwards to AdsManager, the close and banner
 * callbacks only log, and the rest do nothing.
 */
using UnityEngine;
using Together;

/// <summary>
/// Yomob 监听器
/// </summary>
public class YOMOB_Listener
{

	public YOMOB_Listener ()
	{

	}

	public static void PreloadAdSuccessCallback (string param)
	{
		// Once set, YOMOB_Manager.preloadAd returns early and the status text reports the ad as
		// ready; nothing here sets it back to false.
		YOMOB_Manager.sta.setIsPreload(true);
	}

	public static void PreloadAdFailedCallback (string param)
	{
	}

	public static void CPAdLoadedCallback (string param)
	{
	}

	public static void VideoAdLoadedCallback (string param)
	{
	}

	public static void OnADShowSuccess (string ret)
	{
	}

	public static void OnAdShowFailed (string error)
	{
	}

	public static void OnAdComplete (string ret)
	{
	}

	public static void OnAdClose (string str)
	{
		Debug.LogError ("广告关闭回调");
		
	}

	public static void OnAdClick (string str)
	{
	}

	public static void OnAdRewardSuccess (string str)
	{
        // playInnerVideo sets currentAd to INNER_VEDIO_AD and playVideo sets it to REWARD_VEDIO_AD
        // before showing, so a reward that follows an interstitial video request grants nothing.
        if (YOMOB_Manager.currentAd == YOMOB_Manager.INNER_VEDIO_AD)
            return;

		Singleton<AdsManager>.Instance.showLoginVideoComplete(false);
	}

	public static void OnAdRewardFailed (string str)
	{
	}

	/// <summary>
	/// banner广告加载成功。
	/// </summary>
	/// <param name="ret">返回ok。</param>
	public static void OnBannerLoaded(string scene,string ret)
	{
		Debug.LogError ("banner 广告加载成功 ");
		
	}
	
	/// <summary>
	/// banner广告加载失败。
	/// </summary>
	/// <param name="ret">返回fail。</param>
	/// <param name="error">返回失败原因。</param>
	public static void OnBannerFailed(string scene,string ret,string error)
	{
		Debug.LogError ("banner 广告加载失败 可重新调用show接口重新展示");
		
	}
	
	/// <summary>
	/// banner广告被点击了。
	/// </summary>
	/// <param name="ret">返回ok。</param>
	public static void OnBannerClick(string scene,string ret)
	{
		Debug.LogError ("点击banner 广告");
		
	}
	
	/// <summary>
	/// banner广告被关闭了。
	/// </summary>
	/// <param name="ret">返回ok。</param>
	public static void OnBannerClose(string scene,string ret)
	{
		Debug.LogError ("关闭banner广告");
		
	}


}
