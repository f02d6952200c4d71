/// <summary>
/// 大逃杀匹配中的一个玩家
/// </summary>
public class BattleRoyaleMemberData
{
    public int userId;
    public string nickName;
    public int skinId;
    //头像框
    public int headId;
    //在列表中的位置 (客户端)
    public int index;
}
