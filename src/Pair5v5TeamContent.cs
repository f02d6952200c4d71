/// <summary>
/// 5v5匹配的回复 (Team5v5Manager)
/// </summary>
public class Pair5v5TeamContent : ServerDataBaseContent
{
    public Team5v5InfoData data;
}
