/*
 * Loads the channel CDN table from a tab-separated CSV resource on first use and answers which row
 * applies to a channel. getChannelList fills and caches allChannelList, and
 * getChannelCDNSupportItem finds a row by exact main and sub channel. getCurCdnSupportItem
 * resolves the running channel once, falling back to the base or base_cn row, and caches the
 * result for the rest of the run. checkWWWCdnMessage downloads each row's path and logs whether
 * the reply looks like a configuration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GzChannelCdnSupportManager : Singleton<GzChannelCdnSupportManager>
{
    public const string BASE_CHANNEL = "base";
    public const string BASE_CN_CHANNEL = "base_cn";
    /// <summary>
    /// Cached result of getCurCdnSupportItem. Once it is non-null, it is returned without searching
    /// again.
    /// </summary>
    GzChannelCdnSupportItem curCdnDataItem;
    /// <summary>
    /// Filled only as a side effect of the scan in getCurCdnSupportItem, not by getChannelList.
    /// </summary>
    GzChannelCdnSupportItem baseCdnDataItem;
    GzChannelCdnSupportItem baseCNCdnDataItem;
    public string[] allCnChannel = new string[]{
                 "unicom","chinamobile","zte","telecom" ,
            "baidu_91","baidu_zhushou","baidu_duoku","baidu_tieba",
            "xiaomi","toutiao","bzhan","jiuyou",
            "wdj","youku","oppo","lenovo",
            "huawei","sisanjj","gionee","vivo",
            "coolpad","meizu","yingyongbao","qqbrowser",
            "txphone","yyh"};
    List<GzChannelCdnSupportItem> allChannelList = new List<GzChannelCdnSupportItem>();

    public List<GzChannelCdnSupportItem> getChannelList()
    {
        // The table is parsed only while the list is empty, so a table with no usable rows is read
        // again on every call.
        if (allChannelList.Count == 0)
        {
            TextAsset binAsset = (TextAsset)Resources.Load("CSV/client_channel_cdn_config");

            string txt = binAsset.text;
            string[] rowArr = txt.Split('\n');
            allChannelList.Clear();
            // Row 0 is the header and the last element follows the final newline, so both are
            // skipped.
            for (int i = 1; i < rowArr.Length - 1; i++)
            {
                if (rowArr[i] == string.Empty)
                {
                    continue;
                }
                string[] arr = rowArr[i].Split('\t');
                GzChannelCdnSupportItem item = new GzChannelCdnSupportItem();

                // Channel and sub type are lowered so that lower-case lookups match. path,
                // testPath and the weight are trimmed, and a non-numeric supportType or weight
                // makes int.Parse throw.
                item.channelType = arr[1].ToLower();
                item.subType = arr[2].ToLower();
                item.supportType = int.Parse(arr[3]);
                item.path = arr[4].Trim();
                item.testPath = arr[5].Trim();
                item.defaultToutiaoWeight = int.Parse(arr[6].Trim());
                allChannelList.Add(item);
            }

        }
        return allChannelList;
    }

    public GzChannelCdnSupportItem getChannelCDNSupportItem(string mainChannel, string subChannel)
    {
        GzChannelCdnSupportItem ret = null;
        GzChannelCdnSupportItem item;
        // Calling getChannelList in the loop condition ensures the table is loaded before
        // allChannelList is indexed. The first exact, case-sensitive match wins, and null means no
        // row matched.
        for (int i = 0; i < getChannelList().Count; i++)
        {
            item = allChannelList[i];
            if (mainChannel == item.channelType && subChannel == item.subType)
            {
                return item;
            }
        }
        return ret;
    }

    public GzChannelCdnSupportItem getBaseCdnSupportItem()
    {
        return getChannelCDNSupportItem(BASE_CHANNEL, string.Empty);
    }

    public GzChannelCdnSupportItem getBaseCNCdnSupportItem()
    {
        return getChannelCDNSupportItem(BASE_CN_CHANNEL, string.Empty);
    }

    public GzChannelCdnSupportItem getCurCdnSupportItem()
    {

        StringBuffer sb = new StringBuffer();
        if (curCdnDataItem == null)
        {
            //首先找到当前的主渠道和子渠道
            string mainChannel;
            string subChannel = string.Empty;
            if (GzChannel.Instance.isUnity())//模拟器指向TAPTAP平台的配置
            {
                mainChannel = ChannelType.TapTap.ToString().ToLower();

                sb.append("当前是编辑器 修正为taptap平台");
                
            }
            else
            {
                mainChannel = GzChannel.Instance.getMainChannel().ToString().ToLower();
                sb.append("当前是其他平台"+mainChannel);

                if (GzChannel.Instance.getMainChannel() == ChannelType.CN)
                {
                    subChannel = GzChannel.Instance.getSubChannel().ToString().ToLower();
                    sb.append("并且是国内渠道 子渠道是" + subChannel);
                }
            }


            GzChannelCdnSupportItem item;
            //在列表中寻找当前主渠道+子渠道item
            for (int i = 0; i < getChannelList().Count; i++)
            {
                item = allChannelList[i];
                // Base rows are recorded as the scan passes them. Because the loop breaks on the
                // first match, they are only sure to be recorded when nothing matches, which is
                // exactly the case the fallback below handles.
                if (item.channelType == BASE_CHANNEL)
                {
                    baseCdnDataItem = item;
                    sb.append("遇到主渠道基类");
                }
                else if (item.channelType == BASE_CN_CHANNEL)
                {
                    baseCNCdnDataItem = item;
                    sb.append("遇到国内渠道基类");
                }
                else if (item.channelType.ToLower() == mainChannel.ToLower())
                {
                    // For CN both main and sub channel must match. For any other main channel, the
                    // first row of that channel wins whatever its sub type.
                    if (mainChannel == ChannelType.CN.ToString().ToLower())
                    {
                        if (item.subType.ToLower() == subChannel.ToLower())
                        {
                            sb.append("主渠道是国内 并且子渠道相同" + item.subType);
                            curCdnDataItem = item;
                            break;
                        }
                    }
                    else
                    {
                        curCdnDataItem = item;
                        sb.append("主渠道非国内" + mainChannel);
                        break;
                    }
                }

            }
            // The fallback picks base_cn or base by isCnChannel, and it returns null when the
            // table has no such row.
            if (curCdnDataItem == null)
            {
                if (GzChannel.Instance.isCnChannel())
                {
                    curCdnDataItem = baseCNCdnDataItem;
                    sb.append(" 都没有找到 并且主渠道是国内" + mainChannel + " 应用国内基类" + GzChannel.Instance.getSubChannel() + ",");
                }
                else
                {
                    curCdnDataItem = baseCdnDataItem;
                    sb.append(" 都没有找到 并且主渠道不是国内 应用主基类");
                }
            }
        }
        return curCdnDataItem;
    }

    /// <summary>
    /// Reads allChannelList directly, so it reports zero rows until getChannelList has loaded the
    /// table.
    /// </summary>
    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("GzChannelCdnSupportMessage 共" + allChannelList.Count + "个");
        for (int i = 0; i < allChannelList.Count; i++)
        {
            sb.append("第" + i + "个" + allChannelList[i].getMessage());
        }
        return sb.getMessage();
    }


    /// <summary>
    /// Starts one coroutine per loaded row, all running at once. Like getMessage, it does not load
    /// the table itself.
    /// </summary>
    public void checkWWWCdnMessage()
    {
        for (int i = 0; i < allChannelList.Count; i++)
        {
            startCheckOneChannel(allChannelList[i]);
        }
    }

    public void startCheckOneChannel(GzChannelCdnSupportItem item) {
        StartCoroutine(checkOneChannel(item));
    }

    IEnumerator checkOneChannel(GzChannelCdnSupportItem item)
    {
        string path = item.path;
        using (WWW www = new WWW(path))
        {
            yield return www;
            string configData = www.text;
            try {
                StringBuffer sb = new StringBuffer();
                sb.append("主渠道" + item.channelType + "子渠道" + item.subType + "地址" + path);
                if (CheckWWWDataIsSuccess(configData))
                {
                    sb.appendOfColor("有效", "00ff00");
                }
                else {
                    sb.appendOfColor("无效","FF0000");
                    sb.append("内容为");
                    sb.append(configData);
                    sb.append("结束");
                }
                UnityEngine.Debug.LogError(sb.getMessage());

            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogException(e);
                UnityEngine.Debug.LogError("读取CDN出错");
            }
        }
    }

    /// <summary>
    /// Checks the CD n_ message.
    /// </summary>
    /// <returns><c>true</c>, if CD n_ message was checked, <c>false</c> otherwise.</returns>
    /// <param name="wwwContent">Www content.</param>
    public static bool CheckWWWDataIsSuccess(string wwwContent) {
        // A reply counts as valid when it contains the text protocol_63_read_type anywhere. The
        // JSON is not parsed here.
        return wwwContent.IndexOf("protocol_63_read_type") >= 0;
    }
}
