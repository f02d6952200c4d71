/// <summary>
/// 创建队伍的回复 (TeamManager)
/// </summary>
public class CreateTeamContent : ServerDataBaseContent
{
    public TeamInfoData data;
}
