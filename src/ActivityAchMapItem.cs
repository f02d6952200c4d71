/// <summary>
/// 活动同步返回的一条成就数据：clazz 为类名（achievementVarient / SuperManAchievementVar），
/// xmlData 为 DoubleActivityAchievementContent 的 json。
/// </summary>
public class ActivityAchMapItem
{
    public string clazz;
    public string xmlData;
}
