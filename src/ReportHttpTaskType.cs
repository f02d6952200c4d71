/// <summary>
/// 上报用的http任务类型; 与 NetConfig.HttpTaskType 同名的成员取相同的值 (上报时作为 &key= 发出)。
/// </summary>
public enum ReportHttpTaskType
{
    /// <summary>
    /// Each shared member copies the value of the NetConfig.HttpTaskType member with the same name.
    /// A cast between the two enums therefore keeps the meaning, and ReportServer.ReportHttp sends
    /// (int)type as the report key.
    /// </summary>
    HttpTaskType_REGISTER = NetConfig.HttpTaskType.HttpTaskType_REGISTER,
    HttpTaskType_CREATE_TEAM = NetConfig.HttpTaskType.HttpTaskType_CREATE_TEAM,
    HttpTaskType_JOIN_TEAM = NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM,
    HttpTaskType_TEAM_START = NetConfig.HttpTaskType.HttpTaskType_TEAM_START,
    HttpTaskType_Config = NetConfig.HttpTaskType.HttpTaskType_Config,
    HttpTaskType_CoinChange = NetConfig.HttpTaskType.HttpTaskType_CoinChange,
    HttpTaskType_OperateDiamond = NetConfig.HttpTaskType.HttpTaskType_OperateDiamond,
    HttpTaskType_BattleResult = NetConfig.HttpTaskType.HttpTaskType_BattleResult,
    HttpTaskType_Limit_OVER = NetConfig.HttpTaskType.HttpTaskType_Limit_OVER,
    HttpTaskType_GetVedioCountDown = NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown,
    HttpTaskType_FirstCharge = NetConfig.HttpTaskType.HttpTaskType_FirstCharge,
    HttpTaskType_OpenGiftBox = NetConfig.HttpTaskType.HttpTaskType_OpenGiftBox,
    HttpTaskType_ACCEPT_AWARD = NetConfig.HttpTaskType.HttpTaskType_ACCEPT_AWARD,
    HttpTaskType_UpdateTips2 = NetConfig.HttpTaskType.HttpTaskType_UpdateTips2,
    HttpTaskType_Marquee = NetConfig.HttpTaskType.HttpTaskType_Marquee,
    HttpTaskType_MESSAGE_LIST = NetConfig.HttpTaskType.HttpTaskType_MESSAGE_LIST,
    HttpTaskType_SENDINVITEMATE = NetConfig.HttpTaskType.HttpTaskType_SENDINVITEMATE,
    HttpTaskType_RECENTMATE = NetConfig.HttpTaskType.HttpTaskType_RECENTMATE,
    HttpTaskType_CREATE_5V5TEAM = NetConfig.HttpTaskType.HttpTaskType_CREATE_5V5TEAM,
    HttpTaskType_START_PAIR_5V5 = NetConfig.HttpTaskType.HttpTaskType_START_PAIR_5V5,
    HttpTaskType_PAIR_5V5 = NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5,
    HttpTaskType_CANCEL_PAIR_5V5 = NetConfig.HttpTaskType.HttpTaskType_CANCEL_PAIR_5V5,
    HttpTaskType_UPDATE_5V5TEAM = NetConfig.HttpTaskType.HttpTaskType_UPDATE_5V5TEAM,
    HttpTaskType_BattleRoyale = NetConfig.HttpTaskType.HttpTaskType_BattleRoyale,
    HttpTaskType_SyncData = NetConfig.HttpTaskType.HttpTaskType_SyncData,
    HttpTaskType_WeekCardStateRefresh = NetConfig.HttpTaskType.HttpTaskType_WeekCardStateRefresh,
    HttpTaskType_WeekCardReward = NetConfig.HttpTaskType.HttpTaskType_WeekCardReward,
    /// <summary>
    /// These values are compile-time constants taken from NetConfig, so changing a NetConfig value
    /// changes the matching member here when the code is rebuilt. A new NetConfig type that should
    /// be reported needs its own member added.
    /// </summary>
    HttpTaskType_SENDUSER_ALIVE = NetConfig.HttpTaskType.HttpTaskType_SENDUSER_ALIVE,

    // 只用于上报的类型
    HttpTaskType_PAIR = 160,
    /// <summary>
    /// The report-only members count up by one from 160 to 167. If a NetConfig value used above
    /// fell in this range, two members would share one number and the report key could not tell
    /// them apart.
    /// </summary>
    HttpTaskType_KICKOFF = 161,
    HttpTaskType_DISSOLVE = 162,
    HttpTaskType_QUIT_TEAM = 163,
    HttpTaskType_JOIN_5V5TEAM = 164,
    HttpTaskType_KICKOFF_5V5TEAM = 165,
    HttpTaskType_QUIT_5V5TEAM = 166,
    /// <summary>
    /// Highest report-only value; a new report-only member would take 168, unless that number is
    /// already used by a copied NetConfig value.
    /// </summary>
    HttpTaskType_CHECK_STATE_5V5 = 167,
}
