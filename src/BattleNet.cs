using LitJson;

/// <summary>
/// 战斗上行: sends the local hero's position over the battle socket, with the skill just learned
/// when there is one (GzNetLogic decides which ticks send).
/// </summary>
public class BattleNet : Singleton<BattleNet>
{
    private int m_roomId;

    public void setRoomId(int roomId)
    {
        m_roomId = roomId;
    }

    /// <summary>
    /// 上传移动: {"type":"move","roomId","entityId","x","y"[,"learnSkillId","learnSkillType"]}; the
    /// world z is the server's y.
    /// </summary>
    public void requestUpMove(long entityId, float x, float z)
    {
        GzNetLogic netLogic = GzNetLogic.Instance();
        if (!netLogic.LogicUpdate())
        {
            return;
        }
        JsonData msg = new JsonData();
        msg["type"] = "move";
        msg["roomId"] = m_roomId;
        msg["entityId"] = entityId;
        msg["x"] = (double)x;
        msg["y"] = (double)z;
        if (netLogic.updateOfSkill)
        {
            msg["learnSkillId"] = Singleton<TempNetData>.Instance.learnSkillId;
            msg["learnSkillType"] = Singleton<TempNetData>.Instance.learnSkillType;
        }
        netLogic.clear();
        Singleton<NetManager>.Instance.postWsTask(msg.ToJson(), false);
    }
}
