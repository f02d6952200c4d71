/// <summary>
/// 大逃杀匹配请求: the matching room lists each waiting player with these fields, so they are
/// taken from the local player when the request is built.
/// </summary>
public class BattleRoyaleSendContent : Serialize
{
    public int userId;
    public string nickName;
    public int skinId;
    //头像框
    public int headId;

    public BattleRoyaleSendContent()
    {
        userId = Singleton<UserDataManager>.Instance.UserId;
        nickName = Singleton<UserDataManager>.Instance.NickName;
        skinId = Singleton<UserDataManager>.Instance.SkinId;
        headId = Singleton<UserDataManager>.Instance.GetCurSelectBorder();
    }
}
