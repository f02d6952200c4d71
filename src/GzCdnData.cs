/*
 * Holds CDN-supplied settings as public fields with defaults, and decides whether each ad channel
 * may show. Every ad check first calls isExamineEdition, which compares examine_edition with the
 * running app version. A match turns ads off whatever the other flags say. Otherwise a channel's
 * int flag must equal 1 to show, while TuiA only needs a nonzero value.
 */
using System;

[Serializable]
public class GzCdnData
{
    //只是一个标志，实际CDN分离了大cdn的type存储在mainCdnType
    //正式服对应CDN value为：normal
    //审核服对应CDN value为: examine
    public string mainCdnType = "";

    //graph和normal存储遍历出来的组类型
    public string subCdnType = "";

    public int protocol_63_read_type = 2;

    public int protocol_63_version = 33;

    public bool protocol_63_over_send_40 = true;

    public string getMessage() {
        // The label and the value have no separator, so mainCdnType "normal", subCdnType "graph"
        // and version 33 give "mainCdnTypenormal:graph : 33".
        return "mainCdnType" + this.mainCdnType + ":" + this.subCdnType + " : " + protocol_63_version;
    }

    public bool is_jinli_support_ad = true;



    public bool IsShowTuiA()
    {
        if (isExamineEdition())
        {
            return false;
        }
        // Any nonzero value shows TuiA, negatives included, unlike the other int flags, which need
        // exactly 1.
        return (show_tuia_dobber == 0) ? false : true;
    }

    public bool IsJinLiSupportAD()
    {
        if (isExamineEdition())
        {
            return false;
        }
        return is_jinli_support_ad;
    }

    public bool isExamineEdition() {
        // The string compare is exact and case-sensitive, so "1.01" does not match a version of
        // "1.01.0".
        if (examine_edition.Equals(UnityEngine.Application.version)) {
            return true;
        }

        return false;
    }

    public bool isMeizuShowAd() {
        if (isExamineEdition()) {
            return false;
        }
        // Only 1 enables the ad; 2 or any other value disables it.
        if (meizu_is_showAd == 1) {
            return true;
        }
        return false;
    }

    public bool isLenovoShowAd()
    {
        if (isExamineEdition())
        {
            return false;
        }
        if (lenovo_is_showAd == 1)
        {
            return true;
        }
        return false;
    }

    public bool isBaiduShowAd()
    {
        if (isExamineEdition())
        {
            return false;
        }
        if (baidu_is_showAd == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Field initializers still run here, so a new instance starts with the defaults written below.
    /// </summary>
    public GzCdnData() {
    }

    public bool taidao_all_change_audio;


    public int show_tuia_dobber;

    public string cdn_version = "1.0";

    //一个标志，分离后的大cdn的type存储在mainCdnType.
    //正式服对应CDN value为：normal 审核服对应CDN value为:1.01
    //审核进入游戏时判断VersionNumber和examination_edition是否相同
    //相同则进入审核
    public string examine_edition = "-";



    public int inCreaseToutiaoRatio = 8;


    //把提示是否下载各个渠道的包的冒泡dialog是否显示乘以50倍，显示概率重新解释为
    //乘以50，再除以100.概率增加了两倍
    public bool show_egg_rate_des = true;

    //内置广告时间设置
    public int innerAdMinTime = 10;

    public int innerAdMaxTime = 60;

    //内置广告进入视频点的屏蔽设置
    //广告效果初始值，屏蔽间隔
    public int adEffectSession = 2;

    //是否要屏蔽广告页面
    public bool isAvoidAdActivityOpen = true;

    //复活的最大次数
    public int cnHaveAdReliveTimes = 10;
    //是否要屏蔽上方的更多按钮
    public bool showMoreBotton = true;

    public int toutiaoFullscreenRatio = 8;
    public bool ad_check_logic = true;

    public int ylh_video_nums = 2;
    public int ylh_inster_nums = 2;


    public int toutiao_video_nums = 8;
    public int toutiao_inster_nums = 8;
    // 魅族who Is 广告超时客户端不加载，服务器说加载，
    // 所以客户端魅族渠道设定为CDN值联网后:1.加载广告 2 不加载广告
    public int meizu_is_showAd = 1;

    // 联想WHO IS 广告超时 客户端加载,jps不让我们加载
    public int lenovo_is_showAd = 1;

    // 百度
    public int baidu_is_showAd = 1;
}
