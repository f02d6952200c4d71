/// <summary>
/// 游戏配置的回复 (本地也按同样格式保存一份)
/// </summary>
public class GameConfigRecvContent : ServerDataBaseContent
{
    public GameConfigData data;
}
