/// <summary>
/// 钻石商店一个商品（CSV/diamond_config 的一行）。
/// </summary>
public class DiamondItemData
{
    public string id;           //商品id
    public int count;           //钻石数
    /// <summary>
    /// Price stays as the text in the row; it is not parsed as a number.
    /// </summary>
    public string price;        //价格
    public int picId;           //图标 gem{picId}
    public int tag;             //角标 0 无 1 2
    public int type;            //周卡类型
    public int isShow;          //双倍充值显示 1 2
    public string zhekou;       //折扣
    public int cardType;        //1 钻石卡 2 活动卡
    public int weekCardcount;   //周卡每日领取数
}
