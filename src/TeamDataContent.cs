/// <summary>
/// 刷新队伍的回复 (TeamManager)
/// </summary>
public class TeamDataContent : ServerDataBaseContent
{
    public TeamInfoData data;
}
