/// <summary>
/// 活动成就任务配置（BufferManager.achieveInfo）。
/// </summary>
public class DoubleEggAchieveConfig
{
    /// <summary>
    /// Starts empty rather than null, so an unfilled config loops zero times.
    /// </summary>
    public DoubleEggAchieveConfigItem[] doubleEggAchievement = new DoubleEggAchieveConfigItem[0];
}
