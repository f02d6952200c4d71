/// <summary>
/// Kind of a reward; the value is the "type" number of the reward configs.
/// </summary>
public enum RewardType
{
    NONE = 0,
    COIN = 1,
    DIAMOND = 2,
    SKIN = 3,
}
