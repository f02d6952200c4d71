/*
 * Builds a diagnostic text of the current channel's CDN support item and the Toutiao ad settings,
 * through an instance created on first call.
 */
using UnityEngine;

/// <summary>
/// 广告消息逻辑
/// </summary>
public class Gz_Ad_Message_Logic
{
    /// <summary>
    /// 实例对象
    /// </summary>
    private static Gz_Ad_Message_Logic instance = null;

    public static Gz_Ad_Message_Logic Instance()
    {
        if (instance == null)
        {
            instance = new Gz_Ad_Message_Logic();
        }

        return instance;
    }


    /// <summary>
    /// 获取广告的主要信息
    /// </summary>
    /// <returns></returns>
    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("当前渠道" + Singleton<GzChannelCdnSupportManager>.Instance.getCurCdnSupportItem().getMessage());
        sb.append(getTouTiaoADMessage());

        return sb.getMessage();
    }


    /// <summary>
    /// 获取头条广告展示
    /// </summary>
    /// <returns></returns>
    public string getTouTiaoADMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("头条广告状态");

        GzCdnData item = Singleton<GzCdnManager>.Instance.getCdnData();
        // Toutiao is reported as supported when inCreaseToutiaoRatio is above zero.
        sb.append("头条广告是否支持" + (item.inCreaseToutiaoRatio > 0) + "其中权重为" + item.inCreaseToutiaoRatio + " 激励视频权重为" + item.toutiaoFullscreenRatio);
        // touTiaoRatio is read once before and once after checkToutiaoRatio, so building this text
        // also makes that call.
        sb.append("本次的随机值为" + Singleton<AdsManager>.Instance.touTiaoRatio);
        sb.append("进行一次随机" + Singleton<AdsManager>.Instance.checkToutiaoRatio());
        sb.append("下次获得的随机值为" + Singleton<AdsManager>.Instance.touTiaoRatio);

        return sb.getMessage();
    }
}
