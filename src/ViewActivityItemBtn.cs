/*
 * Styles a round activity button by its activity id and toggles its closeBg overlay. Awake caches
 * closeBg and title. SetCurActivityItem stores the item and restyles at once, so Awake must have
 * run first.
 */
using UnityEngine;
//活动面板圆形按钮统一class
public class ViewActivityItemBtn : MonoBehaviour {
	public ActivityVarItem curActivityItem;
	public GameObject closeBg;
	public UISprite title;
	// Use this for initialization
	void Awake () {
		closeBg = gameObject.transform.Find("closeBg").gameObject as GameObject;
		title = gameObject.transform.Find("title").GetComponent<UISprite>();
	}
	//set curActivityItem
	public void SetCurActivityItem(ActivityVarItem item) {
		curActivityItem = item;
		SetTitleSp();
	}

	/// <summary>
	/// Shows closeBg by default; pass false to hide it.
	/// </summary>
	public void CloseHardBg(bool isShow=true) {
		closeBg.SetActive(isShow);
	}
	public void SetTitleSp() {
		// Ids 1, 2, 3, 5 and 6 each set a sprite, a size and a button default colour written as
		// RGB over 255, and only id 3 uses 62 by 98. Any other id leaves the previous styling.
		if (curActivityItem.ActivityId == 2) {
			title.spriteName = "602";
			title.SetDimensions(56, 58);
			transform.GetComponent<UIButton>().defaultColor = new Color(166f / 255, 131f / 255, 247f / 255);
		}
		else if (curActivityItem.ActivityId == 1) {
			title.spriteName = "601";
			title.SetDimensions(56, 58);
			transform.GetComponent<UIButton>().defaultColor = new Color(91f / 255, 132f / 255, 220f / 255);
		}
		else if (curActivityItem.ActivityId == 3) {
			title.spriteName = "titleSprite";
			title.SetDimensions(62, 98);
			transform.GetComponent<UIButton>().defaultColor = new Color(216f / 255, 62f / 255, 62f / 255);
		}
		else if (curActivityItem.ActivityId == 5) {		//5V1
			title.spriteName = "five_one_title";
			title.SetDimensions(56, 58);
			transform.GetComponent<UIButton>().defaultColor = new Color(216f / 255, 62f / 255, 62f / 255);
		}
		else if (curActivityItem.ActivityId == 6) {		//平台钻石活动
			title.spriteName = "star";
			title.SetDimensions(56, 58);
			transform.GetComponent<UIButton>().defaultColor = new Color(216f / 255, 62f / 255, 62f / 255);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
