/// <summary>
/// 加入5v5队伍的回复 (Team5v5Manager)
/// </summary>
public class JoinTeam5v5Content : ServerDataBaseContent
{
    public Team5v5InfoData data;
}
