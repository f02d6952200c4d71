/*
 * Holds the static network settings: task-loop types and names, server addresses, protocol fields
 * and the task numbers sent as keys. Every address derives from GameServer, which is read once
 * from the GAME_SERVER environment variable during static initialization. A change to that
 * variable after NetConfig is first used is therefore not seen.
 */
using System;

/// <summary>
/// 网络配置: task loop 名称、服务器地址、协议号。
/// The server addresses all come from one setting, the GAME_SERVER environment variable
/// (default "http://127.0.0.1:8080"); the socket URL is the same address with ws:// and is
/// replaced by the websocketUrl of the pairing reply.
/// </summary>
public class NetConfig
{
    //http请求的任务类型, 作为 &key= 发给服务器
    public enum HttpTaskType
    {
        /// <summary>
        /// The number itself is what the server receives, so renumbering a member changes the
        /// request; declaration order carries no meaning.
        /// </summary>
        HttpTaskType_REGISTER = 10,
        HttpTaskType_CREATE_TEAM = 102,
        HttpTaskType_JOIN_TEAM = 103,
        HttpTaskType_TEAM_START = 104,
        HttpTaskType_Config = 63,
        HttpTaskType_CoinChange = 106,
        HttpTaskType_OperateDiamond = 107,
        HttpTaskType_BattleResult = 108,
        HttpTaskType_Limit_OVER = 109,
        HttpTaskType_GetVedioCountDown = 110,
        HttpTaskType_FirstCharge = 111,
        HttpTaskType_OpenGiftBox = 112,
        HttpTaskType_ACCEPT_AWARD = 113,
        HttpTaskType_UpdateTips2 = 114,
        HttpTaskType_Marquee = 115,
        HttpTaskType_MESSAGE_LIST = 116,
        HttpTaskType_SENDINVITEMATE = 117,
        HttpTaskType_RECENTMATE = 118,
        HttpTaskType_CREATE_5V5TEAM = 119,
        HttpTaskType_START_PAIR_5V5 = 120,
        HttpTaskType_PAIR_5V5 = 121,
        HttpTaskType_CANCEL_PAIR_5V5 = 122,
        HttpTaskType_UPDATE_5V5TEAM = 123,
        HttpTaskType_DISSOLVE_5V5TEAM = 124,
        HttpTaskType_BattleRoyale = 125,
        HttpTaskType_SyncData = 40,
        HttpTaskType_CancelBattleRoyale = 127,
        HttpTaskType_BattleRoyaleGiftInfo = 128,
        HttpTaskType_WeekCardStateRefresh = 129,
        HttpTaskType_WeekCardReward = 130,
        HttpTaskType_New_Player_Card = 131,
        HttpTaskType_Get_Activity_data = 132,
        HttpTaskType_UseActivityEgg = 133,
        HttpTaskType_UseActivityPetEgg = 134,
        HttpTaskType_Get_Nian_Shou_Data = 135,
        HttpTaskType_Get_Nian_Shou_Reward = 136,
        HttpTaskType_NewNotice = 137,
        HttpTaskType_Get_Email_Data = 138,
        HttpTaskType_Get_New_Email = 139,
        HttpTaskType_Exchange_Prop = 140,
        HttpTaskType_Achievement_Prop = 141,
        HttpTaskType_Buy_Shop = 142,
        HttpTaskType_Synthesis_Skin = 143,
        HttpTaskType_ChristmasActivityData = 11,
        HttpTaskType_Test_Buy = 145,
        HttpTaskType_Qualifying_CreateTeam = 146,
        HttpTaskType_Qualifying_StartMatchTeam = 147,
        HttpTaskType_Qualifying_CancelMatchTeam = 148,
        HttpTaskType_Qualifying_PollingStatus = 149,
        HttpTaskType_Qualifying_Settlement = 150,
        HttpTaskType_Qualifying_SeasonReward = 151,
        HttpTaskType_test_216 = 216,
        // 心跳: 失败时不弹网络提示 (NetManager.TaskType_NoTip)
        HttpTaskType_SENDUSER_ALIVE = 64,

        // 消息服务器 (messageServerHttpUrl)
        OT_HttpUpMsg = 21,
        OT_HttpAck = 22,
        OT_HttpSyn = 23,
        OT_HttpQueryPlayerPropRST = 24,
    }

    // task loop 的类型, 与 U2NetSDKBridge 认可的类型字符串一致
    public static string HttpTastType = U2NetSDKBridge.ActiveHttpTaskLoop;
    /// <summary>
    /// Copied from U2NetSDKBridge once, when NetConfig is first initialized.
    /// </summary>
    public static string SocketTastType = U2NetSDKBridge.BridgeWsTaskLoop;

    // task loop 的名称
    public static string HttpName = "arrow_http";
    public static string HttpName_2 = "arrow_http_2";
    public static string SocketName = "arrow_ws";

    // 服务器地址 (GAME_SERVER)
    private static readonly string GameServer = ReadGameServer();
    public static string HttpUrl = GameServer;
    /// <summary>
    /// This starts equal to HttpUrl and ReportUrl, but they are separate mutable fields, so
    /// reassigning one leaves the others unchanged.
    /// </summary>
    public static string messageServerHttpUrl = GameServer;
    public static string ReportUrl = GameServer;
    // 配桌回复的 websocketUrl 会覆盖它
    public static string SocketUrl = "ws" + GameServer.Substring(GameServer.IndexOf(':'));

    // 协议
    public static int httpProtocolVer = 1;
    public static string checkout = "arrow";
    public static int releaseVer = 1;
    // 0->360 ; 1-> pp 助手; 2-> 其他
    public static string platform = "2";

    // 拼在 url 里的任务类型
    public static string RegisterKey = ((int)HttpTaskType.HttpTaskType_REGISTER).ToString();
    /// <summary>
    /// Same format as RegisterKey: the enum value's decimal text.
    /// </summary>
    public static string PairKey = ((int)ReportHttpTaskType.HttpTaskType_PAIR).ToString();
    public static string CheckTimeKey = "152";

    private static string ReadGameServer()
    {
        // An unset or empty variable falls back to the local default.
        string server = Environment.GetEnvironmentVariable("GAME_SERVER");
        if (string.IsNullOrEmpty(server))
            server = "http://127.0.0.1:8080";
        return server.TrimEnd('/');
    }
}
