/*
 * Polls the server for team invitations and reports the player's online state on two repeating
 * timers started by onStart. Each poll sends only when the previous reply has arrived, or when 60
 * seconds have passed since the last send; a flag and a timer advanced in Update track this.
 * Invitation replies open one message tip per inviting user, except during 5V5, qualifying screens
 * or battle royale.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * 同步邀请状态 
 * **/
public class InvitationNoticeManager : Singleton<InvitationNoticeManager>
{

	/// <summary>
	/// Seconds since the last invitation request or reply; both reset it.
	/// </summary>
	private float invitationTime = 0;
	private float useraliveTime = 0;//上报玩家存活状态
	/// <summary>
	/// True when no request of that kind is waiting for a reply.
	/// </summary>
	private bool isResponseInvite = true;
	private bool isResponseUserAlive = true;

	void Start ()
	{
			
	}
	
	// Update is called once per frame
	void Update ()
	{
		invitationTime += Time.deltaTime;
		useraliveTime += Time.deltaTime;
	
	}

	/// <summary>
	/// Does nothing unless GzDebug.RUN_LOOP_LOGIC is set; each call adds another pair of repeating
	/// invokes.
	/// </summary>
	public void onStart ()
	{
		if (GzDebug.RUN_LOOP_LOGIC) {
			invokeInvitationNotice ();
			invokeUserAlive ();
		}
	}
		
	private void invokeInvitationNotice ()
	{
		// First poll after 10 seconds, then at the interval GzOptimization supplies. The method is
		// found by its name string, so renaming sychInvitationNotice stops the poll without any
		// error.
		InvokeRepeating ("sychInvitationNotice", 10f, GzOptimization.GetSychInvitationNoticeTime ());
	}

	private void invokeUserAlive ()
	{
		// Heartbeat starts after 5 seconds and repeats every 20.
		InvokeRepeating ("sychUserAlive", 5f, 20.0f);
	}

