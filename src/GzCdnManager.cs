/*
 * Fetches this channel's remote JSON configuration and keeps it as the shared GzCdnData that other
 * code reads through getCdnData, reporting timing and outcome through GzTK events. GetCdnOfWWW
 * starts the getWWWCdnData coroutine, which requests the current support item's path and parses
 * the reply. It fills a default toutiao weight when the reply lacks that key, stores the result,
 * and then notifies UserDataManager and AdsManager. Before any download, getCdnData returns a
 * default GzCdnData. The other methods write the current data to a local file or build text
 * reports of CDN support per channel.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

public class GzCdnManager : Singleton<GzCdnManager>
{
    /// <summary>
    /// 以下是用来本地调试CDN格式用的
    /// </summary>
    public const bool LOCAL_CDN = false;////使用本地CDN配置文件  其实是远程的 下载完乐 OSS的数据 写了一份到指定位置

    /// <summary>
    /// 头条广告控制os的key
    /// </summary>
    private const string CDN_TOUTIAO_STR = "inCreaseToutiaoRatio";
    /// <summary>
    /// Starts as a default instance, so getCdnData has an object to return before any download.
    /// setCdnData swaps it whole after a parse.
    /// </summary>
    GzCdnData cdnData = new GzCdnData();

    /// <summary>
    /// 是不是要用cdn数据来控制逻辑
    /// </summary>
    /// <returns><c>true</c>, if C DN was loficed, <c>false</c> otherwise.</returns>
    public bool canCdnLofic()
    {
        // True only when the resolved support item's supportType is 1. GzChannelCdnSupportManager
        // caches that item after its first lookup.
        return GzChannelCdnSupportManager.Instance.getCurCdnSupportItem().canCDN();
    }

 


    /// <summary>
    /// C不存在本地配置文件的情况应该使用的路径
    /// </summary>
    /// <returns>The channel path of channel.</returns>
    private string getChannelPathOfChannel(ChannelType ct)
    {
        //由于原来定义的是专为appstore服用的属性  命名为CN_CONFIG  现在改成ios 
        string str = "arrow";
        // Builds a lower-case file name from the channel. For example, ChannelType.TapTap gives
        // arrow_taptap_every_day.txt, because concatenating an enum inserts its name and the whole
        // string is lowered at the end.
        if (ct == ChannelType.Ios || ct == ChannelType.GP || ct == ChannelType.TapTap)
        {
            str += "_" + ct;
        }
        else if (ct == ChannelType.CN)
        {
            str += ChannelType.CN + "_" + "base";
        }
        else
        {
            str += ChannelType.TapTap;
        }
        str += "_every_day.txt";
        return str.ToLower();
    }

    /// <summary>
    /// Gets the cdn full path.
    /// </summary>
    /// <returns>The cdn full path.</returns>
    public string getCdnFullPath()
    {
        // Appends the current DateTime ticks as a time query parameter, so each call yields a
        // different URL.
        return Singleton<GzChannelCdnSupportManager>.Instance.getCurCdnSupportItem().path + "?time=" + System.DateTime.Now.Ticks;
    }

    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("当前渠道信息是" + GzChannel.Instance.getMessage());
        sb.append("是否支持CDN" + canCdnLofic());
        sb.append("地址" + getCdnFullPath());
        return sb.getMessage();
    }


    /// <summary>
    /// 拿到CDN数据
    /// </summary>
    /// <returns>The cdn data.</returns>
    public GzCdnData getCdnData()
    {
        return cdnData;
    }

    public void setCdnData(GzCdnData _cdnData)
    {
        cdnData = _cdnData;
    }



    /// <summary>
    /// Serialises the current cdnData with JsonMapper into a file named for ChannelType.TapTap,
    /// whatever the running channel is. The directory is created first because File.WriteAllText
    /// does not create missing folders.
    /// </summary>
    public void WriteCdnConfigFile()
    {
        string pathDir = "c:/arrow/cdn/";
        DirectoryInfo dir = new DirectoryInfo(pathDir);
        if (!dir.Exists)
        {
            dir.Create();
        }
        string path = pathDir + getChannelPathOfChannel(ChannelType.TapTap);
        string json = JsonMapper.ToJson(getCdnData());
        File.WriteAllText(path, json);
    }


    public void GetCdnOfWWW()
    {
        StartCoroutine(getWWWCdnData());
    }

    /// <summary>
    /// 通过WWW下载CDN  把CDN控制的数据放到对应位置 稍后操作
    /// <remarks>稍后lua环境可以去info里拿参数</remarks>
    /// </summary>
    /// <returns>The WWW cdn data.</returns>
    IEnumerator getWWWCdnData()
    {
        // Keeps two timings: GzTimeManage gives whole seconds for the consume-time event, while
        // startTme and Time.time give a tenth-of-a-second figure for the error and success events.
        float startTme = Time.time;
        string url = getCdnFullPath();

        GzTimeManage.Instance.addStartTime("GET_CDN_CONSUME_TIME");

        using (WWW www = new WWW(url))
        {
            yield return www;

            //结束计时
            GzTimeManage.Instance.setEndTime("GET_CDN_CONSUME_TIME");
            int time = GzTimeManage.Instance.getDiffSeconds("GET_CDN_CONSUME_TIME");
            if (Debugger.ifLog)
            {
                Debugger.LogError("<colorFF0000FF>cdn数据耗时为============</color>" + time);
            }
            GzTK.TKEventOfValue("TK_TIME_CONSUME_GET_CDN", time.ToString());

            string configData = www.text;


            float endTime = Time.time;
            // Truncates to one decimal: 1.37 seconds becomes 13.7, is cast to 13, and then becomes
            // 1.3.
            float useTime = ((int)((endTime - startTme) * 10)) * 0.1f;

            // Success only means the text contains protocol_63_read_type. This branch just records
            // events, and parsing below is attempted either way.
            if (!GzChannelCdnSupportManager.CheckWWWDataIsSuccess(configData))
            {
                GzTK.TKEventOfValue("TK_CDN_ERROR", url);
                GzTK.TKEventOfValue("TK_CDN_ERROR_TIME", useTime.ToString());
            }
            else
            {
                GzTK.TKEvent("TK_CDN_SUCCESS");
            }
            

            try
            {
                // Invalid JSON makes ToObject throw, which lands in the catch. A null result is
                // replaced with defaults.
                GzCdnData data = JsonMapper.ToObject<GzCdnData>(configData);
                if (data == null)
                {
                    data = new GzCdnData();
                }

                // Checks the raw text rather than the parsed field, because a missing key leaves
                // inCreaseToutiaoRatio at its default and could not be told apart from a
                // configured value. When the key is absent, the current channel's
                // defaultToutiaoWeight from the table is used.
                if (!configData.Contains(CDN_TOUTIAO_STR))//cdn 没有配置头条的权重信息
                {
                    GzChannelCdnSupportItem cur = GzChannelCdnSupportManager.Instance.getCurCdnSupportItem();
                    data.inCreaseToutiaoRatio = cur.defaultToutiaoWeight;
                    if (GzLog.AD_LOG)
                    {
                        Debugger.LogError("由于当前cdn没有控制头条权重的字段 使用表里的默认权重" + cur.defaultToutiaoWeight);
                    }
                }
                else {
                    if (GzLog.AD_LOG)
                    {
                        Debugger.LogError("cdn有控制头条广告权重的字段" + data.inCreaseToutiaoRatio);
                    }
                }

                // setCdnData runs first, so getCdnData already returns the new data when
                // UserDataManager and AdsManager are notified below.
                setCdnData(data);
                GzTK.TKEventOfValue("TK_CDN_SUCCESS_USE_TIME", useTime.ToString());
                UserDataManager.Instance.loadConfigOfCdnEnd();
                AdsManager.Instance.UpdateTouTiaoRatioOfCDN();
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogException(e);
                UnityEngine.Debug.LogError("读取CDN出错");

                GzTK.TKEventOfValue("TK_CDN_PARSE_EXCEPTION", url);

                // loadConfigOfCdnEnd is still called after a parse failure, so loading continues
                // with whatever cdnData held before. The toutiao ratio update is skipped on this
                // path.
                UserDataManager.Instance.loadConfigOfCdnEnd();
            }

        }
        // Runs after the using block on both the success path and the exception path.
        GzAdManager.SHOW_TUIA_AD = GzAdManager.cdnShowTuia();
    }

    /// <summary>
    /// Builds one report covering GP, Ios and TapTap with an empty sub-channel, then CN with each
    /// name in allCnChannel, one checkChannelCdn line per channel.
    /// </summary>
    public string getAllCdnMessage()
    {

        StringBuffer sb = new StringBuffer();
        string mainChannel;
        string subChannel;
        string message;
        ChannelType[] mainChannelType = new ChannelType[]{ChannelType.GP,ChannelType.Ios,ChannelType.TapTap};
        for (int k = 0; k < mainChannelType.Length; k++) {
            mainChannel = mainChannelType[k].ToString();
            subChannel = "";
            message = checkChannelCdn(mainChannel, subChannel);
            sb.append(message);
        }
        string[] cnChannelNames = GzChannelCdnSupportManager.Instance.allCnChannel;
        for (int i = 0; i < cnChannelNames.Length; i++)
        {
             mainChannel = ChannelType.CN.ToString();
             subChannel = cnChannelNames[i];
            message = checkChannelCdn(mainChannel, subChannel);
            sb.append(message);

        }

        return sb.getMessage();

    }

    /// <summary>
    /// Checks the channel CDN.
    /// </summary>
    /// <returns>不支持专属CDN使用国内CDN</returns>
    /// <param name="mainChannel">Main channel.</param>
    /// <param name="subChannel">Sub channel.</param>
    string checkChannelCdn(string mainChannel, string subChannel)
    {
        StringBuffer sb = new StringBuffer();
        // Both names are lowered because table rows are stored in lower case and
        // getChannelCDNSupportItem compares them exactly.
        mainChannel = mainChannel.ToLower();
        subChannel = subChannel.ToLower();
        sb.append("主渠道" + mainChannel + "子渠道" + subChannel);

        GzChannelCdnSupportItem item =GzChannelCdnSupportManager.Instance.getChannelCDNSupportItem(mainChannel, subChannel);
        // With no exact row, CN falls back to the base_cn row and every other main channel falls
        // back to the base row. Either fallback can still be null if the table lacks that row.
        if (item == null)
        {
            sb.append( "不支持专属CDN");
            if (mainChannel == ChannelType.CN.ToString().ToLower())
            {
                sb.append("使用国内CDN默认配置");
                item =GzChannelCdnSupportManager.Instance.getBaseCNCdnSupportItem();
            }
            else
            {
                sb.append("使用非国内CDN默认配置");
                item =GzChannelCdnSupportManager.Instance.getBaseCdnSupportItem();
            }
        }
        else
        {
            sb.append("支持专属CDN");
        }
        if (item == null)
        {
            sb.append("仍然为空 有问题 ，请检查表");
        }
        else
        {
            if (item.canCDN())
            {
                sb.append("支持CDN");
            }
            else
            {
                sb.append("不支持CDN");
            }
            sb.append("下载地址" + item.path);
        }
        return sb.getMessage();

    }
}
