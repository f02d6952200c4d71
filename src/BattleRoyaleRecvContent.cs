/// <summary>
/// 大逃杀匹配轮询的回复: state 0/1 匹配中 (team 为已匹配的玩家), 3 匹配成功
/// </summary>
public class BattleRoyaleRecvContent : ServerDataBaseContent
{
    public BattleRoyaleStateData data;
}
