/// <summary>
/// 成就奖励的积分：data.Item.itemId 为道具id。
/// </summary>
public class AchievementRewardMap
{
    public int score;
    public AchievementRewardRef data;
}

/// <summary>
/// Same shape as AchievementVarRef, but its item field is named Item.
/// </summary>
public class AchievementRewardRef
{
    public AchievementItemRef Item;
}
