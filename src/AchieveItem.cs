/*
 * Renders one achievement row and lets the player claim its reward. Awake finds the child widgets
 * and wires the reward button. The list owner then calls RefreshItem with the server-side entry,
 * which pairs it with its config record, spawns one reward icon and shows the view that matches
 * the status. A click sends a claim request. On success the callback marks the entry claimed,
 * applies the returned prop values, redraws the row and syncs coin and diamond totals into
 * UserDataManager. RefreshAchieveData reads both achieveDicItem and achieveVarItem, so RefreshItem
 * must run before it and before any click.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class AchieveItem : MonoBehaviour
{
	
	// Use this for initialization
	void Awake ()
	{
		InitComponent ();
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    private GameObject rewardItems;//奖励
    private UILabel achieveDesc;//成就描述
    public UILabel achieveDesc2;//成就描述
    private UILabel finishedLabel;//“已完成”

    private GameObject rewardPref;
	private UIButton getRewardBtn;//领取奖励的button
    private UILabel achieveProgress;//成就进度描述
	private UISprite finishedSprite;//在最右边表示该项成就已经完成&已经领取的勾

	private AchievementDicItem achieveDicItem;//字典骚数据
	public DoubleEggAchievementVarDataItem achieveVarItem;//网络变动数据

	private List<RewardGirdItem> rewardItem;

	//初始化组件
	private void InitComponent ()
	{
        // Each path must exist in the prefab: transform.Find returns null for a missing path, and
        // the following .gameObject or GetComponent access then throws during Awake.
        rewardItems = transform.Find("RewardItems").gameObject;

        achieveDesc = transform.Find("AchieveLabel/achieveLabel").GetComponent<UILabel>();

        achieveDesc2 = transform.Find("AchieveLabel/achieveDesc").GetComponent<UILabel>();

        finishedLabel = transform.Find("AchieveLabel/finishedLabel").GetComponent<UILabel>();

		getRewardBtn = transform.Find("GetRewardButton").GetComponent<UIButton>();

        achieveProgress = transform.Find("Progress").GetComponent<UILabel>();

        finishedSprite = transform.Find("finishedSprite").GetComponent<UISprite>();

        // The prefab is loaded here, but it is only instantiated later, in RefreshItem.
        rewardPref = (Resources.Load("UIPanels/RewardItem") as GameObject);
		// Assigning onClick replaces any delegate already on the button, so this handler is the
		// only one.
		UIEventListener.Get(getRewardBtn.gameObject).onClick = GetAchievementRewardLogic;
	}

	//点击获取成就的奖励
	public void GetAchievementRewardLogic (GameObject go)
	{
		// The loading overlay stays up until GetAchievementBackCallLogic hides it.
		UIManager.showLoading (true, true);
		JsonObject js = new JsonObject ();
		js.encode ("user", Singleton<UserDataManager>.Instance.UserId);
		// achieveVarItem comes from RefreshItem, so a click before that call has no entry to send.
		js.encode ("id", achieveVarItem.achievementId);
		js.encode ("activityId", ActivityConstant.CurChooseActivityId);
		// The server reply is delivered to GetAchievementBackCallLogic.
		string url = Singleton<NetManager>.Instance.call (NetConfig.HttpTaskType.HttpTaskType_Achievement_Prop, js, string.Empty, GetAchievementBackCallLogic);
	}

	public void GetAchievementBackCallLogic (NetData netData)
	{
		// The overlay is hidden before the reply is parsed, so it is gone whatever the outcome; a
		// null reply or null data leaves the row unchanged and shows no tip.
		UIManager.showLoading (false, true);
		GetAchievementDataBase getAchievementDataBase = JsonMapper.ToObject<GetAchievementDataBase> (netData._data);
		if (getAchievementDataBase != null && getAchievementDataBase.data != null) {
			//根据返回值   设置成就完成的UI刷新
			if (getAchievementDataBase.data.code == 1) {   //成功了
				// The tip sits at two tenths of GameConfigs.height above centre; for a height of
				// 720 that is y = 144.
				Singleton<TipsManager>.Instance.showTipOnce ("领取成功！", new Vector3 (0f, GameConfigs.height / 10f * 2f, 0f));
				achieveVarItem.achievementStatus = 3;//以领取状态
                // The change values are applied before the final values are loaded, so the final
                // values are the ones left standing.
                Singleton<PropVarDataManger>.Instance.RefreshAllPropStr(getAchievementDataBase.data.changeValue);
                Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(getAchievementDataBase.data.finalValue);
				// With the status now 3, the redraw takes the SetHaveGet branch.
				RefreshAchieveData ();//刷新
				// The count for prop 401 is copied into CoinNum only when the two differ, and the
				// home refresh event fires only then.
				PropVarDataItem tempCoinItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (401);
				if (tempCoinItem != null && (tempCoinItem.propNum != Singleton<UserDataManager>.Instance.CoinNum)) {
					Singleton<UserDataManager>.Instance.CoinNum = tempCoinItem.propNum;
					EventDispatcher.instance.InvokeEvent (EventNameList.eEventRefreshHomeGlodAndDiamond, null);
				}
				// The same check runs for prop 402 against DiamondNum, so one claim can raise the
				// refresh event twice.
				PropVarDataItem tempDiamondItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (402);
				if (tempDiamondItem != null && (tempDiamondItem.propNum != Singleton<UserDataManager>.Instance.DiamondNum)) {
					Singleton<UserDataManager>.Instance.DiamondNum = tempDiamondItem.propNum;
					EventDispatcher.instance.InvokeEvent (EventNameList.eEventRefreshHomeGlodAndDiamond, null);
				}
			} else {
				Singleton<TipsManager>.Instance.showTipOnce ("领取失败！", new Vector3 (0f, GameConfigs.height / 10f * 2f, 0f));
			}
		}
	}

	//初始化该Item
	public void RefreshItem (DoubleEggAchievementVarDataItem varDataItem)
	{
		// The entry is stored before the config lookup, so it is kept even when the lookup fails
		// below.
		achieveVarItem = varDataItem;
        achieveDicItem = Singleton<AchievementDicDataManger>.Instance.getPropDicItemOfKey(varDataItem.achievementId);
        print("varDataItem.achievementId" + varDataItem.achievementId);
		// A missing entry is logged and the row is left unset.
		if (achieveDicItem == null) {
			
			Debugger.LogError ("achieveDicItem== nullachieveDicItem== nullachieveDicItem== null");
			return;
		}
        // Only the first reward is shown, at a fixed local position. Each call to RefreshItem adds
        // another child under RewardItems.
        rewardItem = achieveDicItem.GetAllRewardGirdItems();
        GameObject rewardObj = NGUITools.AddChild(rewardItems, rewardPref);
        rewardObj.transform.localPosition = new Vector3(-415f, 10, 0f);
        rewardObj.GetComponent<RewardItem>().SetPropGirdItem(rewardItem[0]);
		RefreshAchieveData ();
	}

	//刷新该成就信息
	public void RefreshAchieveData ()
	{
		
		achieveDesc.text = achieveDicItem.achievementName;
        achieveDesc2.text = achieveDicItem.achievementDesc;
        finishedLabel.text = achieveDicItem.achievementDesc;
		// Statuses other than 1, 2 or 3 still update the texts but leave widget visibility as it
		// was.
		switch (achieveVarItem.achievementStatus) {
		case 1:
			SetNotFinished ();
			break;
		case 2:
			SetFinishedWithNoGet ();
			break;
		case 3:
			SetHaveGet ();
			break;
		default:
			break;
		}
	}

	private void SetNotFinished ()
	{
		getRewardBtn.gameObject.SetActive (false);   //消息领取按钮
        finishedSprite.gameObject.SetActive(false);//是否有标识已完成的图标
        // The progress label shows current progress over the required count: progress 3 with
        // requireNum 10 displays "3/10".
        achieveProgress.text = achieveVarItem.achievementProgress + "/" + achieveDicItem.requireNum;
        achieveProgress.gameObject.SetActive(true);//所有达成的数量
        finishedLabel.gameObject.SetActive(false);//“已完成”
        achieveDesc.gameObject.SetActive(true);
        achieveDesc2.gameObject.SetActive(true);
	}

	private void SetFinishedWithNoGet ()
	{
        getRewardBtn.gameObject.SetActive(true);
        finishedSprite.gameObject.SetActive(false);
        achieveProgress.gameObject.SetActive(false);
        finishedLabel.gameObject.SetActive(false);
        achieveDesc.gameObject.SetActive(true);
        achieveDesc2.gameObject.SetActive(true);
	}

	private void SetHaveGet ()
	{
		getRewardBtn.gameObject.SetActive (false);
        finishedSprite.gameObject.SetActive(true);
        achieveProgress.gameObject.SetActive(false);
        finishedLabel.gameObject.SetActive(true);
        achieveDesc.gameObject.SetActive(false);
        achieveDesc2.gameObject.SetActive(false);
	}
}
