/// <summary>
/// 解锁皮肤时附在金币/钻石操作里的业务数据 (business)
/// </summary>
public class UnlockSkinData : Serialize
{
    public int skinId;
}
