/*
 * Holds the build's debug and feature switches and a set of logging and display helpers. The const
 * switches are fixed when the code is compiled, while the static bool fields can be changed at
 * runtime. openLog and closeLog change those runtime switches together with GzLog's flags, Unity's
 * logger and the on-screen log panel. The other helpers build log strings, dump JsonData trees,
 * resolve skin prefab paths and show tips.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LitJson;

using UnityEngine;

public class GzDebug
{
    // 是否 只显示登陆界面的 button 
    public const bool LOGIN_BUTTON_DIRECTION_W = false;
    //测试 protocol 63 每次都读取到 配置数据;
    public const bool TEST_PROTOCOL_63_READ_EVERY = false;
    //屏蔽bug开关
    const bool SHIELD_BUG = true;

    //复活开启密码
    public const bool FREE_RELIVE = false;
    public const bool LOGIC_NOT_NOTICE = true;
    public const bool LOGIC_NET_MANAGER_SLEEP_TIME = false;
    // 本地cdn地址 屏幕蔽 gztplt2是否真机跑 不走这里面的逻辑
    public const bool TEST_NO_SUPPORT_CDN = false;
    //光剑更新开关 false不启用
    public const bool LIGHT_SABER_UPDATE = false;

    public const bool GZ_NET_DATA_MANAGE = false;
    //打开日志 和这个没关系 日志开关 展示日志只能放到游戏启动之后的 地方去
    public const bool NOT_PRINT = false;


    // 新手引导的时候 小莫女的ID
    public const int HERO_XIAO_MO_NU = 204;

    /// <summary>
    /// Further hero ids kept next to the guide hero id above.
    /// </summary>
    public const int HERO_HONG_XIN = 141;
    public const int HERO_CLOWN = 122;
    public const int HERO_DEATH = 22;

    //设置渠道
    public const bool USE_TEST_CDN_URL = false;
    public const bool TEST_CDN_CHANNEL = false;
    /// <summary>
    /// Channel value that goes with TEST_CDN_CHANNEL and the sub-channel string below.
    /// </summary>
    public const ChannelType TEST_CDN_CHANNEL_VALUE = ChannelType.TapTap;
    public const string TEST_CDN_SUB_CHANNEL_VALUE = "taptap";

    /// <summary>
    /// The static, non-const switches from here on can be changed while the game runs, for example
    /// by openLog and closeLog.
    /// </summary>
    public static bool TEST_NOT_CHINA_USER = false;
    public static bool IOS_AD_LOG = false;

    // 计费 没备案 
    public static bool LOGIC_NOT_SEND_63 = false;
    public const bool TEST_TRUE_FIRST_GAME = false;

    //计费点为了解决没有服务器
    public const bool TEST_SOCKET_LOGIC = false;
    public const bool TEST_SKILL = false;
    public static bool TEST_TRUE = false;
    public static bool OPEN_ALL_FIGHT_AREA = false;
    public static bool SHOW_LOG_GZ_PANEL = false;
    public static bool TEST_CAN_USE_ALL_HERO = false;
    public static bool TEST_BATTALE_SCORE = false;
    public const int TEST_THREE_LV_HEAD_HERO = 202;

    //活动 需要关闭
    public const bool TEST_TRUE_PUP_SUMMER_ACTIVITY = false;
    //活动 需要关闭
    public const bool TEST_TRUE_PUP_LIMIT_BUY_ACTIVITY = false;
    //活动 需要关闭
    public const bool TEST_TRUE_PUP_CHRISTMAS_ACTIVITY = false;

    //打开 排行榜砍数据 上报 恢复为 7 好友 16世界 ste
    public const bool TEST_RANK_SHOW_LOGIC = false;
    //测试 首次用户申请新id 地方 有
    public const bool TEST_CAN_CREATE_NEW_ID = false;
    public const bool TEST_DEVICE_ID = false;
    //特定裂变员 一定能生成 ID
    public const bool TEST_ONLY_THE_DEVICE_ID = false;

    public static bool TEST_NEW_HERO_LOGIC_1220_TEST = false;
    public static bool TEST_NEW_HERO_LOGIC_1220_NEW_WEAPON = false;
    public static bool KILL_AI_LOGIC = false;
    public static bool KILL_BROADCAST_LOGIC = false;
    //没有满级英雄 改 206 level 为49
    public static bool TEST_UP_LEVEL_USE_SKILL = false;
    public const bool TEST_SHE_SHOU_LOGIC = false;

    public static bool NOT_AI = false;
    public const bool TEST_PRINT = false;
    public const bool IsNewRandomSkillLogic = false;
    public const bool USE_NEW_ACTIVTY_DATA_LOGIC = true;
    public const bool LOGIC_PROTOCOL63_OVER_SEND_40 = true;
    public const bool USE_40_NEW_OR_OLD = true;
    public const bool NOT_PUP_OLD_ACTIVITY = true;
    public const bool UseNewSkin = true;

    public static bool FORCE_NEW_PLAYER_GUIDE = false;

    public static bool FIX_WEAPON_POSITION = true;
    public static float FIX_WEAPON_POSITION_VALUE = 0.01f;
    public static bool TEST_NEW_HERO_LOGIC_1220 = true;
    public static bool NEW_AI_HERO_LOGIC = true;
    public const bool IsHalfWeapon = true;
    public const bool USE_NEW_LOAD_CSV_BUFFER_LOGIC = true;
    public const bool USE_NEW_SELECT_HERO_PANEL = true;
    public const bool ONE_DAY_PROTOCOL_GAME_CONFIG = false;
    public const bool RUNNING_CHECK = false;

    /// <summary>
    /// Adds a fixed prefix to every message so these traces can be told apart in the Unity console.
    /// </summary>
    public static void Log(object str)
    {
        Debug.Log("跟踪日志" + str);
    }

    public static void LogError(object str)
    {
        Debug.Log("跟踪日志" + str);
    }

    public static string GetLogError(object str)
    {
        return "跟踪日志 " + str;
    }

    public static string GetLog(object str)
    {
        return "跟踪日志 " + str;
    }

    /// <summary>
    /// Writes through Debug.LogError so the timestamp is shown even where only errors are
    /// displayed. The message, if given, comes before the local time.
    /// </summary>
    public static void DebugTime(string msg = null)
    {
        DateTime d = DateTime.Now;
        string str = d.ToString();
        if (msg != null)
        {
            str = msg + str;
        }
        Debug.LogError(str);
    }
    public static string GetDebugTime()
    {
        DateTime d = DateTime.Now;
        string str = d.ToString();
        return str;
    }
    public static void getJsonMessage(string jsonData)
    {
        JsonData data2 = JsonMapper.ToObject(jsonData);

    }


    /// <summary>
    /// Walks the tree depth first and writes one "key : value" line for each key. When a value is
    /// an object, its own keys are written straight after its line with no indent. For example,
    /// {"a":{"b":1}} gives a line for a, then "b : 1". Only objects are entered, not arrays, and
    /// jsonData must itself be an object, because Keys is enumerated.
    /// </summary>
    public static string getJsonDataMessage(JsonData jsonData)
    {
        string str = string.Empty;

        foreach (String key in jsonData.Keys)
        {
            str += key + " : " + jsonData[key] + "\r\n";
            if (jsonData[key].GetJsonType() == JsonType.Object)
            {
                str += getJsonDataMessage(jsonData[key]);
            }
        }

        return str;
    }


    /// <summary>
    /// Finds the skin config with this id and uses its prefabName, unless the prefabName is "-1".
    /// In that case, or when no config matches, the id itself is used. Example: skin 5 with
    /// prefabName "12" gives "player/skin/pp12", and an unknown skin 5 gives "player/skin/pp5".
    /// </summary>
    public static string getSkinPath(int skinId)
    {
        List<SkinItemConfig> result = Singleton<ConditionManager>.Instance.getSkinConfigItem();
        SkinItemConfig skinData;
        string sData = skinId.ToString();
        for (int i = 0; i < result.Count; i++)
        {
            skinData = result[i];
            if (skinData.id == skinId)
            {
                if (skinData.prefabName != "-1")
                {
                    sData = skinData.prefabName.ToString();
                }
                else
                {
                    sData = skinId.ToString();
                }
                break;
            }
        }
        string path = new StringBuilder("player/skin/pp").Append(sData).ToString();
        return path;
    }

    public static void closeLog()
    {
        bool flagSetUnityLog = false;
        TEST_TRUE = false;
        SHOW_LOG_GZ_PANEL = false;
        GzDebug.IOS_AD_LOG = false;
        GzLog.AD_LOG = false;
        GzLog.LOG_TALKING_DATA = false;
        GzLog.AD_CHECK_LOG = false;
        // flagSetUnityLog is false, so Unity logging follows TEST_TRUE alone. It is on after
        // openLog and off after closeLog.
        Debug.logger.logEnabled = flagSetUnityLog || TEST_TRUE;
        //  debug info panel
        Transform parent = GameObject.Find("UI Root").transform;
        parent.Find("gzNode").gameObject.SetActive(SHOW_LOG_GZ_PANEL);
        // Written as an error so the line still shows up after ordinary logging has been turned
        // off.
        Debug.LogError("执行了closeLog方法====");
    }

    public static void openLog()
    {
        //是否打开测试 true 打开 Debug.LogError Debuyg.Log 输出信息
        bool flagSetUnityLog = false;
        TEST_TRUE = true;
        SHOW_LOG_GZ_PANEL = true;
        GzDebug.IOS_AD_LOG = true;
        GzLog.AD_LOG = true;
        GzLog.LOG_TALKING_DATA = true;
        GzLog.AD_CHECK_LOG = true;
        Debug.logger.logEnabled = flagSetUnityLog || TEST_TRUE;
        Transform parent = GameObject.Find("UI Root").transform;
        parent.Find("gzNode").gameObject.SetActive(SHOW_LOG_GZ_PANEL);
        Debug.LogError("执行了openLog方法====");
    }

    public static bool IsShieldBug()
    {
        return SHIELD_BUG;
    }

    public static void showTips(string str)
    {
        // The tip is placed above the screen centre at an offset of GameConfigs.height / 10 * 2.
        Singleton<TipsManager>.Instance.showTipOnce(str, new Vector3(0, GameConfigs.height / 10 * 2f, 0));
    }

    public static void showTipsOfTID(string tid)
    {
        // Same as showTips, but the text is first looked up by language text id.
        Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID(tid), new Vector3(0, GameConfigs.height / 10 * 2f, 0));

    }

    /// <summary>
    /// The gz_test_* initializers below read ALL_FLAG only once, during static initialization.
    /// Changing ALL_FLAG later does not update them.
    /// </summary>
    public static bool ALL_FLAG = true;

    public static bool gz_test_loadConfig = true && ALL_FLAG;
    public static bool gz_test_protocol_Marquee = true && ALL_FLAG;
    public static bool gz_test_protocol_UpdateTips2 = true && ALL_FLAG;
    /// <summary>
    /// Uses || where the others use &amp;&amp;, so this one stays true whatever ALL_FLAG holds.
    /// </summary>
    public static bool gz_test_protocol_SyncData = true || ALL_FLAG;
    public static bool gz_test_protocol_Vidio = true && ALL_FLAG;
    public static bool RUN_LOOP_LOGIC = true;

    /***test***/
    public static bool gz_test_SHOW_SevenLogic = false;
    public static bool gz_test_marquee = false;
    public static bool gz_test_loadUpdateTips = false;
    public static bool TEST_FALSE = false;
}
