/*
 * Shows the Nian Shou activity panel. Awake finds the child widgets, sets their localized text and
 * loads the global and personal reward tables from NianShouDataManager. Start then fills in the
 * kill counts, dates, progress slider and the five global reward boxes from nianshouData, so that
 * field must be assigned before Start runs. Two tab buttons switch between the global and personal
 * views. A coroutine builds the personal reward items in a five-column grid. The reward boxes call
 * back into ShowGlobalReward for the preview popup and into ShowGetRewardEffect for the claim
 * overlay, whose confirm button appears later and resets the overlay's items on close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NianShouActivityPanel : MonoBehaviour 
{
    /// <summary>
    /// Holds globalProcess, num, localProcess and rewardIds for this panel. Each
    /// NianShouGlobalReward also reads globalProcess from it through the panel reference passed in
    /// SetData.
    /// </summary>
    public NianShouData nianshouData;
    private UISprite titleSprite;                          //标题背景
    
    private UILabel titleLabel;
    private GameObject returnBtn;
    private UISprite chineseknot;

    private GameObject globalKillPanel;                   //总击杀数据界面
    private GameObject personalKillPanel;                 // 个人击杀数据界面

    private GameObject globalKillBtn;
    private GameObject personalKillBtn;
    private GameObject titlePersonalKill;                ///个人击杀次数
    private UILabel globalKillLabel;
    private UILabel globalKillNumLabel;
    private UILabel joinPlayerLabel;

    private UILabel contentPersonalKill;

  
    private UISlider globalKillSlider;

    private UILabel activityTime;
    private UILabel exchangeTime;
    private GameObject activityDesBtn;
 

    private GameObject rewardScrowView;

    private GameObject globalRewardContent;
    private GameObject globalRewards;

    /// <summary>
    /// Set to the killNum of the last global reward after sorting by index. It is the full-scale
    /// value for both the slider and the box positions.
    /// </summary>
    public int maxGlobalKill;

    private GameObject getGlobalRewardEffect;

    /// <summary>
    /// Local position of the first personal reward item. Later items are offset from it in the grid
    /// laid out by InitPersonPanel.
    /// </summary>
    Vector3 firstLocalPos = new Vector3(-431,129,0);

    List<NianShouGlobalReward> globalKillRewards = new List<NianShouGlobalReward>();
    List<NianShouPersonReward> personKillRewards = new List<NianShouPersonReward>();

    /// <summary>
    /// Sorted by index, and read with the same index as globalKillRewards, so box i shows entry i.
    /// </summary>
    public List<NianShouRewardDicItem> globalRewardData = new List<NianShouRewardDicItem>();
    List<NianShouRewardDicItem> personRewardData = new List<NianShouRewardDicItem>();

    private GameObject activityDes;
    private UILabel activityDesLabel;

    private GameObject closeEffectBtn;

    /// <summary>
    /// Both steps run in Awake so that components, globalRewardData and maxGlobalKill exist before
    /// Start calls InitPanelUiData.
    /// </summary>
    void Awake()
    {
        InitComponents();
        InitRewardDicData();
    }
    void Start () 
	{
        InitPanelUiData();
	}

    void InitComponents()
    {
        GameObject container = transform.Find("Container").gameObject;
        titleSprite = container.transform.Find("titleBg").GetComponent<UISprite>();
        titleLabel = titleSprite.transform.Find("titleLabel").GetComponent<UILabel>();
        titleLabel.text = LanguageManager.Instance.getLanguageByTID("nianshou_activity");
        returnBtn = titleSprite.transform.Find("Return").gameObject;
        UIEventListener.Get(returnBtn).onClick = CloseLogic;
        chineseknot = titleSprite.transform.Find("titleSprite").GetComponent<UISprite>();


        globalKillPanel = container.transform.Find("all_Kill_Panel").gameObject;
        personalKillPanel = container.transform.Find("personal_Kill_Panel").gameObject;
        globalKillBtn = container.transform.Find("all_button").gameObject;
        UIEventListener.Get(globalKillBtn).onClick = OnClickAllKill;

        globalKillBtn.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("global_progress");
        personalKillBtn = container.transform.Find("personal_button").gameObject;
        UIEventListener.Get(personalKillBtn).onClick = OnClickPersonalKill;
        personalKillBtn.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("personal_progress");
        titlePersonalKill = titleSprite.transform.Find("personalKill").gameObject;

        titlePersonalKill.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("personal_kill_nianshou");
        globalKillLabel = globalKillPanel.transform.Find("all_Kill_Label").GetComponent<UILabel>();
        globalKillLabel.text = LanguageManager.Instance.getLanguageByTID("global_kill_nianshou");
        globalKillNumLabel = globalKillLabel.transform.Find("all_kill_num").GetComponent<UILabel>();


        joinPlayerLabel = globalKillPanel.transform.Find("join_Player_Label").GetComponent<UILabel>();
        joinPlayerLabel.text = LanguageManager.Instance.getLanguageByTID("player_kill_nianshou");
    

        contentPersonalKill = globalKillPanel.transform.Find("personal_Kill").GetComponent<UILabel>();
        contentPersonalKill.text = LanguageManager.Instance.getLanguageByTID("personal_kill_nianshou");

        activityTime = globalKillPanel.transform.Find("activityTime").GetComponent<UILabel>();
        activityTime.text = LanguageManager.Instance.getLanguageByTID("xmas_login_activity_time");

        exchangeTime = globalKillPanel.transform.Find("exchangeTime").GetComponent<UILabel>();
        // Worked out once here. It is not refreshed while the panel stays open.
        exchangeTime.text = GetExchangeTimeMessage(); 

      

        rewardScrowView = personalKillPanel.transform.Find("rewardsList/Scroll View").gameObject;

        globalKillSlider = globalKillPanel.transform.Find("progress").GetComponent<UISlider>();
        globalRewardContent = globalKillPanel.transform.Find("rewardContent").gameObject;
        // Tapping the popup's background hides the reward preview opened by ShowGlobalReward.
        UIEventListener.Get(globalRewardContent.transform.Find("Bg").gameObject).onClick = (GameObject obj) => { globalRewardContent.SetActive(false); };
        globalRewards = globalRewardContent.transform.Find("rewards").gameObject;

        // The claim overlay sits under the panel root rather than under Container. Its confirm
        // button stays hidden until ShowCloseBtn runs.
        getGlobalRewardEffect = transform.Find("getRewardEffect").gameObject;

        closeEffectBtn = getGlobalRewardEffect.transform.Find("sureButton").gameObject;
        UIEventListener.Get(closeEffectBtn).onClick = CloseRewardPanel;
        closeEffectBtn.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("button_confirm");

        activityDes = globalKillPanel.transform.Find("activityDes").gameObject;
        activityDesLabel = activityDes.transform.Find("Label").GetComponent<UILabel>();
        activityDesLabel.text = LanguageManager.Instance.getLanguageByTIDWithLine("nianshou_acticity_des");
        UIEventListener.Get(activityDes.transform.Find("bg").gameObject).onClick = (GameObject obj) => { activityDes.SetActive(false); };
        activityDesBtn = globalKillPanel.transform.Find("activityDesBtn").gameObject;
        UIEventListener.Get(activityDesBtn).onClick = (GameObject obj)=> { activityDes.SetActive(true); };


        // Collects exactly reward1 to reward5. InitPanelUiData reads globalRewardData at the same
        // indexes, so the global table must have at least five entries.
        for (int i = 1; i <= 5; i++)
        {
            NianShouGlobalReward reward = globalKillPanel.transform.Find("rewardBoxes/reward" + i).GetComponent<NianShouGlobalReward>();
            globalKillRewards.Add(reward);
        }

    

    }
    public void InitPanelUiData()
    {
        globalKillNumLabel.text = nianshouData.globalProcess.ToString();
        joinPlayerLabel.transform.Find("joinNumLabel").GetComponent<UILabel>().text = nianshouData.num.ToString();
        contentPersonalKill.transform.Find("personal_Kill_Num").GetComponent<UILabel>().text = nianshouData.localProcess.ToString();
        titlePersonalKill.transform.Find("personalKillNum").GetComponent<UILabel>().text = nianshouData.localProcess.ToString();

        // Convert.ToDateTime parses with the current culture. The result has no offset, so
        // ToLocalTime treats it as UTC before it is shown as month-day, for example "2-5～2-15".
        System.DateTime startDate = System.Convert.ToDateTime(NianShouDataManager.Instance.activityData.startDate);
        System.DateTime endDate = System.Convert.ToDateTime(NianShouDataManager.Instance.activityData.endDate);
        activityTime.transform.Find("time").GetComponent<UILabel>().text = GetStringDate(startDate.ToLocalTime()) + "～" + GetStringDate(endDate.ToLocalTime());

        // Fraction of the global goal reached. For example, 3,000,000 kills against a
        // maxGlobalKill of 5,000,000 gives 0.6. Clamping keeps the bar full once the goal is
        // passed.
        globalKillSlider.value = Mathf.Clamp((float)nianshouData.globalProcess / (float)maxGlobalKill,0,1f);

        for (int i = 0; i < globalKillRewards.Count; i++)
        {
            globalKillRewards[i].SetData(globalRewardData[i], haveReceived(globalRewardData[i]),this);
            // Places each box along the bar in proportion to its threshold. The last box (killNum
            // == maxGlobalKill) lands at x = -407 + 957 = 550, and a box at half the maximum lands
            // at 71.5.
            globalKillRewards[i].transform.localPosition = new Vector3(-407 + 957 * ((float)(globalRewardData[i].killNum) / (float)maxGlobalKill), -297f, 0);
            globalKillRewards[i].InitUI();
        }

        // Personal items are built over time instead of in one frame.
        StartCoroutine(InitPersonPanel());
    }

   

    /// <summary>
    /// Splits the comma-separated rewardIds and looks for an exact string match with the item's id.
    /// "12" does not match id 1, and a token with spaces around it never matches. An empty
    /// rewardIds gives one empty token and returns false.
    /// </summary>
    public bool haveReceived(NianShouRewardDicItem rewardItem)
    {
        string rewardStr =nianshouData.rewardIds;

        string[] rewardIds = rewardStr.Split(',');
        foreach (var rl in rewardIds)
        {
            if(rl == rewardItem.id.ToString())
                return true;
        }
        return false;
    }

    public void OnClickAllKill(GameObject obj)
    {
        ChangeToAllKill();
    }
    public void OnClickPersonalKill(GameObject obj)
    {
        ChangeToPersonalKill();
    }

   /// <summary>
   /// Returns early if the global view is already shown. Otherwise it moves the mask to the
   /// personal button, swaps the title colour and icon, and hides the personal kill count in the
   /// title.
   /// </summary>
   public void ChangeToAllKill()
    {
        if (globalKillPanel.activeSelf) return;

        globalKillBtn.transform.Find("mask").gameObject.SetActive(false);
        personalKillBtn.transform.Find("mask").gameObject.SetActive(true);

        titleSprite.color = new Color(182f / 255f, 66 / 255f, 66 / 255f);
        chineseknot.spriteName = "titleSprite";

        returnBtn.GetComponent<UISprite>().color = new Color(239 / 255f, 185 / 255f, 87 / 255f);
        // Copies the new tint into UIButton.defaultColor so the button's idle colour matches the
        // sprite after the switch.
        returnBtn.GetComponent<UIButton>().defaultColor = returnBtn.GetComponent<UISprite>().color;

        personalKillPanel.SetActive(false);
        globalKillPanel.SetActive(true);
        titlePersonalKill.SetActive(false);
    }
    /// <summary>
    /// Mirror of ChangeToAllKill for the personal view. It also shows the title's personal kill
    /// count.
    /// </summary>
    public void ChangeToPersonalKill()
    {
        if (personalKillPanel.activeSelf) return;

        personalKillBtn.transform.Find("mask").gameObject.SetActive(false);
        globalKillBtn.transform.Find("mask").gameObject.SetActive(true);

        titleSprite.color = new Color(1, 183f / 255f, 63 / 255f);
        chineseknot.spriteName = "peirsonalTitleIcon";

        returnBtn.GetComponent<UISprite>().color = new Color(1, 1, 1);
        returnBtn.GetComponent<UIButton>().defaultColor = returnBtn.GetComponent<UISprite>().color;

        personalKillPanel.SetActive(true);
        globalKillPanel.SetActive(false);
        titlePersonalKill.SetActive(true);
    }


    /// <summary>
    /// Must be called between Awake and Start, since Start reads nianshouData right away.
    /// </summary>
    public void SetData(NianShouData data)
    {
        nianshouData = data;
    }

    public void InitRewardDicData()
    {
        globalRewardData = NianShouDataManager.Instance.GetGlobalRewardDatas();
        // Takes the last entry of the index-sorted list, so the list must not be empty.
        maxGlobalKill = globalRewardData[globalRewardData.Count - 1].killNum;
        personRewardData = NianShouDataManager.Instance.GetPersonRewardDatas();
    }

    /// <summary>
    /// Spawns one NianShouRewardItem prefab per personal reward. For i = 0 the column is 1 and the
    /// row is 1, giving firstLocalPos. For i = 4, (i+1)%5 is 0, so the column is 5 and the row is
    /// 1, giving an x offset of 884. For i = 5 the column is 1 and the row is 2, moving down 298.
    /// </summary>
    IEnumerator InitPersonPanel()
    {
         for (int i = 0; i < personRewardData.Count; i++)
        {
            GameObject itemObj = NGUITools.AddChild(rewardScrowView, Resources.Load("UIPanels/NianShouRewardItem") as GameObject);
            NianShouPersonReward personReward = itemObj.GetComponent<NianShouPersonReward>();

            int xIndex = (i + 1) % 5 == 0 ? 5 : (i + 1) % 5;
            int yIndex = (i + 1) % 5 == 0 ? (i + 1) / 5 : (i + 1) / 5 + 1;

            personReward.transform.localPosition = firstLocalPos + new Vector3((xIndex - 1) * 221,(yIndex -1 ) * -298);

            personReward.SetData(personRewardData[i], haveReceived(personRewardData[i]),this);
            personReward.InitUi();

            personKillRewards.Add(personReward);
            // Waits 0.01 s after each item, so items appear one after another across frames.
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Refreshes the gold and diamond display on the start UI before popping this panel, then calls
    /// TrySyncNewEamil on UserDataManager.
    /// </summary>
    public void CloseLogic(GameObject obj)
    {
        StartUIShow();
        UIManager.PopUI();
        Singleton<UserDataManager>.Instance.TrySyncNewEamil();
    }


    /// <summary>
    /// rewardStr holds comma-separated "propId:count" pairs. Pair i fills slot reward(i+1) with the
    /// prop's sprite, a piece marker for PROP_CHIP props, and the localized name followed by the
    /// count. For example, "7:5,9:1" fills reward1 and reward2.
    /// </summary>
    public void ShowGlobalReward(NianShouRewardDicItem rewardData, GameObject rewardBox)
    {
        string rewardStr = rewardData.rewardStr;
        string[] srtItem = rewardStr.Split(',');
        for (int i = 0; i < srtItem.Length; i++)
        {
            string[] srt = srtItem[i].Split(':');
            int id = int.Parse(srt[0]);
            int num = int.Parse(srt[1]);
            PropDicItem item = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(id);
            GameObject rewardObj = globalRewards.transform.Find("reward" + (i + 1)).gameObject;
            rewardObj.SetActive(true);
            rewardObj.transform.Find("piece").gameObject.SetActive(item.propType == (int)PropDicItem.PropType.PROP_CHIP);
            GzLoadAtlasManager.Instance.SetAtlasAndSprite(rewardObj.GetComponent<UISprite>(), "heroHead", item.propSprite);
            rewardObj.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("exchange_item_" + item.propId) + num;
        }

        // Hides every slot after the last one used, stopping at the first name Find cannot
        // resolve. This works for any slot count in the prefab.
        for (int j = srtItem.Length + 1; globalRewards.transform.Find("reward" + j) != null; j++)
        {
            globalRewards.transform.Find("reward" + j).gameObject.SetActive(false);
        }

        // Puts the popup 6 units right of the clicked box, kept between -267 and 349. For example,
        // a box at x 550 yields 349.
        float xPos = Mathf.Clamp(rewardBox.transform.localPosition.x + 6, -267f, 349f);
        globalRewards.transform.localPosition = new Vector3(xPos, -116f, 0f);
        globalRewardContent.SetActive(true);
    }

     /// <summary>
     /// Effect items are children named "0", "1" and so on, matched by position. echangeItems is
     /// read with the same index, so it needs at least as many entries as allPropItems.
     /// </summary>
     public void RefreshRewardPanel(List<PropVarDataItem> allPropItems ,List<PropVarDataItem> echangeItems)
    {
        for (int i = 0; i < allPropItems.Count; i++)
        {
            ViewMakeEggItem makeItem = getGlobalRewardEffect.gameObject.transform.Find(i.ToString()).GetComponent<ViewMakeEggItem>();
            makeItem.index = i;
            makeItem.NianSetCurProp(allPropItems[i], echangeItems[i], i);
        }
    }

    public void ShowGetRewardEffect(List<PropVarDataItem> allPropItems , List<PropVarDataItem> echangeItems)
    {
        getGlobalRewardEffect.SetActive(true);
        RefreshRewardPanel(allPropItems, echangeItems);
        // Invoke calls ShowCloseBtn by name after 1.2 seconds, so the confirm button appears only
        // then.
        Invoke("ShowCloseBtn", 1.2f);
    }

    public void ShowCloseBtn()
    {
        closeEffectBtn.SetActive(true);
    }

    /// <summary>
    /// Hides the overlay, resets its effect items and hides the confirm button again, ready for the
    /// next ShowGetRewardEffect.
    /// </summary>
    public void CloseRewardPanel(GameObject go)
    {
        getGlobalRewardEffect.SetActive(false);
        RestartEffectGo();
        closeEffectBtn.SetActive(false);
    }

    public void RestartEffectGo()
    {
        // Resets the children named "0", "1" and "2".
        for (int i = 0; i < 3; i++)
        {
            ViewMakeEggItem makeItem = getGlobalRewardEffect.gameObject.transform.Find(i.ToString()).GetComponent<ViewMakeEggItem>();
            makeItem.SetOldGameObjectStaNian();
        }
    }

    /// <summary>
    /// Month and day without zero padding, for example 5 February becomes "2-5".
    /// </summary>
    public string GetStringDate(System.DateTime dateTime)
    {
        return dateTime.Month + "-" + dateTime.Day;
    }

    /// <summary>
    /// Returns an empty string unless the reward phase is active. If the activity is not running
    /// and UtcNow is before its start, it counts down to the start. Otherwise it counts down to the
    /// reward end date. Days and hours are truncated totals and floored at 0. For example, 30 hours
    /// left gives day 1 and uses the day text, while 20 hours left gives day 0 and shows 20 hours.
    /// </summary>
    public string GetExchangeTimeMessage()
    {
        string rewardStartTime =  NianShouDataManager.Instance.activityData.rewardStartDate; 
        string rewardEndTime = NianShouDataManager.Instance.activityData.rewardEndDate;
        System.DateTime endDate = System.Convert.ToDateTime(rewardEndTime);
        System.DateTime startDate = System.Convert.ToDateTime(rewardStartTime);

        string  activityStartDate =  NianShouDataManager.Instance.activityData.startDate;
        string  activityEndDate = NianShouDataManager.Instance.activityData.endDate;
        System.DateTime endActivityDate = System.Convert.ToDateTime(activityEndDate);
        System.DateTime startActivityDate = System.Convert.ToDateTime(activityStartDate);

        string  timeMessage = string.Empty;


        if (NianShouDataManager.Instance.isGetRewardActive)
        {
            if(!NianShouDataManager.Instance.isActivityActive && System.DateTime.Compare(System.DateTime.UtcNow,startActivityDate) < 0)
            {
                System.TimeSpan remainActivityDays = startActivityDate - System.DateTime.UtcNow;
                int day = (int)remainActivityDays.TotalDays > 0 ? (int)remainActivityDays.TotalDays : 0;
                int hour = (int)remainActivityDays.TotalHours > 0 ? (int)remainActivityDays.TotalHours : 0;
                if (day > 0)
                {
                    timeMessage = string.Format(LanguageManager.Instance.getLanguageByTID("nianshou_start_time_day"), day);
                }
                else
                {
                    timeMessage = string.Format(LanguageManager.Instance.getLanguageByTID("nianshou_start_time_hour"), hour);
                }
            }
            else
            {
                System.TimeSpan remainDays = endDate - System.DateTime.UtcNow;
                int day = (int)remainDays.TotalDays > 0 ? (int)remainDays.TotalDays:0;
                int hour = (int)remainDays.TotalHours > 0 ? (int)remainDays.TotalHours : 0;
                if (day > 0)
                {
                    timeMessage = string.Format(LanguageManager.Instance.getLanguageByTID("nianshou_exchange_time_day"),day);

                }
                else
                {
                    timeMessage = string.Format(LanguageManager.Instance.getLanguageByTID("nianshou_exchange_time_hour"), hour);
                }

            }
          
        }

        return timeMessage;
    }

    /// <summary>
    /// Looks up the start UI and, if it and its LoginPanelManager exist, refreshes their gold and
    /// diamond display. Unity's implicit bool check treats destroyed objects as missing.
    /// </summary>
    private void StartUIShow()
    {
        GameObject startUIObj = UIManager.GetUI(UIType.UI_Start);
        if (startUIObj)
        {
            LoginPanelManager startUI = startUIObj.GetComponent<LoginPanelManager>();
            if (startUI)
            {
                startUI.showGoldAndDiamondUI();
            }
        }
    }
}
