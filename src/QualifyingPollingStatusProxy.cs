/*
 * Tracks a team-qualifying session by asking the server for its status and turning each reply into
 * client state and UI changes. OnStartCheckStatus restores a saved match and sends one status
 * request, while StartPolling repeats that request every second. Each reply arrives through
 * PollingStatusHandle at S2C_PollingStatus, which switches on the server status. That method
 * updates the shared CurClientStatus, CountDownTime and RoomId, opens or closes the ready and
 * select panels, and starts or stops polling. Polling starts when a matching status arrives while
 * the client is NONE and stops on failure, in-game, room-close or full replies.
 */
using System.Collections.Generic;
using LitJson;
using Qualifying;

public class QualifyingPollingStatusProxy : Singleton<QualifyingPollingStatusProxy>
{
	/// <summary>
	/// Subscribes at construction, so replies reach S2C_PollingStatus once the singleton instance
	/// exists.
	/// </summary>
	public QualifyingPollingStatusProxy()
	{
		QualifyingNetManager.Instance.PollingStatusHandle += S2C_PollingStatus;
	}

	/// <summary>
	/// Unsubscribes only when the object is finalized.
	/// </summary>
	~QualifyingPollingStatusProxy()
	{
		QualifyingNetManager.Instance.PollingStatusHandle -= S2C_PollingStatus;
	}

	/// <summary>
	/// Sends a status request only when saved match data exists and the current user is unset (-1)
	/// or matches the saved user. In every other case it just sets IsReceiveNet.
	/// </summary>
	public void OnStartCheckStatus()
	{
		string saveData = Singleton<QualifyingDataManager>.Instance.GetSaveData();

		if (!string.IsNullOrEmpty(saveData))
		{
			QualifyingNetConfig.QualifyingMatchInfo info = JsonMapper.ToObject<QualifyingNetConfig.QualifyingMatchInfo>(saveData);

			if (Singleton<UserDataManager>.Instance.UserId == -1 || Singleton<UserDataManager>.Instance.UserId == info.userId)
			{
				// Adopts the saved user and team ids before the request, so the reply is read
				// against them.
				Singleton<UserDataManager>.Instance.UserId = info.userId;
				Singleton<QualifyingDataManager>.Instance.TeamId = info.teamId;

				QualifyingNetManager.Instance.C2S_PollingStatus();
			}
			else
			{
				Singleton<QualifyingDataManager>.Instance.IsReceiveNet = true;
			}
		}
		else
		{
			Singleton<QualifyingDataManager>.Instance.IsReceiveNet = true;
		}
	}

	/// <summary>
	/// Called before each restart and on every terminal status reply.
	/// </summary>
	public void StopPolling()
	{
		CancelInvoke("Polling");
	}

	/// <summary>
	/// Cancels first so repeated starts never stack a second repeating call. The first request goes
	/// out at once, then one each second.
	/// </summary>
	public void StartPolling()
	{
		StopPolling();
		// The string must match the name of the private Polling method below.
		InvokeRepeating("Polling", 0.0f, 1.0f);
	}

	private void Polling()
	{
		QualifyingNetManager.Instance.C2S_PollingStatus();
	}

	/// <summary>
	/// Merges the members of every team into the first team's list, in place, and moves the current
	/// user to index 0. Returns null for an empty dataList. Example: teams [A,B] and [C] with the
	/// user C give [A,B,C], then a swap gives [C,B,A]. Slot 0 is the ready panel's ME_INDEX.
	/// </summary>
	private List<QualifyingNetConfig.MembersData> GetMemberList(QualifyingNetConfig.QualifyingPollingStatusData data)
	{
		if (data.dataList.Count == 0)
		{
			return null;
		}

		for (int i = 1; i < data.dataList.Count; i++)
		{
			data.dataList[0].teamMembers.AddRange(data.dataList[i].teamMembers);
		}

		List<QualifyingNetConfig.MembersData> list = data.dataList[0].teamMembers;

		// If the user is already first, or not in the list at all, the order stays as it is.
		if (Singleton<UserDataManager>.Instance.UserId != list[0].userId)
		{
			for (int j = 1; j < list.Count; j++)
			{
				if (Singleton<UserDataManager>.Instance.UserId == list[j].userId)
				{
					QualifyingNetConfig.MembersData data2 = list[0];
					list[0] = list[j];
					list[j] = data2;
					break;
				}
			}
		}

		return list;
	}

