/*
 * Fills the update-tip panel from the reply stored in UpdateTipsManager and wires its two buttons.
 * The confirm button reports the choice and opens the download link; the return button closes the
 * panel and resumes the notice flow on the start screen.
 */
using UnityEngine;

public class UpdateTipsController : MonoBehaviour
{

		public UpdateTipsContent panelContent = null;
		private UILabel title;
		private UILabel content;
		private UILabel goToUpdate;
		private UIButton closeButton;
		private UIButton updateButton;
	// Use this for initialization
		void Start ()
		{

				// Without a reply or payload, the labels stay unset and no click handlers are
				// attached, so both buttons do nothing.
				if (Singleton<UpdateTipsManager>.Instance.ReturnData == null || Singleton<UpdateTipsManager>.Instance.ReturnData.data == null)
						return;
				panelContent = Singleton<UpdateTipsManager>.Instance.ReturnData.data;

				title = transform.Find ("bg/Label_Title").GetComponent<UILabel> ();
				title.text = panelContent.title;
				content = transform.Find ("bg/Scroll View/Label_text").GetComponent<UILabel> ();
				content.text = panelContent.content;
				goToUpdate = transform.Find ("bg/Ok/Label_Confirm").GetComponent<UILabel> ();
		goToUpdate.text=Singleton<LanguageManager>.Instance.getLanguageByTID("board_button_2");
				closeButton = transform.Find ("bg/Return").GetComponent<UIButton> ();
				UIEventListener.Get (closeButton.gameObject).onClick = OnCloseClick;

				updateButton = transform.Find ("bg/Ok").GetComponent<UIButton> ();
				UIEventListener.Get (updateButton.gameObject).onClick = OnUpdateClick;
				
		}
		public void OnCloseClick (GameObject obj)
		{
				Debugger.Log ("lin hao : OnCloseClick");
				UIManager.PopUI ();

		// The notice opens only when the login panel exists and NetForNotice has started, which is
		// the same condition PopNewHeroPanel uses.
		LoginPanelManager lpm = UIManager.GetUI (UIType.UI_Start).transform.GetComponent<LoginPanelManager> ();
		if (lpm != null && NetForNotice.Instance.isStart) {
			lpm.OnNoticeButton(null);
		}
		}

		public void OnUpdateClick (GameObject obj)
		{
				Debugger.Log ("lin hao : OnUpdateClick");
				if (panelContent != null) {
			//统计 1(立即更新), 0(新英雄)
			InfocUtils.ReportAnnouncementPanel(0,1);
					Application.OpenURL (panelContent.channelDownload);
				}
		}
}
