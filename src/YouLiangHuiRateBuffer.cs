/*
 * Chooses between two ad sources, called toutiao and YLH in the code, for video and for
 * interstitial ads, using counters and CDN settings read through getCdnData. For each ad kind, a
 * Set method stores the pick as an isYouLiangHui flag and the Add method then counts it. When
 * GzAdManager.isYingYongBao holds, that count runs in a window that restarts once allNums passes
 * 10. The Range methods draw a random value from 0 to 10, which isOpenYLH and isOpenYLHOfInster
 * compare against the CDN YLH count. A choice falls back to the other source when the preferred
 * one reports it cannot show.
 */
using System;
using UnityEngine;

public class YouLiangHuiRateBuffer : Singleton<YouLiangHuiRateBuffer>
{
    //for video
    // 当前播放的视频第几次展示
    public int allNumsOfVideo = 1;
    // 头条视频展示的次数
    public int toutiaoNumsOfVideo = 0;
    // 优量汇视频展示的次数
    public int YLHNumsOfVideo = 3;
    /// <summary>
    /// Counts videos credited to YLH in the current window. isOpenYLH compares it with
    /// ylh_video_nums.
    /// </summary>
    public int youlianghuiNumsOfVideo = 0;
    // 当前从 头条优量汇中随机到的位置，第几次出结果
    public int curRangeNumOfVideo = 0;
    /// <summary>
    /// Set by SetCurVideoChannel and read by AddAllNums to choose which counter to raise, so the
    /// Set call should come before the Add call for the same ad.
    /// </summary>
    public bool isYouLiangHuiOfVideo = false;

    //for inster
    public int allNumsOfInsterAds = 1;
    public int toutiaoNumsOfInsterAds = 0;
    public int YLHNumsOfInsterAds = 3;
    public int youlianghuiNumsOfInsterAds = 0;
    /// <summary>
    /// Random draw from RangeOfTTOrYLHOfInster. isOpenYLHOfInster compares it with ylh_inster_nums.
    /// </summary>
    public int curRangeNumOfInsterAds =0;
    public bool isYouLiangHuiOfInsterAds = false;

    /********************************************for 插屏广告 begin********************************************/

    /// <summary>
    /// Range of TTES the or YLH.
    /// </summary>
    public int RandomNumOfToutiaoOrYLH()
    {
        // The int overload of Random.Range excludes its maximum, so results run from 0 to 10,
        // which is eleven values.
        int randomNum = UnityEngine.Random.Range(0, 11);
        return randomNum;
    }
 

    /// <summary>
    /// Does nothing unless GzAdManager.isYingYongBao is true. With allNumsOfInsterAds at 11, the
    /// next call resets it to 1, clears both counters and credits the current source, so that
    /// counter reads 1. Otherwise the total and one counter each rise by one.
    /// </summary>
    public void AddAllNumsOfInster() {
        if (GzAdManager.isYingYongBao())
        {
            if (allNumsOfInsterAds > 10)
            {
                allNumsOfInsterAds = 1;
                youlianghuiNumsOfInsterAds = 0;
                toutiaoNumsOfInsterAds = 0;
                if (isYouLiangHuiOfInsterAds)
                {
                    youlianghuiNumsOfInsterAds++;

                }
                else
                {
                    toutiaoNumsOfInsterAds++;
                }
            }
            else
            {
                allNumsOfInsterAds++;
                if (isYouLiangHuiOfInsterAds)
                {
                    youlianghuiNumsOfInsterAds++;

                }
                else
                {
                    toutiaoNumsOfInsterAds++;
                }
            }
        }
    }

