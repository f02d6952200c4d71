/*
 * Lists games taken from a JSON array that DeviceHelper provides. Start parses the array into
 * _familyGameData, then builds one prefab per entry under the grid. Each row is named by its index
 * so that click handlers can map a button back to its entry through the parent's name. A row shows
 * either a download or an open button depending on whether DeviceHelper reports the app installed,
 * and a red dot when the entry asks for it. Regaining focus rereads the data, destroys the old
 * rows and rebuilds them a frame later; closing refreshes the start panel before popping this one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
public class MoreGamePanelManager : MonoBehaviour
{
	//关闭按钮
	public UIButton closeBtn;
	public UILabel titleLabel;
	public UIGrid grid;

	List<GameObject> itemList = new List<GameObject>();

	List<innerPushGameData> _familyGameData = new List<innerPushGameData>();

	void Start () {
		initData();
		initUI ();
	}

	void initData () {
		Debugger.Log("innerPush FamilyGamesData 1 ");
		string familyGamesData = DeviceHelper.getFamilyGamesData();
		// A top-level value that is not an array adds no entries.
		JsonData jsonData = JsonMapper.ToObject(familyGamesData);
		if (jsonData.IsArray) {
			for (int i = 0; i < jsonData.Count; i++) {
				Debugger.Log("log :" + jsonData [i].ToJson ());
				// Each element is serialized back to JSON and mapped on its own, and null results
				// are skipped.
				innerPushGameData data = JsonMapper.ToObject<innerPushGameData> (jsonData [i].ToJson ());
				if (data != null) {
					_familyGameData.Add (data);
				}
			}
		}
		Debugger.Log("innerPush FamilyGamesData 2 ");
	}


	void initUI () {
		titleLabel.text = LanguageManager.Instance.getLanguageByTID ("more_games");
		Debugger.Log ("innerPush initUI 1");
		refreshScrollView ();
		Debugger.Log ("innerPush initUI 2");
	}

	void refreshScrollView() {
		Debugger.Log ("innerPush initScrollView 1");
		// With no grid or no entries, nothing is built.
		if (grid == null || _familyGameData.Count == 0) {
			return;
		}

		Debugger.Log ("innerPush initScrollView 2");
		for (int i = 0; i < _familyGameData.Count; i++) {
			innerPushGameData data = _familyGameData [i];
			GameObject item = NGUITools.AddChild(grid .gameObject, (UnityEngine.Resources.Load("prefab/UI/game") as GameObject));
			itemList.Add (item);
			// The index becomes the row name, and the click handlers parse it back, so the buttons
			// must stay direct children of the row.
			item.name = i.ToString ();
			UIButton btn1 = null;
			UIButton btn2 = null;
			UILabel label1 = null;
			UILabel label2 = null;
			UILabel labelDown = null;
			UILabel labelOpen = null;
			UITexture sprite = null;

			GameObject redot = null;

			// Each child is looked up by name, and a missing child leaves its variable null.
			if (item.transform.Find ("download")) {
				btn1 = item.transform.Find ("download").GetComponent<UIButton>();
			}

			if (item.transform.Find ("open")) {
				btn2 = item.transform.Find ("open").GetComponent<UIButton>();
			}

			if (item.transform.Find ("Label")) {
				label1 = item.transform.Find ("Label").GetComponent<UILabel>();
			}

			if (item.transform.Find ("Label2")) {
				label2 = item.transform.Find ("Label2").GetComponent<UILabel>();
			}

			if (btn1 && btn1.transform.Find ("Label")) {
				labelDown = btn1.transform.Find ("Label").GetComponent<UILabel>();
			}

			if (btn2 && btn2.transform.Find ("Label")) {
				labelOpen = btn2.transform.Find ("Label").GetComponent<UILabel>();
			}

			if (item.transform.Find ("icon")) {
				sprite = item.transform.Find ("icon").GetComponent<UITexture>();
			}

			if (item.transform.Find ("redot")) {
				redot = item.transform.Find ("redot").gameObject;
			}

			Debugger.Log ("innerPush image :" + data.icon_image_path);

			// The icon loads in a coroutine, so the rows appear before their images do.
			StartCoroutine(initItemImage (sprite,data.icon_image_path));
			Debugger.Log ("----------- " + data.title);
			label1.text = data.title;
			label2.text = data.subtitle;
			labelDown.text = LanguageManager.Instance.getLanguageByTID ("download");
			labelOpen.text = LanguageManager.Instance.getLanguageByTID ("open");
			UIEventListener.Get (btn1.gameObject).onClick  = openFamilyGamesClick;
			UIEventListener.Get (btn2.gameObject).onClick  = downloadFamilyGamesClick;

			// int.Parse throws on non-numeric text. A value of 1 shows the dot; any other number
			// hides it.
			int showRedotType = int.Parse (data.show_card_red_dot);
			if (showRedotType == 1) {
				redot.SetActive (true);
			} else {
				redot.SetActive (false);
			}

			//is has download
			if (DeviceHelper.isAppExsit (data.pkg_name) || DeviceHelper.isApplicationExsit (data.getJsonString())) {
				btn1.gameObject.SetActive (false);
				btn2.gameObject.SetActive (true);
			} else {
				btn1.gameObject.SetActive (true);
				btn2.gameObject.SetActive (false);
			}
		}
	}

	IEnumerator initItemImage(UITexture uiTexture, string path) {
		WWW www = new WWW ("file://" +  path);
		yield return www;
		if ((www != null) && (string.IsNullOrEmpty (www.error))) {
			uiTexture.mainTexture = www.texture;
		}
	}

	void openFamilyGamesClick (GameObject obj) {
		Debugger.Log ("innerPush openFamilyGamesClick");
		// A parent named "2" maps to entry 2; an index at or beyond the list size is ignored.
		int index = int.Parse(obj.transform.parent.name);
		if (index < _familyGameData.Count) {
			string temp = _familyGameData [index].getJsonString ();
			DeviceHelper.clickFamilyGames (temp);
		}
	}

	void downloadFamilyGamesClick (GameObject obj) {
		Debugger.Log ("innerPush downloadFamilyGamesClick");
		int index = int.Parse(obj.transform.parent.name);
		if (index < _familyGameData.Count) {
			string temp = _familyGameData [index].getJsonString ();
			DeviceHelper.clickFamilyGames (temp);
		}
	}

	//返回上一级菜单
	public void closeWindow()
	{
		Debugger.Log ("innerPush closeWindow");
		//update redot home
		GameObject home = UIManager.GetUI (UIType.UI_Start);
		if (home) {
			LoginPanelManager tmphome = home.GetComponent<LoginPanelManager> ();
			if (tmphome) {
				tmphome.refreshInnerPushUI ();
			}
		}

		UIManager.PopUI();
	}
	#region anr bug
	void OnApplicationFocus(bool isFocus) {
		// Regaining focus, for example after returning from another app, rereads the list so that
		// install state and red dots are current.
		if (isFocus) {
			Debugger.Log ("focus is true");
			refreshReddot ();
		} else {
			Debugger.Log ("focus is false");
		}
	}
	private void refreshReddot () {
		// Clearing first ensures the rebuilt rows hold only freshly read entries.
		_familyGameData.Clear ();
		string familyGamesData = DeviceHelper.getFamilyGamesData();
		JsonData jsonData = JsonMapper.ToObject(familyGamesData);
		if (jsonData.IsArray) {
			for (int i = 0; i < jsonData.Count; i++) {
				Debugger.Log("log :" + jsonData [i].ToJson ());
				innerPushGameData data = JsonMapper.ToObject<innerPushGameData> (jsonData [i].ToJson ());
				if (data != null) {
					_familyGameData.Add (data);
				}
			}
		}
		//init grid data
		if (grid) {
			// Destroy takes effect at the end of the frame, so childCount and the index-named
			// children stay stable while this loop runs.
			for (int i = 0; i < grid.transform.childCount; i++) {
				Destroy (grid.transform.FindChild (i.ToString ()).gameObject);
			}
			StartCoroutine(refreshUIScrollView());
		}
	}

	IEnumerator refreshUIScrollView () {
		// Waiting until the next frame lets the destroyed rows disappear before new ones are added
		// and the grid is repositioned.
		yield return new WaitForSeconds (0f);
		refreshScrollView ();
		UIScrollView tmpScrollView = grid.transform.parent.GetComponent<UIScrollView>();
		// The scroll view is reset, moved to a fixed offset with a zero clip offset, and then the
		// grid is laid out again.
		tmpScrollView.ResetPosition ();
		tmpScrollView.SetDragAmount(1f,0f,true);
		tmpScrollView.transform.localPosition = new Vector3 (0f, -50f, 0f);
		tmpScrollView.transform.GetComponent<UIPanel> ().clipOffset = new Vector2 (0f, 0f);
		grid.repositionNow = true;
		grid.Reposition ();
	}
	#endregion
}
