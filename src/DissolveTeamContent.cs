/// <summary>
/// 解散队伍的回复 (TeamManager)
/// </summary>
public class DissolveTeamContent : ServerDataBaseContent
{
    public TeamInfoData data;
}
