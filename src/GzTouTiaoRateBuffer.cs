/*
 * Keeps two ten-slot rings of integer result codes, one for rewarded videos and one for
 * full-screen ads, each with its own write index. The record methods store a code only for
 * iOS-channel China users, plus, for videos, when supportRandomTt is true. getNotTouTiaoCount
 * counts the codes in a ring that are not Toutiao plays. The nextForce methods compare that count
 * with a CDN ratio to decide whether the next ad should be forced to Toutiao. GetCurRecordMessage
 * formats a ring for the debug log.
 */
using UnityEngine;

/// <summary>
/// 判断有没有播放头条视频
/// </summary>
public class GzTouTiaoRateBuffer : Singleton<GzTouTiaoRateBuffer>
{
    /// <summary>
    /// 播放了头条广告
    /// </summary>
    public const int AD_TOUTIAO = 1;

    /// <summary>
    /// 播放了其他广告
    /// </summary>
    public const int AD_OTHER = 2;

    /// <summary>
    /// 头条激励视频还没加载
    /// </summary>
    public const int AD_TOUTIAO_NOT_PREFAB = 3;

    /// <summary>
    /// 播放了头条视频广告
    /// </summary>
    public const int VEDIO_TOUTIAO = 4;

    /// <summary>
    /// 播放了其他视频广告
    /// </summary>
    public const int VEDIO_OTHER = 5;

    /// <summary>
    /// 头条激励视频还没有准备
    /// </summary>
    public const int VEDIO_TOUTIAO_NOT_PREPARE = 6;

    /// <summary>
    /// getNotTouTiaoCount does not count video entries that hold this code.
    /// </summary>
    public const int VEDIO_OTHER_NOT_PREPARE = 7;

    /// <summary>
    /// 下个记录的位置
    /// </summary>
    public int nextIndex = 0;
    /// <summary>
    /// Write position in fullRecord, which wraps the same way as nextIndex.
    /// </summary>
    public int fullIndex = 0;


    /// <summary>
    /// 广告记录
    /// </summary>
    public int[] advertiseRecord = new int[10];

