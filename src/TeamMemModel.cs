using UnityEngine;

/// <summary>
/// 队伍成员数据：服务器返回的成员表由 LitJson 按字段名填入；队伍管理器固定 5 个槽位，
/// userId 小于等于 0 表示空槽位。
/// </summary>
public class TeamMemModel
{
    public int userId;      //玩家id
    public int eid;         //实体id
    public int leader;      //1 队长 0 队员
    public string nick;     //昵称
    public int skinId;      //皮肤id
    public int headId;      //头像框id
    public int index;       //槽位索引（客户端）

    public bool isCaptain()
    {
        // Only exactly 1 counts as captain. Any other value means a member.
        return leader == 1;
    }

    /// <summary>
    /// 清空槽位，槽位索引保留。
    /// </summary>
    public void reset()
    {
        // userId 0 marks the slot empty. index is not touched, so the slot keeps its place among
        // the five.
        userId = 0;
        eid = 0;
        leader = 0;
        nick = string.Empty;
        skinId = 0;
        headId = 0;
    }
}
