/// <summary>
/// 云端下发的新大乱斗推送配置: 开关 (0 关) 与推送时间 (1970 起的秒数)
/// </summary>
public class NewOneUnLimitedPushConfig
{
    public int new_one_unlimited_push_open;
    public long new_one_unlimited_push_starttime;
}
