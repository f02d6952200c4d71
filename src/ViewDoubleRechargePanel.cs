/*
 * Popup for the recharge activity. Start runs InitUI, which stores today's date in PlayerPrefs,
 * finds children under Bg by path, wires the two buttons and fills the labels from
 * LanguageManager. Close only pops this panel; the go-to button pops it, refreshes the start
 * screen's gold and diamond display and opens the diamond store.
 */
using UnityEngine;

public class ViewDoubleRechargePanel : MonoBehaviour {


    public GameObject closeBtn;
    public GameObject goToActivityBtn;

    public UILabel goToLb;
    public UILabel rechargeLb1;
    public UILabel rechargeLb2;
    public UILabel rechargeLb3;

	// Use this for initialization
	void Start () {
        InitUI();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void InitUI()
    {
        // Stored as a short date string in the current culture's format under rechargeActivityKey;
        // nothing in this class reads it back.
        PlayerPrefs.SetString("rechargeActivityKey", System.DateTime.Now.ToString("d"));                       
        // These child paths must exist in the prefab; a missing child makes the chained call
        // throw.
        closeBtn = transform.Find("Bg/closeBtn").gameObject;
        UIEventListener.Get(closeBtn).onClick = ClosePanel;

        goToActivityBtn = transform.Find("Bg/goRechargeBtn").gameObject;
        UIEventListener.Get(goToActivityBtn).onClick = GoToActivityPanel;
        goToLb = goToActivityBtn.transform.Find("Label").GetComponent<UILabel>();
        goToLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("go_to_recharge_activity");

        rechargeLb1 = transform.Find("Bg/desc1").GetComponent<UILabel>();
        rechargeLb1.text = Singleton<LanguageManager>.Instance.getLanguageByTID("recharge_big_back_title");//充值大返还//
        rechargeLb2 = transform.Find("Bg/desc2").GetComponent<UILabel>();
        rechargeLb2.text = Singleton<LanguageManager>.Instance.getLanguageByTID("recharge_more_buy_more_give");//多充即多送 
        rechargeLb3 = transform.Find("Bg/desc3").GetComponent<UILabel>();
        rechargeLb3.text = Singleton<LanguageManager>.Instance.getLanguageByTID("recharge_four_reward_most");//最低10%，最高22%	
    }

    void GoToActivityPanel(GameObject go)
    {

		// The panel is popped before the start screen refresh and before the store is created on
		// top.
		GzTK.TKEvent ("TK_DOUBLE_RECHARGE_ACTIVITY");	
        UIManager.PopUI();
        StartUIShow();

        UIClass uiClass = UIManager.CreateUI(UIType.UI_DiamondStore);
    }

    void ClosePanel(GameObject go)
    {
        UIManager.PopUI();
    }

    void StartUIShow()
    {
        // Does nothing when the start UI is not open or has no LoginPanelManager.
        GameObject startGO = UIManager.GetUI(UIType.UI_Start);
        if (startGO)
        {
            LoginPanelManager loginManager = startGO.GetComponent<LoginPanelManager>();
            if (loginManager)
            {
                loginManager.showGoldAndDiamondUI();
            }
        }
    }

}
