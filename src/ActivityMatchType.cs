/// <summary>
/// 活动对应的玩法（activityGame 的取值）。
/// </summary>
public enum ActivityMatchType
{
    LimtedRewardActivity = 3,   //限时奖励
    _5V5Acitivity = 5,          //5v5
    BattleRoyaleActivity = 9,   //大逃杀
}
