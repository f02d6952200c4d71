/// <summary>
/// 刷新5v5队伍的回复 (Team5v5Manager)
/// </summary>
public class Team5v5DataContent : ServerDataBaseContent
{
    public Team5v5InfoData data;
}
