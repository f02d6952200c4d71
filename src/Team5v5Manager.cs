using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class Team5v5Manager: Singleton<Team5v5Manager>
{
	/// <summary>
	/// Server state numbers are cast straight into this enum, so the implicit values matter:
	/// Concentrate is 0, then Pairing_Mate 1, Pairing_Enemy 2, CountDown 3, TO_GC 4, InGame 5, End
	/// 6, TEAM_STARE_RETURN_Concentrate 7 and TEAM_STARE_CancelPair 8. None and Error are the
	/// negative values this class sets itself, on reset and on a failed create. Inserting or
	/// reordering a member shifts every server mapping after it.
	/// </summary>
	public enum TEAM_STATE 
	{
		TEAM_STATE_None = -2,
		TEAM_STATE_Error = -1,
		TEAM_STATE_Concentrate = 0,
		TEAM_STATE_Pairing_Mate,
		TEAM_STATE_Pairing_Enemy,
		TEAM_STATE_CountDown,
		TEAM_STATE_TO_GC,
		TEAM_STATE_InGame,
		TEAM_STATE_End,
		TEAM_STARE_RETURN_Concentrate,
		TEAM_STARE_CancelPair,
	};

	/// <summary>
	/// Result codes passed to EventHandler; responseJoinTeam and responseQuitTeam translate
	/// negative server codes into these, for example server code -24 becomes ERROR_CODE_Team_full.
	/// </summary>
	public enum ERROR_CODE
	{
		ERROR_CODE_None             = 0,
		ERROR_CODE_TeamID_error     = 1,
		ERROR_CODE_Team_full        = 2,
		ERROR_CODE_Net_Error        = 3,
		ERROR_CODE_USER_ERROR       = 4,
		ERROR_CODE_TEAM_PAIRING     = 5,
		ERROR_CODE_START_PAIR_ERROR = 6,
		ERROR_CODE_IN_GAME			= 7,
	};
	/// <summary>
	/// Every success call in this class passes ERROR_CODE_None, but a failure may also carry None
	/// when the server code has no mapping or the server answers code 0 with data false.
	/// </summary>
	public delegate void EventHandler(bool bSuccess, Team5v5Manager.ERROR_CODE code);

	public Team5v5Manager()
	{
		// Field initializers run before this body, so the list is empty here and gets five slots
		// indexed 0 to 4; no method here adds or removes entries afterwards, and slot 0 is where
		// insertCaptainInHead keeps the captain.
		if(m_aryMembers.Count == 0)
		{
			for(int i = 0; i < 5; ++i)
			{
				TeamMemModel member = new TeamMemModel();
				member.index = i;
				m_aryMembers.Add(member);
			}
		}
	}
	/// <summary>
	/// Set by checkKickOff when the local user no longer appears in any slot, and cleared only by
	/// reset().
	/// </summary>
	public bool BeKickOffed{ get { return m_bIsBeKickOffed; } }
	private int m_nCaptainId;
	private int m_nRoomType;
	private int m_nMemNum;
	private long m_nCreateTime;
	/// <summary>
	/// Seconds accumulated by update() since the last poll was sent; zeroed when a poll starts.
	/// </summary>
	private float m_fPassingTime;
	private bool m_bIsCaptain;
	/// <summary>
	/// The one pending callback. Each request method overwrites it, so whichever response arrives
	/// next reports to the most recently stored handler.
	/// </summary>
	private Team5v5Manager.EventHandler m_handler;
	/// <summary>
	/// Raised whenever membership, captaincy or slot contents change. Consumers read it through
	/// DataChanged, which clears it, while the response methods test this field directly so the
	/// flag is still set when listeners read it.
	/// </summary>
	private bool m_bDataChanged;
	private bool m_bIsBeKickOffed;
	private bool m_bRepeat;
	/// <summary>
	/// m_nTid and m_nTtid come from the last pair poll response and are echoed back in the next
	/// updatePair request and in the saved pair data; reset() sets both to 0.
	/// </summary>
	private long m_nTid;
	private long m_nTtid;
	/// <summary>
	/// Chooses the poll in update(): false polls the team with updateTeam, true polls matchmaking
	/// with updatePair.
	/// </summary>
	private bool m_bStartPair;
	/// <summary>
	/// m_countDownTime and m_wariDiffTime are written only when a pair poll reports
	/// TEAM_STATE_CountDown, and reset() leaves them unchanged.
	/// </summary>
	private long m_countDownTime;
	private int m_wariDiffTime;
	private bool m_bRecvOutInvitate;
	private TEAM_STATE m_emTeamState = TEAM_STATE.TEAM_STATE_None;
	//----分享入口----
	public string InvitateMsg
	{
		// Read-once: returns the stored message and empties it, so a second read in the same flow
		// returns an empty string.
		get
		{ 
			string msg = m_strInvitateMsg;
			m_strInvitateMsg = string.Empty;
			return msg;
		}
		set
		{ 
			m_strInvitateMsg = value;
		}
	}
	string m_strInvitateMsg = string.Empty;
	public bool RecvOutInvitate
	{
		// Also read-once; checkRevInvitate reads this first and then InvitateMsg, consuming both.
		get
		{ 
			bool b = m_bRecvOutInvitate;
			m_bRecvOutInvitate = false;
			return b;
		}
		set
		{ 
			m_bRecvOutInvitate = value;
		}
	}
	public bool StartPair
	{
		get{ return m_bStartPair;}
		set{m_bStartPair = value;}
	}
	private bool Repeat
	{
		// Read-once like DataChanged: getting the value clears m_bRepeat.
		get
		{ 
			bool b = m_bRepeat;
			m_bRepeat = false;
			return b;
		}
		set
		{ 
			m_bRepeat = value;
		}
	}
	public bool DataChanged
	{
		// Returns the flag and clears it, so only the first reader after a change sees true; code
		// that must not consume it reads m_bDataChanged instead.
		get
		{ 
			bool b = m_bDataChanged;
			m_bDataChanged = false;
			return b;
		}
		set
		{ 
			m_bDataChanged = value;
		}
	}
	/// <summary>
	/// Recomputed from the server's leaderUserId on create and join, and adjusted by
	/// insertCaptainInHead on later merges; reset() does not clear it.
	/// </summary>
	public bool IsCaptain
	{
		get{ return m_bIsCaptain;}
	}
	private string m_strTeamId = string.Empty;
	public string m_strFromTeamId = string.Empty;
	private string m_strInvitatorId = string.Empty;
	public string m_strFromUserId = string.Empty;
	public TEAM_STATE Team_State
	{
		get
		{
			return m_emTeamState;
		}
	}
	public string TeamId
	{
		get{
			return m_strTeamId;
		}
	}
	public string FromTeamId
	{
		get{
			return m_strFromTeamId;
		}
	}
	public string FromUserId
	{
		get{
			return m_strFromUserId;
		}
	}
	public int RoomType
	{
		get {
			return m_nRoomType;
		}
	}
	public int MemNum
	{
		get {
			return m_nMemNum;
		}
	}
	public long CountDownTime
	{
		get
		{
			return m_countDownTime;
		}
	}

	public int WariDifftime
	{
		get
		{
			return m_wariDiffTime;
		}
	}

	private bool checkNetwork ()
	{
		// Treats DeviceHelper states 1, 2, 3 and 5 as online; any other value, such as 0 or 4,
		// makes the callers fail or skip their request without sending it.
		int state = DeviceHelper.getNetWorkState ();
		return (state == 1 || state == 2 || state == 3 || 5 == state);
	}

	/// <summary>
	/// Fails at once through the handler with ERROR_CODE_Net_Error when offline. Otherwise it
	/// stores the handler and registers the temporary nickname, and only when registration
	/// completes does _createTeam send the create request.
	/// </summary>
	public void createTeam(Team5v5Manager.EventHandler handler)
	{
		if (!checkNetwork ()) {
			if (handler != null) {
				handler (false, ERROR_CODE.ERROR_CODE_Net_Error);
			}
			return;
		}
		Singleton<GameValues>.Instance.OnNet = true;
		Singleton<UserDataManager>.Instance.setIsFirstGame ();
		// Set before the reply so the captain state holds while waiting; responseCreateTeam
		// recomputes it from leaderUserId and raises DataChanged if the two disagree.
		m_bIsCaptain = true;
		m_handler = handler;
		UIManager.setLoadingResquestType("41");
		Singleton<TeamRegisterNet>.Instance.requestRegister(Singleton<NativeDataManager>.Instance.GetTempNickName(),_createTeam);
	}

	private void _createTeam ()
	{
		JsonObject param = encodeCreateTeamParam();
		m_strUrl = sendCreateTeamRequest(param);
		Debugger.Log (m_strUrl);
	}

	/// <summary>
	/// Besides building the body it sets the arena type to eHeigh, and responseCreateTeam later
	/// copies that arena type into m_nRoomType.
	/// </summary>
	protected JsonObject encodeCreateTeamParam()
	{
		JsonObject param = new JsonObject();
		param.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
		param.encode("roomType", 2);
		param.encode("skinId",Singleton<UserDataManager>.Instance.getSkinId());
		param.encode ("headId",Singleton<UserDataManager>.Instance.GetCurSelectBorder());
		return param;
	}
	
	protected string sendCreateTeamRequest(JsonObject param) 
	{
		return Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_CREATE_5V5TEAM, param, string.Empty, responseCreateTeam);
	}
	
	protected void responseCreateTeam(NetData netData) 
	{
		// Reports the request's outcome and timing, looking both up by netData._key, before
		// RemoveRegisterHttpTime deregisters that key; every response method in this class begins
		// with these two steps.
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_CREATE_5V5TEAM,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_CREATE_5V5TEAM,netData._key);
	
		Debugger.Log("ChHECKPROCESS----------  建队回调");
		// On a transport failure the state becomes TEAM_STATE_Error and the handler receives
		// ERROR_CODE_Net_Error once, then is cleared.
		if (!netData._isSuccess) {
			m_emTeamState = TEAM_STATE.TEAM_STATE_Error;
			TeamNetFail(false, netData, ErrorNetType.eError_5v5_create_Team_Fail);
			if(m_handler != null)
			{
				m_handler(false, ERROR_CODE.ERROR_CODE_Net_Error);
				m_handler = null;
			}
			return;
		}
		
		Debugger.Log("== create json ==="+netData._data.ToString());
		Create5v5TeamContent content = JsonMapper.ToObject<Create5v5TeamContent>(netData._data);
		if(content.code == 0)
		{
			GameLogic.ModeManager.setModeType(EModeType.e5V5Limited);
			// The server state number is cast straight to TEAM_STATE; TO_GC (4) is then folded
			// into CountDown (3), the same mapping the update and join responses use.
			m_emTeamState = (TEAM_STATE)content.data.state;
			
			if (m_emTeamState == TEAM_STATE.TEAM_STATE_TO_GC)
			{
				m_emTeamState = TEAM_STATE.TEAM_STATE_CountDown;
			}
			
			// Any state from matching a mate through being in game switches update() to pair
			// polling; the gathering, return and cancel states leave StartPair as it was.
			if(m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Mate
   				 || m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Enemy
				 || m_emTeamState == TEAM_STATE.TEAM_STATE_CountDown
				 || m_emTeamState == TEAM_STATE.TEAM_STATE_InGame)
			{
				StartPair = true;
			}
			
			m_nCaptainId = content.data.leaderUserId;
			bool bIsCaptain = m_bIsCaptain;
			// Example: with leaderUserId 1001 and local UserId 1001 the user stays captain; any
			// other leader makes this false and, since createTeam set it true, DataChanged is
			// raised.
			m_bIsCaptain = (m_nCaptainId == Singleton<UserDataManager>.Instance.UserId);
			if(bIsCaptain != m_bIsCaptain)
			{
				DataChanged = true;
			}
			// Copies the arena type set by encodeCreateTeamParam, so m_nRoomType here is
			// (int)EArenaType.eHeigh rather than a value read from the response.
			m_nRoomType = (int)Singleton<AgeManager>.Instance.arenaType;
			Singleton<SkillManager>.Instance.updateWeightCSV();
			m_nMemNum = content.data.number;
			m_strTeamId = content.data.teamId;
			m_nCreateTime = content.data.createTime;
			Debugger.Log("创建队伍回调数据 ==="+netData._data.ToString());
			// The captain goes into slot 0 first, so updateList finds that slot occupied and does
			// not place the captain a second time; updateList also removes matched entries from
			// the dictionary it is given.
			insertCaptainInHead(content.data.m_mapMembers);
			updateList(content.data.m_mapMembers);
			// The full response is kept in TempNetData.pairJsonData, and savePairData persists the
			// team so it can be resumed later.
			Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(netData._data);
			savePairData();
			if(m_handler != null)
			{
				m_handler(true, ERROR_CODE.ERROR_CODE_None);
				m_handler = null;
			}
		}
		else if(content.code == -999)
		{
			// Server code -999 only hides the loading view and shows the update_content tip; the
			// handler is neither called nor cleared.
			UIManager.showLoading(false,true);
			Singleton<TipsManager>.Instance.showTipOnce (Singleton<LanguageManager>.Instance.getLanguageByTID ("update_content"),
			                                            new Vector3 (0f, GameConfigs.height / 10f * 2f, 0f), false);
		}
		else
		{
			m_emTeamState = TEAM_STATE.TEAM_STATE_Error;
			TeamNetFail(true, netData, ErrorNetType.eError_5v5_create_Team_Fail);
			if(m_handler != null)
			{
				ERROR_CODE code = ERROR_CODE.ERROR_CODE_Net_Error;
				// Code -13 sets the stored UserId to -1 and restarts createTeam with the same
				// handler, which registers again before creating; the handler is not called for
				// this attempt.
				if(content.code == -13)
				{
                    code = ERROR_CODE.ERROR_CODE_USER_ERROR;
                    Singleton<UserDataManager>.Instance.UserId = -1;
                    createTeam(m_handler);
                    return;
				}
				m_handler(false, code);
				m_handler = null;
			}
		}
	}

	private string m_strUrl = string.Empty;
	private bool m_bUpdateFinished = true;
	/// <summary>
	/// Sends one team poll. When offline it shows a tip and returns before m_bUpdateFinished is
	/// cleared, so update() tries again after the next second.
	/// </summary>
	public void updateTeam()
	{
		if (!checkNetwork ()) {
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"),
				new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
			Debugger.Log ("Team5v5Manager updateTeam 无网络");
			return;
		}
		// Cleared here and set back only in the response, which keeps update() from stacking a
		// second poll on an outstanding one.
		m_bUpdateFinished = false;
		JsonObject param = encodeUpdateTeamParam();
		m_strUrl = sendUpdateTeamRequest(param);
		Debugger.Log("update url is "+m_strUrl);
	} 

	protected JsonObject encodeUpdateTeamParam()
	{
		JsonObject param = new JsonObject();
		param.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		param.encode("teamId", m_strTeamId);
		return param;
	}
	
	protected string sendUpdateTeamRequest(JsonObject param) 
	{
		return Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_UPDATE_5V5TEAM, param, string.Empty, responseUpdateTeam);
	}

	protected void responseUpdateTeam(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_UPDATE_5V5TEAM,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_UPDATE_5V5TEAM,netData._key);
		// Set before the in-game check so polling is unblocked even when the rest of the reply is
		// ignored.
		m_bUpdateFinished = true;
		
		// Once a match is running, lobby replies are dropped so they cannot rewrite the team or
		// the UI.
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
			return;
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"轮询回调");
		Debugger.Log ("ChHECKPROCESS----------  轮询回调");
		// A failed poll is only logged; the next update() tick sends another.
		if(!netData._isSuccess)
		{
			Debugger.Log("responseUpdateTeam 连接失败 1");
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+123+"errorcode= "+netData._errorCode);
			return;
		}
		Debugger.Log("== update team json ==="+netData._data.ToString());
		Team5v5DataContent content = JsonMapper.ToObject<Team5v5DataContent>(netData._data);
		if(content.code == 0)
		{
			m_emTeamState = (TEAM_STATE)content.data.state;
			
			if (m_emTeamState == TEAM_STATE.TEAM_STATE_TO_GC)
			{
				m_emTeamState = TEAM_STATE.TEAM_STATE_CountDown;
			}
			
			if(m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Mate
				 || m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Enemy
				 || m_emTeamState == TEAM_STATE.TEAM_STATE_CountDown
				 || m_emTeamState == TEAM_STATE.TEAM_STATE_InGame)
			{
				StartPair = true;
			}
			
			GameLogic.ModeManager.setModeType(EModeType.e5V5Limited);
			// Compares against the previous captain id before it is overwritten below, so a leader
			// change raises DataChanged.
			if(m_nCaptainId != content.data.leaderUserId)
			{
				DataChanged = true;
			}
			
			if (m_emTeamState == TEAM_STATE.TEAM_STARE_CancelPair) /// 取消匹配的操作
			{
				StartPair = false;
			}
			
			
			m_nCaptainId = content.data.leaderUserId;
			m_nMemNum = content.data.number;
			m_strTeamId = content.data.teamId;
			m_nCreateTime = content.data.createTime;
			insertCaptainInHead(content.data.m_mapMembers);
			updateList(content.data.m_mapMembers);
			// Reads the field, not the property, so firing eEvent5v5DataChanged does not consume
			// the flag listeners read through DataChanged.
			if(m_bDataChanged)
			{
				EventDispatcher.instance.InvokeEvent(EventNameList.eEvent5v5DataChanged, null);
			}
		}
		else
		{
			Debugger.Log("responseUpdateTeam 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject(netData._data);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+123+" msg:"+errorData.ToJson()+"errorcode= "+netData._errorCode);
		}
	}
	
	/// <summary>
	/// Sets the mate-matching state before the reply and sends the start request. It does not set
	/// StartPair, so update() keeps polling the team until a team poll reports a pairing state.
	/// </summary>
	public void startPair(EventHandler handler)
	{
		m_emTeamState = TEAM_STATE.TEAM_STATE_Pairing_Mate;
		m_handler = handler;
		JsonObject param = new JsonObject();
		param.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		param.encode("teamId", m_strTeamId);
		Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_START_PAIR_5V5, param, string.Empty, responsePair);
	}
	
	private void responsePair(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_START_PAIR_5V5,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_START_PAIR_5V5,netData._key);
		
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
			return;
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"startPair回调");
		Debugger.Log ("ChHECKPROCESS----------  responsePair");
		if(!netData._isSuccess)
		{
			Debugger.Log("responseUpdatePair 连接失败 1");
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+120+"errorcode= "+netData._errorCode);
			
			if(m_handler != null)
			{
				m_handler(false, ERROR_CODE.ERROR_CODE_Net_Error);
			}
			return;
		}
		Debugger.Log("== update json ==="+netData._data.ToString());
		StartPair5v5TeamContent content = JsonMapper.ToObject<StartPair5v5TeamContent>(netData._data);
		if(content.code == 0)
		{
			// Code 0 with data false is still a refusal and reports ERROR_CODE_START_PAIR_ERROR;
			// this response calls m_handler in every branch but leaves it stored.
			if(content.data)
			{
				m_emTeamState = TEAM_STATE.TEAM_STATE_Pairing_Mate;
				if(m_handler != null)
				{
					m_handler(true, ERROR_CODE.ERROR_CODE_None);
				}
			}
			else
			{
				if(m_handler != null)
				{
					m_handler(false, ERROR_CODE.ERROR_CODE_START_PAIR_ERROR);
				}
			}
		}
		else
		{
			Debugger.Log("responseUpdateTeam 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject(netData._data);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+120+" msg:"+errorData.ToJson()+"errorcode= "+netData._errorCode);
			
			if(m_handler != null)
			{
				m_handler(false, ERROR_CODE.ERROR_CODE_START_PAIR_ERROR);
			}
		}
	}
	
	/// <summary>
	/// The pair poll echoes tid and ttid from the previous pair reply, which are 0 right after
	/// reset(), and sends the current mode type as pairType.
	/// </summary>
	void updatePair()
	{
		if (!checkNetwork ()) {
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"),
				new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
			Debugger.Log ("Team5v5Manager updatePair 无网络");
			return;
		}
		m_bUpdateFinished = false;
		JsonObject param = new JsonObject();
		param.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		param.encode("teamId", m_strTeamId);
		param.encode("pairType", (int)GameLogic.ModeManager.getModeType());
		param.encode("tid",m_nTid);
		param.encode("ttid",m_nTtid);
		param.encode("skinId",Singleton<UserDataManager>.Instance.getSkinId());
		GzTimeManage.Instance .addStartTime((NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5).ToString ());
		m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5, param, string.Empty, responseUpdatePair);
		Debugger.Log ("匹配url is "+m_strUrl);
	}
	
	private void responseUpdatePair(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_PAIR_5V5,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5,netData._key);
		m_bUpdateFinished = true;
		
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
			return;
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"轮询回调");
		Debugger.Log ("ChHECKPROCESS----------  responseUpdatePair");
		if(!netData._isSuccess)
		{
			Debugger.Log("responseUpdatePair 连接失败 1");
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+121+"errorcode= "+netData._errorCode);
			return;
		}
		Debugger.Log("== update pair json ==="+netData._data.ToString());
		
		// Parsed untyped first so code and state can be checked before choosing between the
		// in-game hand-off and the typed Pair5v5TeamContent mapping.
		JsonData jsonData = JsonMapper.ToObject(netData._data);
		if(((IDictionary)jsonData).Contains("code"))
		{
			int nCode = (int)jsonData["code"];
			// A reply whose code is present but not 0 is ignored without logging; only a reply
			// with no code at all reaches the error log below.
			if(nCode == 0)
			{
				JsonData contentData = jsonData["data"];
				int nState = (int)contentData["state"];
				// State 5 (InGame) hands off to the match: the reply, passed through
				// NetUtil.replaceString, goes to TempNetData, all UI is popped, arena and mode are
				// set, the game state becomes E_Game_Paring and the socket connection starts.
				// reset() then clears the team, tid, ttid and StartPair.
				if(nState == (int)TEAM_STATE.TEAM_STATE_InGame)
				{
					Singleton<GameValues>.Instance.Team5V5Battle = true;
					Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netData._data));
					Debugger.Log(Singleton<TempNetData>.Instance.pairJsonData.ToJson());
					UIManager.PopAll();
					Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
					GameLogic.ModeManager.setModeType(EModeType.e5V5Limited);
					Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;
					Singleton<NetManager>.Instance.onConnectSocket();
					reset();
				}
				else
				{
					Pair5v5TeamContent content = JsonMapper.ToObject<Pair5v5TeamContent>(netData._data);
					// Unlike the create, update and join responses, TO_GC is not folded into
					// CountDown here, so it reaches its own branch below.
					m_emTeamState = (TEAM_STATE)content.data.state;
					if(m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Mate
					   || m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Enemy
					   || m_emTeamState == TEAM_STATE.TEAM_STATE_CountDown)
					{
						// Example: a reply with state 3 stores countDownTime and wariDiffTime,
						// while states 1 and 2 keep the previous values.
						if(m_emTeamState == TEAM_STATE.TEAM_STATE_CountDown)
						{
							m_countDownTime = content.data.countDownTime;
							m_wariDiffTime = content.data.wariDiffTime;
						}
						updateList(content.data.m_mapMembers);
						// Kept for the next updatePair request.
						m_nTid = content.data.tid;
						m_nTtid = content.data.ttid;
					}
					else if(m_emTeamState == TEAM_STATE.TEAM_STATE_Concentrate 
						|| m_emTeamState == TEAM_STATE.TEAM_STARE_RETURN_Concentrate
						|| m_emTeamState == TEAM_STATE.TEAM_STARE_CancelPair)
					{
						if(m_emTeamState == TEAM_STATE.TEAM_STARE_RETURN_Concentrate) /// 匹配的时候，队员没了的话，数据往后顶的问题
						{
							insertCaptainInHead(content.data.m_mapMembers);
						}
						
						// Leaving the matching states turns pair polling off, so the next update()
						// tick polls the team again.
						StartPair = false;
						updateList(content.data.m_mapMembers);
						
					}
					else if(m_emTeamState == TEAM_STATE.TEAM_STATE_TO_GC)
					{
						updateList(content.data.m_mapMembers);
					}
				}
				if(m_bDataChanged)
				{
					EventDispatcher.instance.InvokeEvent(EventNameList.eEvent5v5DataChanged, null);
				}
			}
		}
		else
		{
			Debugger.Log("responseUpdateTeam 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject(netData._data);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+121+" msg:"+errorData.ToJson()+"errorcode= "+netData._errorCode);
		}
	}

	/// 角色重新连接服务器的时候
	void savePairData()
	{
		// Persists the body that check5V5Game, returnGameRequest and reconnectionRequest replay as
		// a PAIR_5V5 call. pairType is fixed at 5 here, while updatePair sends the current mode
		// type, and tid and ttid are whatever the last pair poll left.
		JsonObject param = new JsonObject();
		param.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		param.encode("teamId", m_strTeamId);
		param.encode("pairType", 5);
		param.encode("tid",m_nTid);
		param.encode("ttid",m_nTtid);
		param.encode("skinId",Singleton<UserDataManager>.Instance.getSkinId());
		// An empty string in this store means no team to resume; checkKickOff, the quit responses
		// and check5v5Responce write it to forget the team.
		Singleton<NativeDataManager>.Instance.set5V5PairData(param.getJsonString());
	}

	/// <summary>
	/// Turns pair polling off and sets the cancel state before sending, so update() goes back to
	/// team polling even if the reply fails. cancelPair sends operatorType 1, and quitTeam sends 2
	/// on the same task.
	/// </summary>
	public void cancelPair (EventHandler handler)
	{
		m_emTeamState = TEAM_STATE.TEAM_STARE_CancelPair;
		StartPair = false;
		m_handler = handler;
		
		JsonObject param = new JsonObject ();
		param.encode ("userId", Singleton<UserDataManager>.Instance.UserId);
		param.encode ("teamId", m_strTeamId);
		param.encode ("operatorType", 1);
		
		m_strUrl = Singleton<NetManager>.Instance.call (NetConfig.HttpTaskType.HttpTaskType_CANCEL_PAIR_5V5, param, string.Empty, responseCancelPair);
		Debugger.Log ("取消匹配 "+m_strUrl);
	}
	
	private void responseCancelPair (NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp (ReportHttpTaskType.HttpTaskType_CANCEL_PAIR_5V5,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
		
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
			return;
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"轮询回调");
		Debugger.Log ("ChHECKPROCESS----------  responseUpdatePair");
		if (!netData._isSuccess) {
			Debugger.Log ("responseUpdatePair 连接失败 1");
			UmengUtils.m_builder.SendMessageByID (GAEventType.ERROENET, "http_" + 122 + "errorcode= " + netData._errorCode);
			UnityEngine.Debug.Log("协议返回 取消匹配不成功1 ");
			if (m_handler != null) {
				m_handler (false, ERROR_CODE.ERROR_CODE_Net_Error);
			}
			return;
		}
		
		Debugger.Log ("== cancel pair json ==="+netData._data);
		// On success the member list is merged and the state settles at Concentrate; the handler
		// is called in every branch but left stored.
		Pair5v5TeamContent content = JsonMapper.ToObject<Pair5v5TeamContent> (netData._data);
		if(content.code == 0)
		{
			UnityEngine.Debug.Log("协议返回 取消匹配成功 ");
			updateList (content.data.m_mapMembers);
			m_emTeamState = TEAM_STATE.TEAM_STATE_Concentrate;
			StartPair = false;
			
			if(m_handler != null)
			{
				m_handler(true, ERROR_CODE.ERROR_CODE_None);
			}
		}
		else
		{
			UnityEngine.Debug.Log("协议返回 取消匹配不成功 "+content.code);
			
			if(m_handler != null)
			{
				m_handler(false, ERROR_CODE.ERROR_CODE_Net_Error);
			}
			
			Debugger.Log("responseUpdateTeam 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject (netData._data);
			UmengUtils.m_builder.SendMessageByID (GAEventType.ERROENET, "http_"+122+" msg:"+errorData.ToJson ()+"errorcode= "+netData._errorCode);
		}
	}

	/// <summary>
	/// Finds the first member whose isCaptain() is true and copies it into slot 0; if the
	/// dictionary holds no captain, nothing changes.
	/// </summary>
	protected void insertCaptainInHead(Dictionary<int, TeamMemModel> dic)
	{
		TeamMemModel captain = null;
		foreach (KeyValuePair<int, TeamMemModel> member in dic)
		{
			
			if (member.Value.isCaptain ())
			{
				captain = member.Value;
				break;
			}
		}

		if (captain != null)
		{
			// These checks run only when slot 0 already holds a user, so the first merge after
			// reset() just fills slot 0.
			if (m_aryMembers[0] != null && m_aryMembers[0].userId > 0)
			{
				// A captain who no longer leads loses the flag, and a member whose id matches the
				// new captain gains it; both raise DataChanged.
				if (m_bIsCaptain)
				{
					if (Singleton<UserDataManager>.Instance.UserId != captain.userId)
					{
						m_bIsCaptain = false;
						DataChanged = true;
					}
				}
				else
				{
					if (captain.userId == Singleton<UserDataManager>.Instance.UserId)
					{
						m_bIsCaptain = true;
						DataChanged = true;
					}

					///原来的队长退队或者被踢了的情况
					if (m_aryMembers[0].userId != captain.userId)
					{
						///遍历数组找到原来的队长，置空
						foreach (TeamMemModel memberModel in m_aryMembers)
						{
							// Resets the slot where the new captain currently sits, so after slot
							// 0 is overwritten the captain appears once. Example: slots [A, B, C]
							// with B now captain become [B, reset slot, C], and updateList later
							// puts A back into a free slot if A is still listed.
							if (memberModel.userId == captain.userId)
							{
								memberModel.reset();
								
								break;
							}
						}
						
						DataChanged = true;
					}
				}
			}

			// Only identity and appearance fields are copied into the existing slot object; its
			// index stays unchanged.
			m_aryMembers[0].userId = captain.userId;
			m_aryMembers[0].eid = captain.eid;
			m_aryMembers[0].leader = captain.leader;
			m_aryMembers[0].nick = captain.nick;
			m_aryMembers[0].skinId = captain.skinId;
			m_aryMembers[0].headId = captain.headId;
		}
	}
	
	/// <summary>
	/// Merges a server member map into the five slots without reordering existing members: absent
	/// users are reset, present ones get fresh skin and head ids, and new ones fill the first free
	/// slots.
	/// </summary>
	protected void updateList(Dictionary<int, TeamMemModel> dic)
	{
		if(dic == null)
		{
			Debugger.Log ("队伍数据为空");
			return;
		}

		// The prepare screen, if open, receives the map before this method removes matched entries
		// from it.
		GameObject go = UIManager.GetUI (UIType.UI_Team5V5Pre);
		if (go)
		{
			Debugger.LogError ("准备开始缓存!!!!!!!!!!!!!!!!!!!!!");
			Team5V5PreManager pre = go.GetComponent<Team5V5PreManager> ();
			pre.SavePlayerBuffer (dic);
		}

		List<int> removeList = new List<int>();
		foreach(TeamMemModel memberModel in m_aryMembers)
		{
			if(memberModel != null && memberModel.userId > 0)
			{
				// Lookups use the slot's userId, so the map must be keyed by user id for members
				// to be kept.
				if(!dic.ContainsKey(memberModel.userId))
				{
					DataChanged = true;
					memberModel.reset();
				}
				else
				{
					removeList.Add(memberModel.userId);
					memberModel.skinId = dic[memberModel.userId].skinId;
					memberModel.headId = dic[memberModel.userId].headId;
				}
			}
		}

		// After this, dic holds only users with no slot yet; the caller's dictionary object is
		// changed, not a copy.
		if(removeList != null && removeList.Count > 0)
		{
			foreach(int userId in removeList)
			{
				dic.Remove(userId);
			}
		}

		// Each remaining user takes the first slot whose userId is not positive. Example: slots
		// [A, B, free, free, free] and map {A, B, D} keep A and B and put D in slot 2. A user who
		// finds no free slot is not placed.
		foreach (KeyValuePair<int, TeamMemModel> member in dic)
		{
			DataChanged = true;
			for(int i = 0; i < m_aryMembers.Count ; i++)
			{
				if(m_aryMembers[i].userId > 0)
				{
					continue;
				}
				m_aryMembers[i].userId = member.Value.userId;
				m_aryMembers[i].eid = member.Value.eid;
				m_aryMembers[i].leader = member.Value.leader;
				m_aryMembers[i].nick = member.Value.nick;
				m_aryMembers[i].skinId = member.Value.skinId;
				m_aryMembers[i].headId = member.Value.headId;
				break;
			}
		}
		// Only non-captains check for being kicked; a captain is never marked kicked here.
		if(!m_bIsCaptain)
		{
			checkKickOff();
		}
	}

	private void TeamNetFail(bool bHttpSuccess, NetData netData, ErrorNetType type)
	{
		if( bHttpSuccess ){
			Debugger.Log ("TeamNetFail 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject(netData._data);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+(int)type+" msg:"+errorData.ToJson()+"errorcode= "+netData._errorCode);
		}else{
			Debugger.Log("TeamNetFail 连接失败 1");
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+(int)type+"errorcode= "+netData._errorCode+"msg: "+netData._data.ToString()+"url: "+m_strUrl);
		}
	}
	
	/// <summary>
	/// Scans all five slots for the local UserId; if it is absent, it marks the user kicked and
	/// clears the saved pair data so the team is not resumed.
	/// </summary>
	private bool checkKickOff()
	{
		bool bKicked = true;
		foreach(TeamMemModel member in m_aryMembers)
		{
			if(member.userId == Singleton<UserDataManager>.Instance.UserId)
			{
				bKicked = false;
				break;
			}
		}
		
		if(bKicked)
		{
			m_bIsBeKickOffed = true;
			Singleton<NativeDataManager>.Instance.set5V5PairData(string.Empty);
		}
		
		return bKicked;
	}

	/// <summary>
	/// Only a captain sends the request, with opType 3 and kickUid set. The local list is not
	/// changed here; the next poll's member map drops the kicked user.
	/// </summary>
	public void kickOffMember(int nMemId)
	{
		if (!m_bIsCaptain)
		{
			return;
		}

		JsonObject param = new JsonObject();
		param.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		param.encode("teamId", m_strTeamId);
		int opType = 3;
		param.encode("opType", opType);
		param.encode("inviteUid", 0);
		param.encode("kickUid", nMemId);
		m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_DISSOLVE_5V5TEAM, param, string.Empty, responsekickOffMember);
		Debugger.Log("kickoff team url is "+m_strUrl);
	}
	
	private void responsekickOffMember(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_KICKOFF_5V5TEAM,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_DISSOLVE_5V5TEAM,netData._key);

		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"踢人回调");
		Debugger.Log ("ChHECKPROCESS----------  踢人回调");
		if(!netData._isSuccess)
		{
			TeamNetFail(false, netData, ErrorNetType.eError_5v5_dissolve_fail);
			return ;
		}
		Debugger.Log("== kickoff json ==="+netData._data.ToString());
		KickOff5v5DataContent content = JsonMapper.ToObject<KickOff5v5DataContent>(netData._data);
		// Success needs code 0 and data true; anything else is only logged as a dissolve failure,
		// and no callback is involved.
		if(content.code == 0 && content.data)
		{
			Debugger.Log("踢人成功");
		}
		else
		{
			TeamNetFail(true, netData, ErrorNetType.eError_5v5_dissolve_fail);
		}
	}

	public void joinTeam(string strTeamId, string strInvitaterId, EventHandler handler)
	{
		if (!checkNetwork ()) {
			if (handler != null) {
				handler (false, ERROR_CODE.ERROR_CODE_Net_Error);
			}
			return;
		}
		// A newer build advertised in cloud data takes precedence: the update prompt opens and the
		// join is dropped without calling the handler.
		string updateUrl = _getUpdateUrl();
		if (updateUrl != string.Empty) {
			GameLogic.SetUpdateUrl(updateUrl);
			UIManager.CreateUI(UIType.UI_UpdateTips);
		} else {
			// If the start screen is on top, a typed name that differs from the stored temporary
			// nickname is saved first so registration uses it.
			if (UIManager.GetStackTopUIType () == UIType.UI_Start) {
				GameObject goui = UIManager.GetUI(UIType.UI_Start);
				if(goui != null)
				{
					LoginPanelManager loginPanelManager = goui.GetComponent<LoginPanelManager>();
					if(loginPanelManager != null)
					{
						if(loginPanelManager.inputItem != null && loginPanelManager.inputItem.value != string.Empty){
							string strName = loginPanelManager.inputItem.value;
							if(strName != Singleton<NativeDataManager>.Instance.GetTempNickName())
							{
								Singleton<NativeDataManager>.Instance.SetTempNickName(strName);
								Singleton<TempNetData>.Instance.nickName = strName;
							}
						}
					}
				}
			}
			// Not yet synchronised: the join starts from the account-sync callback. Synchronising:
			// the request is parked in UserDataManager, but only when a handler is given.
			// Otherwise the join starts at once; both starting paths run the same setup.
			UserSynchroizedType syncType = Singleton<UserDataManager>.Instance.getUserSynchroizedType ();
			
			if (syncType == UserSynchroizedType.NoSynchronized) {
				Singleton<UserDataManager>.Instance.checkAccountSync ((int state) => {
					UIManager.showLoading (false, true);
					Singleton<GameValues>.Instance.OnNet = true;
					Singleton<UserDataManager>.Instance.setIsFirstGame ();
					m_strTeamId = strTeamId;
					m_handler = handler;
					m_strInvitatorId = strInvitaterId;
					string strName = Singleton<NativeDataManager>.Instance.GetTempNickName();
					// Name fallback: the temporary nickname, then the account nickname, then a
					// random name that is saved as the new temporary nickname.
					if(strName == string.Empty)
					{
						strName = Singleton<UserDataManager>.Instance.NickName;
						if(strName == string.Empty)
						{
							string strNew = Singleton<GameValues>.Instance.getRandomName();
							strName = strNew;
							Singleton<NativeDataManager>.Instance.SetTempNickName(strName);
						}
					}
					Debugger.Log("*********注册名字 + "+strName);
					Singleton<TeamRegisterNet>.Instance.requestRegister(strName, _joinTeam);
				});
			} else if (syncType == UserSynchroizedType.SynchronizedIng) {
				if (handler != null) {
					Singleton<UserDataManager>.Instance.set5V5InviteFlagAndRquestPar (strTeamId, strInvitaterId, handler);
				}
			} else {
				Singleton<GameValues>.Instance.OnNet = true;
				Singleton<UserDataManager>.Instance.setIsFirstGame ();
				m_strTeamId = strTeamId;
				m_handler = handler;
				m_strInvitatorId = strInvitaterId;
				string strName = Singleton<NativeDataManager>.Instance.GetTempNickName();
				if(strName == string.Empty)
				{
					strName = Singleton<UserDataManager>.Instance.NickName;
					if(strName == string.Empty)
					{
						string strNew = Singleton<GameValues>.Instance.getRandomName();
						strName = strNew;
						Singleton<NativeDataManager>.Instance.SetTempNickName(strName);
					}
				}
				Debugger.Log("*********注册名字 + "+strName);
				Singleton<TeamRegisterNet>.Instance.requestRegister(strName, _joinTeam);
			}
		}
	}
	
	/// <summary>
	/// Runs after registration, using the team and inviter ids stored by joinTeam. The shared
	/// DISSOLVE task is selected by opType: 1 here, 2 in quitTeam and 3 in kickOffMember.
	/// </summary>
	private void _joinTeam()
	{
		JsonObject param = new JsonObject();
		param.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		param.encode("teamId", m_strTeamId);
		int opType = 1; //1=邀请
		param.encode("opType", opType);
		param.encode("inviteUid", m_strInvitatorId);
		param.encode("kickUid", 0);
		param.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
		param.encode("headId",Singleton<UserDataManager>.Instance.GetCurSelectBorder());
		param.encode("nickname",Singleton<TempNetData>.Instance.nickName);
		m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_DISSOLVE_5V5TEAM, param, string.Empty, responseJoinTeam);
		Debugger.Log("join team url is "+m_strUrl);
	}
	
	private void responseJoinTeam(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_JOIN_5V5TEAM,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_DISSOLVE_5V5TEAM,netData._key);
		UIManager.showLoading(false, true);
		
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"加入队伍回调");
		Debugger.Log ("ChHECKPROCESS----------  加入队伍回调");
		if(!netData._isSuccess)
		{
			UIManager.showLoading(false, true);
			TeamNetFail(false, netData, ErrorNetType.eError_5v5_join_team_fail);
			if(m_handler != null)
			{
				m_handler(false, ERROR_CODE.ERROR_CODE_Net_Error);
				m_handler = null;
			}
			return ;
		}
		Debugger.Log("== join json ==="+netData._data.ToString());
		JoinTeam5v5Content content = JsonMapper.ToObject<JoinTeam5v5Content>(netData._data);
		bool m_bSuccess= false;
		ERROR_CODE code = ERROR_CODE.ERROR_CODE_None;
		if(content.code == 0)
		{
			m_emTeamState = (TEAM_STATE)content.data.state;
			// A team that has already ended is reported as ERROR_CODE_TeamID_error even though the
			// server code was 0.
			if(m_emTeamState == TEAM_STATE.TEAM_STATE_End)
			{
				m_bSuccess = false;
				code = ERROR_CODE.ERROR_CODE_TeamID_error;
			}else{
				if (m_emTeamState == TEAM_STATE.TEAM_STATE_TO_GC)
				{
					m_emTeamState = TEAM_STATE.TEAM_STATE_CountDown;
				}
				
				if(m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Mate
					 || m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Enemy
					 || m_emTeamState == TEAM_STATE.TEAM_STATE_CountDown
					 || m_emTeamState == TEAM_STATE.TEAM_STATE_InGame)
				{
					StartPair = true;
				}
				
				m_nCaptainId = content.data.leaderUserId;
				bool bIsCaptain = m_bIsCaptain;
				m_bIsCaptain = (m_nCaptainId == Singleton<UserDataManager>.Instance.UserId);
				if(bIsCaptain != m_bIsCaptain)
				{
					DataChanged = true;
				}
				// A missing or non-positive roomType defaults to 2, which is then cast to
				// EArenaType.
				content.data.roomType = content.data.roomType <= 0 ? 2 : content.data.roomType;
				m_nRoomType = content.data.roomType;
				Singleton<AgeManager>.Instance.arenaType = (EArenaType)m_nRoomType;
				Singleton<SkillManager>.Instance.updateWeightCSV();
				m_nMemNum = content.data.number;
				m_strTeamId = content.data.teamId;
				m_nCreateTime = content.data.createTime;
				insertCaptainInHead(content.data.m_mapMembers);
				updateList(content.data.m_mapMembers);
				Debugger.Log("加入回调数据 ==="+netData._data.ToString());
				m_bSuccess= true;
				savePairData();
				// Drops the top screen unless it is the only one, then opens the team panel.
				if(UIManager.m_stack.Count > 1)
				{
					UIManager.PopUI();
				}
				UIManager.CreateUI(UIType.UI_Team5V5Panel);
			}
		}
		else
		{
			// Code -999 shows the update tip and returns before the handler, which stays stored.
			if(content.code == -999)
			{
				Singleton<TipsManager>.Instance.showTipOnce (Singleton<LanguageManager>.Instance.getLanguageByTID ("update_content"),
				                                         new Vector3 (0f, GameConfigs.height / 10f * 2f, 0f), false);
				return;
			}
			// Server codes without a case leave code at ERROR_CODE_None, so the handler gets
			// (false, None).
			switch(content.code)
			{
			case -11:
				code = ERROR_CODE.ERROR_CODE_TEAM_PAIRING;
				break;
			case -12:
				code = ERROR_CODE.ERROR_CODE_IN_GAME;
				break;
			case -13:
				code = ERROR_CODE.ERROR_CODE_USER_ERROR;
				break;
			case -23:
			case -22:
			case -21:
				code = ERROR_CODE.ERROR_CODE_TeamID_error;
				break;
			case -24:
				code = ERROR_CODE.ERROR_CODE_Team_full;
				break;
			default:
				break;
			}
			TeamNetFail(true, netData, ErrorNetType.eError_5v5_join_team_fail);
		}
		
		// Code -13 also sets the stored UserId to -1, as responseCreateTeam does.
		if(code == ERROR_CODE.ERROR_CODE_USER_ERROR)
		{
             Singleton<UserDataManager>.Instance.UserId = -1;
		}
		
		if(m_handler != null)
		{
			m_handler(m_bSuccess, code);
			m_handler = null;
		}
	}
	
	/// <summary>
	/// Offline fails at once. In gathering, mate-matching, returned or cancelled states it sends a
	/// quit with opType 2 to responseQuitTeam; in any other state, including None and Error, it
	/// sends a cancel-pair request with operatorType 2 to responseQuitPair.
	/// </summary>
	public void quitTeam(EventHandler handler)
	{
		if (!checkNetwork ()) {
			if (handler != null) {
				handler (false, ERROR_CODE.ERROR_CODE_Net_Error);
			}
			return;
		}
		if(m_emTeamState == TEAM_STATE.TEAM_STATE_Concentrate
		   || m_emTeamState == TEAM_STATE.TEAM_STATE_Pairing_Mate
		   || m_emTeamState == TEAM_STATE.TEAM_STARE_RETURN_Concentrate
		   || m_emTeamState == TEAM_STATE.TEAM_STARE_CancelPair)
		{
			m_handler = handler;
			JsonObject param = new JsonObject();
			param.encode("userId", Singleton<UserDataManager>.Instance.UserId);
			param.encode("teamId", m_strTeamId);
			int opType = 2;
			param.encode("opType", opType);
			param.encode("inviteUid", 0);
			param.encode("kickUid", 0);
			m_strUrl = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_DISSOLVE_5V5TEAM, param, string.Empty, responseQuitTeam);
			Debugger.Log("quit team url is "+m_strUrl);
		}
		else
		{
			m_handler = handler;
			JsonObject param = new JsonObject ();
			param.encode ("userId", Singleton<UserDataManager>.Instance.UserId);
			param.encode ("teamId", m_strTeamId);
			param.encode ("operatorType", 2);
			
			Singleton<NetManager>.Instance.call (NetConfig.HttpTaskType.HttpTaskType_CANCEL_PAIR_5V5, param, string.Empty, responseQuitPair);
		}
	}
	
	private void responseQuitTeam(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_QUIT_5V5TEAM,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_DISSOLVE_5V5TEAM,netData._key);

		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"退出队伍回调");
		Debugger.Log ("ChHECKPROCESS----------  退出队伍回调");
		bool bSuccess = false;
		ERROR_CODE code = ERROR_CODE.ERROR_CODE_None;
		// A transport failure is logged and returns before the handler and reset() run.
		if(!netData._isSuccess)
		{
			bSuccess = false;
			code = ERROR_CODE.ERROR_CODE_Net_Error;
			TeamNetFail(false, netData, ErrorNetType.eError_5v5_quit_team_fail);
			return ;
		}
		Debugger.Log("== quit json ==="+netData._data.ToString());
		QuitTeamContent content = JsonMapper.ToObject<QuitTeamContent>(netData._data);
		if(content.code == 0)
		{
			// Code 0 with data false ends as (false, ERROR_CODE_None); only data true moves the
			// team to End and forgets the saved pair data.
			if(content.data)
			{
				bSuccess = true;
				code = ERROR_CODE.ERROR_CODE_None;
				m_emTeamState = TEAM_STATE.TEAM_STATE_End;
				Singleton<NativeDataManager>.Instance.set5V5PairData(string.Empty);
				Debugger.Log("退出回调数据 ==="+netData._data.ToString());
			}
		}
		else
		{
			if(content.code == -11)
			{
				bSuccess = false;
				code = ERROR_CODE.ERROR_CODE_TEAM_PAIRING;
			}
			else
			{
				bSuccess = false;
				code = ERROR_CODE.ERROR_CODE_Net_Error;
				TeamNetFail(true, netData, ErrorNetType.eError_5v5_quit_team_fail);
			}
		}
		
		if(m_handler != null)
		{
			m_handler(bSuccess, code);
			m_handler = null;
		}
		
		// Runs after any reply that got this far, including a refused quit, so the local team is
		// cleared whatever bSuccess is.
		reset();
	}
	
	/// <summary>
	/// Like responseCancelPair, except that success also clears the saved pair data; the state
	/// becomes Concentrate and the handler stays stored.
	/// </summary>
	private void responseQuitPair (NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp (ReportHttpTaskType.HttpTaskType_CANCEL_PAIR_5V5,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
		
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
			return;
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"轮询回调");
		Debugger.Log ("ChHECKPROCESS----------  responseUpdatePair");
		if (!netData._isSuccess) {
			Debugger.Log ("responseUpdatePair 连接失败 1");
			UmengUtils.m_builder.SendMessageByID (GAEventType.ERROENET, "http_" + 122 + "errorcode= " + netData._errorCode);
			if (m_handler != null) {
				m_handler (false, ERROR_CODE.ERROR_CODE_Net_Error);
			}
			return;
		}
		
		Debugger.Log ("== cancel pair json ==="+netData._data);
		Pair5v5TeamContent content = JsonMapper.ToObject<Pair5v5TeamContent> (netData._data);
		if(content.code == 0)
		{
			updateList (content.data.m_mapMembers);
			m_emTeamState = TEAM_STATE.TEAM_STATE_Concentrate;
			StartPair = false;
			if(m_handler != null)
			{
				m_handler(true, ERROR_CODE.ERROR_CODE_None);
			}
			Singleton<NativeDataManager>.Instance.set5V5PairData(string.Empty);
		}
		else
		{
			if(m_handler != null)
			{
				m_handler(false, ERROR_CODE.ERROR_CODE_Net_Error);
			}
			
			Debugger.Log("responseUpdateTeam 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject (netData._data);
			UmengUtils.m_builder.SendMessageByID (GAEventType.ERROENET, "http_"+122+" msg:"+errorData.ToJson ()+"errorcode= "+netData._errorCode);
		}
	}

	/// <summary>
	/// Accumulates frame time and, once at least one second has passed and the previous poll has
	/// answered, sends one poll. Example: at 0.25 s per frame the fourth call reaches 1.0 and
	/// fires. While a poll is outstanding the timer keeps growing, so the next poll goes out on the
	/// first call after its reply.
	/// </summary>
	public void update()
	{
		m_fPassingTime += Time.deltaTime;
		if(m_fPassingTime >= 1.0f && m_bUpdateFinished)
		{
			m_fPassingTime = 0.0f;
			if(!StartPair)
			{
				updateTeam();
			}
			else
			{
				updatePair();
			}
		}
	}
	
	/// <summary>
	/// Returns the manager to having no team: ids, counters, state, handler and flags are cleared,
	/// and each slot object is reset in place, keeping five slots. IsCaptain, the invite fields,
	/// the countdown values and m_bRepeat are left untouched.
	/// </summary>
	public void reset()
	{
		m_nCaptainId = 0;
		m_nRoomType = 0;
		m_emTeamState = TEAM_STATE.TEAM_STATE_None;
		m_nMemNum = 0;
		m_nCreateTime = 0;
		m_fPassingTime = 0.0f;
		m_handler = null;
		m_bDataChanged = false;
		m_strInvitatorId = string.Empty;
		m_strTeamId = string.Empty;
		m_bStartPair = false;
		m_bIsBeKickOffed = false;
		m_nTid = 0;
		m_nTtid = 0;
		foreach(TeamMemModel member in m_aryMembers)
		{
			member.reset();
		}
		m_bUpdateFinished = true;
	}

	/// <summary>
	/// Five slot objects created by the constructor; getTeamMembers returns this same list, so
	/// callers see later merges and any change they make alters the manager's state.
	/// </summary>
	private System.Collections.Generic.List<TeamMemModel> m_aryMembers = new System.Collections.Generic.List<TeamMemModel>();
	public System.Collections.Generic.List<TeamMemModel> getTeamMembers()
	{
		return m_aryMembers;
	}

	//5V5检测是否游戏
	public void check5V5Game()
	{
		// Runs only when a team was saved; the saved body is replayed as a pair poll, and the
		// loading view stays up until check5v5Responce.
		string data = Singleton<NativeDataManager>.Instance.get5V5PairData();
		if(data != string.Empty)
		{
            Singleton<GameValues>.Instance.OnNet = true;
            UIManager.showLoading(true, true);
			// Parses the stored string back into the fields savePairData wrote.
			JsonObject param = new JsonObject(JsonMapper.ToObject(data));
            string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5, param, string.Empty, check5v5Responce);
			Debugger.Log("check5V5Game---------- url: "+url);
		}
	}
	
	void check5v5Responce(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_CHECK_STATE_5V5,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        UIManager.showLoading(false, true);
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
			return;
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"检测5V5队伍是否还在游戏中");
		Debugger.Log ("ChHECKPROCESS----------  check5v5Responce");
		if(!netData._isSuccess)
		{
			Debugger.Log("check5v5Responce 连接失败 1");
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+124+"errorcode= "+netData._errorCode);
			return;
		}
		Debugger.Log("== update json ==="+netData._data.ToString());
		
		JsonData jsonData = JsonMapper.ToObject(netData._data);
		if(((IDictionary)jsonData).Contains("code"))
		{
			int nCode = (int)jsonData["code"];
			if(nCode == 0)
			{
				JsonData contentData = jsonData["data"];
				int nState = (int)contentData["state"];
				// In game: open the return screen and drop any pending outside invite, returning
				// before checkRevInvitate.
				if(nState == (int)TEAM_STATE.TEAM_STATE_InGame)
				{
					UIManager.CreateUI(UIType.UI_Team5V5Return);
					RecvOutInvitate = false;
					InvitateMsg = string.Empty;
					return;
				}
				else if(nState == (int)TEAM_STATE.TEAM_STATE_End)
				{
					// An ended room returns without clearing the saved data or checking invites.
					Debugger.Log("房间已结束");
					return;
				}
				else
				{
					// getTeamId also merges the reply's members into the slots; an empty id means
					// the local user is in none of the listed teams, and the saved data is
					// dropped.
					m_strTeamId = getTeamId(netData);
					Debugger.Log("check5v5Responce teamid is "+m_strTeamId);
					if(m_strTeamId == string.Empty)
					{
						Debugger.Log ("未查找到teamid");
						Singleton<NativeDataManager>.Instance.set5V5PairData(string.Empty);
						return;
					}
					TEAM_STATE myState = (TEAM_STATE)nState;
					switch(myState)
					{
					case TEAM_STATE.TEAM_STATE_Concentrate:
					case TEAM_STATE.TEAM_STATE_Pairing_Mate:
					case TEAM_STATE.TEAM_STARE_RETURN_Concentrate:
					case TEAM_STATE.TEAM_STARE_CancelPair:
						{
							/// 代表不是停留在匹配的页面，而是在队伍主界面
							if (myState == TEAM_STATE.TEAM_STATE_Pairing_Mate)
							{
								StartPair = true;
							}
							
							UIManager.CreateUI(UIType.UI_Team5V5Panel);
							break;
						}
					// Matching an enemy, counting down or going to the game opens the prepare
					// screen with pair polling on.
					case TEAM_STATE.TEAM_STATE_Pairing_Enemy:
					case TEAM_STATE.TEAM_STATE_CountDown:
					case TEAM_STATE.TEAM_STATE_TO_GC:
						StartPair = true;
						UIManager.CreateUI(UIType.UI_Team5V5Pre);
						break;
					default:
						break;
					}
					// Rewrites the saved data with the team id just found and the current tid and
					// ttid.
					savePairData();
				}
			}
			else
			{
				// Any non-zero code forgets the saved team.
				Singleton<NativeDataManager>.Instance.set5V5PairData(string.Empty);
			}
		}
		else
		{
			Debugger.Log("check5v5Responce 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject(netData._data);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+124+" msg:"+errorData.ToJson()+"errorcode= "+netData._errorCode);
		}
		// Reached by every path that does not return early, including a reply with no code.
		checkRevInvitate();
	}
	
	/// <summary>
	/// Merges members only when the map is non-empty, then returns the teamId of the first listed
	/// team that contains the local UserId, or an empty string.
	/// </summary>
	string getTeamId(NetData netData)
	{
		string strTeamId = string.Empty;
		Pair5v5TeamContent content = JsonMapper.ToObject<Pair5v5TeamContent>(netData._data);
		if(content.data.m_mapMembers.Count > 0)
		{
			insertCaptainInHead(content.data.m_mapMembers);
			updateList(content.data.m_mapMembers);
		}

		int myUserId = Singleton<UserDataManager>.Instance.UserId;
		foreach (Pair5v5TeamItemData team in content.data.m_teamList)
		{
			bool isBelongMe = false;
			foreach (TeamMemModel member in team.teamMembers)
			{
				if (member != null && member.userId == myUserId)
				{
					isBelongMe = true;
					break;
				}
			}

			if (isBelongMe)
			{
				strTeamId = team.teamId;
				break;
			}
		}

		return strTeamId;
	}

	void checkRevInvitate()
	{
		Debugger.Log("*******************(checkRevInvitate)");
		// Both properties are read-once, so reading them here consumes the invite and it is not
		// acted on twice.
		if(RecvOutInvitate)
		{
			Debugger.Log("*******************(ShareHelper.join5v5Team)");
			ShareHelper.join5v5Team(InvitateMsg);
		}
	}

	//返回5V5游戏
	public void returnGameRequest()
	{
		// Replays the saved pair request to learn whether the saved team is in a match.
		string data = Singleton<NativeDataManager>.Instance.get5V5PairData();
		if(data != string.Empty)
		{
            UIManager.showLoading(true, true);
            JsonObject param = new JsonObject(JsonMapper.ToObject(data));
            Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5, param, string.Empty, returnGameResponce);
		}
	}
	
	void returnGameResponce(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_CHECK_STATE_5V5,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5,netData._key);
        UIManager.showLoading(false, true);
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
			return;
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"返回5V5游戏");
		Debugger.Log ("ChHECKPROCESS----------  returnGameResponce");
		if(!netData._isSuccess)
		{
			Debugger.Log("returnGameResponce 连接失败 1");
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+114+"errorcode= "+netData._errorCode);
			return;
		}
		Debugger.Log("== update json ==="+netData._data.ToString());
		
		JsonData jsonData = JsonMapper.ToObject(netData._data);
		if(((IDictionary)jsonData).Contains("code"))
		{
			int nCode = (int)jsonData["code"];
			if(nCode == 0)
			{
				JsonData contentData = jsonData["data"];
				int nState = (int)contentData["state"];
				// Only state 5 acts: it repeats the in-game hand-off of responseUpdatePair and
				// also copies UserId into TempNetData, but it does not call reset(). Any other
				// state or code only leaves the loading view hidden.
				if(nState == (int)TEAM_STATE.TEAM_STATE_InGame)
				{
					Singleton<GameValues>.Instance.Team5V5Battle = true;
					Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netData._data));
					Debugger.Log(Singleton<TempNetData>.Instance.pairJsonData.ToJson());
					Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
					UIManager.PopAll();
					Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
					GameLogic.ModeManager.setModeType(EModeType.e5V5Limited);
					Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;
					Singleton<TempNetData>.Instance.userId = Singleton<UserDataManager>.Instance.UserId;
					Singleton<NetManager>.Instance.onConnectSocket();
				}
			}
		}
		else
		{
			Debugger.Log("returnGameResponce 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject(netData._data);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+125+" msg:"+errorData.ToJson()+"errorcode= "+netData._errorCode);
		}
	}

	// 5v5远程超时点击刷新
	public void reconnectionRequest()
	{
		// With no saved team the player is sent back to login at once.
		string data = Singleton<NativeDataManager>.Instance.get5V5PairData();
		if(data != string.Empty)
		{
			UIManager.showLoading(true, true);
			JsonObject param = new JsonObject(JsonMapper.ToObject(data));
			Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5, param, string.Empty, reconnectionResponce);
		}
		else
		{
			Singleton<NetManager>.Instance.returnLoginMethon();
		}
	}
	
	void reconnectionResponce(NetData netData)
	{
		Singleton<ReportServer> .Instance .ReportHttp(ReportHttpTaskType.HttpTaskType_CHECK_STATE_5V5,
			                                              netData._errorCode,
			                                              Singleton<NetManager> .Instance .httpRequestTime[netData._key],
			                                              Singleton<NetManager> .Instance .m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_PAIR_5V5,netData._key);
        UIManager.showLoading(false, true);
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS,"5v5重新连接");
		Debugger.Log ("ChHECKPROCESS----------  reconnectionResponce");
		// Transport failures and replies without a code pop the top screen. Code 0 with state 5
		// returns to the game, any other state or a non-zero code returns to login, and code 0
		// without data does nothing. Unlike the other responses, this one is not skipped while in
		// game.
		if(!netData._isSuccess)
		{
			UIManager.PopUI();
			Debugger.Log("reconnectionResponce 连接失败 1");
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+114+"errorcode= "+netData._errorCode);
			return;
		}
		Debugger.Log("== update json ==="+netData._data.ToString());
		
		JsonData jsonData = JsonMapper.ToObject(netData._data);
		if(((IDictionary)jsonData).Contains("code"))
		{
			int nCode = (int)jsonData["code"];
			if(nCode == 0)
			{
				if (jsonData.Keys.Contains("data"))
				{
					JsonData contentData = jsonData["data"];
					int nState = (int)contentData["state"];
					if(nState == (int)TEAM_STATE.TEAM_STATE_InGame)
					{
						Singleton<NetManager>.Instance.returnGameMethon();
					}
					else
					{
						Singleton<NetManager>.Instance.returnLoginMethon();
					}
				}
			}
			else
			{
				Singleton<NetManager>.Instance.returnLoginMethon();
			}
		}
		else
		{
			UIManager.PopUI();
			Debugger.Log("reconnectionResponce 连接失败 2 code=="+netData._data);
			JsonData errorData = JsonMapper.ToObject(netData._data);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_"+114+" msg:"+errorData.ToJson()+"errorcode= "+netData._errorCode);
		}
	}

	string _getUpdateUrl() { // 更新提示功能
		if (UmengUtils.m_channel == ChannelType.CN)
			return string.Empty;

		string section = "section_update";
		string strData = DeviceHelper.getCloudData(2, section);
		if (strData == string.Empty) {
			Debugger.Log("[update] no cloud section '" + section + "'.");
			return string.Empty;
		} else {
			Debugger.Log("[update] cloud data = " + strData);
			JsonData cloudData = JsonMapper.ToObject(strData);
			// An update URL is returned when the cloud version is greater than the local one; an
			// equal version is up to date. Any missing section, version or url gives an empty
			// string, meaning no prompt.
			if (((IDictionary)cloudData).Contains("version")) { // 检测新版本
				// System.Version compares numerically per component, so cloud 1.2.10 is newer than
				// local 1.2.9; a string that is not a dotted numeric version makes the constructor
				// throw.
				Version localVer = new Version(DeviceHelper.getVersionCode());
				Version cloudVer = new Version((string)cloudData["version"]);
				if(localVer < cloudVer){ // 云端版本号大，检测更新
					if (((IDictionary)cloudData).Contains("url")) {
	                         string strUrl = (string)cloudData["url"];
	                         Debugger.Log("[update] url = " + strUrl);
	                         return strUrl;
	                     } else {
	                         Debugger.Log("[update] no url in json.");
	                         return string.Empty;
	                     }
				}else{ // 云端版本号小，不检测更新
					Debugger.Log("[update] localVer >= cloudVer (" + localVer + " >= " + cloudVer + ").");
					return string.Empty;
				}
			} else {
				Debugger.Log("[update] no version in json.");
				return string.Empty;
			}
		}
	}
}
