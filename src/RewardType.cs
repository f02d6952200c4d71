/// <summary>
/// Kind of a reward; the value is the "type" number of the reward configs. The game's files spell the coin and
/// diamond both ways (the results screens Coin/Diamond, the ranked rewards COIN/DIAMOND): both name one value.
/// </summary>
public enum RewardType
{
    NONE = 0,
    Coin = 1,
    Diamond = 2,
    SKIN = 3,
    COIN = Coin,
    DIAMOND = Diamond,
}
