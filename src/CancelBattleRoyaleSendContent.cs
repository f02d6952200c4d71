/// <summary>
/// 取消大逃杀匹配
/// </summary>
public class CancelBattleRoyaleSendContent : Serialize
{
    public int userId;

    /// <summary>
    /// Takes userId from the local player, so a new instance needs no setup.
    /// </summary>
    public CancelBattleRoyaleSendContent()
    {
        userId = Singleton<UserDataManager>.Instance.UserId;
    }
}
