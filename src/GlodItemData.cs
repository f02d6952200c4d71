/// <summary>
/// 金币商店一个商品（CSV/gold_config 的一行），用钻石购买。
/// </summary>
public class GlodItemData
{
    public string id;
    public int count;           //金币数
    public int consumeDiamond;  //消耗钻石
    /// <summary>
    /// The icon sprite name is "coin" plus picId; for example, picId 3 gives coin3.
    /// </summary>
    public int picId;           //图标 coin{picId}
    public int tag;             //角标 0 无 1 2
    public string zhekou;       //折扣
}
