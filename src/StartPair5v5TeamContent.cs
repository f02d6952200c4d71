/// <summary>
/// 开始5v5匹配的回复: data 为 true 表示已开始 (Team5v5Manager)
/// </summary>
public class StartPair5v5TeamContent : ServerDataBaseContent
{
    public bool data;
}
