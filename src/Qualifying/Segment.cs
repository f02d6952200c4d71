namespace Qualifying
{
    /// <summary>
    /// Ranked tier; the value indexes QualifyingConfig's tables (value - 1) and the icon name.
    /// </summary>
    public enum Segment
    {
        NONE = 0,
        BRONZE = 1,
        SILVER = 2,
        GOLD = 3,
        PLATINUM = 4,
        DIAMOND = 5,
        GRANDMASTER = 6,
        LEGEND = 7,
    }
}