	private void sychInvitationNotice ()
	{
		// Skips the tick when the network is unreachable or slow, leaving flag and timer as they
		// are.
		if(DeviceHelper.getNetWorkState()==(int)NetManager.NetworkReachability.NotReachable||DeviceHelper.getNetWorkState()==(int)NetManager.NetworkReachability.RequestSlowly){
			return;
		}
		// Sends when no reply is pending, or when one has been pending for more than 60 seconds.
		if (isResponseInvite || !isResponseInvite && invitationTime > 60.0f) {
			isResponseInvite = false;
			invitationTime = 0;
			JsonObject msgObj = new JsonObject ();
			string key = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_MESSAGE_LIST, msgObj, string.Empty, reponseInvitationNotice);
			Debugger.Log ("sychInvitationNotice --------> " + key);
		}
	}

	private void reponseInvitationNotice (NetData netdata)
	{
		// Returns before the bookkeeping below. While a qualifying screen is open the pending flag
		// stays false, so the next request waits for the 60-second timeout.
		if (UIManager.GetUI (UIType.UI_QualifyingReady) || UIManager.GetUI (UIType.UI_QualifyingSelect)) {
			return;
		}
		// Timing and URL are looked up by the request key before RemoveRegisterHttpTime drops that
		// key, so this order matters.
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_MESSAGE_LIST, netdata._errorCode,Singleton<NetManager>.Instance.httpRequestTime[netdata._key],Singleton<NetManager>.Instance.m_dicHttpUrls[netdata._key]);//上报HTTP		
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netdata._key);
		ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_MESSAGE_LIST, netdata._key);
		isResponseInvite = true;
		invitationTime = 0.0f;
		// Replies during 5V5 or battle royale are acknowledged, but their invitations are dropped.
		if (isIn5V5 ()) {
			//no handle
			return;
		}
		if (isInBattleRoyale ()) {
			if(Debugger.ifLog)
			{
				Debugger.Log("tracer : 在大逃杀中，不弹出邀请tips");
			}
			return;
		}
		if (netdata != null && netdata._isSuccess && !string.IsNullOrEmpty (netdata._data)) {
			InvitationNotice notice = LitJson.JsonMapper.ToObject<InvitationNotice> (netdata._data);
			if (notice != null && notice.code == 0 && notice.data != null) {
				List<InvitationNoticeModel> modelList = notice.data.m_mapMsessage;
				if (modelList != null && modelList.Count > 0) {
					
					// One tip UI is created per entry that has a sender name; entries without one
					// are skipped.
					foreach (InvitationNoticeModel model in modelList) {
						if (model != null && !string.IsNullOrEmpty (model.fromUserName)) {
							UIClass ui = UIManager.CreateUI (UIType.UI_MessageTips);
							if (ui != null) {
								MessageTipsUIManager messageTipsUIManager = ui.obj.GetComponent<MessageTipsUIManager> ();
								if (messageTipsUIManager) {
									messageTipsUIManager.switchUIType (UIMessageType.UI_INVITE_MESSAGE, model.fromUserName, model.fromUser,model.fromTeamId);
								}

							}

						}

					}


				}


			}

		}



	}

	private void sychUserAlive ()
	{
		if(DeviceHelper.getNetWorkState()==(int)NetManager.NetworkReachability.NotReachable||DeviceHelper.getNetWorkState()==(int)NetManager.NetworkReachability.RequestSlowly){
			return;
		}
		if (isResponseUserAlive || !isResponseUserAlive &&  useraliveTime > 60.0f) {
			isResponseUserAlive = false;
			useraliveTime = 0;
			JsonObject msgObj = new JsonObject ();

			// Only 0 and 1 are set here: 1 while in a 5V5, qualifying or battle royale match or on
			// their screens, else 0.
			int state = 0;//0首页状态 1玩家生死状态 2大厅，房间 状态

			if (isIn5V5 ()) {
				state = 1;
			}
			if (isInBattleRoyale ()) {
				state = 1;
			}

			msgObj.encode ("state", state);
			msgObj.encode ("skinId", Singleton<UserDataManager>.Instance.getSkinId ());
			string key = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_SENDUSER_ALIVE, msgObj, string.Empty, reponseUserAlive);
			Debugger.Log ("sychUserAlive ----------> " + key+" : "+Time.time);
		}
	}
	private void reponseUserAlive (NetData netdata)
	{
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_SENDUSER_ALIVE, netdata._errorCode,Singleton<NetManager>.Instance.httpRequestTime[netdata._key],Singleton<NetManager>.Instance.m_dicHttpUrls[netdata._key]);//上报HTTP		
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netdata._key);
		ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_SENDUSER_ALIVE, netdata._key);
		isResponseUserAlive = true;
		useraliveTime = 0.0f;
	}




	/// <summary>
	/// In a match the mode from GameLogic's ModeManager decides; outside one, any open 5V5 screen
	/// counts.
	/// </summary>
	private bool isIn5V5 ()
	{
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game) {
			if (GameLogic.ModeManager.getModeType () == EModeType.e5V5Limited || GameLogic.ModeManager.getModeType () == EModeType.eQualifying) {
				return true;
			}

		} else {
			if (UIManager.GetUI (UIType.UI_Team5V5Over) != null
				|| UIManager.GetUI (UIType.UI_Team5V5Panel) != null
				|| UIManager.GetUI (UIType.UI_Team5V5Pre) != null
				|| UIManager.GetUI (UIType.UI_Team5V5Return) != null) {
				return true;
			}
		
		}

		return false;

	}

	/// <summary>
	/// Same shape for battle royale: the mode inside a match, otherwise whether its panel is open.
	/// </summary>
	private bool isInBattleRoyale ()
	{
		if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game) {
			if (GameLogic.ModeManager.getModeType () == EModeType.eBattleRoyale) {
				return true;
			}
		} else {
			if (UIManager.GetUI (UIType.UI_BattleRoyalePanel) != null) {
				return true;
			}
		}
		return false;
	}

}
