/*
 * Runs an activity shop screen built from child UI objects found by path. Awake looks up those
 * objects and wires their clicks, then clones one left-side button per activity item and selects
 * the first. Selecting stores the chosen id in the shared static
 * ActivityConstant.CurChooseActivityId, and every later lookup, restyle and exchange-list rebuild
 * reads that id. Start fills the score and date labels, rebuilds the list and subscribes to score
 * updates, which OnDestroy removes again. The battle buttons open a confirm dialog. Confirming
 * routes by the activity's game id to a 5v5 team, a battle royale request or a time-limited online
 * match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ActivityShopPanel : MonoBehaviour
{
	public const int CAN_EXCHANGE_STATUS = 1;

	public const int UNABLE_EXCHANGE_STATUS = 0;

	public const int EX_EVERY_DAY = 1;

	public const int EX_TOTAL_AMOUNT = 0;

	public const int AC_NOT_FINISH = 1;

	public const int AC_FINISH_WITH_NO_GET = 2;

	public const int AC_HAVE_GET = 3;

	public UISprite greenHatSp;

	/// <summary>
	/// Text under the score icon. RefreshHatNums and InitUI set it from the current activity's
	/// score.
	/// </summary>
	private UILabel greenHatLabel;

	/// <summary>
	/// Parent of the cloned exchange items. InitExchangeItem empties and refills it, and
	/// ClickActivityBtnLogic springs it back to a fixed position.
	/// </summary>
	private GameObject exchangeScrowView;

	/// <summary>
	/// Prefab loaded from Resources and cloned once per visible exchange item.
	/// </summary>
	private GameObject exchangeItemPref;

	private GameObject shopPanel;

	public UISprite mainPanelBg;

	public UISprite titleBg;

	private GameObject normalHand;

	/// <summary>
	/// Template button that InitLeftBtns clones for each activity, so it must carry a
	/// ViewActivityItemBtn component.
	/// </summary>
	private UIButton shopButton;

	private UIButton achieveButton;

	private UILabel dateLabel;

	/// <summary>
	/// Assigned last in InitComponent. Every branch of SetTitleAndScoreSp writes or hides it.
	/// </summary>
	private UILabel exchangeTime;

	public UILabel titleLabel;

	public UILabel documentLabel;

	public UILabel tipLabel;

	public UISprite lingdangSp;

	public UISprite snow;

	public UISprite shopClose;

	public UISprite achiveClose;

	public UISprite titlebg_bg;

	public UISprite shopPanelBg;

	public UISprite turnToBattleBg;

	public GameObject sp1;

	public GameObject sp2;

	public GameObject acticityInfoBtn;

	public GameObject activityDes;

	public GameObject activityDesBtn;

	public GameObject turnToBattle;

	public GameObject turnToBattleBtn;

	public GameObject turnToEggBtn;

	public GameObject tipsPanel;

	public GameObject beSureBtn;

	public GameObject cancleBtn;

	public GameObject addScoreBtn;

	/// <summary>
	/// Records which entry point started an account sync, so that intoNetEntranceByEntrance can
	/// resume that entry once the sync callback reports success.
	/// </summary>
	private IntoNetEntranceType enterNetType;

	public GameObject closePanelBtn;

	public GameObject bannereffect;

	public UILabel goldNumLb;

	public UILabel diamondNumLb;

	public UILabel tipTitle;

	/// <summary>
	/// Button highlighted for the current activity. ClickActivityBtnLogic resets it before it
	/// records the next one.
	/// </summary>
	public ViewActivityItemBtn lastChooseBtn;

	public List<AchieveItem> allAItems = new List<AchieveItem>();

	/// <summary>
	/// Components of the exchange items now shown. InitExchangeItem clears and refills it on every
	/// rebuild.
	/// </summary>
	public List<ExchangeItem> allExItems = new List<ExchangeItem>();

	/// <summary>
	/// Each styling branch in SetTitleAndScoreSp loads the Resources texture at the index equal to
	/// its activity id. For example, id 3 loads the entry at index 3 and id 6 the entry at index 6.
	/// </summary>
	private string[] allSpName = new string[7]
	{
		",",
		"weekendbg",
		"bannerCrismas",
		"new_year_bannera",
		"empty",
		"five_one_banner",
		"dragon_boat_banner"
	};

	/// <summary>
	/// Nickname used to start online play. RandomName or NeedCheckName sets it. When it is still
	/// empty, the start methods show an input-name tip instead.
	/// </summary>
	public string UserName = string.Empty;

	private void Awake()
	{
		// InitComponent must run first, because InitLeftBtns clones shopButton, and its selection
		// path writes to the labels and scroll view looked up there.
		InitComponent();
		InitLeftBtns();
	}

	private void Start()
	{
		// Awake has already selected the first activity, which rebuilt the exchange list. Each of
		// these two calls rebuilds it again and rewrites the labels, so whatever
		// SetTitleAndScoreSp writes last is what appears.
		InitUI();
		SetTitleAndScoreSp();
	}

	/// <summary>
	/// Restyles the panel for CurChooseActivityId: colours, title and description texts, banner
	/// texture, icon sprites, label layout and the visibility of the date labels. Ids 1, 2, 3, 5
	/// and 6 each have a branch. Any other id leaves the styling as it was and only rebuilds the
	/// exchange list.
	/// </summary>
	public void SetTitleAndScoreSp()
	{
		string startDateStr = string.Empty;
		string activityOverTimeStr = string.Empty;
		string exchangeEndTimeStr = string.Empty;
		startDateStr = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).startDate;
		activityOverTimeStr = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).endDate;
		exchangeEndTimeStr = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).exchangeEndDate;
		// Splitting on spaces lets branches 3, 5 and 6 show only the text before the first space
		// of each stored value, while branch 2 shows the full strings. A value with no space
		// yields itself at index 0.
		string[] strs = exchangeEndTimeStr.Split(' ');
		string[] starts = startDateStr.Split(' ');
		string[] ends = activityOverTimeStr.Split(' ');
		// Branch 2 shows the full start and end values plus the exchange end value. It is the only
		// branch that turns the snow sprite on.
		if (ActivityConstant.CurChooseActivityId == 2)
		{
			GzTK.TKEvent(GzTK.TKE_1220_CHRISMAS_LABEL_CLICK);
			mainPanelBg.color = new Color(0.74509805f, 0.64705884f, 0.96862745f);
			titlebg_bg.color = new Color(0.5647059f, 0.42745098f, 0.8352941f);
			titleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("double_egg_activity");
			string decs = Singleton<LanguageManager>.Instance.getLanguageByTIDWithLine("egg_activity_des");
			// The description text is the sibling "Label" under activityDes's parent.
			// OnActicityInfoBtn shows and hides that same parent.
			activityDes.transform.parent.gameObject.transform.Find("Label").GetComponent<UILabel>().text = decs;
			GzLoadAtlasManager.Instance.SetAtlasAndSprite(greenHatSp, "heroHead", "602", string.Empty);
			lingdangSp.spriteName = "pic_heroshop_Xmas_3";
			greenHatSp.SetDimensions(55, 55);
			// Resources.Load returns null when no texture has that name, which would leave the
			// banner UITexture with no texture.
			Texture panelBgTexture2 = Resources.Load<Texture>(allSpName[2]);
			sp1.GetComponent<UITexture>().mainTexture = panelBgTexture2;
			snow.gameObject.SetActive(true);
			dateLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_over_time") + ":" + startDateStr + "～" + activityOverTimeStr;
			documentLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("chrimas_activity_dsc");
			dateLabel.fontSize = 28;
			dateLabel.transform.localPosition = new Vector3(162f, -15f, 0f);
			dateLabel.fontStyle = FontStyle.Normal;
			dateLabel.effectStyle = UILabel.Effect.Shadow;
			dateLabel.effectColor = new Color(0f, 0f, 0f);
			dateLabel.effectDistance = new Vector2(1.5f, 1.5f);
			dateLabel.width = 442;
			dateLabel.height = 50;
			exchangeTime.text = Singleton<LanguageManager>.Instance.getLanguageByTID("double_egg_exchange_end_time") + ":" + exchangeEndTimeStr;
			exchangeTime.gameObject.SetActive(true);
			documentLabel.transform.localPosition = new Vector3(-303f, 0f, 0f);
			documentLabel.fontSize = 56;
			documentLabel.width = 596;
			documentLabel.height = 62;
			turnToBattle.transform.transform.localPosition = new Vector3(769f, -77f, 0f);
			acticityInfoBtn.transform.transform.localPosition = new Vector3(1043f, -31f, 0f);
			acticityInfoBtn.transform.transform.GetComponent<UISprite>().spriteName = "activityInfo";
			acticityInfoBtn.GetComponent<UIButton>().normalSprite = "activityInfo";
			documentLabel.effectStyle = UILabel.Effect.Shadow;
			documentLabel.effectColor = new Color(0f, 0f, 0f);
			documentLabel.effectDistance = new Vector2(2f, 2f);
			lingdangSp.SetDimensions(63, 67);
			documentLabel.fontStyle = FontStyle.Bold;
			// Branches 1, 2 and 3 hide this second document label. Branches 5 and 6 show it and
			// give it text and a position.
			shopPanel.transform.Find("adverBg/documentLabelsceond").GetComponent<UILabel>().gameObject.SetActive(false);
			
		}
		else if (ActivityConstant.CurChooseActivityId == 1)
		{
			// Branch 1 uses fixed localized text for the date instead of the stored dates, and it
			// hides the exchange end label.
			GzTK.TKEvent(GzTK.TKE_1220_WEEKEND_LABEL_CLICK);
			mainPanelBg.color = new Color(0.42745098f, 0.6039216f, 0.96862745f);
			titlebg_bg.color = new Color(0.35686275f, 0.5176471f, 0.8627451f);
			titleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekend_activity");
			activityDes.transform.parent.gameObject.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTIDWithLine("weekend_acticity_des");
			GzLoadAtlasManager.Instance.SetAtlasAndSprite(greenHatSp, "heroHead", "601", string.Empty);
			greenHatSp.SetDimensions(55, 55);
			lingdangSp.spriteName = "wcicon";
			Texture panelBgTexture = Resources.Load<Texture>(allSpName[1]);
			sp1.GetComponent<UITexture>().mainTexture = panelBgTexture;
			snow.gameObject.SetActive(false);
			dateLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekend_activity_date");
			documentLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekend_activity_dsc");
			dateLabel.transform.localPosition = new Vector3(-134f, -42f, 0f);
			dateLabel.effectStyle = UILabel.Effect.None;
			dateLabel.fontSize = 30;
			dateLabel.width = 280;
			dateLabel.height = 48;
			dateLabel.fontStyle = FontStyle.Normal;
			// This later assignment replaces the None set above, so the weekend date label ends
			// with the Outline8 effect in black.
			dateLabel.effectStyle = UILabel.Effect.Outline8;
			dateLabel.effectColor = new Color(0f, 0f, 0f);
			exchangeTime.gameObject.SetActive(false);
			documentLabel.transform.localPosition = new Vector3(-80f, 24f, 0f);
			documentLabel.fontSize = 50;
			documentLabel.width = 500;
			documentLabel.height = 58;
			turnToBattle.transform.transform.localPosition = new Vector3(720f, -77f, 0f);
			acticityInfoBtn.transform.transform.localPosition = new Vector3(341f, -56f, 0f);
			acticityInfoBtn.transform.transform.GetComponent<UISprite>().spriteName = "activityInfo1";
			acticityInfoBtn.GetComponent<UIButton>().normalSprite = "activityInfo1";
			documentLabel.effectStyle = UILabel.Effect.Outline8;
			documentLabel.effectColor = new Color(0.7058824f, 0.21176471f, 0.7058824f);
			documentLabel.effectDistance = new Vector2(2f, 2f);
			lingdangSp.SetDimensions(63, 67);
			shopPanel.transform.Find("adverBg/documentLabelsceond").GetComponent<UILabel>().gameObject.SetActive(false);
			
		}
		else if (ActivityConstant.CurChooseActivityId == 3)
		{
			// Branch 3 shows only the first space-separated part of the start, end and exchange
			// end values.
			GzTK.TKEvent(GzTK.TKE_1220_NEW_YEAR_LABEL_CLICK);
			mainPanelBg.color = new Color(1f, 0.84313726f, 0.6039216f);
			titlebg_bg.color = new Color(0.84705883f, 0.24313726f, 0.24313726f);
			lingdangSp.spriteName = "titleSprite";
			lingdangSp.SetDimensions(62, 98);
			// The hero head sprite name is 600 plus the activity id in every branch: 601 for id 1,
			// 602 for id 2, 603 here and 605 for id 5.
			GzLoadAtlasManager.Instance.SetAtlasAndSprite(greenHatSp, "heroHead", "603", string.Empty);
			Texture panelBgTexture3 = Resources.Load<Texture>(allSpName[3]);
			sp1.GetComponent<UITexture>().mainTexture = panelBgTexture3;
			titleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("new_year_activity_desc");
			activityDes.transform.parent.gameObject.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTIDWithLine("new_year_activity_rule_desc");
			dateLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_over_time") + ":" + starts[0] + "～" + ends[0];
			documentLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("new_year_ads_desc");
			exchangeTime.text = Singleton<LanguageManager>.Instance.getLanguageByTID("double_egg_exchange_end_time") + ":" + strs[0];
			exchangeTime.gameObject.SetActive(true);
			exchangeTime.effectStyle = UILabel.Effect.Outline8;
			dateLabel.SetDimensions(504, 62);
			dateLabel.transform.localPosition = new Vector3(46f, -25f, 0f);
			dateLabel.effectStyle = UILabel.Effect.Outline8;
			dateLabel.effectColor = new Color(1f / 255f, 1f / 255f, 1f / 255f);
			dateLabel.fontSize = 24;
			documentLabel.effectStyle = UILabel.Effect.Outline8;
			documentLabel.effectColor = new Color(1f / 255f, 1f / 255f, 1f / 255f);
			documentLabel.fontStyle = FontStyle.Normal;
			documentLabel.gameObject.transform.localPosition = new Vector3(65f, 22f, 0f);
			acticityInfoBtn.transform.transform.localPosition = new Vector3(905f, -40f, 0f);
			acticityInfoBtn.transform.transform.GetComponent<UISprite>().spriteName = "activityInfo";
			acticityInfoBtn.GetComponent<UIButton>().normalSprite = "activityInfo";
			turnToBattle.transform.transform.localPosition = new Vector3(676f, -115f, 0f);
			// This replaces the Outline8 set on dateLabel earlier in this branch, so the date
			// shows with no effect while exchangeTime keeps its outline.
			dateLabel.effectStyle = UILabel.Effect.None;
			shopPanel.transform.Find("adverBg/documentLabelsceond").GetComponent<UILabel>().gameObject.SetActive(false);
			
		}
		else if (ActivityConstant.CurChooseActivityId == 5)
		{
			// Branches 5 and 6 fire the same GzTK event and share colours and the title sprite.
			// They differ in texts, banner and some positions.
			GzTK.TKEvent(GzTK.TKE_1220_FIVE_ONE_CLICK);
			mainPanelBg.color = new Color(1f, 0.84313726f, 0.6039216f);
			titlebg_bg.color = new Color(0.84705883f, 0.24313726f, 0.24313726f);
			lingdangSp.spriteName = "five_one_title";
			lingdangSp.SetDimensions(56, 58);
			GzLoadAtlasManager.Instance.SetAtlasAndSprite(greenHatSp, "heroHead", "605", string.Empty);
			dateLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_over_time") + ":" + starts[0] + "～" + ends[0];
			exchangeTime.text = Singleton<LanguageManager>.Instance.getLanguageByTID("double_egg_exchange_end_time") + ":" + strs[0];
			activityDes.transform.parent.gameObject.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTIDWithLine("five_one_activity_rule_desc");
			documentLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("five_one_ads_desc");
			exchangeTime.gameObject.SetActive(true);
			Texture panelBgTexture4 = Resources.Load<Texture>(allSpName[5]);
			sp1.GetComponent<UITexture>().mainTexture = panelBgTexture4;
			titleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("five_one_activity_desc");
			acticityInfoBtn.transform.transform.localPosition = new Vector3(805f, -40f, 0f);
			acticityInfoBtn.transform.transform.GetComponent<UISprite>().spriteName = "activityInfo";
			acticityInfoBtn.GetComponent<UIButton>().normalSprite = "activityInfo";
			turnToBattle.transform.transform.localPosition = new Vector3(578f, -111f, 0f);
			documentLabel.gameObject.transform.localPosition = new Vector3(-56f, 63f, 0f);
			dateLabel.transform.localPosition = new Vector3(-43f, -26f, 0f);
			dateLabel.SetDimensions(522, 52);
			dateLabel.fontSize = 24;
			shopPanel.transform.Find("adverBg/documentLabelsceond").GetComponent<UILabel>().gameObject.SetActive(true);
			shopPanel.transform.Find("adverBg/documentLabelsceond").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("five_one_ads_desc_second");
			shopPanel.transform.Find("adverBg/documentLabelsceond").transform.localPosition = new Vector3(53f, 14f, 0f);
			
		}
		else if (ActivityConstant.CurChooseActivityId == 6)
		{
			GzTK.TKEvent(GzTK.TKE_1220_FIVE_ONE_CLICK);
			mainPanelBg.color = new Color(1f, 0.84313726f, 0.6039216f);
			titlebg_bg.color = new Color(0.84705883f, 0.24313726f, 0.24313726f);
			lingdangSp.spriteName = "five_one_title";
			lingdangSp.SetDimensions(56, 58);
			// Computed instead of literal: 600 + 6 gives the sprite name "606", matching the
			// 600-plus-id pattern of the other branches.
			GzLoadAtlasManager.Instance.SetAtlasAndSprite(greenHatSp, "heroHead", (600 + ActivityConstant.CurChooseActivityId).ToString(), string.Empty);
			dateLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_over_time") + ":" + starts[0] + "～" + ends[0];
			exchangeTime.text = Singleton<LanguageManager>.Instance.getLanguageByTID("double_egg_exchange_end_time") + ":" + strs[0];
			activityDes.transform.parent.gameObject.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTIDWithLine("dragon_boat_activity_rule_desc");
			documentLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("dragon_boat_ads_desc");
			exchangeTime.gameObject.SetActive(true);
			// Indexing by the id itself loads the last of the seven entries for id 6. An id of 7
			// or more reaching this line would throw IndexOutOfRangeException, but only id 6
			// enters this branch.
			Texture panelBgTexture = Resources.Load<Texture>(allSpName[ActivityConstant.CurChooseActivityId]);
			sp1.GetComponent<UITexture>().mainTexture = panelBgTexture;
			titleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("dragon_boat_activity_desc");
			acticityInfoBtn.transform.transform.localPosition = new Vector3(722f, -40f, 0f);
			acticityInfoBtn.transform.transform.GetComponent<UISprite>().spriteName = "activityInfo";
			acticityInfoBtn.GetComponent<UIButton>().normalSprite = "activityInfo";
			turnToBattle.transform.transform.localPosition = new Vector3(578f, -111f, 0f);
			documentLabel.gameObject.transform.localPosition = new Vector3(-56f, 63f, 0f);
			dateLabel.transform.localPosition = new Vector3(-130f, -26f, 0f);
			dateLabel.SetDimensions(522, 52);
			dateLabel.fontSize = 24;
			shopPanel.transform.Find("adverBg/documentLabelsceond").GetComponent<UILabel>().gameObject.SetActive(true);
			shopPanel.transform.Find("adverBg/documentLabelsceond").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("dragon_boat_desc_second");
			shopPanel.transform.Find("adverBg/documentLabelsceond").transform.localPosition = new Vector3(-22f, 14f, 0f);
		}
		// Runs for every id, styled or not, so the exchange list always matches the activity now
		// chosen.
		InitExchangeItem();
	}

	/// <summary>
	/// Handler for the score event, also called straight after each selection. It ignores its
	/// argument and re-reads the current activity's score.
	/// </summary>
	private void RefreshHatNums(object obj)
	{
		greenHatLabel.text = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).score.ToString();
	}

	/// <summary>
	/// Runs once from Start. For ids 2, 3 and 5 it writes the full date strings. For other ids it
	/// writes the weekend date text and hides the exchange end label. SetTitleAndScoreSp runs right
	/// after it in Start, so its branch texts overwrite these for ids 1, 3, 5 and 6.
	/// </summary>
	private void InitUI()
	{
		// Both objects share one handler, which tells them apart by the GameObject it receives.
		UIEventListener.Get(acticityInfoBtn.gameObject).onClick = OnActicityInfoBtn;
		UIEventListener.Get(activityDes.gameObject).onClick = OnActicityInfoBtn;
		if (ActivityConstant.CurChooseActivityId == 2 || ActivityConstant.CurChooseActivityId == 3 || ActivityConstant.CurChooseActivityId == 5)
		{
			greenHatLabel.text = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).score.ToString();
			string activityStartTimeStr = string.Empty;
			string activityOverTimeStr = string.Empty;
			string exchangeEndTimeStr = string.Empty;
			activityStartTimeStr = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).startDate;
			activityOverTimeStr = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).endDate;
			exchangeEndTimeStr = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).exchangeEndDate;
			dateLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_over_time") + ":" + activityStartTimeStr + "～" + activityOverTimeStr;
			exchangeTime.text = Singleton<LanguageManager>.Instance.getLanguageByTID("double_egg_exchange_end_time") + ":" + exchangeEndTimeStr;
			exchangeTime.gameObject.SetActive(true);
		}
		else
		{
			greenHatLabel.text = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).score.ToString();
			dateLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekend_activity_date");
			exchangeTime.gameObject.SetActive(false);
		}
		InitExchangeItem();
		// Registered once here and removed in OnDestroy, so the dispatcher does not keep calling
		// into a destroyed panel.
		EventDispatcher.instance.AddEventListener(EventNameList.eEventActivityScore, RefreshHatNums);
	}

	/// <summary>
	/// Looks up every child by a path relative to this object. A missing path makes Find return
	/// null, and the following GetComponent or gameObject access then throws
	/// NullReferenceException, so the prefab hierarchy must match these paths.
	/// </summary>
	private void InitComponent()
	{
		shopButton = base.transform.Find("AllGo/shopButton").GetComponent<UIButton>();
		achieveButton = base.transform.Find("AllGo/achieveButton").GetComponent<UIButton>();
		shopPanel = base.transform.Find("AllGo/shopPanel").gameObject;
		// mainPanelBg and shopPanelBg both end up as the same "bg" sprite, and titleBg and
		// titlebg_bg both as the "titlebg_bg" sprite.
		mainPanelBg = shopPanel.transform.Find("bg").GetComponent<UISprite>();
		titleBg = shopPanel.transform.Find("titlebg_bg").GetComponent<UISprite>();
		// The as cast yields null when the asset is missing or is not a GameObject, and
		// NGUITools.AddChild would then receive a null prefab.
		exchangeItemPref = Resources.Load("UIPanels/ExChangeItem") as GameObject;
		exchangeScrowView = shopPanel.transform.Find("Scroll View").gameObject;
		greenHatLabel = shopPanel.transform.Find("titlebg_bg/greenHat/Label").GetComponent<UILabel>();
		dateLabel = shopPanel.transform.Find("adverBg/dateLabel").GetComponent<UILabel>();
		titleLabel = shopPanel.transform.Find("titlebg_bg/titleLabel").GetComponent<UILabel>();
		greenHatSp = shopPanel.transform.Find("titlebg_bg/greenHat").GetComponent<UISprite>();
		lingdangSp = shopPanel.transform.Find("titlebg_bg/lingdang").GetComponent<UISprite>();
		documentLabel = shopPanel.transform.Find("adverBg/documentLabel").GetComponent<UILabel>();
		sp1 = shopPanel.transform.Find("adverBg/doubleEgg").gameObject;
		sp2 = shopPanel.transform.Find("adverBg/weekendBg").gameObject;
		acticityInfoBtn = shopPanel.transform.Find("activityInfo").gameObject;
		activityDes = shopPanel.transform.Find("activityDes/bg").gameObject;
		turnToBattle = shopPanel.transform.Find("turnToBattle").gameObject;
		turnToBattleBtn = turnToBattle.transform.Find("Button").gameObject;
		// The battle button and the add-score button both open the confirm dialog through
		// OpenTipsPanel.
		UIEventListener.Get(turnToBattleBtn).onClick = OpenTipsPanel;
		shopPanel.transform.Find("turnToBattle/Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("to_get_activity_score");
		turnToEggBtn = shopPanel.transform.Find("turnToEgg").gameObject;
		UIEventListener.Get(turnToEggBtn).onClick = OpenEggActivityPanelLogic;
		tipsPanel = base.transform.Find("AllGo/tipsPanel").gameObject;
		beSureBtn = tipsPanel.transform.Find("back/beSureBtn").gameObject;
		// Confirming in the dialog goes to jumpToFight. Cancelling only hides the dialog.
		UIEventListener.Get(beSureBtn.gameObject).onClick = jumpToFight;
		beSureBtn.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("button_confirm");
		cancleBtn = tipsPanel.transform.Find("back/cancleBtn").gameObject;
		UIEventListener.Get(cancleBtn.gameObject).onClick = CloseTipsPanel;
		snow = shopPanel.transform.Find("titlebg_bg/snow").GetComponent<UISprite>();
		shopClose = shopButton.transform.Find("closeBg").GetComponent<UISprite>();
		titlebg_bg = shopPanel.transform.Find("titlebg_bg").GetComponent<UISprite>();
		shopPanelBg = shopPanel.transform.Find("bg").GetComponent<UISprite>();
		turnToBattleBg = turnToBattleBtn.transform.GetComponent<UISprite>();
		// Found under greenHatSp, so greenHatSp must already be assigned at this point.
		addScoreBtn = greenHatSp.transform.Find("addScoreBtn").gameObject;
		UIEventListener.Get(addScoreBtn.gameObject).onClick = OpenTipsPanel;
		tipLabel = tipsPanel.transform.Find("back/tipLabel").GetComponent<UILabel>();
		closePanelBtn = base.transform.Find("AllGo/shopPanel/titlebg_bg/Return").gameObject;
		UIEventListener.Get(closePanelBtn).onClick = OnReturnBtnClick;
		goldNumLb = base.transform.Find("AllGo/shopPanel/home_gold/gold_label").GetComponent<UILabel>();
		diamondNumLb = base.transform.Find("AllGo/shopPanel/home_diamond/diamond_label").GetComponent<UILabel>();
		// Subscribes first and then fills the labels once with a null argument, so the gold and
		// diamond counts show before any refresh event arrives.
		EventDispatcher.instance.AddEventListener(EventNameList.eEventActivityPanelDiamondAndGoldRefresh, RefreshGoldAndDiamond);
		RefreshGoldAndDiamond(null);
		tipTitle = tipsPanel.transform.Find("back/left_top").GetComponent<UILabel>();
		tipTitle.text = Singleton<LanguageManager>.Instance.getLanguageByTID("tip_title_activity");
		// SetTitleAndScoreSp needs this label. It is assigned before any selection, because
		// InitComponent finishes before InitLeftBtns runs.
		exchangeTime = shopPanel.transform.Find("adverBg/exchangeTime").GetComponent<UILabel>();
	}

	public void RefreshGoldAndDiamond(object obj)
	{
		// Appending an empty string turns the numeric counts into their text form.
		goldNumLb.text = Singleton<UserDataManager>.Instance.CoinNum + string.Empty;
		diamondNumLb.text = Singleton<UserDataManager>.Instance.DiamondNum + string.Empty;
	}

	/// <summary>
	/// Clones the template button once per activity item from UserDataManager and stacks the clones
	/// 247 units apart downward. For example, item 2 sits at y = -494. Each clone gets the same
	/// rotation and its activity item, and clicks go to ClickActivityBtnLogic.
	/// </summary>
	public void InitLeftBtns()
	{
		List<ActivityVarItem> varItems = Singleton<UserDataManager>.Instance.GetActivityVarItems();
		GameObject btnParent = base.transform.Find("AllGo").gameObject;
		for (int i = 0; i < varItems.Count; i++)
		{
			GameObject go = NGUITools.AddChild(btnParent, shopButton.gameObject);
			go.name = "activityItemBtn" + i;
			go.gameObject.transform.localPosition = new Vector3(0f, 0 - 247 * i, 0f);
			go.gameObject.transform.eulerAngles = new Vector3(180f, 0f, 90f);
			go.gameObject.SetActive(true);
			ViewActivityItemBtn vabtnm = go.transform.GetComponent<ViewActivityItemBtn>();
			vabtnm.CloseHardBg();
			vabtnm.SetCurActivityItem(varItems[i]);
			UIEventListener.Get(go).onClick = ClickActivityBtnLogic;
		}
		// Selects the first clone by name. The item list must not be empty: with no clone, Find
		// returns null and reading gameObject throws.
		ClickActivityBtnLogic(base.transform.Find("AllGo/activityItemBtn0").gameObject);
	}

	/// <summary>
	/// Moves the highlight to the clicked button and stores its activity id in the shared static
	/// id. It then restyles the panel, reloads the score and scrolls the list back to its start.
	/// The id is set before SetTitleAndScoreSp runs, because that method and RefreshHatNums read
	/// it.
	/// </summary>
	public void ClickActivityBtnLogic(GameObject go)
	{
		if (lastChooseBtn != null)
		{
			lastChooseBtn.CloseHardBg();
		}
		lastChooseBtn = go.transform.GetComponent<ViewActivityItemBtn>();
		lastChooseBtn.CloseHardBg(false);
		ActivityConstant.CurChooseActivityId = go.transform.GetComponent<ViewActivityItemBtn>().curActivityItem.ActivityId;
		SetTitleAndScoreSp();
		RefreshHatNums(null);
		// SpringPanel animates the scroll view toward the fixed position at strength 100, so each
		// activity's list starts from its first item.
		SpringPanel.Begin(exchangeScrowView, new Vector3(231f, -325f, 0f), 100f);
	}

	/// <summary>
	/// Opens the confirm dialog only while the current activity reports IsActivityOpen. Otherwise
	/// it shows a not-begun tip at one fifth of GameConfigs.height, for example y = 216 for a
	/// height of 1080.
	/// </summary>
	public void OpenTipsPanel(GameObject go)
	{
		int activityGameIdStr = 0;
		activityGameIdStr = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).activityGame;
		if (!Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).IsActivityOpen())
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("activity_time_is_not_begin"), new Vector3(0f, GameConfigs.height / 10 * 2, 0f));
		}
		else
		{
			tipsPanel.SetActive(true);
			setTipText(go);
		}
	}

	/// <summary>
	/// Passes an empty leading text. SetTextStr replaces it only for game ids 9, 5 and 3, so for
	/// other ids the dialog shows just the trailing localized sentence.
	/// </summary>
	public void setTipText(GameObject go)
	{
		string activityTime = string.Empty;
		string startLateDesc = Singleton<LanguageManager>.Instance.getLanguageByTID("turn_to_battle_desc");
		SetTextStr(Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).activityGame, activityTime, startLateDesc);
	}

	/// <summary>
	/// Builds the dialog text from two NGUI colour-tagged parts. For example, game id 5 gives the
	/// 5v5 title in the first colour, followed by lateDesc in the second. The ids handled here are
	/// the same three that OpenNextPanelOfActivityId routes.
	/// </summary>
	public void SetTextStr(int activityGameId, string foreDesc, string lateDesc)
	{
		if (activityGameId == 9)
		{
			foreDesc = Singleton<LanguageManager>.Instance.getLanguageByTID("battle_royale_button_1");
		}
		else if (activityGameId == 5)
		{
			foreDesc = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_5v5_title");
		}
		else if (activityGameId == 3)
		{
			foreDesc = Singleton<LanguageManager>.Instance.getLanguageByTID("championship_mode");
		}
		tipLabel.text = "[4694ff]" + foreDesc + "[250050]" + lateDesc;
	}

	public void CloseTipsPanel(GameObject go)
	{
		tipsPanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// Closes this panel. When FROM_WHERE_TO_OPEN is 1, it resets it to 0 before StartForceLogic,
	/// so that logic runs only once per such opening. It then refreshes the start panel's currency
	/// display, fires the egg-button refresh event and asks UserDataManager to sync new mail.
	/// gotoBattleRoyale also calls it before opening the battle royale panel.
	/// </summary>
	public void OnReturnBtnClick(GameObject obj)
	{
		UIManager.PopUI();
		if (ActivityConstant.FROM_WHERE_TO_OPEN == 1)
		{
			ActivityConstant.FROM_WHERE_TO_OPEN = 0;
			Singleton<UserDataManager>.Instance.StartForceLogic(string.Empty, 1);
		}
		StartUIShow();
		EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityEggBtnRefresh);
		Singleton<UserDataManager>.Instance.TrySyncNewEamil();
	}

	/// <summary>
	/// Rebuilds the exchange list for the current activity in the order GetAllOrderExchangeItems
	/// returns. Items with no entry in ExChangeShipDicDataManager are dropped first, so the clones
	/// are positioned by their index among the kept items.
	/// </summary>
	private void InitExchangeItem()
	{
		List<AllActivityExchangeItem> existExChangeItems = new List<AllActivityExchangeItem>();
		existExChangeItems = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).GetAllOrderExchangeItems();
		// Object.Destroy is deferred to the end of the frame, so childCount stays the same during
		// this loop and GetChild(i) reaches each old child once. The old children vanish after the
		// new ones below have been added.
		if (exchangeScrowView.transform.childCount > 0)
		{
			for (int i = 0; i < exchangeScrowView.transform.childCount; i++)
			{
				UnityEngine.Object.Destroy(exchangeScrowView.transform.GetChild(i).gameObject);
			}
		}
		// Cleared here, so after the rebuild it holds only the components created below.
		allExItems.Clear();
		List<AllActivityExchangeItem> canSeeToExChangeItems = new List<AllActivityExchangeItem>();
		// The first pass filters out entries missing from the dictionary. Indexing the clones by
		// the filtered list leaves no gaps: if the second of three items is dropped, the other two
		// sit at x = -31 and x = 219.
		for (int j = 0; j < existExChangeItems.Count; j++)
		{
			ExChangeShipDicItem dicItem = Singleton<ExChangeShipDicDataManager>.Instance.GetExChangeDicItemOfId(existExChangeItems[j].exchangeId);
			if (dicItem != null)
			{
				canSeeToExChangeItems.Add(existExChangeItems[j]);
			}
		}
		for (int i2 = 0; i2 < canSeeToExChangeItems.Count; i2++)
		{
			ExChangeShipDicItem dicItem2 = Singleton<ExChangeShipDicDataManager>.Instance.GetExChangeDicItemOfId(canSeeToExChangeItems[i2].exchangeId);
			if (dicItem2 != null)
			{
				GameObject itemGo = NGUITools.AddChild(exchangeScrowView, exchangeItemPref);
				itemGo.name = "ExchangeItem" + i2;
				itemGo.transform.localPosition = new Vector3(-31 + 250 * i2, 12f, 0f);
				ExchangeItem exChangItem = itemGo.GetComponent<ExchangeItem>();
				allExItems.Add(exChangItem);
				// Each component joins allExItems before InitNew fills it from its exchange entry.
				exChangItem.InitNew(canSeeToExChangeItems[i2]);
			}
		}
	}

	/// <summary>
	/// Removes both listeners that InitComponent and InitUI registered.
	/// </summary>
	private void OnDestroy()
	{
		EventDispatcher.instance.RemoveEventListener(EventNameList.eEventActivityScore, RefreshHatNums);
		EventDispatcher.instance.RemoveEventListener(EventNameList.eEventActivityPanelDiamondAndGoldRefresh, RefreshGoldAndDiamond);
	}

	/// <summary>
	/// The info button shows the description's parent, and clicking the description background
	/// hides it again. Any other object passed in does nothing.
	/// </summary>
	private void OnActicityInfoBtn(GameObject go)
	{
		if (go == activityDes.gameObject)
		{
			activityDes.transform.parent.gameObject.SetActive(false);
		}
		else if (go == acticityInfoBtn.gameObject)
		{
			activityDes.transform.parent.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the dialog first, then starts the flow for game type 5, 9 or 3. Any other type only
	/// closes the dialog.
	/// </summary>
	public void OpenNextPanelOfActivityId(int activityGameType)
	{
		tipsPanel.gameObject.SetActive(false);
		switch (activityGameType)
		{
		case 5:
			OnTeam5V5Button();
			break;
		case 9:
			gotoBattleRoyale();
			break;
		case 3:
			OnTimeBattleButton();
			break;
		}
	}

	/// <summary>
	/// Checks IsActivityOpen again when the player confirms. If the activity is not open, a tip
	/// appears and the dialog stays open, since only OpenNextPanelOfActivityId hides it.
	/// </summary>
	public void jumpToFight(GameObject go)
	{
		GzTK.TKEvent(GzTK.TKE_1220_SHOP_TURN_BATTEL);
		int activityGameIdStr = 0;
		activityGameIdStr = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).activityGame;
		if (!Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).IsActivityOpen())
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("activity_time_is_not_begin"), new Vector3(0f, GameConfigs.height / 10 * 2, 0f));
		}
		else
		{
			OpenNextPanelOfActivityId(activityGameIdStr);
		}
	}

	/// <summary>
	/// Returns an update URL only when the cloud section holds a "version" newer than the local
	/// version code and also holds a "url". Every other case returns an empty string, which callers
	/// take to mean no update is needed.
	/// </summary>
	protected string _getUpdateUrl()
	{
		// On the CN channel the cloud check is skipped entirely and no update is ever offered from
		// here.
		if (UmengUtils.m_channel == ChannelType.CN)
		{
			return string.Empty;
		}
		string s = "section_update";
		string cloudData = DeviceHelper.getCloudData(2, s);
		// An empty cloud value means the section is absent, so the JSON parse below is never
		// reached with empty input.
		if (cloudData == string.Empty)
		{
			Debugger.Log("[update] no cloud section '" + s + "'.");
			return string.Empty;
		}
		Debugger.Log("[update] cloud data = " + cloudData);
		JsonData json = JsonMapper.ToObject(cloudData);
		// LitJson's JsonData is cast to IDictionary to test for a key. The (string) conversion on
		// the next lines throws if the value is not a JSON string.
		if (((IDictionary)json).Contains("version"))
		{
			Version localVer = new Version(DeviceHelper.getVersionCode());
			Version cloudVer = new Version((string)json["version"]);
			// Only a newer cloud version returns the URL. For example, local "1.2.3" and cloud
			// "1.2.4" lead to the update tips. Version throws on a string it cannot parse.
			if (localVer < cloudVer)
			{
				// A newer version without a "url" key still returns an empty string, so no update
				// tips appear.
				if (((IDictionary)json).Contains("url"))
				{
					string url = (string)json["url"];
					Debugger.Log("[update] url = " + url);
					return url;
				}
				Debugger.Log("[update] no url in json.");
				return string.Empty;
			}
			Debugger.Log("[update] localVer >= cloudVer (" + localVer + " >= " + cloudVer + ").");
			return string.Empty;
		}
		Debugger.Log("[update] no version in json.");
		return string.Empty;
	}

	/// <summary>
	/// Picks a random nickname and stores it as the native temp name, the user-data nickname and
	/// UserName. It then sends a register request with the user id, both device identifiers and the
	/// name. UserName is set before the request returns, so the callers see the name at once. The
	/// callback only records the protocol key.
	/// </summary>
	public void RandomName()
	{
		string randomName = Singleton<GameValues>.Instance.getRandomName();
		Singleton<NativeDataManager>.Instance.SetTempNickName(randomName);
		Singleton<UserDataManager>.Instance.NickName = randomName;
		UserName = randomName;
		JsonObject json = new JsonObject();
		json.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		string hardId = DeviceHelper.getDeviceId();
		json.encode("hardid", hardId);
		json.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
		json.encode("nickName", randomName);
		string key = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, json, string.Empty, delegate(NetData netData)
		{
			ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, netData._key);
		});
	}

	/// <summary>
	/// Starts a time-limited match. A pending update URL shows the update tips instead. Without a
	/// network it shows a tip. Otherwise it either waits for account sync or, when sync has
	/// finished, sets the mode and arena and calls startOnlineGame. The analytics message at the
	/// end is sent on every path.
	/// </summary>
	public void OnTimeBattleButton()
	{
		Singleton<AudioManager>.Instance.playButton();
		string updateUrl = _getUpdateUrl();
		if (updateUrl == string.Empty)
		{
			if (DeviceHelper.isNetworkReady())
			{
				UserSynchroizedType userSyncType = Singleton<UserDataManager>.Instance.getUserSynchroizedType();
				Debugger.Log("onTimeBattleButton: userSyncType   " + (int)userSyncType);
				Singleton<AudioManager>.Instance.playButton();
				// When sync is not ready, the loading screen stays up and enterNetType records
				// this entry. The sync callback finishes the start. Sync states other than
				// NoSynchronized and SynchronizedFinish do nothing.
				if (userSyncType == UserSynchroizedType.NoSynchronized)
				{
					UIManager.showLoading(true);
					UIManager.setLoadingResquestType("301");
					enterNetType = IntoNetEntranceType.TimeLimited;
					Singleton<UserDataManager>.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
				}
				else if (userSyncType == UserSynchroizedType.SynchronizedFinish)
				{
					// These mode and arena settings repeat in intoNetEntranceByEntrance, so the
					// direct path and the resumed path start the match in the same state.
					GameLogic.ModeManager.setModeType(EModeType.eOneLimited);
					Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
					if (Singleton<GameValues>.Instance.TeamBattle)
					{
						Singleton<GameValues>.Instance.TeamBattle = false;
					}
					startOnlineGame();
				}
			}
			else
			{
				Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0f, GameConfigs.height / 10 * 2, 0f));
			}
		}
		else
		{
			GameLogic.SetUpdateUrl(updateUrl);
			UIManager.CreateUI(UIType.UI_UpdateTips);
		}
		UmengUtils.m_builder.SendMessageByID(GAEventType.FLASH_GAME_MODE);
	}

	/// <summary>
	/// Resolves the nickname through NeedCheckName. With no name it shows a floating input-name tip
	/// and hides the loading screen, which may be up from a sync wait. With a name it marks the
	/// game online, fixes the network nickname and sends the register request through
	/// BattleStartNet.
	/// </summary>
	public void startOnlineGame()
	{
		Singleton<AudioManager>.Instance.playButton();
		NeedCheckName();
		string nickName = UserName;
		if (nickName.Length == 0)
		{
			GameObject winTips = UnityEngine.Object.Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
			winTips.transform.parent = Singleton<GameValues>.Instance.UITipsPanel.transform;
			winTips.transform.localScale = Vector3.one * 1f;
			winTips.transform.localPosition = new Vector3(0f, GameConfigs.height / 10 * 2, 0f);
			UILabel lable = winTips.GetComponent<UILabel>();
			lable.text = Singleton<LanguageManager>.Instance.getLanguageByTID("inputname");
			UISprite sp = winTips.transform.Find("bg").GetComponent<UISprite>();
			// The tip background is 500 wider than its label, for example 700 for a 200-wide
			// label. After a one-second delay it tweens upward by a tenth of the screen height
			// over 0.3 seconds.
			sp.width = lable.width + 500;
			TweenPosition tweenPos = winTips.AddComponent<TweenPosition>();
			tweenPos.from = winTips.transform.localPosition;
			tweenPos.to = winTips.transform.localPosition + new Vector3(0f, GameConfigs.height / 10 * 1, 0f);
			tweenPos.duration = 0.3f;
			tweenPos.delay = 1f;
			tweenPos.PlayForward();
			UIManager.showLoading(false);
		}
		else
		{
			Singleton<GameValues>.Instance.OnNet = true;
			Singleton<NativeDataManager>.Instance.setOnline(true);
			Singleton<SkillManager>.Instance.updateWeightCSV();
			if (Singleton<GameValues>.Instance.isTestPlayer)
			{
				// Test players get a fresh random name, trimmed, instead of UserName.
				Singleton<TempNetData>.Instance.nickName = Singleton<GameValues>.Instance.getRandomName().Trim();
			}
			else
			{
				Singleton<TempNetData>.Instance.nickName = nickName;
			}
			UmengUtils.m_builder.SendMessageByID(GAEventType.NETGAMENUMBER);
			Singleton<GameValues>.Instance.clear();
			if (Singleton<GameValues>.Instance.isTestPlayer)
			{
				Singleton<GameValues>.Instance.isTesting = true;
			}
			Singleton<BattleStartNet>.Instance.requestRegister(Singleton<TempNetData>.Instance.nickName);
			// Both callers in this class set the arena to eHeigh first, so from those paths the
			// high-arena count message is the one sent.
			if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eLow)
			{
				UmengUtils.m_builder.SendMessageByID(GAEventType.Online_low_arena_count_key);
			}
			else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHeigh)
			{
				UmengUtils.m_builder.SendMessageByID(GAEventType.Online_high_arena_count_key);
			}
			else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHot)
			{
				UmengUtils.m_builder.SendMessageByID(GAEventType.Online_hot_arena_count_key);
			}
			else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eDark)
			{
				UmengUtils.m_builder.SendMessageByID(GAEventType.Online_dark_arena_count_key);
			}
		}
	}

	/// <summary>
	/// Sets UserName only when the start UI exists. A typed login name that differs from the stored
	/// temp name is adopted. When the typed value equals the stored name, or the input is empty or
	/// missing, RandomName assigns a new name. Without the start UI, UserName keeps its previous
	/// value.
	/// </summary>
	private void NeedCheckName()
	{
		GameObject loginPanel = UIManager.GetUI(UIType.UI_Start);
		if (loginPanel != null)
		{
			LoginPanelManager loginManager = loginPanel.GetComponent<LoginPanelManager>();
			if (loginManager != null && loginManager.inputItem != null && loginManager.inputItem.value != string.Empty)
			{
				string namevalue = loginManager.inputItem.value;
				if (namevalue != Singleton<NativeDataManager>.Instance.GetTempNickName())
				{
					Singleton<NativeDataManager>.Instance.SetTempNickName(namevalue);
					Singleton<TempNetData>.Instance.nickName = namevalue;
					UserName = namevalue;
					Debugger.LogError("	RandomName();123	RandomName();123	RandomName();	123RandomName();");
				}
				else
				{
					RandomName();
					Debugger.LogError("	RandomName();	RandomName();	RandomName();	RandomName();");
				}
			}
			else
			{
				RandomName();
				Debugger.LogError("	RandomName();	RandomName();	RandomName();	RandomName();11111111");
			}
		}
	}

	/// <summary>
	/// Opens a 5v5 team. Unlike the time-limited path, it resolves the name first and shows the
	/// input-name tip before the update check. When account sync is still pending, it records
	/// Team5v5 in enterNetType and waits for the sync callback.
	/// </summary>
	public void OnTeam5V5Button()
	{
		Singleton<AudioManager>.Instance.playButton();
		NeedCheckName();
		string nickName = UserName;
		if (nickName.Length == 0)
		{
			GameObject winTips = UnityEngine.Object.Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
			winTips.transform.parent = Singleton<GameValues>.Instance.UITipsPanel.transform;
			winTips.transform.localScale = Vector3.one * 1f;
			winTips.transform.localPosition = new Vector3(0f, GameConfigs.height / 10 * 2, 0f);
			UILabel lable = winTips.GetComponent<UILabel>();
			lable.text = Singleton<LanguageManager>.Instance.getLanguageByTID("inputname");
			UISprite sp = winTips.transform.Find("bg").GetComponent<UISprite>();
			sp.width = lable.width + 500;
			TweenPosition tweenPos = winTips.AddComponent<TweenPosition>();
			tweenPos.from = winTips.transform.localPosition;
			tweenPos.to = winTips.transform.localPosition + new Vector3(0f, GameConfigs.height / 10 * 1, 0f);
			tweenPos.duration = 0.3f;
			tweenPos.delay = 1f;
			tweenPos.PlayForward();
		}
		else
		{
			string updateUrl = _getUpdateUrl();
			if (updateUrl == string.Empty)
			{
				if (DeviceHelper.isNetworkReady())
				{
					UserSynchroizedType userSyncType = Singleton<UserDataManager>.Instance.getUserSynchroizedType();
					Debugger.Log("on5v5Button: userSyncType   " + (int)userSyncType);
					Singleton<AudioManager>.Instance.playButton();
					if (userSyncType == UserSynchroizedType.NoSynchronized)
					{
						enterNetType = IntoNetEntranceType.Team5v5;
						UIManager.showLoading(true);
						UIManager.setLoadingResquestType("201");
						Singleton<UserDataManager>.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
					}
					else if (userSyncType == UserSynchroizedType.SynchronizedFinish)
					{
						// The temp nickname is stored before createTeam, matching the resumed path
						// in intoNetEntranceByEntrance.
						Singleton<NativeDataManager>.Instance.SetTempNickName(nickName);
						Singleton<Team5v5Manager>.Instance.createTeam(createTeamCallback);
						UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_5V5_ENTRANCE);
					}
				}
				else
				{
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0f, GameConfigs.height / 10 * 2, 0f));
				}
			}
			else
			{
				GameLogic.SetUpdateUrl(updateUrl);
				UIManager.CreateUI(UIType.UI_UpdateTips);
			}
		}
	}

	/// <summary>
	/// Resumes whichever entry recorded itself in enterNetType before the account sync. Any other
	/// value does nothing.
	/// </summary>
	private void intoNetEntranceByEntrance()
	{
		if (enterNetType == IntoNetEntranceType.Team5v5)
		{
			Singleton<NativeDataManager>.Instance.SetTempNickName(UserName);
			Singleton<Team5v5Manager>.Instance.createTeam(createTeamCallback);
			UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_5V5_ENTRANCE);
		}
		else if (enterNetType == IntoNetEntranceType.TimeLimited)
		{
			GameLogic.ModeManager.setModeType(EModeType.eOneLimited);
			Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
			if (Singleton<GameValues>.Instance.TeamBattle)
			{
				Singleton<GameValues>.Instance.TeamBattle = false;
			}
			startOnlineGame();
		}
	}

	/// <summary>
	/// State 1 resumes the pending entry. States -1 and -2 only hide the loading screen. Any other
	/// state leaves the loading screen as it is.
	/// </summary>
	private void checkAccountUserdataSyncCallBack(int state)
	{
		if (state == 1)
		{
			intoNetEntranceByEntrance();
		}
		else if (state == -1 || state == -2)
		{
			UIManager.showLoading(false);
		}
	}

	/// <summary>
	/// Hides the loading screen on success and on failure alike. Only success opens the team panel.
	/// </summary>
	private void createTeamCallback(bool bSuccess, Team5v5Manager.ERROR_CODE code)
	{
		if (bSuccess)
		{
			UIManager.CreateUI(UIType.UI_Team5V5Panel);
		}
		else
		{
			Debugger.Log("create team fail error code is " + code);
		}
		UIManager.showLoading(false);
	}

	/// <summary>
	/// Requests the battle royale state and branches in the callback. A code of 0 with state 0 or 1
	/// closes this panel and opens the battle royale panel. State 3 rejoins a match in progress: it
	/// stores the pairing JSON, sets the arena and mode, marks the game online and connects the
	/// socket. Other states, non-zero codes or a missing "code" show a network error tip.
	/// </summary>
	private void gotoBattleRoyale()
	{
		InfocUtils.reportBattleRoyaleEnter(InfocUtils.BattleRoyaleEnterClickType.BattleRoyaleEnterClickType_Enter);
		BattleRoyaleSendContent req = new BattleRoyaleSendContent();
		Singleton<UserDataManager>.Instance.setIsFirstGame();
		string key = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_BattleRoyale, req, delegate(NetData netdata)
		{
			// The timing report looks up this request's start time and URL in NetManager's
			// dictionaries by the response key.
			Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_BattleRoyale, netdata._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netdata._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netdata._key]);
			ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_BattleRoyale, netdata._key);
			JsonData json = JsonMapper.ToObject(netdata._data);
			if (((IDictionary)json).Contains("code"))
			{
				int networkCode = (int)json["code"];
				if (networkCode == 0)
				{
					JsonData data = json["data"];
					int state = (int)data["state"];
					if (state == 0 || state == 1)
					{
						OnReturnBtnClick(base.gameObject);
						UIManager.CreateUI(UIType.UI_BattleRoyalePanel);
					}
					else if (state == 3)
					{
						InfocUtils.reportBattleRoyaleEnter(InfocUtils.BattleRoyaleEnterClickType.BattleRoyaleEnterClickType_InBattle);
						UIManager.showLoading(true);
						// The pairing data is parsed from the response after
						// NetUtil.replaceString, not from the JSON already parsed above.
						Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netdata._data));
						Debugger.Log(Singleton<TempNetData>.Instance.pairJsonData.ToJson());
						Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
						GameLogic.ModeManager.setModeType(EModeType.eBattleRoyale);
						Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;
						Singleton<GameValues>.Instance.OnNet = true;
						Singleton<NetManager>.Instance.onConnectSocket();
						StartCoroutine(enableRoyaleBtn());
					}
					else
					{
						if (Debugger.ifLog)
						{
							Debug.Log("lanfeng : code is " + networkCode);
						}
						Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("net_error_check_your_net"), new Vector3(0f, GameConfigs.height / 10 * 2, 0f));
					}
				}
				else
				{
					if (Debugger.ifLog)
					{
						Debug.Log("lanfeng : code is " + networkCode);
					}
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("net_error_check_your_net"), new Vector3(0f, GameConfigs.height / 10 * 2, 0f));
				}
			}
			else
			{
				Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("net_error_check_your_net"), new Vector3(0f, GameConfigs.height / 10 * 2, 0f));
				if (Debugger.ifLog)
				{
					Debug.Log("lanfeng : code is missing");
				}
			}
		});
		if (Debugger.ifLog)
		{
			Debug.Log("lanfeng : 大逃杀url is " + key);
		}
	}

	/// <summary>
	/// Started on this MonoBehaviour in the rejoin path, so it stops early if the panel is
	/// destroyed within the one-second wait.
	/// </summary>
	private IEnumerator enableRoyaleBtn()
	{
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// Pops this panel before creating the egg panel, so the two replace each other on the UI
	/// stack.
	/// </summary>
	public void OpenEggActivityPanelLogic(GameObject obj)
	{
		UIManager.PopUI();
		UIManager.CreateUI(UIType.UI_ActivityEggPanel);
	}

	/// <summary>
	/// Hides the loading screen, then copies each returned activity's score into
	/// AllActivityVarSystem by activityId before swapping to the egg panel. A null response or null
	/// data leaves the current panel open. A null data block or activityList skips the score copy
	/// but still swaps panels.
	/// </summary>
	public void ShowActivityPanelLogic(NetData netData)
	{
		UIManager.showLoading(false);
		if (netData != null && netData._data != null)
		{
			NewSyncActivityDataBase upd = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
			if (upd.data != null && upd.data.activityList != null)
			{
				for (int j = 0; j < upd.data.activityList.Length; j++)
				{
					Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(upd.data.activityList[j].activityId).score = upd.data.activityList[j].score;
				}
			}
			UIManager.PopUI();
			UIManager.CreateUI(UIType.UI_ActivityEggPanel);
		}
	}

	/// <summary>
	/// The bool casts use Unity's object test, which is false for null and for destroyed objects.
	/// So the currency refresh runs only while the start panel and its LoginPanelManager exist.
	/// </summary>
	private void StartUIShow()
	{
		GameObject startPanel = UIManager.GetUI(UIType.UI_Start);
		if ((bool)startPanel)
		{
			LoginPanelManager lp = startPanel.GetComponent<LoginPanelManager>();
			if ((bool)lp)
			{
				lp.showGoldAndDiamondUI();
			}
		}
	}
}
