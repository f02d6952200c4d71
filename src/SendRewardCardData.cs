/// <summary>
/// 领取周卡奖励: type 为领取的周卡类型
/// </summary>
public class SendRewardCardData : SendUserDeviceData
{
    public int type;
}
