/*
 * Keeps daily play counts for interstitial and video ads in PlayerPrefs and reports them as GzTK
 * events. On the first check of a new day, CheckAdverTimesTk sends the previous day's total for
 * the given type, sends a zero for today and resets the counter. PlayAdReportTk then adds one per
 * play and sends the running total. SetHaveReportAdTk writes the day marker that stops the daily
 * step from running again. Users for whom AvoidAdActivity allows skipping ads are left out of the
 * daily step.
 */
using UnityEngine;

/// <summary>
/// 广告统计 次数相关的统计 接口实现
/// </summary>
public class GzAdTkManager
{
    /// <summary>
    /// These key strings also serve as the adTkType values callers pass in.
    /// AD_ADVERTISE_TIMES_ISFIRST holds the day string of the last report.
    /// </summary>
    public const string AD_ADVERTISE_TIMES_ISFIRST = "AD_ADVERTISE_TIMES_ISFIRST";
    public const string AD_INNER_ADVERTISE_TIMES = "AD_INNER_ADVERTISE_TIMES";
    public const string AD_VEDIO_ADVERTISE_TIMES = "AD_VEDIO_ADVERTISE_TIMES";

    /// <summary>
    /// 插屏播放次数
    /// </summary>
    /// <value>The ad inner ad times.</value>
    static public int ad_innerAdTimes
    {
        // Backed by PlayerPrefs, so every get and set goes to storage and the count survives
        // restarts; an unset key reads as 0.
        set { PlayerPrefs.SetInt(AD_INNER_ADVERTISE_TIMES, value); }
        get { return PlayerPrefs.GetInt(AD_INNER_ADVERTISE_TIMES, 0); }
    }

    /// <summary>
    /// 视频播放次数
    /// </summary>
    /// <value>The ad vedio ad times.</value>
    static public int ad_vedioAdTimes
    {
        set { PlayerPrefs.SetInt(AD_VEDIO_ADVERTISE_TIMES, value); }
        get { return PlayerPrefs.GetInt(AD_VEDIO_ADVERTISE_TIMES, 0); }
    }

    /// <summary>
    /// 检查广告公共次数信息
    /// </summary>
    public static void CheckAdverTimesTk(string adTkType)
    {
        //除了避廣告用户，其他都计算进统计
        // 首先判断今天日期和上次玩游戏是否在相同一天
        if (Singleton<AvoidAdActivity>.Instance.CanAvoidAd())
            return;

        string strCheckHaveReportToday = PlayerPrefs.GetString(AD_ADVERTISE_TIMES_ISFIRST, "default");
        // Nothing happens on a day that is already marked. The "default" fallback means no day was
        // ever marked, which also passes this test.
        if (strCheckHaveReportToday != GzOptimization.getCurDayStrig())
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("当天刚进游戏，开始进行广告次数事件相关的操作");
            }

            //记录相关的播放次数
            int adInnerAdTimes = ad_innerAdTimes;
            int adVedioAdTimes = ad_vedioAdTimes;

            //检查支持没有
            bool adIsSuportVedioAd = GzAdManager.IsSupportVedioAd();
            bool adIsSuportInnerAd = GzAdManager.IsSupportInnerAd();
            bool isInnerAd = adTkType == AD_INNER_ADVERTISE_TIMES;
            bool isVedio = adTkType == AD_VEDIO_ADVERTISE_TIMES;

            //如果是插屏
            if (isInnerAd)
            {
                //如果不支持插屏
                if (!adIsSuportInnerAd)
                {
                    return;
                }

                // The previous total is sent only when an earlier day was recorded; on the very
                // first run only the zero event goes out.
                if (strCheckHaveReportToday != "default")
                {
                    //统计插屏播放次数
                    if (GzLog.AD_LOG)
                    {
                        Debugger.LogError("统计上次登陆的播放插屏广告次数");
                    }
                    GzTK.TKEventOfValue("TKE_INNER_ADVERTISE_LAST_TIME_TIMES", adInnerAdTimes.ToString());
                }

                //再统计刚进游戏时次数
                if (GzLog.AD_LOG)
                {
                    Debugger.LogError("刚进游戏先发插屏0次的事件");
                }
                GzTK.TKEventOfValue("TKE_INNER_ADVERTISE_TODAY_EVERY_TIMES", "0");
                // Resetting to 0 starts today's count, which PlayAdReportTk then increments.
                ad_innerAdTimes = 0;
            }

            //如果是视频
            if (isVedio)
            {
                //如果不支持视频
                if (!adIsSuportVedioAd)
                {
                    return;
                }

                if (strCheckHaveReportToday != "default")
                {
                    //统计视频播放次数
                    if (GzLog.AD_LOG)
                    {
                        Debugger.LogError("统计上次登陆的播放视频广告次数");
                    }
                    GzTK.TKEventOfValue("TKE_VEDIO_ADVERTISE_LAST_TIME_TIMES", adVedioAdTimes.ToString());
                }

                //再统计刚进游戏时次数
                if (GzLog.AD_LOG)
                {
                    Debugger.LogError("刚进游戏先发视频广告0次的事件");
                }

                GzTK.TKEventOfValue("TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES", "0");
                ad_vedioAdTimes = 0;
            }
        }
    }

    /// <summary>
    /// 设置今天已经上报
    /// </summary>
    public static void SetHaveReportAdTk()
    {
        // Only this method writes the day marker, which CheckAdverTimesTk never does. Until this
        // runs, every check sends the zero event again and resets the counter. Both ad types share
        // the one marker, so once it is set, a check for either type returns early for the rest of
        // that day.
        PlayerPrefs.SetString(AD_ADVERTISE_TIMES_ISFIRST, GzOptimization.getCurDayStrig());
    }

    /// <summary>
    /// 视频广告播放时
    /// </summary>
    /// <param name="adTkType">Ad tk type.</param>
    public static void PlayAdReportTk(string adTkType)
    {
        // Each call only acts on the type whose key it receives, and an unsupported type is
        // skipped without counting.
        if (adTkType == AD_INNER_ADVERTISE_TIMES)
        {
            //检查支持
            if (!GzAdManager.IsSupportInnerAd())
                return;

            // Reads and writes through PlayerPrefs: a stored 2 becomes 3, and "3" is the value
            // sent.
            ad_innerAdTimes++;
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("统计当天插屏播放次数  现在为=" + ad_innerAdTimes);
            }

            GzTK.TKEventOfValue("TKE_INNER_ADVERTISE_TODAY_EVERY_TIMES", ad_innerAdTimes.ToString());
        }

        if (adTkType == AD_VEDIO_ADVERTISE_TIMES)
        {
            //检查支持
            if (!GzAdManager.IsSupportVedioAd())
                return;

            ad_vedioAdTimes++;
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("统计当天视频广告播放次数  现在为=" + ad_vedioAdTimes);
            }

            GzTK.TKEventOfValue("TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES", ad_vedioAdTimes.ToString());
        }
    }
}
