/*
 * Shows the create-or-join team panel. It fills its labels with localized text and keeps the
 * buttons disabled until startAnimationCallBack enables them. Creating and joining both register
 * first through TeamRegisterNet with the temporary nickname. The registration callback then asks
 * TeamManager to create or join, and shows loading. The result callbacks hide loading and, on
 * success, replace this panel with the team UI; on a user error they reset UserId to -1 and
 * register again, which repeats the same request.
 */
using UnityEngine;

/// <summary>
/// CreateTeamPanelManager
/// 创建或加入界面
/// </summary>
public class CreateTeamPanelManager : MonoBehaviour
{
	public UILabel teamIDLabel;
	public UIInput teamIDInput;
	public UIButton createBtn;
	public UIButton joinBtn;
	
	// title
	public UILabel panelTitleLabel;
	public UILabel createTitleLabel;
	public UILabel createInfoLabel;
	public UILabel createBtnLabel;
	public UILabel joinTitleLabel;
	public UILabel joinInfoLabel;
	public UILabel joinBtnLabel;
	
	// 关闭按钮
	public UIButton closeBtn;
	
	void Start ()
	{
		initUI();
	}
	
	private void initUI()
	{
		// 按钮
		createBtn.isEnabled = false;
		joinBtn.isEnabled = false;
		closeBtn.isEnabled = false;
		
		// title
		if (panelTitleLabel)
		panelTitleLabel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("team");
		if (createTitleLabel)
		createTitleLabel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_create");
		if (createInfoLabel)
		createInfoLabel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_create_info");
		if (joinTitleLabel)
		joinTitleLabel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_join");
		if (joinInfoLabel)
		joinInfoLabel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_join_info");
		if (createBtnLabel)
		createBtnLabel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_create_btn");
		if (joinBtnLabel)
		joinBtnLabel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_join_btn");
	}
	
	/**
	 * 创建队伍
	 */
	public void OnCreateTeamButton()
	{
		Singleton<AudioManager>.Instance.playButton();
		Singleton<GameValues>.Instance.OnNet = true;
		
		Singleton<TeamRegisterNet>.Instance.requestRegister(Singleton<NativeDataManager>.Instance.GetTempNickName(), new TeamRegisterNet.EventHandler(teamCreateEvent));
	}
	
	/**
	 * 加入队伍
	 */
	public void OnjoinButton()
	{
		Singleton<AudioManager>.Instance.playButton();
		Singleton<GameValues>.Instance.OnNet = true;
		
		// An empty ID shows tip 1 and skips registration. A value of only spaces passes this check
		// and becomes empty only after trimming in teamJoinEvent.
		if (teamIDInput.value == string.Empty)
		{
			Singleton<TipsManager>.Instance.showTeamTips(1);
		}
		else
		{
			UIManager.setLoadingResquestType("11");
			Singleton<TeamRegisterNet>.Instance.requestRegister(Singleton<NativeDataManager>.Instance.GetTempNickName(), new TeamRegisterNet.EventHandler(teamJoinEvent));
		}
	}
	
	/**
	 * 关闭Panel
	 */
	public void OnCloseButton()
	{
		Singleton<AudioManager>.Instance.playButton();
		// The close button is hidden so it cannot be pressed again while the containers animate
		// out.
		closeBtn.gameObject.SetActive(false);
		
		TweenPosition tweenLeft1 = gameObject.transform.FindChild("moveContainer1").GetComponent<TweenPosition>();
		TweenPosition tweenLeft2 = gameObject.transform.FindChild("moveContainer2").GetComponent<TweenPosition>();
		
		if (tweenLeft1)
		{
			tweenLeft1.delay = 0.1f;
			tweenLeft1.PlayReverse();
			// The panel is popped only when tweenLeft1 finishes. If moveContainer1 has no
			// TweenPosition, the containers may still reverse but PopUI is never reached.
			EventDelegate.Callback finish = delegate()
			{
				UIManager.PopUI();
			};
			EventDelegate.Add(tweenLeft1.onFinished, finish);
		}
		if (tweenLeft2)
		{
			tweenLeft2.delay = 0.0f;
			tweenLeft2.PlayReverse();
		}
	}
	
