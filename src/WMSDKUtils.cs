/*
 * Wraps native calls declared with __Internal for a rewarded video and a full-screen video, and
 * decides whether the next full-screen ad uses this provider. playToutiaoFull draws a random
 * number against toutiaoFullRatio for China users and stores the outcome in playTtFullThisTime.
 * getPlayTtFullThisTimeLogic lets GzTouTiaoRateBuffer force a play, otherwise falling back to that
 * stored outcome. The Rewarded* methods take a string message and only log, except that
 * RewardedVideoShouldReward grants the login video reward.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using System;

public class WMSDKUtils : MonoBehaviour  {

    [DllImport("__Internal", EntryPoint = "_initWMSDK")]
    public static extern void _initWMSDK();

    [DllImport("__Internal", EntryPoint = "_isChinaUser")]
    public static extern bool _isChinaUser();

    [DllImport("__Internal", EntryPoint = "_canShowWMVideo")]
    public static extern bool _canShowWMVideo();

    [DllImport("__Internal", EntryPoint = "_showWMVideo")]
    public static extern void _showWMVideo();

    [DllImport("__Internal", EntryPoint = "_initBUSDK")]
    private static extern void _initBUSDK();

    public const bool SET_RATIO_WITH_CDN = true;
    public static bool toutiaoFullisPrepare = false;
    /// <summary>
    /// Weight out of 11 possible draws (0 to 10): with the default of 2, only draws 0 and 1 pass,
    /// roughly 18%. The add and dis methods keep it between 0 and 10.
    /// </summary>
    public static int toutiaoFullRatio = 2;

    /// <summary>
    /// Returns false off iOS channels or for non-China users; otherwise a forced play from the rate
    /// buffer wins over the last playToutiaoFull result.
    /// </summary>
    public static bool getPlayTtFullThisTimeLogic()
    {
        bool playTT = false;
        if (GzAdManager.isIOSChannel() && Instance.IsChinaUser())
        {
            if (Singleton<GzTouTiaoRateBuffer>.Instance.nextForceToutiaoFull(true))
            {
                if (GzLog.AD_LOG)
                {
                    Debugger.LogError("本次一定播头条");
                }
                playTT = true;
            } else
            {
                playTT = playTtFullThisTime;
            }
        }
        return playTT;
    }

    public void getToutiaoFullRatio()
    {
        toutiaoFullRatio = Singleton<GzCdnManager>.Instance.getCdnData().toutiaoFullscreenRatio;
        if (GzLog.AD_LOG)
        {
            Debug.LogError("获取到cdn数据----------头条插屏权:" + toutiaoFullRatio);
        }
    }

    public bool playToutiaoFull()
    {
        // Integer Range excludes 11, so i runs from 0 to 10, and a ratio of 10 still misses when i
        // is 10.
        int i = UnityEngine.Random.Range(0, 11);
        // For non-China users the previous playTtFullThisTime is kept, but
        // getPlayTtFullThisTimeLogic returns false for them regardless.
        if (IsChinaUser())
        {
            playTtFullThisTime = i < toutiaoFullRatio;
        }
        if (GzLog.AD_LOG)
        {
            // This log line calls getPlayTtFullThisTimeLogic too, so with logging on the rate
            // buffer is queried twice per call.
            Debug.LogError("playToutiaoFull----------本次由于权重得到的是否播放头条为**" + playTtFullThisTime + "**权**" + toutiaoFullRatio + "**随机值**" + i + " 而根据随机策略得到的是否播头条为" + getPlayTtFullThisTimeLogic()); 
        }
        return getPlayTtFullThisTimeLogic();
    }

    public int addToutiaoRatio()
    {
        Debug.LogError(string.Format("点击了看头条加权,权={0},增加后为{1},", toutiaoFullRatio, toutiaoFullRatio <= 8 ? toutiaoFullRatio + 2 : 10));
        // Adds 2 with a cap of 10: 7 becomes 9, and 9 becomes 10.
        toutiaoFullRatio = toutiaoFullRatio <= 8 ? toutiaoFullRatio + 2 : 10 ;
        return toutiaoFullRatio;
    }

    public int disToutiaoRatio()
    {
        Debug.LogError(string.Format("点击了看头条减权,权={0},增加后为{1},", toutiaoFullRatio, toutiaoFullRatio >= 2 ? toutiaoFullRatio - 2 : 0));
        // Subtracts 2 with a floor of 0: 3 becomes 1, and 1 becomes 0.
        toutiaoFullRatio = toutiaoFullRatio >= 2 ? toutiaoFullRatio - 2 : 0;
        return toutiaoFullRatio;
    }

    [DllImport("__Internal", EntryPoint = "_canShowFullScreenVedioAd")]
    private static extern bool _canShowFullScreenVedioAd();

    [DllImport("__Internal", EntryPoint = "_showFullScreenVedioAd")]
    private static extern void _showFullScreenVedioAd();

	private static WMSDKUtils _instance = null;

    public static void initBUSDK()
    {
        _initBUSDK();
    }

    public static bool canShowFullScreenVedioAd()
    {
        return _canShowFullScreenVedioAd();
    }

    public static void showFullScreenVedioAd()
    {
        _showFullScreenVedioAd();
    }

    private static bool playTtFullThisTime = false;

    private void Awake()
    {
    }

    /// <summary>
    /// Created lazily on first access as a new persistent GameObject named WMSDKUtils; a
    /// scene-placed instance is never stored, because Awake is empty.
    /// </summary>
    public static WMSDKUtils Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject().AddComponent<WMSDKUtils>();
                _instance.gameObject.name = "WMSDKUtils";
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    public void InitWMSDK()
    {
        _initWMSDK();
    }

    public bool IsChinaUser()
    {
        // This debug switch forces the non-China path, which also turns off full-screen selection
        // in getPlayTtFullThisTimeLogic.
        if (GzDebug.TEST_NOT_CHINA_USER)
        {
            Debug.LogError("当前强制是国外用户!!!!!!");
            return false;
        }
        return _isChinaUser();
    }

    public bool CanShowWMVideo()
    {
        return _canShowWMVideo();
    }

    public void ShowWMVideo()
    {
        _showWMVideo();
    }

    public void RewardedVideoAdDidLoad(string message)
    {
        Debug.Log("RewardedVideoAdDidLoad");
    }

    public void RewardedVideoLoadFail(string message)
    {
        Debug.Log("RewardedVideoLoadFail");
    }

    public void RewardedVideoAdWillVisible(string message)
    {
        
        Debug.Log("RewardedVideoAdWillVisible");
    }

    public void RewardedVideoAdDidPlayFinish(string message)
    {
        Debug.Log("RewardedVideoAdDidPlayFinish");
    }

    public void RewardedVideoShouldReward(string message)
    {
        // Only the exact message "success" grants the reward; any other value just logs.
        if (message == "success")
        {
            Singleton<AdsManager>.Instance.showLoginVideoComplete(false);
        }
        Debug.Log("RewardedVideoShouldReward");
    }

    public void RewardedVideoAdServerRewardDidFail(string message)
    {
        Debug.Log("RewardedVideoAdServerRewardDidFail");
    }

    public void RewardedVideoAdServerRewardDidSucceed(string message)
    {
        Debug.Log("RewardedVideoAdServerRewardDidSucceed");
    }
}
