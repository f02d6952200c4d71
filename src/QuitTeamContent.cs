/// <summary>
/// 退出队伍的回复: data 为 true 表示已退出 (TeamManager, Team5v5Manager)
/// </summary>
public class QuitTeamContent : ServerDataBaseContent
{
    public bool data;
}