	private void teamJoinEvent()
	{
		Debugger.Log("-------------");
		Debugger.Log("teamJoinEvent");
		Debugger.Log("-------------");
		
		// The input is checked again because this runs later, after registration completes.
		if (teamIDInput.value != string.Empty)
		{
			// Example: " ab 12 " becomes "AB12" before it is sent.
			string teamID = teamIDInput.value.ToUpper().Replace(" ", string.Empty);
			Singleton<TeamManager>.Instance.joinTeam(teamID, new TeamManager.EventHandler(onJoinTeamCallback));
			UIManager.showLoading(true, true);
		}
	}
	
	private void teamCreateEvent()
	{
		Debugger.Log("---------------");
		Debugger.Log("teamCreateEvent");
		Debugger.Log("---------------");
		
		Singleton<TeamManager>.Instance.createTeam(new TeamManager.EventHandler(onCreateTeamCallback));
		UIManager.showLoading(true, true);
	}
	
	protected void onCreateTeamCallback(bool bSuccess, TeamManager.ERROR_CODE errorCode)
	{
		// Loading is hidden first, whatever the outcome.
		UIManager.showLoading(false, true);
		
		if (bSuccess)
		{
			UIManager.PopUI();
			UIManager.CreateUI(UIType.UI_Team);
		}
		else
		{
			if (errorCode == TeamManager.ERROR_CODE.ERROR_CODE_USER_ERROR)
			{
				// Clearing UserId before registering again makes the registration callback rerun
				// teamCreateEvent. A repeated user error repeats this cycle.
				Singleton<UserDataManager>.Instance.UserId = -1;
				Singleton<TeamRegisterNet>.Instance.requestRegister(Singleton<NativeDataManager>.Instance.GetTempNickName(), new TeamRegisterNet.EventHandler(teamCreateEvent));
			}
		}
	}
	
	protected void onJoinTeamCallback(bool bSuccess, TeamManager.ERROR_CODE errorCode)
	{
		UIManager.showLoading(false, true);
		
		if (bSuccess)
		{
			UIManager.PopUI();
			UIManager.CreateUI(UIType.UI_Team);
		}
		else
		{
			switch (errorCode)
			{
				case TeamManager.ERROR_CODE.ERROR_CODE_USER_ERROR:
				{
					Singleton<UserDataManager>.Instance.UserId = -1;
					Singleton<TeamRegisterNet>.Instance.requestRegister(Singleton<NativeDataManager>.Instance.GetTempNickName(), new TeamRegisterNet.EventHandler(teamJoinEvent));
					break;
				}
				// Each join failure maps to its own tip number. A network error and any unlisted
				// code both show tip 6.
				case TeamManager.ERROR_CODE.ERROR_CODE_TeamID_error:
				{
					Singleton<TipsManager>.Instance.showTeamTips(2);
					break;
				}
				case TeamManager.ERROR_CODE.ERROR_CODE_Team_full:
				{
					Singleton<TipsManager>.Instance.showTeamTips(3);
					break;
				}
				case TeamManager.ERROR_CODE.ERROR_CODE_Net_Error:
				{
					Singleton<TipsManager>.Instance.showTeamTips(6);
					break;
				}
				default:
				{
					Singleton<TipsManager>.Instance.showTeamTips(6);
					break;
				}
			}
		}
	}
	
	/**
	 *	ui animation complete
	 */	
	public void startAnimationCallBack()
	{
		// Re-enables the three buttons that initUI disabled.
		createBtn.isEnabled = true;
		joinBtn.isEnabled = true;
		closeBtn.isEnabled = true;
	}
}
