namespace Qualifying
{
    /// <summary>
    /// Where the client is in a ranked match: Basic before the first poll, then matching, loading,
    /// gaming and settlement.
    /// </summary>
    public enum QualifyingClientStatus
    {
        Basic,
        NONE,
        MATCHING,
        LOADING,
        GAMING,
        SETTLEMENT,
    }
}
