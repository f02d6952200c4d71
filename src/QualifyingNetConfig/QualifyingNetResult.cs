/*
 * Declares the payload classes for ranked-mode server replies and the match request data. Each
 * Base class extends ServerDataBaseContent and carries its payload in a data field, except
 * StartMatchTeamBase, which adds nothing. MembersData is shared by team creation replies and
 * polling results. CreateTeamData.members is what the entry component passes to the ready panel.
 */
using System.Collections.Generic;

namespace QualifyingNetConfig
{
public class SeasonRewardBase : ServerDataBaseContent
{
    public SeasonRewardData data;
}
public class SeasonRewardData
{
    public int coin;
    public int diamond;
    public string skin;
    public int score;//排位段位分数
    /// <summary>
    /// 段位转移奖励
    /// </summary>
    public string changeQualifyingReward;
    /// <summary>
    /// 段位结算奖励
    /// </summary>
    public string finalQualifyingReward;
    /// <summary>
    /// 边框奖励
    /// </summary>
    public string headBorderReward;
}

public class CreateTeamBase : ServerDataBaseContent
{
    public CreateTeamData data;
}
public class CreateTeamData
{
    public string teamId;
    public int state;
    public int number;
    public int leaderUserId;
    public int roomType;
    /// <summary>
    /// Passed to QualifyingReadyPanelComponent.RefreshPlayerIcon when the create-team reply
    /// arrives.
    /// </summary>
    public List<MembersData> members;
    public int score;
}
public class MembersData
{
    public int userId;
    public string nickName;
    public int skinId;
    public int status;
    public int inviteId;
    public int headId;
}
public class StartMatchTeamBase : ServerDataBaseContent
{

}
public class CancelMatchTeamBase : ServerDataBaseContent
{
    public CancelMatchTeam data;
}
public class CancelMatchTeam
{
    /// <summary>
    /// 1 有人取消 
    /// </summary>
    public int operatorType;
}
public class PollingStatusBase : ServerDataBaseContent
{
    public QualifyingPollingStatusData data;
}
public class QualifyingPollingStatusData
{
    /// <summary>
    /// 等待队列超时时间 单位：秒
    /// </summary>
    public int waitDiffTime;
    public int operatorType;
    public int status;
    /// <summary>
    /// 确定比赛人数
    /// </summary>
    public int playerCount;
    /// <summary>
    /// websocket 服务器地址
    /// </summary>
    public string websocketUrl;
    /// <summary>
    /// 网络检测服务器地址
    /// </summary>
    public string networkCheckUrl;
    /// <summary>
    /// 每帧毫秒数
    /// </summary>
    public string framePerMilliseconds;
    /// <summary>
    /// Each entry carries a team id, its room and map ids, and its members.
    /// </summary>
    public List<QualifyingPollingStatus> dataList;
}
public class QualifyingPollingStatus
{
    public int leaderUserId;
    public int number;
    public int roomId;
    /// <summary>
    /// 房间类型
    /// </summary>
    public int roomType;
    /// <summary>
    /// 地图ID
    /// </summary>
    public int roomMapId;
    public int status;
    public string teamId;
    /// <summary>
    /// Uses the same member shape as CreateTeamData.members.
    /// </summary>
    public List<MembersData> teamMembers;
}
public class QualifyingSettlementBase : ServerDataBaseContent
{
    public QualifyingSettlement data;
}

public class QualifyingSettlement
{
    public int coin;
    public int score;
}

/// <summary>
/// 匹配时需要数据
/// </summary>
public class QualifyingMatchInfo
{
    public int userId;
    public int roomType;
    public int pairType;
    public int skinId;
    public string teamId;
}
}
