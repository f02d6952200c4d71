/// <summary>
/// 钻石操作返回的数据：操作后的余额。op_code 0 成功，-1 钻石不足。
/// </summary>
public class OperateBackData
{
    public int operateType;
    public int op_code;
    public string pid;      //商品id
    public int diamond;     //操作后的钻石数
    public int coin;        //操作后的金币数
    public long utc;        //服务器时间（毫秒）
}
