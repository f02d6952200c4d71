/*
 * Runs the pre-match ready screen for a qualifying team. The top row shows the player slots, the
 * start, cancel and close buttons toggle with the matching state, and the answers to start and
 * cancel requests come from the net manager. Slot 0 holds the local player, whom GetMemberList
 * places first. The remaining slots show teammates, or a search countdown for a slot that is still
 * empty. Starting a match turns on status polling, and any cancel reply turns it off.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class QualifyingReadyPanelComponent : MonoBehaviour
{
	private static ButtonCallback pm;
	private const int ME_INDEX = 0;
	/// <summary>
	/// Skin configs keyed by id, used to draw teammates' icons. Dictionary.Add throws if two
	/// configs share an id.
	/// </summary>
	private Dictionary<int, SkinItemConfig> staticHeroList = new Dictionary<int, SkinItemConfig>();

	[TooltipAttribute("玩家Icon List")][SerializeField] private List<QualifyingReadyPlayerIconComponent> _playerIcoList;
	[TooltipAttribute("开始匹配Button")][SerializeField] private GameObject _startButton;
	[TooltipAttribute("取消匹配Button")][SerializeField] private GameObject _cancelButton;
	[TooltipAttribute("关闭Button")][SerializeField] private GameObject _closeButton;


	private bool _isMatching;
	private QualifyingReadyProxy _qualifyingReadyProxy;

	private void Start()
	{
		_qualifyingReadyProxy = new QualifyingReadyProxy();

		var staticHeroList2 = Singleton<ConditionManager>.Instance.getSkinConfigItem();
		for (int i = 0; i < staticHeroList2.Count; i++)
		{
			staticHeroList.Add(staticHeroList2[i].id, staticHeroList2[i]);
		}
	}

	/// <summary>
	/// Handlers are attached only while the panel is enabled.
	/// </summary>
	private void OnEnable()
	{
		QualifyingNetManager.Instance.CancelMatchTeamHandle += S2C_CancelMatchTeam;
		QualifyingNetManager.Instance.StartMatchTeamHandle += S2C_StartMatchTeam;
	}

	private void OnDisable()
	{
		QualifyingNetManager.Instance.CancelMatchTeamHandle -= S2C_CancelMatchTeam;
		QualifyingNetManager.Instance.StartMatchTeamHandle -= S2C_StartMatchTeam;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnClickClose();
		}
	}

	/// <summary>
	/// A null list, which GetMemberList returns for no teams, changes nothing. A slot past the end
	/// of the list starts its search countdown. A teammate whose skinId is not in staticHeroList
	/// keeps whatever the slot showed before.
	/// </summary>
	public void RefreshPlayerIcon(List<QualifyingNetConfig.MembersData> dataLis)
	{
		if (dataLis == null)
		{
			return;
		}

		for (int i = 0; i < _playerIcoList.Count; i++)
		{
			QualifyingReadyPlayerIconComponent com = _playerIcoList[i];
			if (i >= dataLis.Count)
			{
				com.StartCountDownTime();
			}
			else
			{
				QualifyingNetConfig.MembersData data = dataLis[i];

				if (data.userId == Singleton<UserDataManager>.Instance.UserId)
				{
					com.RefreshShow(Utils.GetHeroIconName(Singleton<UserDataManager>.Instance.GetSkinResID()), Singleton<UserDataManager>.Instance.NickName, Singleton<UserDataManager>.Instance.GetCurSelectBorder());
				}
				else
				{
					SkinItemConfig config = null;

					if (staticHeroList.TryGetValue(data.skinId, out config))
					{
						com.RefreshShow(Utils.GetHeroIconName(config.skinId), data.nickName, data.headId);
					}
				}
			}
		}
	}

	private void RefreshSelfIcon()
	{
		if (_playerIcoList.Count > 0)
		{
			_playerIcoList[ME_INDEX].RefreshShow(Utils.GetHeroIconName(Singleton<UserDataManager>.Instance.GetSkinResID()), Singleton<UserDataManager>.Instance.NickName, Singleton<UserDataManager>.Instance.GetCurSelectBorder());
		}
	}

	private void S2C_CancelMatchTeam(QualifyingNetConfig.CancelMatchTeamBase netData)
	{
		Singleton<QualifyingPollingStatusProxy>.Instance.StopPolling();

		// EXIST closes this panel. CANCEL keeps it open, returns to the idle buttons and blanks
		// every teammate slot.
		if (netData.data.operatorType == (int)QualifyingNetConfig.QualifyingOperatorType.EXIST)
		{
			UIManager.PopUI();
		}
		else if (netData.data.operatorType == (int)QualifyingNetConfig.QualifyingOperatorType.CANCEL)
		{
			SetMatching(false);

			for (int i = 1; i < _playerIcoList.Count; i++)
			{
				_playerIcoList[i].RefreshShow(Utils.GetHeroIconName(0), string.Empty, 2000);
			}
		}
	}

	/// <summary>
	/// Does nothing when the state is unchanged. Because _isMatching starts false, an early
	/// SetMatching(false) leaves the buttons as the prefab set them.
	/// </summary>
	public void SetMatching(bool isMatching)
	{
		if (_isMatching == isMatching)
		{
			return;
		}

		_isMatching = isMatching;

		_startButton.SetActive(!isMatching);
		_closeButton.SetActive(!isMatching);
		_cancelButton.SetActive(isMatching);

		// Leaving matching stops the search countdowns on the teammate slots; slot 0 is not
		// included.
		if (!isMatching)
		{
			for (int i = 1; i < _playerIcoList.Count; i++)
			{
				_playerIcoList[i].StopCountDownTime();
			}
		}
	}

	public void StopCountDown()
	{
		for (int i = 1; i < _playerIcoList.Count; i++)
		{
			_playerIcoList[i].StopCountDownTime();
		}
	}

	private void S2C_StartMatchTeam(QualifyingNetConfig.StartMatchTeamBase netData)
	{
		StopCountDown();
		Singleton<QualifyingPollingStatusProxy>.Instance.StartPolling();
		SetMatching(true);
	}

	public void OnClickClose()
	{
		// Asks for confirmation first. Button 0 dismisses the dialog, and any other button sends
		// an EXIST cancel, whose reply closes this panel.
		var ui = UIManager.CreateUI(UIType.UI_TeamSelectTips);
		TeamTipsSelected tips = ui.obj.GetComponent<TeamTipsSelected>();
		tips.setTips(2);
		tips.Button_ok.gameObject.SetActive(false);
        tips.Button_RtBy.gameObject.SetActive(false);
		tips.Button_Cancel.gameObject.SetActive(true);
		tips.Button_Confirm.gameObject.SetActive(true);
		tips.setButtonCallback((mode, button) =>
		{
			if (button == 0)
			{
				return;
			}
			else
			{
				QualifyingNetManager.Instance.C2S_CancelMatchTeam(QualifyingNetConfig.QualifyingOperatorType.EXIST);
				return;
			}
		});
	}

	public void OnClickStart()
	{
		QualifyingNetManager.Instance.C2S_StartMatchTeam();
	}

	public void OnClickCancel()
	{
		QualifyingNetManager.Instance.C2S_CancelMatchTeam(QualifyingNetConfig.QualifyingOperatorType.CANCEL);
	}

	public void OnClickRewardInfo()
	{
		UIManager.CreateUI(UIType.UI_QualifyingRewardInfo);
	}

}
