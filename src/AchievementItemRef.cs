/// <summary>
/// 成就数据引用的道具。
/// </summary>
public class AchievementItemRef
{
    public int itemId;
}
