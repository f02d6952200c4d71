/*
 * Manages the player's team (group) through HTTP calls made with NetManager: creating, joining,
 * kicking, dissolving, quitting, polling and starting a team battle. Each request method builds a
 * JsonObject with the user id, skin id and usually the group id, and passes a response handler to
 * NetManager.call. Each handler reports the request timing, parses the reply, and updates the team
 * fields and the fixed five-slot member list through insertCaptainInHead and updateList. Calling
 * update() repeatedly drives polling while the team is matching or full. Callers read DataChanged,
 * Team_State and Repeat as read-once values, because reading them clears or changes the stored
 * value.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class TeamManager : Singleton<TeamManager>
{
    /// <summary>
    /// 枚举
    /// </summary>
    public enum ERROR_CODE
    {
        ERROR_CODE_None,            //无错误
        ERROR_CODE_TeamID_error,    //队伍ID错误
        ERROR_CODE_Team_full,       //队伍满员
        ERROR_CODE_Net_Error,       //网络错误
        ERROR_CODE_USER_ERROR,          //不合法玩家
    }

    //加入队伍回调函数
    public delegate void EventHandler(bool bSuccess, ERROR_CODE code);//加入队伍回调

    //队伍状态码
    public enum TEAM_STATE
    {
        /// <summary>
        /// Reply "state" integers are cast straight to this enum in the response handlers, so the
        /// values 0 to 5 must line up with the server's numbering. None and Error are assigned
        /// locally by reset and by the failure branches of responseCreateTeam.
        /// </summary>
        TEAM_STATE_None = -2,       //刚创建完毕队伍
        TEAM_STATE_Error = -1,      //错误
        TEAM_STATE_Concentrate = 0, //匹配中
        TEAM_STATE_Enough = 1,      //满员
        TEAM_STATE_HasBegin = 2,    //开始
        TEAM_STATE_End = 3,         //结束队伍
        TEAM_STATE_Dissolve = 4,    //解散回调
        TEAM_STATE_Be_KickOff = 5,  //被踢出队伍
    }

    /// <summary>
    /// Read-once flag: the getter returns the stored value and clears it. responseTeamBattle
    /// therefore copies it into a local exactly once and uses that copy afterwards.
    /// </summary>
    private bool Repeat
    {
        get
        {
            bool bTmp = m_bRepeat;
            m_bRepeat = false;
            return bTmp;
        }

        set
        {
            m_bRepeat = value;
        }
    }
    //私有变量
    protected string            m_strTeamId  = string.Empty; //队伍ID
	protected int               m_nCaptainId;               //队伍队长ID
    protected int               m_nRoomType;                //队伍类型 普通，赌注
    protected int               m_nMemNum;                  //队伍人数
    protected long              m_nCreateTime;              //队伍创建时间
    protected TEAM_STATE        m_emTeamState = TEAM_STATE.TEAM_STATE_None;            //队伍状态
	/// <summary>
	/// Seconds since the last poll. update() adds Time.deltaTime to it and sets it back to 0 when a
	/// poll is sent.
	/// </summary>
	protected float             m_fPassingTime;             //用于，控制同步队伍信息的时间
    protected bool              m_bIsCaptain;               //是否是队长
    /// <summary>
    /// One-shot callback for createTeam and joinTeam. Each response branch that calls it sets it to
    /// null straight after. The -999 branches return without calling or clearing it.
    /// </summary>
    protected EventHandler      m_handler;                  //创建队伍，加入队伍的回调函数
    /// <summary>
    /// Set by updateList when a slot is emptied or filled. Cleared by reading DataChanged and by
    /// reset.
    /// </summary>
    protected bool              m_bDataChanged;             //队伍信息是否更新
    protected bool              m_bIsBeKickOffed = false;   //是否被队长踢出
    protected bool              m_bRepeat = false;             //重新开战

    /// <summary>
    /// Always holds the five slots built in the constructor. Slots are emptied with model.reset
    /// rather than removed, and a slot whose userId is greater than 0 counts as occupied.
    /// </summary>
    protected List<TeamMemModel> m_aryMembers = new List<TeamMemModel>();   //队伍成员数据

    /// <summary>
    /// Value returned by the latest NetManager.call. TeamNetFail includes it in the report when the
    /// transport fails.
    /// </summary>
    protected string m_strUrl = string.Empty;

    /// <summary>
    /// Allows only one poll in flight. update() clears it when it sends a poll, and
    /// responseUpdateTeam sets it again when the reply arrives.
    /// </summary>
    private bool m_bIsUpdateTeamReceive = true;

    /// <summary>
    /// Read-and-clear: after a change, only the first reader gets true.
    /// </summary>
    public bool DataChanged
    {
        get
        {
            bool bChanged = m_bDataChanged;
            m_bDataChanged = false;
            return bChanged;
        }
    }

    public bool IsCaptain
    {
        get { return m_bIsCaptain; }
    }

    /// <summary>
    /// A stored HasBegin is returned once, and the stored state becomes None. Every other state
    /// stays as it is across reads.
    /// </summary>
    public TEAM_STATE Team_State
    {
        get
        {
            TEAM_STATE emState = m_emTeamState;
            if (m_emTeamState == TEAM_STATE.TEAM_STATE_HasBegin)
                m_emTeamState = TEAM_STATE.TEAM_STATE_None;
            return emState;
        }
    }
	
	public string TeamId
	{
		get { return m_strTeamId; }
	}

    public int RoomType
    {
        get { return m_nRoomType; }
    }

    public int MemNum
    {
        get { return m_nMemNum; }
    }

    /// <summary>
    /// Creates the five member slots with index 0 to 4. Slot 0 is the one insertCaptainInHead
    /// overwrites with the captain.
    /// </summary>
    public TeamManager()
    {
		
        if (m_aryMembers.Count == 0)
		{
			for(int i = 0; i < 5; i++ )
			{
				TeamMemModel model = new TeamMemModel();
                model.index = i;
				m_aryMembers.Add(model); 
			}
		}
        
    }

    /// <summary>
    /// Marks the caller as captain before any reply arrives. The room type comes from AgeManager,
    /// and groupId is sent empty because the server assigns it in the reply.
    /// </summary>
    public void createTeam(EventHandler handler)
    {

        m_bIsCaptain = true;
        m_handler    = handler;
        JsonObject createJsonData = new JsonObject();
        createJsonData.encode("userId",Singleton<UserDataManager>.Instance.UserId);
        int nArenaType = (int)Singleton<AgeManager>.Instance.arenaType;
        createJsonData.encode("roomType", nArenaType);
        createJsonData.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
        createJsonData.encode("groupId", string.Empty);
        createJsonData.encode("headId",Singleton<UserDataManager>.Instance.GetCurSelectBorder());
        m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_CREATE_TEAM, createJsonData,string.Empty,responseCreateTeam);
    }

    /// <summary>
    /// Handles the create reply. A transport failure and a non-zero server code both set state to
    /// Error and fail the handler. Code 0 fills in the team and calls the handler with success.
    /// </summary>
    void responseCreateTeam(NetData netData)
    {
        // The request time and URL are looked up by netData._key before RemoveRegisterHttpTime is
        // called for that same key.
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_CREATE_TEAM, netData._errorCode
            , Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_CREATE_TEAM, netData._key);

        UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "建队回调");
        Debugger.Log("ChHECKPROCESS----------  建队回调");

        // Transport failure: the state is set to Error and the handler receives
        // ERROR_CODE_Net_Error.
        if (!netData._isSuccess)
        {
            m_emTeamState = TEAM_STATE.TEAM_STATE_Error;
            TeamNetFail(false, netData, ErrorNetType.eError_create_Team_Fail);
			if ( m_handler != null )
			{
            	m_handler(false, ERROR_CODE.ERROR_CODE_Net_Error);
            	m_handler   = null;
			}
            return;
        }
        Debugger.Log("== create json ==="+netData._data.ToString());
        // Three outcomes: 0 is success; -999 shows the update_content tip and leaves the state and
        // handler unchanged; any other code is a failure.
        CreateTeamContent meta = JsonMapper.ToObject<CreateTeamContent>(netData._data);
        if (meta.code == 0)
        {
            GameLogic.ModeManager.setModeType(EModeType.eTeamLimited);
            m_emTeamState    = (TEAM_STATE)meta.data.state;
            m_nCaptainId     = meta.data.leaderUserId;
            // The room type is taken from the local arena type, not from the reply. In contrast,
            // responseJoinTeam copies the reply's room type into AgeManager.
            m_nRoomType      = (int)Singleton<AgeManager>.Instance.arenaType;
            Singleton<SkillManager>.Instance.updateWeightCSV();
            m_nMemNum        = meta.data.number;
            m_strTeamId      = meta.data.groupId;
            m_nCreateTime    = meta.data.createTime;
            Debugger.Log("创建队伍回调数据 ==="+ netData._data.ToString());
            // The captain must be written to slot 0 before updateList runs. Example: with members
            // {A captain, B}, A goes into slot 0. updateList then finds A already in a slot and
            // removes A from the dictionary, so only B is placed, into slot 1.
            insertCaptainInHead(meta.data.m_mapMembers);
            updateList(meta.data.m_mapMembers);

            // Keeps the whole parsed reply in TempNetData for other code to read.
            Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(netData._data);
            Singleton<GameValues>.Instance.TeamBattle = true;

            if (m_handler != null)
            {
                m_handler(true, ERROR_CODE.ERROR_CODE_None);
                m_handler = null;
            }
        }
        else if(meta.code == -999)
        {
            // Server code -999 only hides the loading view and shows the update_content tip.
            UIManager.showLoading(false, true);
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("update_content"),
                new UnityEngine.Vector3(0.0f, GameConfigs.height / 10.0f * 2.0f, 0.0f), false);
        }
		else
		{
			m_emTeamState = TEAM_STATE.TEAM_STATE_Error;
            TeamNetFail(true, netData, ErrorNetType.eError_create_Team_Fail);
			if ( m_handler != null )
			{
                ERROR_CODE errorCode = ERROR_CODE.ERROR_CODE_Net_Error;
                // Only -13 maps to ERROR_CODE_USER_ERROR; every other non-zero code is reported as
                // ERROR_CODE_Net_Error.
                if (meta.code == -13)
                    errorCode = ERROR_CODE.ERROR_CODE_USER_ERROR;
                m_handler(false, errorCode);
            	m_handler = null;
			}
		}
     }

    /// <summary>
    /// 队长请求队员下线
    /// </summary>
    /// <param name="nMemId">队员Id</param>
    public void kickOffMember(int nMemId)
    {
        // Only the captain sends kick requests; for anyone else this call does nothing.
        if (!m_bIsCaptain)
        {
            return;
        }

        JsonObject kickOffJsonData = new JsonObject();
        kickOffJsonData.encode("userId",Singleton<UserDataManager>.Instance.UserId);
        
        int nRoomType = 0;
        kickOffJsonData.encode("roomType", nRoomType);
        kickOffJsonData.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
        kickOffJsonData.encode("groupId", m_strTeamId);

        // The JOIN_TEAM task carries several operations selected by opType: 1 in joinTeam, 2 here,
        // and 3 in both dissolveTeam and quitTeam.
        int nOpType = 2;                    //请求类型
        kickOffJsonData.encode("opType", nOpType);
        kickOffJsonData.encode("kickUid", nMemId);
        m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM, kickOffJsonData, string.Empty, responsekickOffMember);
    }

    /// <summary>
    /// The kick reply has no callback. On code 0 the team is refreshed from the reply, and
    /// updateList empties the kicked member's slot because that member is no longer in the
    /// dictionary.
    /// </summary>
    void responsekickOffMember(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_KICKOFF, netData._errorCode
            , Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM, netData._key);
        UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "踢人回调");
        Debugger.Log("ChHECKPROCESS----------  踢人回调");

        if (!netData._isSuccess)
        {
            TeamNetFail(false, netData, ErrorNetType.eError_kickoff_fail);
            return;
        }
        Debugger.Log("== kickoff json ===" + netData._data.ToString());
        KickOffDataContent meta = JsonMapper.ToObject<KickOffDataContent>(netData._data);
        if (meta.code == 0)
        {
            m_emTeamState       = (TEAM_STATE)meta.data.state;
            m_nCaptainId        = meta.data.leaderUserId;
            m_nRoomType         = meta.data.roomType;
            m_nMemNum           = meta.data.number;
            m_strTeamId         = meta.data.groupId;
            m_nCreateTime       = meta.data.createTime;
            updateList(meta.data.m_mapMembers);
            Debugger.Log("踢人回调数据 ==="+netData._data.ToString());
        }
        else
		{
            TeamNetFail(true, netData, ErrorNetType.eError_kickoff_fail);
		}
    }

    /// <summary>
    /// 队长解散队伍
    /// </summary>
    public void dissolveTeam()
    {
        // Only the captain may dissolve; for anyone else this call does nothing.
        if (!m_bIsCaptain)
        {
            return;
        }

        JsonObject dissolveJsonData = new JsonObject();
        dissolveJsonData.encode("userId",Singleton<UserDataManager>.Instance.UserId);

        int nRoomType = 0;
        dissolveJsonData.encode("roomType", nRoomType);
        dissolveJsonData.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
        dissolveJsonData.encode("groupId", m_strTeamId);

        int nOpType = 3;         //请求类型
        dissolveJsonData.encode("opType", nOpType);
        m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM, dissolveJsonData, string.Empty, responseDissolveTeam);

    }

    /// <summary>
    /// On code 0 the team data is cleared, and TeamBattle is turned off.
    /// </summary>
    void responseDissolveTeam(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_DISSOLVE, netData._errorCode
            , Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "解散回调");
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM, netData._key);
        Debugger.Log("ChHECKPROCESS----------  解散回调");

        if (!netData._isSuccess)
        {
            TeamNetFail(false, netData, ErrorNetType.eError_dissolve_fail);
            return;
        }
        Debugger.Log("== dissolve json ===" + netData._data.ToString());
        DissolveTeamContent meta = JsonMapper.ToObject<DissolveTeamContent>(netData._data);
        if (meta.code == 0)
        {
            // reset sets the state to None, so Dissolve must be assigned after it or it would be
            // overwritten.
            reset();
            m_emTeamState = TEAM_STATE.TEAM_STATE_Dissolve;
            Singleton<GameValues>.Instance.TeamBattle = false;
            Debugger.Log("解散回调数据 ===" + netData._data.ToString());
        }
        else
		{
            TeamNetFail(true, netData, ErrorNetType.eError_dissolve_fail);
		}
    }

    /// <summary>
    /// 发起组队团战
    /// </summary>
    public void startTeamBattle(bool bRepeat=false)
    {
        // Non-captains get through only with bRepeat true, which is the restart path used by
        // reStartBattleFail.
        if (!m_bIsCaptain && !bRepeat)
            return;

        // Stored so responseTeamBattle knows whether this was a restart.
        Repeat = bRepeat;
        GameLogic.ModeManager.setModeType(EModeType.eTeamLimited);

        JsonObject startTeamBattleData = new JsonObject();
        int nArenaType = (int)Singleton<UserDataManager>.Instance.getArenaType();

        startTeamBattleData.encode("userId",Singleton<UserDataManager>.Instance.UserId );
        startTeamBattleData.encode("roomType", nArenaType);
        startTeamBattleData.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
        startTeamBattleData.encode("groupId", m_strTeamId);
        // "type" and "pairType" both carry the mode set two lines above: once as an int and once
        // as a string.
        startTeamBattleData.encode("type", (int)GameLogic.ModeManager.getModeType());
        startTeamBattleData.encode("pairType", ((int)GameLogic.ModeManager.getModeType()).ToString());
        int nRepeat = bRepeat ? 1 : 0;
        startTeamBattleData.encode("isRestart", nRepeat);
        m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_TEAM_START, startTeamBattleData, string.Empty, responseTeamBattle);
        Debugger.Log("k开战url "+m_strUrl);
    }

    /// <summary>
    /// Handles the battle-start reply. Code 0 clears the team, sets the state to HasBegin, switches
    /// to pairing and connects the socket. A non-zero code returns to the start UI with a
    /// "room_crowded" tip. A failed restart opens the retry dialog.
    /// </summary>
    void responseTeamBattle(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_TEAM_START, netData._errorCode,
        Singleton<NetManager>.Instance.httpRequestTime[netData._key],Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);

        // Repeat clears itself when read, so it is read once here, before the early return below.
        bool bRepeat = Repeat;
        // Once the game is in progress, a normal start reply is dropped. A restart reply is still
        // handled.
        if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && !bRepeat)
        {
            //进入游戏后的数据全部抛弃
            return;
        }

        UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "开始团战回调");
        Debugger.Log("ChHECKPROCESS----------  开始团战回调");

        if (!netData._isSuccess)
        {
            TeamNetFail(false, netData, ErrorNetType.eError_start_battle_fail);
            if (bRepeat)
                reStartBattleFail();
            return;
        }

        Debugger.Log("== TeamBattle json ===" + netData._data.ToString());
        var jsonData = JsonMapper.ToObject(netData._data);
        // A reply without a "code" key is treated as a failure in the else branch below.
        if (((IDictionary)jsonData).Contains("code"))
        {
            int nCode = (int)jsonData["code"];
            if (nCode == 0)
            {
                // reset runs first because it sets the state to None. Team_State then reports
                // HasBegin once to its first reader.
                reset();
                m_emTeamState = TEAM_STATE.TEAM_STATE_HasBegin;
                Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;

                if (Singleton<UserDataManager>.Instance.getIsFirstGame())
                    Singleton<UserDataManager>.Instance.setIsFirstGame();

                // The reply text goes through NetUtil.replaceString before it is parsed and stored
                // as pairing data. onConnectSocket is then called to open the socket connection.
                Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netData._data));
                UIManager.PopAll();
                Singleton<NetManager>.Instance.onConnectSocket();
            }
            else
            {
                // A non-zero code in a well-formed reply returns the player to the start UI and
                // shows the room_crowded tip. The retry dialog is not shown in this case, even on
                // a restart.
                UIManager.PopAll();
                UIManager.CreateUI(UIType.UI_Start);
                Singleton<GameValues>.Instance.TeamBattle = false;
                Singleton<TeamManager>.Instance.reset();
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("room_crowded"),
                      new UnityEngine.Vector3(0.0f, GameConfigs.height / 10.0f * 2.0f, 0.0f), false);
                TeamNetFail(true, netData, ErrorNetType.eError_start_battle_fail);

            }

        }
        else
		{
            TeamNetFail(true, netData, ErrorNetType.eError_start_battle_fail);
            if (bRepeat)
                reStartBattleFail();
		}
    }

    /// <summary>
    /// Shows the team tips dialog with tip 4. Button 1 closes it and calls startTeamBattle(true),
    /// which works for non-captains too. Button 0 hides both joysticks, returns to the start UI,
    /// and resets the game and the team. Any other button value does nothing.
    /// </summary>
    void reStartBattleFail()
    {
        UIClass ui = UIManager.CreateUI(UIType.UI_TeamSelectTips);
        if (ui != null)
        {
            TeamTipsSelected ttSelected = ui.obj.GetComponent<TeamTipsSelected>();
            if (ttSelected)
            {
                ttSelected.setTips(4);
                ttSelected.setButtonCallback((int mode, int button) =>
                {
                    if (button == 1)
                    {
                        UIManager.PopUI();
                        startTeamBattle(true);
                    }
                    else if (button == 0)
                    {
                        Singleton<GameValues>.Instance.showArrowJoy(false);
                        Singleton<GameValues>.Instance.showMoveJoy(false);
                        UIManager.PopAll();
                        UIManager.CreateUI(UIType.UI_Start);

                        Singleton<GameValues>.Instance.resetAndPause(true, true);
                        Singleton<TeamManager>.Instance.reset();
                    }
                 });
            }
        }
    }

    /// <summary>
    /// 加入队伍
    /// </summary>
    /// <param name="strTeamId">队伍Id</param>
    public void joinTeam(string strTeamId, EventHandler handler)
    {
        // Clears the captain flag before the request. The team id passed in is sent as groupId,
        // and on success it is replaced by the groupId in the reply.
        m_bIsCaptain = false;
        m_strTeamId  = strTeamId;
        m_handler    = handler;

        JsonObject joinJsonData = new JsonObject();
        joinJsonData.encode("userId", Singleton<UserDataManager>.Instance.UserId);

        int nRoomType = 0;
        joinJsonData.encode("roomType", nRoomType);
        joinJsonData.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
        m_strTeamId = strTeamId;
        joinJsonData.encode("groupId", m_strTeamId);

        int nOpType = 1;
        joinJsonData.encode("opType", nOpType);
        joinJsonData.encode("headId",Singleton<UserDataManager>.Instance.GetCurSelectBorder());

        m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM, joinJsonData, string.Empty, responseJoinTeam);
    }

    /// <summary>
    /// Unlike responseCreateTeam, the state is not set to Error on failure. Every outcome except
    /// -999 ends with a single handler call using the bSuccess and errorCode worked out below.
    /// </summary>
    void responseJoinTeam(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_JOIN_TEAM, netData._errorCode,
            Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);

        UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "加入队伍回调");
        Debugger.Log("ChHECKPROCESS----------  加入队伍回调");
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM, netData._key);

        if (!netData._isSuccess)
        {
            TeamNetFail(false, netData, ErrorNetType.eError_join_team_fail);
			if ( m_handler != null )
			{
            	m_handler(false, ERROR_CODE.ERROR_CODE_Net_Error);
            	m_handler = null;
			}
            return;
        }

        Debugger.Log("== join json ===" + netData._data.ToString());
        JoinTeamContent meta = JsonMapper.ToObject<JoinTeamContent>(netData._data);
        bool bSuccess = false;
        ERROR_CODE errorCode = ERROR_CODE.ERROR_CODE_None;
        if (meta.code == 0)
        {
            m_emTeamState = (TEAM_STATE)meta.data.state;
            m_nCaptainId = meta.data.leaderUserId;
            m_nRoomType = meta.data.roomType;
            // The joiner takes on the team's room type from the reply and reloads skill weights to
            // match it, the same reload createTeam performs.
            Singleton<AgeManager>.Instance.arenaType = (EArenaType)m_nRoomType;
            Singleton<SkillManager>.Instance.updateWeightCSV();
            m_nMemNum = meta.data.number;
            m_strTeamId = meta.data.groupId;
            m_nCreateTime = meta.data.createTime;
            insertCaptainInHead(meta.data.m_mapMembers);
            updateList(meta.data.m_mapMembers);
            Debugger.Log("加入回调数据 ==="+ netData._data.ToString());
            bSuccess = true;
            Singleton<GameValues>.Instance.TeamBattle = true;
        }
        else if(meta.code == -999)
        {
            UIManager.showLoading(false, true);
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("update_content"),
                new UnityEngine.Vector3(0.0f, GameConfigs.height / 10.0f * 2.0f, 0.0f), false);
            return;
        }
        else
        {

			// Maps server codes to handler codes: -13 means an invalid user, -21 to -23 a bad team
			// id, and -24 a full team. Any other code leaves ERROR_CODE_None with bSuccess false.
			switch(meta.code)
			{
				case -13:
					errorCode = ERROR_CODE.ERROR_CODE_USER_ERROR;
					break;
				case -21:
				case -22:
				case -23:
					errorCode = ERROR_CODE.ERROR_CODE_TeamID_error;
					break;
				case -24 :
					errorCode = ERROR_CODE.ERROR_CODE_Team_full;
					break;
				default:
					break;
			}
			
			TeamNetFail(true, netData, ErrorNetType.eError_join_team_fail);
        }
		
		if ( m_handler != null )
		{
			m_handler(bSuccess,errorCode);
			m_handler   = null;
		}
    }

    /// <summary>
    /// 队员退出队伍
    /// </summary>
    public void quitTeam()
    {
        // A captain cannot quit; for a captain this call does nothing.
        if (m_bIsCaptain)
        {
            //自己是队长，不能退出队伍
            return;
        }

        JsonObject quitJsonData = new JsonObject();
        quitJsonData.encode("userId",Singleton<UserDataManager>.Instance.UserId );

        int nRoomType = 0;
        quitJsonData.encode("roomType", nRoomType);
        quitJsonData.encode("groupId", m_strTeamId);
        quitJsonData.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());

        int nOpType = 3;
        quitJsonData.encode("opType", nOpType);

        m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM, quitJsonData, string.Empty, responseQuitTeam);
    }

    void responseQuitTeam(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_QUIT_TEAM, netData._errorCode,
        Singleton<NetManager>.Instance.httpRequestTime[netData._key],Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_JOIN_TEAM, netData._key);

        UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "退出队伍回调");

        Debugger.Log("ChHECKPROCESS----------  退出队伍回调");

        if (!netData._isSuccess)
        {
            TeamNetFail(false, netData, ErrorNetType.eError_quit_team_fail);
            return;
        }

        Debugger.Log("退出退伍url"+m_strUrl);
        Debugger.Log("== quit json ===" + netData._data.ToString());
        QuitTeamContent meta = JsonMapper.ToObject<QuitTeamContent>(netData._data);
        // Success needs both code 0 and a data value of true; anything else is reported as a
        // failure. reset runs before End is assigned because reset sets the state to None.
        if (meta.code == 0 && meta.data == true)
        {
            reset();
            m_emTeamState = TEAM_STATE.TEAM_STATE_End;
            Singleton<GameValues>.Instance.TeamBattle = false;
            Debugger.Log("退出回调数据 ==="+ netData._data.ToString());
        }
        else
		{
			
			TeamNetFail(true, netData, ErrorNetType.eError_quit_team_fail);
		}
    }

    //检查是否被踢下队
    protected bool checkKickOff()
    {
        // Looks for the local user's id among the slots. If it is not found, the state becomes
        // Be_KickOff and TeamBattle is turned off. Only updateList calls this, and only for
        // non-captains.
        bool bKickOff = true;
        foreach (TeamMemModel mem in m_aryMembers)
        {
            if (mem.userId == Singleton<UserDataManager>.Instance.UserId)
            {
                bKickOff = false;
                break;
            }
        }

        if (bKickOff)
        {
            m_emTeamState = TEAM_STATE.TEAM_STATE_Be_KickOff;
            Singleton<GameValues>.Instance.TeamBattle = false;
        }

        return bKickOff;
    }

	/// <summary>
	/// 更新
	/// </summary>
	public void update()
	{
        // Polls only while the state is 0 (Concentrate) or Enough. Example with a deltaTime of
        // 0.2: the time reaches 0.2, 0.4, then 0.6, and the poll fires at 0.6. Time keeps adding
        // up while a reply is pending, so the next poll goes out on the first update after the
        // reply if 0.5 has already passed.
        if ((int)m_emTeamState == 0 || m_emTeamState == TeamManager.TEAM_STATE.TEAM_STATE_Enough)
        {
            m_fPassingTime += Time.deltaTime;
            if (m_fPassingTime >= 0.5f && m_bIsUpdateTeamReceive)
            {
                m_bIsUpdateTeamReceive = false;
                m_fPassingTime = 0.0f;
                updateTeam();
            }
        }
	}
	
	/// <summary>
	/// 组队获取队伍成员
	/// </summary>
	public List<TeamMemModel> getTeamMembers()
	{
		// Returns the same list instance that updateList and reset change in place.
		return m_aryMembers;
	}

    /// <summary>
    /// Uses the CREATE_TEAM task with the current groupId filled in, whereas createTeam sends an
    /// empty groupId. Calling this directly does not close the in-flight gate, but its reply still
    /// reopens it.
    /// </summary>
    public void updateTeam()
    {
        JsonObject getteamJsonData = new JsonObject();
        getteamJsonData.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        int nRoomType = 0;
        getteamJsonData.encode("roomType", nRoomType);
        getteamJsonData.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
        getteamJsonData.encode("groupId", m_strTeamId);
        getteamJsonData.encode("headId",Singleton<UserDataManager>.Instance.GetCurSelectBorder());
        m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_CREATE_TEAM, getteamJsonData, string.Empty, responseUpdateTeam);
        Debugger.Log("update url is "+m_strUrl); 
    }

    void responseUpdateTeam(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_CREATE_TEAM, netData._errorCode,
        Singleton<NetManager>.Instance.httpRequestTime[netData._key],Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);

        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_CREATE_TEAM, netData._key);

        // The gate reopens before the in-game check, so a dropped reply still lets update() poll
        // again.
        m_bIsUpdateTeamReceive = true;

        if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
        {
            //进入游戏后的数据全部抛弃
            return;
        }

        UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "轮询回调");
        Debugger.Log("ChHECKPROCESS----------  轮询回调");

        if (!netData._isSuccess)
        {
            updateFail();
            Debugger.Log("responseUpdateTeam 连接失败 1");
            UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + 101 + "errorcode= " + netData._errorCode.ToString());
        }
        else
        {
            Debugger.Log("== update json ===" + netData._data.ToString());
            var jsonData = JsonMapper.ToObject(netData._data);
            if (((IDictionary)jsonData).Contains("code"))
            {
                int nCode = (int)jsonData["code"];
                if (nCode == 0)
                {
                    var dataContent = jsonData["data"];
                    // A HasBegin state moves the client to pairing and keeps the reply as pairing
                    // data. Any other state refreshes the team fields and member slots. A reply
                    // with a non-zero code changes nothing.
                    if (((IDictionary)dataContent).Contains("state"))
                    {
                        int nState = (int)dataContent["state"];
                        m_emTeamState = (TEAM_STATE)nState;
                        GameLogic.ModeManager.setModeType(EModeType.eTeamLimited);
                        //unpair
                        if (m_emTeamState != TEAM_STATE.TEAM_STATE_HasBegin)
                        {
                            TeamDataContent meta = JsonMapper.ToObject<TeamDataContent>(netData._data);
                            m_nCaptainId = meta.data.leaderUserId;
                            m_nMemNum = meta.data.number;
                            m_strTeamId = meta.data.groupId;
                            m_nCreateTime = meta.data.createTime;
                            updateList(meta.data.m_mapMembers);
                        }
                        else
                        {
                            Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;
                            Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netData._data));
                        }
                    }
                }
            }
            else
            {
                // A reply without a "code" key is parsed again only to be included in the error
                // report.
                Debugger.Log("responseUpdateTeam 连接失败 2 code==" + netData._data);
                var jsonData1 = JsonMapper.ToObject(netData._data);
                UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + 102 + " msg:" + jsonData1.ToJson() + "errorcode= " + netData._errorCode.ToString());
                updateFail();
            }
        }
    }

    void updateFail()
    {

    }

    /// <summary>
    /// 重置队伍数据
    /// </summary>
    public void reset()
    {
        // Clears the team fields and every slot, but keeps the five slot objects. m_strTeamId,
        // m_bIsCaptain, the poll gate and the restart flag are left unchanged. Setting the state
        // to None stops polling.
        m_nCaptainId    = 0;
        m_nRoomType     = 0;
        m_emTeamState   = TEAM_STATE.TEAM_STATE_None;
        m_nMemNum       = 0;
        m_nCreateTime   = 0;
        m_fPassingTime  = 0.0f;
        m_handler       = null;
        m_bDataChanged  = false;

        foreach (TeamMemModel model in m_aryMembers)
        {
            model.reset();
        }
    }

    //更新团队队内信息，队长置顶
    protected virtual void updateList(Dictionary<int, TeamMemModel> dic)
    {
        // First pass: any occupied slot whose user is not in the dictionary is emptied, and any
        // user already in a slot is removed from the dictionary. Second pass: each remaining user
        // goes into the first empty slot. Example: slots [A, B], reply {A, C} leads to B being
        // emptied and C filling B's old slot. The passed dictionary is changed, and new users
        // beyond the free slots are not stored.
        if (dic == null)
        {
            Debugger.Log("队伍数据为空");
            return;
        }

        foreach (TeamMemModel model in m_aryMembers)
        {
            if (model == null || model.userId <= 0)
                continue;
            if (!dic.ContainsKey(model.userId))
            {
                m_bDataChanged = true;
                model.reset();
            }
            else
            {
                dic.Remove(model.userId);
            }
        }

        foreach (KeyValuePair<int, TeamMemModel> kv in dic)
        {
            m_bDataChanged = true;
            for (int i = 0; i < m_aryMembers.Count; i++)
            {
                if (m_aryMembers[i].userId > 0)
                    continue;
                m_aryMembers[i].userId = kv.Value.userId;
                m_aryMembers[i].eid = kv.Value.eid;
                m_aryMembers[i].leader = kv.Value.leader;
                m_aryMembers[i].nick = kv.Value.nick;
                m_aryMembers[i].skinId = kv.Value.skinId;
				m_aryMembers[i].headId = kv.Value.headId;
                break;
            }
        }

        if (!m_bIsCaptain)
            checkKickOff();
    }


    //队长置顶
    protected virtual void insertCaptainInHead(Dictionary<int,TeamMemModel> dic)
    {
        // Copies the first dictionary entry whose isCaptain() is true into slot 0. If no entry is
        // captain, slot 0 is left unchanged.
        TeamMemModel captainModel = null;
        foreach (KeyValuePair<int, TeamMemModel> kv in dic)
        {
            if (kv.Value.isCaptain())
            {
                captainModel = kv.Value;
                break;
            }
        }
        if (captainModel != null)
        {
            m_aryMembers[0].userId = captainModel.userId;
            m_aryMembers[0].eid = captainModel.eid;
            m_aryMembers[0].leader = captainModel.leader;
            m_aryMembers[0].nick = captainModel.nick;
            m_aryMembers[0].skinId = captainModel.skinId;
            m_aryMembers[0].headId = captainModel.headId;
        }
    }

    /// <summary>
    /// bHttpSuccess true means the transport succeeded but the server returned a failure; the body
    /// is then parsed and reported with the type number. False means the transport failed; the raw
    /// data and m_strUrl are reported instead.
    /// </summary>
    protected void TeamNetFail(bool bHttpSuccess, NetData netData, ErrorNetType type)
    {
        if (bHttpSuccess)
        {
            Debugger.Log("responseCreateTeam 连接失败 2 code==" + netData._data);
            var jsonData1 = JsonMapper.ToObject(netData._data);
            UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + (int)type + " msg:" + jsonData1.ToJson() + "errorcode= " + netData._errorCode.ToString());
        }
        else
        {
            Debugger.Log("responseCreateTeam 连接失败 1");
            UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + (int)type + "errorcode= " + netData._errorCode.ToString()
                + "msg: " + netData._data.ToString() + "url: " + m_strUrl);
        }
    }
}