    /// <summary>
    /// 全屏视频记录
    /// </summary>
    public int[] fullRecord = new int[10];

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }




    /// <summary>
    /// 记录让人气墙广告次数
    /// </summary>
    public void recordVedioADTimes(int isToutiaoFlag)
    {
        // && binds tighter than ||, so a record is stored for iOS-channel China users or whenever
        // supportRandomTt is true.
        if (GzAdManager.isIOSChannel() && WMSDKUtils.Instance.IsChinaUser() || GzAdManager.supportRandomTt())
        {
            // The public index may have been set past the end from outside, so it is checked
            // before the write as well. After the write it wraps, so the stored index always
            // points at a valid slot.
            if (nextIndex >= advertiseRecord.Length)
            {
                nextIndex = 0;
            }


            // The ten slots form a ring: the 11th record overwrites slot 0, so the counts only
            // ever cover the last ten plays at most.
            advertiseRecord[nextIndex] = isToutiaoFlag;
            nextIndex++;

            if (nextIndex >= advertiseRecord.Length)
            {
                nextIndex = 0;
            }

            if (GzLog.AD_LOG)
            {
                Debugger.LogError("当前是否为播放的头条视频：" + isToutiaoFlag);
                Debugger.LogError(GetCurRecordMessage(false));
            }
        }
    }


    /// <summary>
    /// 记录全屏化广告次数
    /// </summary>
    public void recordFullADTimes(int isToutiaoFlag)
    {

        //记录完全图片
        if (GzAdManager.isIOSChannel() && WMSDKUtils.Instance.IsChinaUser())
        {
            // Unlike the video records, full-screen records have no supportRandomTt path.
            if (fullIndex >= fullRecord.Length)
            {
                fullIndex = 0;
            }


            fullRecord[fullIndex] = isToutiaoFlag;
            fullIndex++;

            if (fullIndex >= fullRecord.Length)
            {
                fullIndex = 0;
            }

            if (GzLog.AD_LOG)
            {
                Debugger.LogError("当前是否为播放的头条插屏：" + isToutiaoFlag);
                Debugger.LogError(GetCurRecordMessage(true));
            }
        }
    }

    /// <summary>
    /// 获取没有出现在你头条的数目
    /// </summary>
    public int getNotTouTiaoCount(bool isInsertAd)
    {
        int result = 0;

        if (isInsertAd)
        {
            //算插屏
            for (int i = 0; i < fullRecord.Length; i++)
            {
                // Zero marks a slot that was never written and is skipped. For full-screen ads
                // every other code except AD_TOUTIAO counts, including video codes.
                if (fullRecord[i] != 0 && fullRecord[i] != AD_TOUTIAO)
                {
                    result++;
                }
            }

            if (GzLog.AD_LOG)
            {
                Debugger.LogError(GetCurRecordMessage(isInsertAd));
                Debugger.LogError("当前播放非头条的记录数为：" + result + "是否插屏" + isInsertAd);

            }
        }
        else
        {
            //算视频
            for (int i = 0; i < advertiseRecord.Length; i++)
            {
                // For video, VEDIO_TOUTIAO and VEDIO_OTHER_NOT_PREPARE are left out, and every
                // other nonzero code counts.
                if (advertiseRecord[i] != 0 && advertiseRecord[i] != VEDIO_TOUTIAO && advertiseRecord[i] != VEDIO_OTHER_NOT_PREPARE)
                {
                    result++;
                }
            }

            if (GzLog.AD_LOG)
            {
                Debugger.LogError(GetCurRecordMessage(isInsertAd));
                Debugger.LogError("当前播放非头条的记录数为：" + result + "是否插屏" + isInsertAd);
            }
        }

        return result;
    }

    /// <summary>
    /// 判断下次设置头条的比率 如果比率够了就可以了 这个的初衷就是在风险系数变大的情况下强制让玩家过去看头条 
    /// 为true的话 显示头条 
    /// </summary>
    public bool nextForceToutiaoFull(bool isInsertAd = true)
    {
        // The threshold is 10 minus toutiaoFullscreenRatio from the CDN data. With a ratio of 3,
        // seven or more non-Toutiao entries return true; a ratio of 0 needs all ten.
        bool result = false;

        //如果是iOS那就检查一下数量

        if (Singleton<GzChannel>.Instance.isIOS() && WMSDKUtils.Instance.IsChinaUser())
        {
            //判断没有出现在头条上的数量
            result = getNotTouTiaoCount(isInsertAd) >= 10 - Singleton<GzCdnManager>.Instance.getCdnData().toutiaoFullscreenRatio;
        }

        return result;
    }

    /// <summary>
    /// 判断下次设置头条的比率 如果比率够了就可以了 这个的初衷就是在风险系数变大的情况下强制让玩家过去看头条 
    /// 为true的话 显示头条 
    /// </summary>
    public bool nextForceToutiaoVedio(bool isInsertAd = false)
    {
        // Same rule, using inCreaseToutiaoRatio and the video ring by default. It also applies
        // whenever supportRandomTt is true.
        bool result = false;

        //如果是iOS那就检查一下数量
        if (Singleton<GzChannel>.Instance.isIOS() && WMSDKUtils.Instance.IsChinaUser() || GzAdManager.supportRandomTt())
        {
            //判断没有出现在头条上的数量
            result = getNotTouTiaoCount(isInsertAd) >= 10 - Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio;
        }

        return result;

    }


    /// <summary>
    /// 获取当前记录消息
    /// </summary>
    /// <param name="isInsertAd"></param>
    /// <returns></returns>
    public string GetCurRecordMessage(bool isInsertAd)
    {
        string result = string.Empty;

        if (isInsertAd)
        {
            result += "当前播放全屏视频记录:";
            // Lists only the slots below the current index.
            for (int i = 0; i < fullIndex; i++)
            {
                result += string.Format("第{0}次:{1}\n", i + 1, fullRecord[i]);
            }
        }
        else
        {
            result += "当前播放激励视频记录:";
            // After 12 video records nextIndex is 2, so only two lines print even though all ten
            // slots hold data.
            for (int i = 0; i < nextIndex; i++)
            {
                result += string.Format("第{0}次:{1}\n", i + 1, advertiseRecord[i]);
            }
        }

        return result;
    }


}
