/// <summary>
/// 5v5 踢人的回复: data 为 true 表示成功 (Team5v5Manager)
/// </summary>
public class KickOff5v5DataContent : ServerDataBaseContent
{
    public bool data;
}
