/*
 * Holds the state code of one matchmaking poll and the players matched so far.
 */
using System.Collections.Generic;

/// <summary>
/// 大逃杀匹配状态
/// </summary>
public class BattleRoyaleStateData
{
    public int state;
    public List<BattleRoyaleMemberData> team;
}
