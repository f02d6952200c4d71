/*
 * Runs the purchase panel for a timed hero-skin offer. Start records whether the user already has
 * a first charge, subscribes to three dispatcher events, shows loading and asks the device for
 * product data, then fills health, name and skills from the skin config whose id matches the
 * offer's hero. The product-data event hides loading and shows the price, the refresh event
 * updates the countdown, and a successful purchase swaps the buttons, unlocks the skin and closes
 * the offer. OnDestroy removes the same three listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyHeroActivitiesPanelComponent : MonoBehaviour
{
	#region 成员变量

	[Tooltip("购买按钮节点")]
	[SerializeField]
	private GameObject _buyButtonNode;
	[Tooltip("购买完成按钮节点")]
	[SerializeField]
	private GameObject _completeButtonNode;
	[Tooltip("英雄名字")]
	[SerializeField]
	private UILabel _heroName;
	[Tooltip("倒计时时间")]
	[SerializeField]
	private UILabel _time;
	[Tooltip("价格")]
	[SerializeField]
	private UILabel _price;
	[Tooltip("血量")]
	[SerializeField]
	private UILabel _hp;
	[Tooltip("技能列表")]
	[SerializeField]
	private List<BuyHeroActivitiesSkillItemComponent> _skillComponentList;
	[Tooltip("英雄故事描述")]
	[SerializeField]
	private UILabel _storyText;

	private bool _isHasFirstCharge;	//是否已经有首充
	#endregion


	public void OnClickClose()
	{
		UIManager.PopUI();
		// Compares the flag captured in Start with the current one, so the first-charge success
		// screen appears only when a purchase made while this panel was open produced the first
		// charge.
		if (!_isHasFirstCharge && Singleton<UserDataManager>.Instance.HasFirstCharge)
		{
			//首次充值成功
			UIManager.CreateUI(UIType.UI_FirstChargeSuc);
		}
	}

	public void OnClickBuy()
	{
		InfocUtils.ReportBuyHeroActivities(InfocUtils.BuyHeroActivitiesAction.ClickBuyButton);
		if (!Singleton<BuyHeroActivitiesDataManager>.Instance.IsOpen)
		{
			// The tip sits at y = height / 10 * 2, one fifth of the screen height; for a height of
			// 1280 that is 256.
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("christmas_hero_tid_1"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
			return;
		}
		// With an empty product code the tap only sends the click report.
		if (!string.IsNullOrEmpty(Singleton<BuyHeroActivitiesDataManager>.Instance.ProductCode))
		{
			BuyHeroActivitiesDataManager.DebugLog(GetType().Name, "OnClickBuy");
			UIManager.showLoading(true, true);
			DeviceHelper.CMPBuyProduct(Singleton<BuyHeroActivitiesDataManager>.Instance.ProductCode);
		}
	}

	private void Start()
	{
		_isHasFirstCharge = Singleton<UserDataManager>.Instance.HasFirstCharge;
		BuyHeroActivitiesDataManager.DebugLog(GetType().Name, "CMPRequestProducts");
		// Listeners are added before CMPRequestProducts, so a reply dispatched during that request
		// still reaches OnGetProductData.
		EventDispatcher.instance.AddEventListener(EventNameList.eEventBuyHeroActivities_BuySuccsee, OnBuySuccess);
		EventDispatcher.instance.AddEventListener(EventNameList.eEventBuyHeroActivities_GetProductData, OnGetProductData);
		EventDispatcher.instance.AddEventListener(EventNameList.eEventBuyHeroActivities_RefreshTime, OnRefreshTime);
		_storyText.text = Singleton<LanguageManager>.Instance.getLanguageByTID("nyear_hero_tid_5");
		UIManager.showLoading(true, true);
		DeviceHelper.CMPRequestProducts();
		List<SkinItemConfig> skinConfigList = Singleton<ConditionManager>.Instance.getSkinConfigItem();
		var skillList = LoadSkill.getSkillDictionary("CSV/skill");
		SkinItemConfig skinConfig = skinConfigList.Find((info) => { return int.Parse(info.skinId) == Singleton<BuyHeroActivitiesDataManager>.Instance.HeroID; });
		if (skinConfig == null)
		{
			return;
		}
		// Only a config with buy equal to 4 fills the panel; otherwise the labels keep their
		// prefab text and the Show report is not sent.
		if (skinConfig.buy != 4)
		{
			return;
		}

		_hp.text = skinConfig.hp.ToString();
		_heroName.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skin_name_" + Singleton<BuyHeroActivitiesDataManager>.Instance.HeroID);

		// Skill ids are separated by semicolons, so "3;7" fills slots 0 and 1 in order, and a null
		// slot ends the loop.
		string[] skillIdIDs = skinConfig.skillIds.Split(';');
		for (int i = 0; i < skillIdIDs.Length; i++)
		{
			BuyHeroActivitiesSkillItemComponent component = _skillComponentList[i];
			if (component == null)
			{
				break;
			}
			int skillID = int.Parse(skillIdIDs[i]);
			SkillData skillData = skillList[skillID];
			if (skillData != null)
			{
				component.Refresh(skillData.ContentID, skillData.icon);
			}
		}

		InfocUtils.ReportBuyHeroActivities(InfocUtils.BuyHeroActivitiesAction.Show);
	}

	private void OnDestroy()
	{
		// Removes the same handlers that Start added, so the dispatcher keeps no reference to a
		// destroyed panel.
		EventDispatcher.instance.RemoveEventListener(EventNameList.eEventBuyHeroActivities_BuySuccsee, OnBuySuccess);
		EventDispatcher.instance.RemoveEventListener(EventNameList.eEventBuyHeroActivities_GetProductData, OnGetProductData);
		EventDispatcher.instance.RemoveEventListener(EventNameList.eEventBuyHeroActivities_RefreshTime, OnRefreshTime);
	}

	private void OnBuySuccess(System.Object obj)
	{
		BuyHeroActivitiesDataManager.DebugLog(GetType().Name, "OnBuySuccess");
		_buyButtonNode.SetActive(false);
		_completeButtonNode.SetActive(true);
		Singleton<UserDataManager>.Instance.setUnlockSkinId(Singleton<BuyHeroActivitiesDataManager>.Instance.HeroID, true);
		// Marking the offer closed makes any later tap on buy show the closed tip instead of
		// starting a purchase.
		Singleton<BuyHeroActivitiesDataManager>.Instance.IsOpen = false;
	}

	private void OnGetProductData(System.Object obj)
	{
		UIManager.showLoading(false, true);
		_price.text = Singleton<BuyHeroActivitiesDataManager>.Instance.Price;
	}

	private void OnRefreshTime(System.Object obj)
	{
		_time.text = Singleton<BuyHeroActivitiesDataManager>.Instance.FormatTime();
	}
}
