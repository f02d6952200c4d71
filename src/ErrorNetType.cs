/// <summary>
/// 组队请求失败时上报的错误号 ("http_" + (int)type)
/// </summary>
public enum ErrorNetType
{
    /// <summary>
    /// The numbers are fixed explicitly: 130-135 cover team requests and 136-139 cover 5v5
    /// requests.
    /// </summary>
    eError_create_Team_Fail = 130,
    eError_kickoff_fail = 131,
    eError_dissolve_fail = 132,
    eError_start_battle_fail = 133,
    eError_join_team_fail = 134,
    eError_quit_team_fail = 135,
    eError_5v5_create_Team_Fail = 136,
    eError_5v5_join_team_fail = 137,
    eError_5v5_dissolve_fail = 138,
    eError_5v5_quit_team_fail = 139,
}
