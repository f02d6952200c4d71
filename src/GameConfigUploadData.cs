/// <summary>
/// 拉取游戏配置的上行数据
/// </summary>
public class GameConfigUploadData : Serialize
{
    public int userId;
    //本地配置版本号
    public int version;
    //是否国内渠道 1 是 0 否
    public int isDomestic;
}
