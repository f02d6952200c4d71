/// <summary>
/// Which button started an online entry that waits for the account sync, so the sync callback can
/// finish that entry.
/// </summary>
public enum IntoNetEntranceType
{
    None,
    TimeLimited,
    Team5v5,
    TeamBattle,
    BattleRoyale,
    ChooseHero,
    Notice,
    Gold,
    diamond,
    publicPorted,
}
