/// <summary>
/// 踢人的回复 (TeamManager)
/// </summary>
public class KickOffDataContent : ServerDataBaseContent
{
    public TeamInfoData data;
}
