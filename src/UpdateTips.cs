/*
 * Runs an update prompt dialog. At Start it wires the confirm and cancel buttons through
 * UIEventListener and fills the four labels with localized texts. Confirm opens
 * GameLogic.UpdateUrl with Application.OpenURL and leaves the dialog open; cancel closes it with
 * UIManager.PopUI.
 */
using UnityEngine;

public class UpdateTips : MonoBehaviour {

    public UILabel Label_Title;
    public UILabel Label_Content;
    public UILabel Label_Cancel;
    public UILabel Label_Confirm;
    public UIButton Button_Confirm;
    public UIButton Button_Cancel;

    // Use this for initialization
	void Start () {
        // Assigning onClick replaces any earlier handler on these buttons instead of adding to it.
        UIEventListener.Get(Button_Confirm.gameObject).onClick = _onConformBtnClicked;
        UIEventListener.Get(Button_Cancel.gameObject).onClick = _onCancelBtnClicked;
        _initLanguage();
	}
	void _initLanguage() {
        Label_Title.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("update_title");
        Label_Content.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("update_content");
        Label_Cancel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("update_no");
        Label_Confirm.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("update_yes");
	}
	// Update is called once per frame
	void Update () {
	
	}

    void _onConformBtnClicked(GameObject obj) {
        //前往下载地址
        Application.OpenURL(GameLogic.UpdateUrl);
    }

    void _onCancelBtnClicked(GameObject obj) {
        UIManager.PopUI();
    }
}
