/// <summary>
/// 首充奖励查询的上行数据
/// </summary>
public class FirstChargeRewardUpLoadData : Serialize
{
    public int userId;
}
