/// <summary>
/// 加入队伍的回复 (TeamManager)
/// </summary>
public class JoinTeamContent : ServerDataBaseContent
{
    public TeamInfoData data;
}
