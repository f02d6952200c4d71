/*
 * Drives one tab button of an egg or box activity: its name labels, title, corner marker and
 * chosen state. Awake caches the children and sets the default title text. Set eggType and
 * panelType before calling setBoxID, because it reads both.
 */
using UnityEngine;

public class ViewEggActivityBtnItem : MonoBehaviour {
	public UISprite btnSp;
	public UILabel normalBtnName;
	public UILabel lightBtnName;
	public UILabel btnTitle;
	public GameObject chooseSp;
	public UISprite cornerSp;
	public int panelType {
		get;
		set;
	}
	public int eggType = 1;
	public int boxID = -1;
	public BoxEggActivityVarItem boxEggActivityVarItem = new BoxEggActivityVarItem();
	// Use this for initialization
	void Awake () {
		btnSp = transform.GetComponent<UISprite>();
		normalBtnName = transform.Find("normalbtnName").GetComponent<UILabel>();
		lightBtnName = transform.Find("lightbtnName").GetComponent<UILabel>();
		btnTitle = transform.Find("title").GetComponent<UILabel>();
		btnTitle.text = Singleton<LanguageManager>.Instance.getLanguageByTID("limit");
		chooseSp = transform.Find("chooseSp").gameObject;
		cornerSp = transform.Find("cornerSp").GetComponent<UISprite>();
	}

	public void setEggType(int type) {
		eggType = type;
	}

	/// <summary>
	/// Only egg type 2 replaces the title text, using the key pet_egg_btn_type followed by
	/// panelType; for example, panelType 2 gives pet_egg_btn_type2.
	/// </summary>
	public void setBoxID(int _boxID) {
		boxID = _boxID;
		//新宠物属性的按钮名称
		if(eggType == 2) {
			btnTitle = transform.Find("title").GetComponent<UILabel>();
			btnTitle.text = Singleton<LanguageManager>.Instance.getLanguageByTID("pet_egg_btn_type" + panelType);
		}
	}

	/// <summary>
	/// Both labels show the same localized box name. The title is hidden in either branch; only the
	/// corner sprite depends on boxTitle, and it shows when boxTitle differs from the marker
	/// string.
	/// </summary>
	public void SetCurBtnDesc(BoxEggActivityVarItem dicSys) {
		boxEggActivityVarItem = dicSys;
		normalBtnName.text = Singleton<LanguageManager>.Instance.getLanguageByTID(dicSys.GetBoxLimitDicItem().boxName);
		lightBtnName.text = Singleton<LanguageManager>.Instance.getLanguageByTID(dicSys.GetBoxLimitDicItem().boxName);
		if(dicSys.GetBoxLimitDicItem().boxTitle != "无") {
			btnTitle.gameObject.SetActive(false);
			cornerSp.gameObject.SetActive(true);
		}
		else  {
			btnTitle.gameObject.SetActive(false);
			cornerSp.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Exactly one of the two name labels is visible, and chooseSp follows the chosen state.
	/// </summary>
	public void SetBtnSp(bool isChoose) {
		if(isChoose) {
			lightBtnName.gameObject.SetActive(true);
			normalBtnName.gameObject.SetActive(false);
			chooseSp.SetActive(true);
		}
		else {
			lightBtnName.gameObject.SetActive(false);
			normalBtnName.gameObject.SetActive(true);		
			chooseSp.SetActive(false);
		}
	}
}
