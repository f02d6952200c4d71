using System.Collections.Generic;

/// <summary>
/// 5v5 匹配结果里的一支队伍
/// </summary>
public class Pair5v5TeamItemData
{
    public string teamId;
    public List<TeamMemModel> teamMembers;
}
