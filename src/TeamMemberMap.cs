using System.Collections.Generic;

/// <summary>
/// 队伍成员表: JSON 对象 {"userId": 成员}. LitJson fills dictionaries by string key, so the map is
/// read with string keys and handed to the team managers as a Dictionary keyed by user id.
/// </summary>
public class TeamMemberMap : Dictionary<string, TeamMemModel>
{
    public static implicit operator Dictionary<int, TeamMemModel>(TeamMemberMap map)
    {
        Dictionary<int, TeamMemModel> dic = new Dictionary<int, TeamMemModel>();
        if (map == null)
            return dic;
        foreach (KeyValuePair<string, TeamMemModel> kv in map)
            dic[int.Parse(kv.Key)] = kv.Value;
        return dic;
    }
}
