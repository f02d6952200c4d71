/*
 * Debug panel for the ad SDK. Each button handler calls YOMOB_Manager to initialize, preload, or
 * show a reward video, interstitial video or interstitial scene, using the test view or a real
 * show depending on isTest. It then refreshes the label with status text from YOMOB_Manager.sta.
 * The reward scene is chosen by index, which Btn_Next cycles. The status text reads that choice
 * back through the static instance set in Start.
 */
using UnityEngine;

using System.Collections.Generic;
public class AdScene : MonoBehaviour {


	List<string> videoName = new  List<string>(){ "YOUR_TGSDK_REWARD_VIDEO_SCENE_ID","YOUR_TGSDK_REWARD_VIDEO_SCENE_ID_2"};

	List<string> insertScene = new List<string>(){"YOUR_TGSDK_INTERSTITIAL_SCENE_ID"};

	List<string> insertSceneVideo = new List<string>(){"YOUR_TGSDK_INTERSTITIAL_VIDEO_SCENE_ID"};



	List<string> banner = new List<string>(){"YOUR_TGSDK_BANNER_SCENE_ID_1","YOUR_TGSDK_BANNER_SCENE_ID_2","YOUR_TGSDK_BANNER_SCENE_ID_3"};

	/// <summary>
	///  当前是哪个场景
	/// </summary>
	public int index;


	public static AdScene instance = null;

	/// <summary>
	/// Copied from YOMOB_Manager.isTest once, when this class's static fields initialize; later
	/// changes to that field are not seen here.
	/// </summary>
	public static bool isTest = YOMOB_Manager.isTest;

	public UILabel lbl;



	// Use this for initialization
	void Start () {

		// Btn_PrintSta leads to YOMOB_Sta.getMessage, which reads this instance, so a button used
		// before Start would find it still null.
		instance = this;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Btns the init.
	/// </summary>
	/// <param name="go">Go.</param>
	public void Btn_Init(GameObject go)
	{
		YOMOB_Manager.init ();
		YOMOB_Manager.initListener ();
		
		Btn_PrintSta ();
	}
	
	/// <summary>
	/// Btns the pre load.
	/// </summary>
	/// <param name="go">Go.</param>
	public void Btn_PreLoad(GameObject go)
	{
		YOMOB_Manager.preloadAd ();
		
		Btn_PrintSta ();
	}
	
	
	public void Btn_PlayAD(GameObject go)
	{

		if (isTest) {

			Debug.LogError("测试状态 ");
			YOMOB_Manager.playTest(getSceneName());

		}else{

			Debug.LogError("正式状态 ");
			YOMOB_Manager.play (getSceneName());

		}

		
		Btn_PrintSta ();
		
	}

	public void Btn_PlayInsertAD(GameObject go)
	{
		
		if (isTest) {
			YOMOB_Manager.playTest(insertSceneVideo[0]);
		}else{
			YOMOB_Manager.play (insertSceneVideo [0]);
		}
		
		
		Btn_PrintSta ();
		
	}
	
	public void Btn_PlayInsert(GameObject go)
	{
		
		if (isTest) {
			YOMOB_Manager.playTest(insertScene[0]);
		}else{
			YOMOB_Manager.play (insertScene [0]);
		}
		
		Btn_PrintSta ();
	}
	
	public void Btn_PlayBanner(GameObject go)
	{
	}
	
	public string getSceneName()
	{
		string d =  videoName [0];
		// Any out-of-range index, negative included, keeps the first entry: with two entries,
		// index 5 returns videoName[0].
		if (index >= 0 && index < videoName.Count) {
			d =  videoName [index];
		}


		Debug.LogError("当前广告场景index" + index);
		return d;
	}
	
	public void Btn_PrintSta()
	{
		lbl.text = YOMOB_Manager.sta.getMessage();
	}
	
	public void Btn_Next()
	{
		
		index++;
		
		// Wraps to zero, so with two entries index cycles 0, 1, 0.
		if (index >= videoName.Count) {
			index = 0;
		}
		
		
		Btn_PrintSta ();
	}
	
	public int getIndex()
	{
		return index;
	}
	
	public void Btn_OpenDebug()
	{
		YOMOB_Manager.setDebug (true);
	}
}
