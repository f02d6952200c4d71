/// <summary>
/// 成就变量的积分：refData.varItem.itemId 为道具id。
/// </summary>
public class AchievementVarMap
{
    public int score;
    public AchievementVarRef refData;
}

/// <summary>
/// Same shape as AchievementRewardRef, but its item field is named varItem.
/// </summary>
public class AchievementVarRef
{
    public AchievementItemRef varItem;
}