    /// <summary>
    /// Determines whether the toutiao interstitial should be shown.
    /// </summary>
    /// <returns><c>true</c> if toutiao should be shown; otherwise, <c>false</c>.</returns>
    public bool isOpenToutiaoInsterNew() {
        // 如果还在之前的配置范围，继续用头条

        if (allNumsOfInsterAds <= GzCdnManager.Instance.getCdnData().toutiao_inster_nums)
        {
            // The first toutiao_inster_nums ads of the window prefer toutiao, falling back to YLH.
            // Later ads prefer YLH, falling back to toutiao. Both fallbacks raise a GzTK event.
            if (isToutiaoCanshowInster())
            {
                return true;
            }
            else
            {
                GzTK.TKEvent("TOUTIAO_INSTER_CAN_NOT_SHOW_SO_SHOW_YLH");
                return false;
            }
        }
        else {
            if (isYLHCanShowInster())
            {
                return false;
            }
            else
            {
                GzTK.TKEvent("YLH_INSTER_CAN_NOT_SHOW_SO_SHOW_TOUTIAO");
                return true;
            }
        }

    }

    /// <summary>
    /// Determines whether this instance is open youlianghui inster.
    /// </summary>
    /// <returns><c>true</c> if this instance is open youlianghui inster; otherwise, <c>false</c>.</returns>
    public bool isOpenYLHOfInster()
    {
        // 如果还在之前的配置范围，继续用优量汇
        if (allNumsOfInsterAds <= GzCdnManager.Instance.getCdnData().ylh_inster_nums)
        {
            // Within the first ylh_inster_nums ads of the window, YLH is used only if it can show,
            // and no event is raised.
            if (isYLHCanShowInster())
            {
                return true;

            }
            else
            {
                return false;
            }


        }
        // Past that range, a draw above ylh_inster_nums favours toutiao. For example, with
        // ylh_inster_nums at 3, a draw of 8 takes this branch and a draw of 2 takes the other.
        if (curRangeNumOfInsterAds > GzCdnManager.Instance.getCdnData().ylh_inster_nums)// 头条广告权重大
        {
            // Even when toutiao is favoured, once 7 toutiao interstitials have been counted in the
            // window, YLH is tried instead.
            if (toutiaoNumsOfInsterAds >= 7)
            {
                if (isYLHCanShowInster())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (isToutiaoCanshowInster())
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        else // 优量汇广告权重大
        {
            // When YLH is favoured, once YLH has reached ylh_inster_nums ads in the window,
            // toutiao takes over unless it cannot show.
            if (youlianghuiNumsOfInsterAds >= GzCdnManager.Instance.getCdnData().ylh_inster_nums)
            {
                if (isToutiaoCanshowInster())
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            else
            {
                if (isYLHCanShowInster())
                {
                    return true;

                }
                else
                {
                    return false;
                }
            }
        }
    }


    /********************************************for 插屏广告 end********************************************/

    /********************************************for 视频广告 begin********************************************/

    /// <summary>
    /// Increaes the ALL RATE.
    /// </summary>
    public void AddAllNums() {
        // Applies the same window logic as AddAllNumsOfInster to the video counters, using
        // isYouLiangHuiOfVideo.
        if (GzAdManager.isYingYongBao())
        {
            if (allNumsOfVideo > 10)
            {
                allNumsOfVideo = 1;
                youlianghuiNumsOfVideo = 0;
                toutiaoNumsOfVideo = 0;
                if (isYouLiangHuiOfVideo)
                {
                    youlianghuiNumsOfVideo++;

                }
                else
                {
                    toutiaoNumsOfVideo++;
                }
            }
            else
            {
                allNumsOfVideo++;
                if (isYouLiangHuiOfVideo)
                {
                    youlianghuiNumsOfVideo++;

                }
                else
                {
                    toutiaoNumsOfVideo++;
                }
            }
        }

    }

    /// <summary>
    /// Determines whether this instance is show touTiao.
    /// </summary>
    /// <returns><c>true</c> if this instance is show tou tiao; otherwise, <c>false</c>.</returns>
    public bool isShowToutiao() {
        // 如果还在之前的配置范围，继续用头条

        if (allNumsOfVideo <= GzCdnManager.Instance.getCdnData().toutiao_video_nums)
        {
            // Toutiao is preferred for the first toutiao_video_nums videos of the window and YLH
            // afterwards. Each falls back to the other with a GzTK event.
            if (isToutiaoCanshow())
            {
                return true;
            }
            else
            {
                GzTK.TKEvent("TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH");
                return false;
            }
        }
        else {
            if (isYLHCanShow())
            {
                return false;
            }
            else
            {
                GzTK.TKEvent("YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO");
                return true;
            }
        }

    }

    /// <summary>
    /// Determines whether this instance is open youlianghui.
    /// </summary>
    /// <returns><c>true</c> if this instance is open youlianghui; otherwise, <c>false</c>.</returns>
    public bool isOpenYLH() {
        // 如果还在之前的配置范围，继续用优量汇
        if (allNumsOfVideo <= GzCdnManager.Instance.getCdnData().ylh_video_nums)
        {
            // Follows the same rules as isOpenYLHOfInster. Here most fallbacks also raise a GzTK
            // event, while the interstitial version raises none.
            if (isYLHCanShow())
            {
                return true;

            }
            else
            {
                GzTK.TKEvent("YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO");
                return false;
            }


        }
        // Example: with ylh_video_nums 3, allNumsOfVideo 5 and a draw of 8, the toutiao-favoured
        // branch is reached. With toutiaoNumsOfVideo at 2, toutiao is used if it can show, so this
        // returns false.
        if (curRangeNumOfVideo > GzCdnManager.Instance.getCdnData().ylh_video_nums)// 头条广告权重大
        {
            if (toutiaoNumsOfVideo >= 7)
            {
                if (isYLHCanShow())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (isToutiaoCanshow())
                {
                    return false;
                }
                else
                {
                    GzTK.TKEvent("TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH");
                    return true;
                }
            }
        }
        else // 优量汇广告权重大
        {
            if (youlianghuiNumsOfVideo >= GzCdnManager.Instance.getCdnData().ylh_video_nums)
            {
                if (isToutiaoCanshow())
                {
                    return false;
                }
                else
                {
                    GzTK.TKEvent("TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH");
                    return true;
                }

            }
            else
            {
                if (isYLHCanShow())
                {
                    return true;

                }
                else
                {
                    GzTK.TKEvent("YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO");
                    return false;
                }
            }
        }
    }

    /********************************************for 视频广告 end********************************************/

    /// <summary>
    /// 点击之前先random一下要用哪个
    /// </summary>
    public void RangeOfTTOrYLH()
    {
        // isOpenYLH reads the value drawn here. Without a new call, it reuses the previous draw.
        curRangeNumOfVideo = RandomNumOfToutiaoOrYLH();
    }

    public void RangeOfTTOrYLHOfInster()
    {
        curRangeNumOfInsterAds = RandomNumOfToutiaoOrYLH();
    }

    /// <summary>
    /// 优量汇视频广告是否能展示
    /// </summary>
    /// <returns><c>true</c>, if AD C an show was ised, <c>false</c> otherwise.</returns>
    public bool isYLHCanShow() {
        // YLH and interstitial availability are checked through DeviceHelper.insertScreenAdCanShow
        // with different type codes, and toutiao video availability through AdsManager.
        return DeviceHelper.insertScreenAdCanShow(7);
    }

    /// <summary>
    /// 头条视频广告能不能展示
    /// </summary>
    /// <returns><c>true</c>, if AD C an show was ised, <c>false</c> otherwise.</returns>
    public bool isToutiaoCanshow()
    {
        return AdsManager.Instance.loginVideoIsCanShow();
    }

    public bool isYLHCanShowInster()
    {

        return DeviceHelper.insertScreenAdCanShow(8);
    }

    public bool isToutiaoCanshowInster()
    {
        return DeviceHelper.insertScreenAdCanShow(2);
    }

    /// <summary>
    /// Sets the current video channel.
    /// </summary>
    public void SetCurVideoChannel() {
        // Stores the opposite of isShowToutiao, so the video pick follows the count-based rule
        // rather than isOpenYLH.
        isYouLiangHuiOfVideo = !isShowToutiao();
    }

    public void SetCurInsterChannel()
    {
        // Likewise takes the interstitial pick from isOpenToutiaoInsterNew.
        isYouLiangHuiOfInsterAds = !isOpenToutiaoInsterNew();
    }

  
}
