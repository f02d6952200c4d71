/*
 * Shows a network-problem dialog. Start finds the content label, the confirm label and the confirm
 * button under bg, fills both labels with LanguageManager text, and the button pops the UI.
 */
using UnityEngine;

public class NetBadTips : MonoBehaviour
{
	public UILabel Label_Content;
	public UILabel Label_Confirm;
	
	public	UIButton		Button_Confirm;
	
	// Use this for initialization
	void Start()
	{
		// Start overwrites any values assigned in the inspector with these lookups, so the child
		// paths must exist.
		Label_Content           = gameObject.transform.Find ("bg/Label_offline").GetComponent< UILabel>();
		Label_Confirm           = gameObject.transform.Find ("bg/ok/Label_Confirm").GetComponent< UILabel>();
		Button_Confirm		    = gameObject.transform.Find("bg/ok") .GetComponent<UIButton>();
		UIEventListener.Get(Button_Confirm.gameObject).onClick	= _onConformBtnClicked;
		_initLanguage();
	}
	
	void _initLanguage()
	{
		Label_Content.GetComponent<UILabel>().text			= LanguageManager.Instance.getLanguageByTID("netbad_content");
		Label_Confirm.GetComponent<UILabel>().text			= LanguageManager.Instance.getLanguageByTID("button_confirm");
	}
	// Update is called once per frame
	void Update()
	{
		
	}
	//确认按钮点击事件,关闭界面
	void _onConformBtnClicked(GameObject obj)
	{
		UIManager.PopUI();
	}
}
