/*
 * Shows one kill-count reward tier of the NianShou activity and lets the player claim it from the
 * server. The owning panel calls SetData and then InitUi; Awake has already cached the child
 * widgets through InitComponents. A click on the claim button sends the tier id over HTTP.
 * GetReward then applies the returned prop strings to PropVarDataManger and UserDataManager, sets
 * haveReceived and redraws the cell. The two flags pick one of three looks: claimed, claimable, or
 * not yet reached.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class NianShouPersonReward : MonoBehaviour {
	NianShouRewardDicItem rewardDicData;
	NianShouActivityPanel activityPanel;

	/// <summary>
	/// SetData sets haveReceived and a successful claim sets it to true. haveAchieved is computed
	/// only in SetData.
	/// </summary>
	public bool haveReceived;
	public bool haveAchieved;

	#region components
	UISprite insideBg;
	UISprite outsideBg;
	UISprite rewardSprite;
	GameObject piece;
	UILabel numLabel;

	GameObject condition;
	UILabel killLabel;
	UILabel killNumLabel;

	GameObject mask;
	UILabel description;
	GameObject achieveBtn;
	#endregion

	#region lifeCycle
	void Awake() {
		InitComponents();
	}

	void Start () {

	}
	
	void Update () {
	
	}
	#endregion
	
	#region private method
	/// <summary>
	/// Children are found by fixed path, so renaming a child in the prefab makes Find return null
	/// and the chained GetComponent call throw. This also wires the claim button to OnclickAcheive.
	/// </summary>
	public void InitComponents() {
		insideBg = transform.Find("bg1/Sprite").GetComponent<UISprite>();
		outsideBg = GetComponent<UISprite>();
		rewardSprite = transform.Find("Sprite").GetComponent<UISprite>();
		piece = transform.Find("piece").gameObject;
		condition = transform.Find("condition").gameObject;
		killLabel = condition.transform.Find("kill").GetComponent<UILabel>();
		killNumLabel = killLabel.transform.Find("killNum").GetComponent<UILabel>();
		mask = transform.Find("mask").gameObject;
		description = transform.Find("description").GetComponent<UILabel>();
		achieveBtn = transform.Find("receiveBtn").gameObject;
		UIEventListener.Get(achieveBtn).onClick = OnclickAcheive;
		achieveBtn.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("xmas_login_claim_reward");
		numLabel = transform.Find("numLabel").GetComponent<UILabel>();
	}


	/// <summary>
	/// Needs SetData first, because it reads rewardDicData and both flags. GetReward calls it again
	/// after a claim, and it restyles visibility and colours from the flags each time.
	/// </summary>
	public void InitUi() {
		killLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("5v5_kill_score");
		killNumLabel.text = rewardDicData.killNum.ToString();
		int num = rewardDicData.killNum;
		// Shifts the kill label left as the count gains digits. For example, 250 is under 1000, so
		// killX is -8; counts of 10000 or more match no branch and keep the starting 10.
		int killX = 10;
		if (num < 10) {killX = 10;}
		else if (num < 100) {killX = 4;}
		else if (num < 1000) {killX = -8;}
		else if (num < 10000) {killX = -18;}
		killLabel.transform.localPosition = new Vector3(killX, 0, 0);
		
		// rewardStr is read as id:count. For example, 12:3 shows the sprite of prop 12 and the
		// text x3. A value without a colon makes attrObj[1] throw.
		string DicObjStr = rewardDicData.rewardStr;
		string[] attrObj = DicObjStr.Split(':');
		int propId = int.Parse (attrObj [0]);
		// Unknown ids come back as a type-99 placeholder rather than null.
		PropDicItem propDicItem = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(propId);
		GzLoadAtlasManager.Instance.SetAtlasAndSprite (rewardSprite, "heroHead", 
		                                               propDicItem.propSprite, string.Empty);  
		numLabel.text ="x"+ attrObj[1];

		// The piece marker shows only for type 4. In the next three lines, the claimable state
		// shows only the button, while the claimed and not-reached states show the description and
		// mask instead.
		piece.SetActive(propDicItem.propType == 4);
		achieveBtn.SetActive(!haveReceived && haveAchieved);
		description.gameObject.SetActive(haveReceived || !haveAchieved);
		mask.SetActive(!haveAchieved || haveReceived);

		// Claimed tiers get a gold palette and the rest get red. In the claimable case the
		// description text is not set because it is hidden.
		if(haveReceived) {
			description.text = Singleton<LanguageManager>.Instance.getLanguageByTID("card_reward_collected");
			description.color = new Color32(76,22,22, 255);
			killLabel.color = new Color32(187,54,54, 255);
			killNumLabel.color = new Color32(187,54,54, 255);;
			numLabel.color = new Color32(166,83,47, 255);

			outsideBg.gradientTop = new Color32 (255, 186, 79, 255);
			outsideBg.gradientBottom = new Color32 (240,149, 58, 255);
			insideBg.color = new Color32 (255, 210, 135, 255);
		}else {
			killLabel.color = new Color32(255,203,116, 255);
			killNumLabel.color = new Color32(255,203,116, 255);;
			numLabel.color = new Color32(103, 32, 0, 255);

			outsideBg.gradientTop = new Color32(211, 33, 33, 255);
			outsideBg.gradientBottom = new Color32(134,20,20, 255);
			insideBg.color = new Color32 (239, 197, 181, 255);

			if(!haveAchieved) {
				description.text = Singleton<LanguageManager>.Instance.getLanguageByTID("not_reach_target");
				description.color = new Color32(255,203,116, 255);;
			}
		}
	}
	#endregion

	#region public method
	/// <summary>
	/// haveAchieved compares the tier with the panel's local progress: with killNum 50, a
	/// localProcess of 50 or more counts as reached. This method does not redraw; call InitUi
	/// afterwards.
	/// </summary>
	public void SetData(NianShouRewardDicItem rewardDicData, bool haveReceived, NianShouActivityPanel activityPanel) {
		this.rewardDicData = rewardDicData;
		this.haveReceived = haveReceived;
		this.activityPanel = activityPanel;
		haveAchieved = (rewardDicData.killNum <= activityPanel.nianshouData.localProcess);
	}

	/// <summary>
	/// The network check comes first, then the manager's isGetRewardActive flag, and the request is
	/// sent only when both pass. The loading overlay shown here is hidden at the start of
	/// GetReward.
	/// </summary>
	public void OnclickAcheive(GameObject obj) {
		if (!DeviceHelper.isNetworkReady()) {
			TipsManager.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0));
			return;
		}
		if(Singleton<NianShouDataManager>.Instance.isGetRewardActive) {
			UIManager.showLoading(true);

			JsonObject param = new JsonObject();
			param.encode("rewardId", rewardDicData.id);
			string result = Singleton<NetManager>.Instance. call (NetConfig.HttpTaskType.HttpTaskType_Get_Nian_Shou_Reward,
			                                                      param, "",GetReward);  
		}
		else {
			TipsManager.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("reward_not_exist"), new Vector3(0, GameConfigs.height / 10f * 2, 0));
		}
	}

	/// <summary>
	/// Hides loading before anything else, so a null response returns silently without leaving the
	/// overlay up.
	/// </summary>
	public void GetReward(NetData netData) {
		UIManager.showLoading(false);
		if (netData == null || netData._data == null) 
		{
			return;
		}
		GetNianShouRewardDataBase Rewardbase = JsonMapper.ToObject<GetNianShouRewardDataBase>(netData._data);
		
		// Outer code 0 means the request succeeded and inner code 1 means the claim was granted.
		// Any other outer code shows the no-network tip; any other inner code shows the
		// reward-not-exist tip.
		if ( Rewardbase.code == 0 ) {
			if(Rewardbase.data.code == 1) {
				GzTK.TKEventOfValue("TKE_NIAN_SHOU_PERSONAL_REWARD", Singleton<NianShouDataManager>.Instance.GetRewardMessage(rewardDicData));
				TipsManager.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("get_email_reward_success"), new Vector3(0, GameConfigs.height / 10f * 2, 0));
				// changeValue is added to props already held, then walked again for skins. Type 4
				// pieces map to a skin through the piece table, and type 6 props use their own id
				// as the skin id.
				Singleton<PropVarDataManger>.Instance.RefreshAllPropStr(Rewardbase.data.changeValue);

				List<PropVarDataItem> changePropItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(Rewardbase.data.changeValue);
				for(int i=0; i<changePropItems.Count; i++) {
					PropVarDataItem vardItem = changePropItems[i];
					PropDicItem dicItem = vardItem.GetPropDicItem();
					if(dicItem != null ) {
						if(dicItem.propType == 4) {
							Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItemOfPieceId(dicItem.propId).skinId);
						}else if(dicItem.propType == 6) {
							int skinId = dicItem.propId;
							if(skinId != 0) {
								Debugger.LogError("vardItem.propIdvardItem.propId====="+dicItem.propId);
								Singleton<UserDataManager>.Instance.setUnlockSkinId(skinId, true);
							}
							Singleton<HeroSkinManager>.Instance.SetHeroSkinNew((int)dicItem.propId);
						}
					}
				}

				// finalValue overwrites the counts from changeValue, so the final totals win.
				// Props 401 and 402 are copied to UserDataManager only when they differ, and each
				// copy fires the refresh event, so the event can fire twice.
				Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(Rewardbase.data.finalValue);
				PropVarDataItem coinItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(401);
				if (coinItem != null && coinItem.propNum != Singleton<UserDataManager>.Instance.CoinNum)
				{
					Singleton<UserDataManager>.Instance.CoinNum = coinItem.propNum;
					EventDispatcher.instance.InvokeEvent (EventNameList.eEventRefreshHomeGlodAndDiamond);
				}
				
				PropVarDataItem diamondItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(402);
				if (diamondItem != null && diamondItem.propNum != Singleton<UserDataManager>.Instance.DiamondNum)
				{
					Singleton<UserDataManager>.Instance.DiamondNum = diamondItem.propNum;
					EventDispatcher.instance.InvokeEvent (EventNameList.eEventRefreshHomeGlodAndDiamond);
				}

				// Marks the tier claimed and redraws it. This success path matches
				// HandleReceiveReward except that it updates only activity 3's score.
				haveReceived = true;
				InitUi();
				PropVarDataItem item = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(603);
				if (item != null && Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(3) != null) {
					Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(3).score = item.propNum;
				}
			}else {
				TipsManager.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("reward_not_exist"), new Vector3(0, GameConfigs.height / 10f * 2, 0));
			}
		} else {
			TipsManager.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0));
		}
	}

	#endregion
}
