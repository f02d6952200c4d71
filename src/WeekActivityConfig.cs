/// <summary>
/// 一期周末活动的成就任务配置（BufferManager.weekActivityList 的一项）。
/// </summary>
public class WeekActivityConfig
{
    public DoubleEggAchieveConfigItem[] weeklyAchievement = new DoubleEggAchieveConfigItem[0];
}