	private void S2C_PollingStatus(string json)
	{
		QualifyingNetConfig.PollingStatusBase statusBase = JsonMapper.ToObject<QualifyingNetConfig.PollingStatusBase>(json);

		// On a failed reply polling stops and the client state is left as it was.
		if (!QualifyingNetManager.Instance.IsDataSuccess(statusBase))
		{
			StopPolling();
			return;
		}

		QualifyingNetConfig.QualifyingPollingStatusData data = statusBase.data;

		if (Debugger.ifLog)
		{
			Debugger.LogError("Debugger.LogError(data == null);Debugger.LogError(data == null);");
			Debugger.LogError(data == null);
		}

		// data is used from here on without a null check.
		switch ((int)data.status)
		{
			case (int)QualifyingNetConfig.QualifyingServerStatus.NONE:
				{
					Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.NONE;
					UIManager.showLoading(false);
					break;
				}

			// A team exists but is not matching. The ready panel is shown with no countdowns and
			// matching off.
			case (int)QualifyingNetConfig.QualifyingServerStatus.CREATE_TEAM:
				{
					Singleton<QualifyingDataManager>.Instance.CountDownTime = 0;
					Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.NONE;

					if (UIManager.GetUI(UIType.UI_QualifyingSelect))
					{
						UIManager.PopUI(UIType.UI_QualifyingSelect);
					}

					var ui = UIManager.GetUI(UIType.UI_QualifyingReady);

					if (ui == null)
					{
						ui = UIManager.CreateUI(UIType.UI_QualifyingReady).obj;
					}

					QualifyingReadyPanelComponent component = ui.GetComponent<QualifyingReadyPanelComponent>();
					List<QualifyingNetConfig.MembersData> memberList = GetMemberList(data);

					component.RefreshPlayerIcon(memberList);
					component.SetMatching(false);
					component.StopCountDown();

					UIManager.showLoading(false);
					break;
				}

			// Polling and the match start time begin only on the NONE to MATCHING transition.
			// Later MATCH_MEMBER replies just refresh the panel.
			case (int)QualifyingNetConfig.QualifyingServerStatus.MATCH_MEMBER:
				{
					Singleton<QualifyingDataManager>.Instance.CountDownTime = 0;

					if (Singleton<QualifyingDataManager>.Instance.CurClientStatus == QualifyingClientStatus.NONE)
					{
						StartPolling();
						Singleton<QualifyingDataManager>.Instance.StartMatchTime = NetUtil.GetTimeStamp();
					}

					Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.MATCHING;

                    if (UIManager.GetUI(UIType.UI_QualifyingSelect))
                    {
                        UIManager.PopUI(UIType.UI_QualifyingSelect);
                    }

					var ui = UIManager.GetUI(UIType.UI_QualifyingReady);

					if (ui == null)
					{
						ui = UIManager.CreateUI(UIType.UI_QualifyingReady).obj;
					}

					QualifyingReadyPanelComponent component = ui.GetComponent<QualifyingReadyPanelComponent>();
					List<QualifyingNetConfig.MembersData> memberList = GetMemberList(data);

					component.RefreshPlayerIcon(memberList);
					component.SetMatching(true);

					UIManager.showLoading(false);
					break;
				}

			// Team matching moves the view from the ready panel to the select panel.
			case (int)QualifyingNetConfig.QualifyingServerStatus.MATCH_TEAM:
				{
					Singleton<QualifyingDataManager>.Instance.CountDownTime = 0;

					if (Singleton<QualifyingDataManager>.Instance.CurClientStatus == QualifyingClientStatus.NONE)
					{
						StartPolling();
					}

					Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.MATCHING;

					if (UIManager.GetUI(UIType.UI_QualifyingReady))
					{
						UIManager.PopUI(UIType.UI_QualifyingReady);
					}

					var ui = UIManager.GetUI(UIType.UI_QualifyingSelect);

					if (ui == null)
					{
						ui = UIManager.CreateUI(UIType.UI_QualifyingSelect).obj;
					}

					List<QualifyingNetConfig.MembersData> memberList = GetMemberList(data);

					// Unlike the ready panel, the select panel is refreshed only when members
					// exist.
					if (memberList != null && memberList.Count > 0)
					{
						QualifyingSelectPanelComponent component = ui.GetComponent<QualifyingSelectPanelComponent>();
						component.RefreshPlayerIcon(memberList);
					}

					UIManager.showLoading(false);
					break;
				}

			// CountDownTime is not reset here, unlike the other matching cases.
			case (int)QualifyingNetConfig.QualifyingServerStatus.COUNTDOWN:
				{
					if (Singleton<QualifyingDataManager>.Instance.CurClientStatus == QualifyingClientStatus.NONE)
					{
						StartPolling();
					}

					Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.MATCHING;

					if (UIManager.GetUI(UIType.UI_QualifyingReady))
					{
						UIManager.PopUI(UIType.UI_QualifyingReady);
					}

					var ui = UIManager.GetUI(UIType.UI_QualifyingSelect);

					if (ui == null)
					{
						ui = UIManager.CreateUI(UIType.UI_QualifyingSelect).obj;
					}

					List<QualifyingNetConfig.MembersData> memberList = GetMemberList(data);
					QualifyingSelectPanelComponent component = ui.GetComponent<QualifyingSelectPanelComponent>();

					component.RefreshPlayerIcon(memberList);
					// Caps the countdown at 10 seconds. For example, waitDiffTime 15 gives 10, and
					// 7 gives 7.
					int newTime = (data.waitDiffTime >= 10) ? 10 : data.waitDiffTime;

					// No countdown is started while the loading screen is up.
					if (!UIManager.IsLoading())
					{
						component.StartCountDown(newTime);
					}

					component.StopShowCloseButton();

					// Takes the room id from the first team only.
					if (data.dataList.Count > 0)
					{
						Singleton<QualifyingDataManager>.Instance.RoomId = data.dataList[0].roomId;
					}

					break;
				}

			// DC replies, and any unknown status, change nothing.
			case (int)QualifyingNetConfig.QualifyingServerStatus.DC:
				break;

			case (int)QualifyingNetConfig.QualifyingServerStatus.IN_GAMEING:
				// Which branch runs depends on the local state. GAMING returns to the running
				// game. MATCHING enters the game, but only when CountDownTime is 0. Any other
				// state offers the return dialog.
				if (Singleton<QualifyingDataManager>.Instance.CurClientStatus == QualifyingClientStatus.GAMING)
				{
					Singleton<NetManager>.Instance.returnGameMethon();
					StopPolling();
				}
				else if (Singleton<QualifyingDataManager>.Instance.CurClientStatus == QualifyingClientStatus.MATCHING)
				{
					if (Singleton<QualifyingDataManager>.Instance.CountDownTime == 0)
					{
						// Clears every UI and hands the raw reply to TempNetData as the pairing
						// data, then connects the socket and stops polling.
						UIManager.PopAll();
						Singleton<GameValues>.Instance.OnNet = true;
						GameLogic.ModeManager.setModeType(EModeType.eQualifying);
						Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(json));
						Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;
						Singleton<TempNetData>.Instance.userId = Singleton<UserDataManager>.Instance.UserId;
						Singleton<NetManager>.Instance.onConnectSocket();
						StopPolling();
						InfocUtils.ReportQualifyingMatchTime();
					}
				}
				else
				{
					// Marks the client as MATCHING so that later replies take the MATCHING branch.
					GameLogic.ModeManager.setModeType(EModeType.eQualifying);
					Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.MATCHING;
					UIManager.CreateUI(UIType.UI_Team5V5Return);
					StopPolling();
				}

				break;

			// Resets state, stops polling and closes both qualifying panels.
			case (int)QualifyingNetConfig.QualifyingServerStatus.ROOM_CLOSE:
				{
					Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.NONE;
					Singleton<QualifyingDataManager>.Instance.CountDownTime = 0;
					StopPolling();

					if (UIManager.GetUI(UIType.UI_QualifyingReady))
					{
						UIManager.PopUI(UIType.UI_QualifyingReady);
					}

					if (UIManager.GetUI(UIType.UI_QualifyingSelect))
					{
						UIManager.PopUI(UIType.UI_QualifyingSelect);
					}

					UIManager.showLoading(false);
					break;
				}

			// Resets state and stops polling but leaves any open panels alone.
			case (int)QualifyingNetConfig.QualifyingServerStatus.FULL_PEOPLE:
				{
					StopPolling();
					Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.NONE;
					Singleton<QualifyingDataManager>.Instance.CountDownTime = 0;
					UIManager.showLoading(false);
					break;
				}
			default:
				break;
		}
    }
}
