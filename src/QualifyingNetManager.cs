/*
 * Sends the ranked-match requests to the server and routes each reply back to whoever listens.
 * Each C2S_ method builds a JsonObject, usually turns the loading indicator on, and passes the
 * matching S2C_ method to NetManager.call as the reply callback. Most S2C_ methods turn the
 * indicator off, parse the JSON into the reply type, record the reply key through
 * ProtocolDataManage and invoke their handler property only when IsDataSuccess accepts the code.
 * Each handler property holds one delegate, so assigning it replaces the previous listener.
 */
using LitJson;
using Qualifying;
using UnityEngine;

/// <summary>
/// 排位赛-网络管理类
/// </summary>
public class QualifyingNetManager
{
    /// <summary>
    /// Created on first access to Instance and kept from then on; the private constructor leaves
    /// Instance as the only way to obtain it.
    /// </summary>
    private static QualifyingNetManager _instance;

    private QualifyingNetManager() { }

    public static QualifyingNetManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QualifyingNetManager();
            }
            return _instance;
        }
    }


    
    #region 功能方法
    /// <summary>
    /// 数据是否成功
    /// </summary>
    public bool IsDataSuccess(ServerDataBaseContent netData)
    {
        // The server's code 0 means success; any other code is logged with the reply key and
        // message, and false tells the caller to drop the reply.
        if (0 == netData.code)
        {
            return true;
        }

        Debug.LogFormat("key = {0} code = {1} message = {2}",netData.key,netData.code,netData.message);
        return false;
    }

    /// <summary>
    /// 调试日志
    /// </summary>
    public void DebugLog(string tag, string str)
    {
    }
    #endregion


    #region 排位赛结束
    public delegate void S2C_SeasonRewardHandle(QualifyingNetConfig.SeasonRewardBase data);
    public S2C_SeasonRewardHandle SeasonRewardHandle { get; set; }
    /// <summary>
    /// Asks for the season reward; only the user id is sent, no team.
    /// </summary>
    public void C2S_SeasonReward()
    {
        UIManager.showLoading(true, true);
        JsonObject jo = new JsonObject();
        jo.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        
        // The reply arrives later through S2C_SeasonReward, passed here as the callback.
        string resultMessage = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_SeasonReward, jo, string.Empty, S2C_SeasonReward);
        DebugLog("C2S_SeasonReward", resultMessage);
    }

    public void S2C_SeasonReward(NetData netData)
    {
        UIManager.showLoading(false, true);

        DebugLog("S2C_SeasonReward", netData._data);

        // Unlike the other replies, this one is neither checked with IsDataSuccess nor recorded
        // with ProtocolDataManage, so the handler receives the parsed data whatever its code.
        QualifyingNetConfig.SeasonRewardBase data = JsonMapper.ToObject<QualifyingNetConfig.SeasonRewardBase>(netData._data);
        if (SeasonRewardHandle != null)
        {
            SeasonRewardHandle(data);
        }
    }

    #endregion


    #region 创建排位对战
    public delegate void S2C_CreateTeamHandle(QualifyingNetConfig.CreateTeamBase data);
    public S2C_CreateTeamHandle CreateTeamHandle { get; set; }
    public void C2S_CreateTeam()
    {
        UIManager.showLoading(true, true);
        JsonObject jo = new JsonObject();
        jo.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        jo.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
        // Sends the current skin and selected border along with the user id.
        jo.encode("headId", Singleton<UserDataManager>.Instance.GetCurSelectBorder());

        string resultMessage = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_CreateTeam, jo, string.Empty, S2C_CreateTeam);
        DebugLog("C2S_CreateTeam", resultMessage);
    }

    public void S2C_CreateTeam(NetData netData)
    {
        UIManager.showLoading(false, true);

        DebugLog("S2C_CreateTeam", netData._data);

        QualifyingNetConfig.CreateTeamBase data = JsonMapper.ToObject<QualifyingNetConfig.CreateTeamBase>(netData._data);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_CreateTeam, netData._key);
        if (IsDataSuccess(data))
        {
            // The team id stored here is what the start, cancel and polling requests send, so
            // those need a successful create first; the returned score replaces the user's ranked
            // score.
            Singleton<QualifyingDataManager>.Instance.TeamId = data.data.teamId;
            Singleton<UserDataManager>.Instance.QualifyingScore = data.data.score;

            EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshQualifyingOpenTime, null);

            // State 0 hands the team to the listener; any other state skips the listener and
            // starts polling the server for status instead.
            if (0 == data.data.state)
            {
                if (CreateTeamHandle != null)
                {
                    CreateTeamHandle(data);
                }
            }
            else
            {

                Singleton<QualifyingPollingStatusProxy>.Instance.StartPolling();
            }
        }
        else if (-205 == data.code)
        {
            UIManager.CreateUI(UIType.UI_QualifyingSeasonSettlement);
        }
    }
    #endregion


    #region 开始匹配对战
    public delegate void S2C_StartMatchTeamHandle(QualifyingNetConfig.StartMatchTeamBase data);
    public S2C_StartMatchTeamHandle StartMatchTeamHandle { get; set; }
    public void C2S_StartMatchTeam()
    {
        UIManager.showLoading(true, true);
        JsonObject jo = new JsonObject();
        jo.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        jo.encode("teamId", Singleton<QualifyingDataManager>.Instance.TeamId);

        string resultMessage = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_StartMatchTeam, jo, string.Empty, S2C_StartMatchTeam);
        DebugLog("C2S_StartMatchTeam", resultMessage);
    }

    public void S2C_StartMatchTeam(NetData netData)
    {
        UIManager.showLoading(false, true);

        DebugLog("S2C_StartMatchTeam", netData._data);

        QualifyingNetConfig.StartMatchTeamBase data = JsonMapper.ToObject<QualifyingNetConfig.StartMatchTeamBase>(netData._data);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_StartMatchTeam, netData._key);

        // On a failure code the listener is not called, and the loading indicator has already been
        // turned off.
        if (IsDataSuccess(data))
        {
            if (StartMatchTeamHandle != null)
            {
                StartMatchTeamHandle(data);
            }
        }
    }
    #endregion


    #region 取消匹配对战
    public delegate void S2C_CancelMatchTeamHandle(QualifyingNetConfig.CancelMatchTeamBase data);
    public S2C_CancelMatchTeamHandle CancelMatchTeamHandle { get; set; }
    public void C2S_CancelMatchTeam(QualifyingNetConfig.QualifyingOperatorType operatorType)
    {
        UIManager.showLoading(true, true);
        JsonObject jo = new JsonObject();
        jo.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        jo.encode("teamId", Singleton<QualifyingDataManager>.Instance.TeamId);
        // The enum is sent as its integer value.
        jo.encode("operatorType", (int)operatorType);

        string resultMessage = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_CancelMatchTeam, jo, string.Empty, S2C_CancelMatchTeam);
        DebugLog("C2S_CancelMatchTeam", resultMessage);
    }

    public void S2C_CancelMatchTeam(NetData netData)
    {
        UIManager.showLoading(false, true);

        DebugLog("S2C_CancelMatchTeam", netData._data);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_CancelMatchTeam, netData._key);
        QualifyingNetConfig.CancelMatchTeamBase data = JsonMapper.ToObject<QualifyingNetConfig.CancelMatchTeamBase>(netData._data);

        if (IsDataSuccess(data))
        {
            if (CancelMatchTeamHandle != null)
            {
                CancelMatchTeamHandle(data);
            }
        }
    }
    #endregion


    #region 排位轮询
    public delegate void S2C_PollingStatusHandle(string json);
    public S2C_PollingStatusHandle PollingStatusHandle { get; set; }
    /// <summary>
    /// Unlike most requests, polling neither shows nor hides the loading indicator.
    /// </summary>
    public void C2S_PollingStatus()
    {
        JsonObject jo = new JsonObject();
        jo.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        jo.encode("teamId", Singleton<QualifyingDataManager>.Instance.TeamId);
        jo.encode("roomType", 10);
        jo.encode("pairType", 10);
        jo.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());

        // The exact request JSON is handed to QualifyingDataManager before it is sent.
        Singleton<QualifyingDataManager>.Instance.SaveData(jo.getJsonString());

        // Start mark keyed by the task type name; S2C_PollingStatus logs the elapsed time against
        // the same key.
        GzTimeManage.Instance.addStartTime(NetConfig.HttpTaskType.HttpTaskType_Qualifying_PollingStatus.ToString());
        string resultMessage = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_PollingStatus, jo, string.Empty, S2C_PollingStatus);
        DebugLog("C2S_PollingStatus", resultMessage);
    }

    public void S2C_PollingStatus(NetData netData)
    {
        DebugLog("S2C_PollingStatus", netData._data);
        GzTimeManage.Instance.LogDiffTimeStr("接收排位赛时间", NetConfig.HttpTaskType.HttpTaskType_Qualifying_PollingStatus.ToString(), true);

        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_PollingStatus, netData._key);
        // The listener receives the raw reply JSON and parses it itself; no success check is done
        // here.
        if (PollingStatusHandle != null)
        {
            PollingStatusHandle(netData._data);
        }
        // Set after the listener has run, so the flag is still false while the listener handles
        // the reply.
        Singleton<QualifyingDataManager>.Instance.IsReceiveNet = true;
    }
    #endregion


    #region 排位战斗结果
    public delegate void S2C_SettlementHandle(QualifyingNetConfig.QualifyingSettlementBase data);
    public S2C_SettlementHandle SettlementHandle { get; set; }
    public void C2S_Settlement()
    {

        JsonObject jo = new JsonObject();
        jo.encode("userId", Singleton<UserDataManager>.Instance.UserId);


        // Win only when the team's kills strictly exceed the enemy's: 12 to 11 sends 1, a 12 to 12
        // tie sends 0.
        int isWin = (Singleton<TempNetData>.Instance.myAllKills > Singleton<TempNetData>.Instance.enemyAllKills)?1:0;
        int skinId = Singleton<BattleOverData>.Instance.GetCurGameUseSkinId();
        Debug.LogError("isWin==========" + isWin + "skinId========" + skinId);
        jo.encode("isWin", isWin);
        jo.encode("skinId", skinId);

        string resultMessage = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_Settlement, jo, string.Empty, S2C_Settlement);
        DebugLog("C2S_Settlement", resultMessage);
    }

    public void S2C_Settlement(NetData netData)
    {
        DebugLog("S2C_Settlement", netData._data);
        Debugger.LogError("当前转圈已经结束了===============");
        // The reply key is recorded before parsing, and the handler runs only for a success code.
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_Settlement, netData._key);
        QualifyingNetConfig.QualifyingSettlementBase data = JsonMapper.ToObject<QualifyingNetConfig.QualifyingSettlementBase>(netData._data);
        if (IsDataSuccess(data))
        {
            if (SettlementHandle != null)
            {
                SettlementHandle(data);
            }
        }
    }
    #endregion
}
