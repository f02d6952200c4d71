/// <summary>
/// 组队(3人)回复里的队伍信息
/// </summary>
public class TeamInfoData
{
    //队伍状态 (TeamManager.TEAM_STATE)
    public int state;
    public int leaderUserId;
    //队伍类型 普通，赌注
    public int roomType;
    //队伍人数
    public int number;
    //队伍ID
    public string groupId;
    //队伍创建时间
    public long createTime;
    public TeamMemberMap m_mapMembers;
}
