/// <summary>
/// 创建5v5队伍的回复 (Team5v5Manager)
/// </summary>
public class Create5v5TeamContent : ServerDataBaseContent
{
    public Team5v5InfoData data;
}
