/*
 * Requests notice-board content from the server and decides whether to show the notice panel.
 * LoadNoticeData sends the user, a channel number, a language code, the app version and the stored
 * notice version, and passes ResponseNotice as the network callback. When the reply arrives,
 * ResponseNotice caches the new version and raw JSON in the native data store if anything changed.
 * It then opens the panel when cached JSON exists and this is not the player's first game. The
 * shared isStart flag makes the first request skip the loading indicator and silently drop an
 * empty reply; it is cleared once a reply passes the data check.
 */
using UnityEngine;

using Object = UnityEngine.Object;

public class NetForNotice
{

    /// <summary>
    /// Private constructor, so the only instance is the one created inside Instance.
    /// </summary>
    NetForNotice() { }

    private static NetForNotice instance = null;
    private static object lockObj = new object();
    public static NetForNotice Instance
    {
        get
        {
            // Double-checked locking: the outer check avoids taking the lock after creation, and
            // the inner check stops two threads that both saw null from each creating an instance.
            if (instance == null)
            {
                lock (lockObj)
                {
                    if (instance == null)
                    {
                        instance = new NetForNotice();
                    }
                }
            }
            return instance;
        }
    }

    public bool isStart = true;
    public void LoadNoticeData()
    {
        // Without a network the method returns before any request is sent, so isStart is left
        // unchanged and no loading indicator appears.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        // The loading indicator is shown only for requests after the start one; ResponseNotice
        // hides it.
        if (!isStart)
        {
            UIManager.showLoading(true);
        }

        JsonObject uploadParam = new JsonObject();
        uploadParam.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        uploadParam.encode("channelId", GetChannel());
        uploadParam.encode("language", GetLanguageAbbr());
        uploadParam.encode("clientVersion", Application.version);
        // ResponseNotice later compares the reply's version against this same locally stored
        // value.
        uploadParam.encode("version", Singleton<NativeDataManager>.Instance.GetNoticeVersion());
        GzTimeManage.Instance.addStartTime(NetConfig.HttpTaskType.HttpTaskType_NewNotice.ToString());

        // The reply is handled in ResponseNotice; the URL returned by the call is only logged.
        var callback = (NetManager.EventHandler)ResponseNotice;
        string _url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_NewNotice, uploadParam, string.Empty, callback);
        if (Debugger.ifLog) Debugger.Log("dev_b noticepanel url : " + _url);
    }

    public void ResponseNotice(NetData netData)
    {
        // Loading is hidden on every reply, including failures and start replies where it was
        // never shown.
        UIManager.showLoading(false);
        if (Debugger.ifLog) Debugger.Log(netData._data);
        // The body is parsed before _isSuccess is checked.
        NoticePanelData dataModel = LitJson.JsonMapper.ToObject<NoticePanelData>(netData._data);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_NewNotice, netData._key);

        if (netData._isSuccess)
        {
            if (dataModel.code == 0)
            {
                // This return comes before isStart is cleared, so the next LoadNoticeData is still
                // treated as the start request and shows no loading indicator.
                if (dataModel.data == null)
                {
                    Debug.LogError("ResponseNotice data error");
                    return;
                }

                // On the first reply with no tabs, the flag is cleared and nothing is stored or
                // shown.
                if (dataModel.data.tabs == null && isStart)
                {
                    isStart = false;
                    return;
                }

                string currentVersion = Singleton<NativeDataManager>.Instance.GetNoticeVersion();

                // Example: stored version "3" and a reply with version "3" and null tabs saves
                // nothing; a reply with version "4" and null tabs stores version 4 and replaces
                // the cached JSON with that tab-less reply.
                if (dataModel.data.tabs != null || currentVersion != dataModel.data.version)
                {
                    //如果有数据或版本号不一致，就会把数据替换掉
                    Singleton<NativeDataManager>.Instance.SetNoticeVersion(dataModel.data.version);
                    Singleton<NativeDataManager>.Instance.SetNoticeJsonData(netData._data);
                }


                // The panel is driven by cached JSON, not by this reply, so earlier notices still
                // show when nothing new arrives; it never opens during the first game.
                if (Singleton<NativeDataManager>.Instance.GetNoticeJsonData() != string.Empty && !Singleton<UserDataManager>.Instance.getIsFirstGame()) //如果有数据，就显示公告面板
                {
                    ShowNoticePanel();
                }
            }
            else
            {

            }

        }
        else
        {

        }

        // Failed replies and nonzero codes fall through to here, so they also end the start state.
        if(isStart)
        {
            isStart=false;
        }
    }

    /// <summary>
    /// 展示通知公告UI
    /// </summary>
    public void ShowNoticePanel()
    {
        // Plays the button sound, then creates the notice panel UI.
        Singleton<AudioManager>.Instance.playButton();
        UIManager.CreateUI(UIType.UI_NoticePanel);
    }


    /// <summary>
    /// 获取服务器所需要的渠道号
    /// </summary>
    /// <returns></returns>
    public int GetChannel()
    {
        string channel = string.Empty;
        channel = DeviceHelper.getChannel();
        // 17 is the fallback and also the "gp" value, so any unmatched name, including an empty
        // one, maps to 17; for example "ios" gives 16.
        int serverChannel = 17;//17 gp渠道的渠道号
        switch (channel)
        {
            case "baidu_duoku":
                serverChannel = 1;
                break;
            case "baidu_zhushou":
                serverChannel = 2;
                break;
            case "baidu_91":
                serverChannel = 3;
                break;
            case "baidu_tieba":
                serverChannel = 4;
                break;
            case "xiaomi":
                serverChannel = 5;
                break;
            case "jiuyou":
                serverChannel = 6;
                break;
            case "wdj":
                serverChannel = 7;
                break;
            case "huawei":
                serverChannel = 8;
                break;
            case "oppo":
                serverChannel = 9;
                break;
            case "vivo":
                serverChannel = 10;
                break;
            case "gionee":
                serverChannel = 11;
                break;
            case "lenovo":
                serverChannel = 12;
                break;
            case "coolpad":
                serverChannel = 13;
                break;
            case "meizu":
                serverChannel = 14;
                break;
            case "sisanjj":
                serverChannel = 15;
                break;
            case "ios":
                serverChannel = 16;
                break;
            case "gp":
                serverChannel = 17;
                break;
            case "taptap":
                serverChannel = 18;
                break;
            case "youku":
                // Numbering jumps from 18 to 63 for the remaining names.
                serverChannel = 63;
                break;
            case "yingyongbao":
                serverChannel = 64;
                break;
            case "txphone":
                serverChannel = 65;
                break;
            case "qqbrowser":
                serverChannel = 66;
                break;
            case "yyh":
                serverChannel = 67;
                break;
            default: 
                break;
        }

        return serverChannel;
    }

    /// <summary>
    /// 根据当前系统，返回所需要展现的语言缩写
    /// </summary>
    /// <returns></returns>
    public string GetLanguageAbbr()
    {
        SystemLanguage currentLang = Singleton<LanguageManager>.Instance.getLanguageType();
        // Languages not listed below return this empty string, which is then sent as the language
        // parameter.
        string languageAbbr = string.Empty;

        switch (currentLang)
        {
            case SystemLanguage.ChineseSimplified:                   // 中简
                languageAbbr = "CN";
                break;

            case SystemLanguage.English:             // 英文
                languageAbbr = "EN";
                break;

            case SystemLanguage.Portuguese:                 // 葡萄牙语
                languageAbbr = "BAXI";
                break;

            case SystemLanguage.Spanish:   // 西班牙语
                languageAbbr = "ES";
                break;

            case SystemLanguage.Russian:                  // 俄罗斯语
                languageAbbr = "RU";
                break;

            case SystemLanguage.ChineseTraditional:            // 中繁
                languageAbbr = "CNTR";
                break;

            case SystemLanguage.Japanese:                  // 日语
                languageAbbr = "JP";
                break;

            case SystemLanguage.Korean:                 //韩语
                languageAbbr = "KR";
                break;

            default:
                break;
        }

        return languageAbbr;
    }

}
