/// <summary>
/// 一个成就的任务配置。
/// </summary>
public class DoubleEggAchieveConfigItem
{
    public int achievementId;
    /// <summary>
    /// Empty by default, so an achievement without tasks iterates nothing.
    /// </summary>
    public DoubleEggAchieveDownLoadItem[] taskList = new DoubleEggAchieveDownLoadItem[0];
}
