/*
 * Sets up the return-to-game panel and routes its button. In qualifying mode the button starts
 * status polling; otherwise it either reconnects to a running 5v5 game or closes the panel and
 * requests a return.
 */
using UnityEngine;

public class ReturnGamePanelManager : MonoBehaviour
{
	public UILabel labelInfo;

	public UILabel labelBtn;

	public UIButton btnReturn;

	private void Start()
	{
		initUI();
	}

	private void initUI()
	{
		// Qualifying mode takes no extra step here; other modes reset the stored 5v5 start time to
		// 0 and send the back-in-game analytics event.
		if (GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
		{
		}
		else
		{
			Singleton<NativeDataManager>.Instance.set5V5StartGameTime(0L);
			UmengUtils.m_builder.SendMessageByID(GAEventType.BACK_IN_GAME_5v5);
		}
		labelInfo.text = Singleton<LanguageManager>.Instance.getLanguageByTID("exit_relink");
		labelBtn.text = Singleton<LanguageManager>.Instance.getLanguageByTID("back_game_tips");
	}

	public void onReturnBtnClick()
	{
		if (GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
		{
			// The panel stays open while the client status is GAMING, and polling starts in both
			// cases.
			if (Singleton<QualifyingDataManager>.Instance.CurClientStatus != Qualifying.QualifyingClientStatus.GAMING)
			{
				UIManager.PopUI();
			}

			Singleton<QualifyingPollingStatusProxy>.Instance.StartPolling();
		}
		else if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
		{
			Singleton<Team5v5Manager>.Instance.reconnectionRequest();
		}
		else
		{
			UIManager.PopUI();
			Singleton<Team5v5Manager>.Instance.returnGameRequest();
		}
	}
}
