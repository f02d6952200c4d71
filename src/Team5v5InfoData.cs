/*
 * Plain data filled from the 5v5 team reply. m_mapMembers holds the members under string user-id
 * keys and converts implicitly to an int-keyed dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// 5v5 组队回复里的队伍信息
/// </summary>
public class Team5v5InfoData
{
    //队伍状态 (TEAM_STATE)
    public int state;
    public int leaderUserId;
    public int roomType;
    //队伍人数
    public int number;
    public string teamId;
    public long createTime;
    public TeamMemberMap m_mapMembers;
    //匹配倒计时
    public long countDownTime;
    public int wariDiffTime;
    public long tid;
    public long ttid;
    //匹配到的队伍
    public List<Pair5v5TeamItemData> m_teamList;
}
