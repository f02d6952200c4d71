/*
 * Runs a capsule-draw activity screen in which the player spends egg props, or watches a video or
 * pays coins for a free draw, to open one or ten capsules from a chosen pool. Awake finds every
 * widget by its hierarchy path, builds one selector button per pool, and Start selects the first
 * one. Selecting a pool sets eggNumType (the box id) and curEggType (default or pet), and every
 * refresh, lookup and request reads these two values. A draw goes from a click check, through a
 * button spin tween whose finish handler sends the request, to a response that stores curNetData
 * and sets the animator's "end" flag. The reward panel is filled only when the animation callback
 * runs. Video-ad completion is routed through the static lookAdsFrom, either to a draw or to a
 * diamond grant.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class ViewEggActivityPanel : MonoBehaviour
{
	public const bool NewAniEffectLogic = true;
	public UIButton closeBtn;

	public UILabel diamoindLb;
	public UILabel coinLb;
	public UILabel niuEggLb;

	public GameObject oneEggBtn;
	public UILabel oneEggBtnLabel;

	//=========== ADS ==============
	public GameObject adsEggBtn;
	//=========== TEN ==============
	public GameObject tenEggBtn;
	public UILabel tenEggBtnLabel;

	public UILabel lastAdsNum;

	public UILabel lastNumsOfAdsOrCoinLb;
	public UILabel adsOrCoinDescLb;

	public GameObject limitViewEggBtnItemGo;
	public GameObject longViewEggBtnItemGo;
	public GameObject newYearBtnItenGo;
	public GameObject viewScrollView;
	public GameObject rewardPanel;
	public GameObject oneGetPanel;

	/// <summary>
	/// Box id of the selected pool, copied from the selector button's boxEggActivityVarItem; it is
	/// sent as "boxId" and, together with curEggType, keys every BoxLimitDic and BoxEggActivityVar
	/// lookup.
	/// </summary>
	public int eggNumType;

	public Animator gameAni;

	public GameObject gameAllBall;

	/// <summary>
	/// Pool kinds: default eggs are paid with prop 500; pet eggs use the pet request endpoint and a
	/// per-box prop id (see getUseEggPropID).
	/// </summary>
	public const int EGG_TYPE_DEFAULT = 1;
	public const int EGG_TYPE_PET = 2;

	/// <summary>
	/// Last successful draw response. Only the success branch of OneUseEggProtocolLoigcOfType
	/// assigns it, and nothing clears it, so AniOverBackCall and ShowRewardIcon always read the
	/// most recent successful draw.
	/// </summary>
	private NetData curNetData;

	public GameObject coinEggGo;
	public UILabel coinEggNumLb;

	public GameObject buyEggNumsPanel;
	public GameObject closeBtnOfBuyPanel;
	public UILabel lessEggNums;
	public UILabel needDiamondNums;

	public GameObject buyEggCoinBtn;
	public GameObject goBuyBtn;
	public UILabel goBuyLabel;


	public UIButton oneEggAgainBtn;
	public UIButton tenEggAgainBtn;
	public UILabel oneEggAgainLab;
	public UILabel tenEggAgainLab;


	public GameObject lockPanel;
	public GameObject oneRewardEffect;
	public GameObject tenRewardEffect;
	/// <summary>
	/// Number of egg props the buy panel will purchase; OpenBuyEggCoinPanel sets it and
	/// BuyEggCoinLogic sends it as "num".
	/// </summary>
	public int needToBuyEggNums = 0;


	public UILabel oneEggNeedNumLb;
	public UILabel tenEggNeedNumLb;

	public GameObject goNextPanelBtn;

	//=========== BG =====
	public UISprite limitBg;
	public GameObject limitLeftPanel;
	public GameObject longLeftPanel;
	/// <summary>
	/// Visual themes held in curPanelType and in each selector button's panelType; they pick
	/// sprites, textures, broadcast text, the date tip and the light colour.
	/// </summary>
	public const int PINK_PANEL = 1;
	public const int BLUE_PANEL = 2;
	public const int NEW_YEAR_PANEL = 3;
	public GameObject limitRightPanel;
	public UITexture eggTex;
	public UISprite eggbottonBgSp;
	public UISprite eggBottonBgMiddleSp;

	public GameObject rateDesButton;
	public GameObject rateDesPanel;


	public GameObject longRingtPanel;
	public UILabel titleLabel;
	public UISprite broadCastBg;
	public UILabel broadLabel;

	public const int LOOK_ADS_FROMEGG = 1;
	public const int LOOK_ADS_FROM_LESS_DIAMOND = 2;
	/// <summary>
	/// Static, so it is shared across panel instances. It is set to 1 when a video starts from the
	/// free-draw button and to 2 when it starts from SyncVedioState; OnVideoAdComplete treats 2 as
	/// a diamond reward and any other value as a free draw.
	/// </summary>
	public static int lookAdsFrom = 0;
	private GzAdEventSta adEvent = GzAdEventSta.Instance();
	//====================

	public int curEggType = EGG_TYPE_DEFAULT;

	public const int PET_DEFAULT_PANEL = 1;
	public const int PET_HIGH_PANEL = 2;
	public int curPanelType = PINK_PANEL;

	//ADV
	public int watchAdRewadDiamondNum = 10;
	/// <summary>
	/// Remaining daily video count from the last SyncVedioState reply; it is pushed to the start
	/// screen after a diamond grant.
	/// </summary>
	public int leftAdWatchNum = 0;

	public GzLightManager lightManager;
	void Awake()
	{
		// InitUI must run first because the refresh calls write into the labels it assigns, and
		// InitBoxType clones templates and parents them under the scroll view it finds.
		InitUI();
		RefreshCoinAndDiamondNum ();
		RefreshNiuEggNum ();
		InitBoxType ();

		// The light manager is looked up before refreshLight, which reads it; the rest of the
		// class drives lights through the static GzLightManager.instance instead.
		lightManager = transform.Find("AllGo/leftPanel/lightmanager").GetComponent<GzLightManager>();
		refreshLight();
	}


	/// <summary>
	/// Instantiates the reward panel prefab under AllGo and names it "getOneRewardPanel", so that
	/// the Find calls for that path in InitUI succeed; it must run before them.
	/// </summary>
	private void LoadBigPrefab()
	{
		GameObject prefab = Resources.Load("UIPanels/getOneRewardPanel") as GameObject;
		GameObject parent = gameObject.transform.Find("AllGo").gameObject;
		GameObject go = NGUITools.AddChild (parent, prefab);
		go.gameObject.name = "getOneRewardPanel";
	}

	void Start()
	{
		adEvent.clearFail ();
		// Selects the first pool so the screen opens populated; if InitBoxType added no buttons,
		// indexing allBtnItems[0] throws ArgumentOutOfRangeException.
		ClickBoxTypeLogic (allBtnItems [0].gameObject);
		// A server value of 0 means none was sent; for example, with adDiamondNum 0 the default 10
		// stays, and with 15 the grant becomes 15.
		watchAdRewadDiamondNum = Singleton<UserDataManager>.Instance.adDiamondNum == 0 ? watchAdRewadDiamondNum : Singleton<UserDataManager>.Instance.adDiamondNum;
	}


	public UILabel openTimeLb;
	public GameObject activityTimeTip;

	/// <summary>
	/// Binds every widget by a fixed child path and hooks the click handlers. A renamed or moved
	/// child makes Find return null and the chained GetComponent throws, so these paths must match
	/// the prefab.
	/// </summary>
	public void InitUI()
	{
		closeBtn = this.gameObject.transform.Find ("AllGo/CloseBtn").GetComponent<UIButton> ();
		UIEventListener.Get (closeBtn.gameObject).onClick = ClosePanelLogic;

		diamoindLb = this.gameObject.transform.Find ("AllGo/home_diamond/diamond_label").GetComponent<UILabel>();
		coinLb = this.gameObject.transform.Find ("AllGo/home_gold/gold_label").GetComponent<UILabel>();
		niuEggLb = this.gameObject.transform.Find ("AllGo/home_eggCoin/eggCoin_label").GetComponent<UILabel>();
		// Runs while curEggType is still the default, so the icon shows prop 500;
		// RefreshEggCoinIcon sets it again once a pool is selected.
		GzLoadAtlasManager.Instance.SetAtlasAndSprite(transform.Find ("AllGo/home_eggCoin/eggCoin_sprite").GetComponent<UISprite>(),
			"heroHead",
			getUseEggPropID().ToString(),
			string.Empty);

		oneEggBtn = this.gameObject.transform.Find ("AllGo/buttons/OneEggBtn").gameObject;
		UIEventListener.Get (oneEggBtn.gameObject).onClick = OneEggClcikLogic;

		tenEggBtn = this.gameObject.transform.Find ("AllGo/buttons/TenEggBtn").gameObject;
		UIEventListener.Get(tenEggBtn.gameObject).onClick = TenEggClickLogic;
		tenEggBtnLabel = transform.Find ("AllGo/buttons/tenEggBtnLabel").GetComponent<UILabel> ();
		tenEggBtnLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("ten_egg_btn_label");

		adsEggBtn = this.gameObject.transform.Find ("AllGo/buttons/AdsEggBtn").gameObject;
		lastNumsOfAdsOrCoinLb = adsEggBtn.gameObject.transform.Find ("lastNum").GetComponent<UILabel> ();

		adsOrCoinDescLb = transform.Find ("AllGo/buttons/adsEggBtnLabel").GetComponent<UILabel>();
		UIEventListener.Get (adsEggBtn.gameObject).onClick = LookAdsCilckLogic;

		lastAdsNum = this.gameObject.transform.Find ("AllGo/buttons/adsEggDesc/eggNum").GetComponent<UILabel> ();
		lastAdsNum.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("reset_every_day");

		coinEggGo = this.gameObject.transform.Find ("AllGo/buttons/adsEggDesc/coinNum").gameObject;
		coinEggNumLb = this.gameObject.transform.Find ("AllGo/buttons/adsEggDesc/coinNum/num").GetComponent<UILabel>();

		limitViewEggBtnItemGo = this.gameObject.transform.Find ("AllGo/rightPanel/bottonPanel/viewEggBtnItem").gameObject;
		longViewEggBtnItemGo = this.gameObject.transform.Find ("AllGo/rightPanel/bottonPanel/longviewEggBtnItem").gameObject;	
		newYearBtnItenGo = this.gameObject.transform.Find ("AllGo/rightPanel/bottonPanel/newYearEggBtnItem").gameObject;	
		viewScrollView = this.gameObject.transform.Find ("AllGo/allEggType").gameObject;
		// The reward panel has to exist before the next two lookups and the again-button lookups
		// below.
		LoadBigPrefab ();
		rewardPanel = this.gameObject.transform.Find ("AllGo/getOneRewardPanel").gameObject;
		oneGetPanel = this.gameObject.transform.Find ("AllGo/getOneRewardPanel/oneGo").gameObject;

		gameAni = transform.Find ("AllGo/rightPanel/topPanel/eggAni").GetComponent<Animator> ();
		gameAllBall = transform.Find ("AllGo/rightPanel/topPanel/eggPanel").gameObject;

		oneEggAgainBtn = transform.Find ("AllGo/getOneRewardPanel/oneEggAgainBtn").GetComponent<UIButton>();
		UIEventListener.Get (oneEggAgainBtn.gameObject).onClick = AgainOneEggLogic;


		tenEggAgainBtn = transform.Find ("AllGo/getOneRewardPanel/tenEggAgainBtn").GetComponent<UIButton>();
		UIEventListener.Get (tenEggAgainBtn.gameObject).onClick = AgainEggTenLogic;

		oneEggAgainLab = oneEggAgainBtn.transform.Find ("Label").GetComponent<UILabel>();
		oneEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("one_more_egg");

		tenEggAgainLab = tenEggAgainBtn.transform.Find ("Label").GetComponent<UILabel>();
		tenEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("ten_more_egg");


		buyEggNumsPanel = transform.Find ("AllGo/buyEggNumsPanel").gameObject;
		closeBtnOfBuyPanel = buyEggNumsPanel.transform.Find ("Bg/back/closeBtn").gameObject;
		UIEventListener.Get (closeBtnOfBuyPanel.gameObject).onClick = CloseBuyDiamondPanel;

		lessEggNums = buyEggNumsPanel.transform.Find ("Bg/back/sp/light/conNum").GetComponent<UILabel>();
		needDiamondNums = buyEggNumsPanel.transform.Find ("Bg/back/buyBtn/diamondNum").GetComponent<UILabel>();
		needDiamondNums.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("buy_egg_coin");
		buyEggCoinBtn = buyEggNumsPanel.transform.Find ("Bg/back/buyBtn").gameObject;
		UIEventListener.Get (buyEggCoinBtn.gameObject).onClick = BuyEggCoinLogic;

		goBuyBtn = buyEggNumsPanel.transform.Find ("Bg/back/buyCoin").gameObject;
		goBuyLabel = goBuyBtn.transform.Find ("diamondNum").GetComponent<UILabel> ();
		goBuyLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("christmas_hero_tid_2");

		lockPanel = transform.Find ("AllGo/LockPanel").gameObject;

		oneEggNeedNumLb = transform.Find ("AllGo/buttons/oneEggNum/num").GetComponent<UILabel> ();

		GzLoadAtlasManager.Instance.SetAtlasAndSprite(transform.Find ("AllGo/buttons/oneEggNum/icon").GetComponent<UISprite>(),
			"heroHead",
			getUseEggPropID().ToString(),
			string.Empty);
		tenEggNeedNumLb = transform.Find ("AllGo/buttons/tenEggNum/num").GetComponent<UILabel> ();
		GzLoadAtlasManager.Instance.SetAtlasAndSprite(transform.Find ("AllGo/buttons/tenEggNum/icon").GetComponent<UISprite>(), 
			"heroHead",
			getUseEggPropID().ToString(), 
			string.Empty);

		oneEggBtnLabel = transform.Find ("AllGo/buttons/oneEggBtnLabel").GetComponent<UILabel> ();
		oneEggBtnLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("one_egg_btn_label");



		goNextPanelBtn = transform.Find ("AllGo/buyEggNumsPanel/Bg/back/goNextPanelBtn").gameObject;


		limitBg = transform.Find("AllGo/BG").GetComponent<UISprite>();


		limitLeftPanel = transform.Find ("AllGo/leftPanel").gameObject;
		longLeftPanel = transform.Find ("AllGo/LongLeftPanel").gameObject;


		limitRightPanel = transform.Find ("AllGo/rightPanel").gameObject;
		eggTex = limitRightPanel.transform.Find ("topPanel").GetComponent<UITexture> ();
		eggbottonBgSp = limitRightPanel.transform.Find ("Bg").GetComponent<UISprite> ();
		eggBottonBgMiddleSp = limitRightPanel.transform.Find ("bottonPanel").GetComponent<UISprite> ();


		titleLabel = transform.Find("AllGo/titleLabel").GetComponent<UILabel> ();



		activityTimeTip = transform.Find ("AllGo/activityTimeTip").gameObject;
		openTimeLb = activityTimeTip.transform.Find("Label").GetComponent<UILabel> ();
		broadCastBg = transform.Find ("AllGo/broadCast").GetComponent<UISprite> ();

		adsReddot = transform.Find ("AllGo/buttons/redotSp").gameObject;

		broadLabel = this.broadCastBg.transform.Find("Scroll View/describe").GetComponent<UILabel>();

		// The rate description button and panel are bound only when the CDN flag is on; otherwise
		// both fields keep whatever the inspector assigned.
		if(Singleton<GzCdnManager>.Instance.getCdnData().show_egg_rate_des){
			rateDesButton = transform.Find ("AllGo/egg_rate_des").gameObject;
			rateDesButton.SetActive(Singleton<GzCdnManager>.Instance.getCdnData().show_egg_rate_des);
			// The delegate reads rateDesPanel when clicked, so assigning that field a few lines
			// later is enough.
			UIEventListener.Get(this.rateDesButton).onClick = delegate(GameObject obj){
				this.rateDesPanel.SetActive(true);
			};

			rateDesPanel = transform.Find ("AllGo/activityDes").gameObject;
			this.rateDesPanel.transform.Find ("Label").GetComponent<UILabel> ().text = Singleton<LanguageManager>.Instance.getLanguageByTIDWithLine ("egg_rate_des");
			UIEventListener.Get(this.rateDesPanel.transform.Find("bg").gameObject).onClick = delegate(GameObject obj){
				this.rateDesPanel.SetActive(false);
			};
		}
	}

	public GameObject adsReddot;

	/// <summary>
	/// Box 1 and every pet pool show the dot when BoxEggActivityVarSystem reports ad or coin draws
	/// left; boxes 2 to 4 hide it, and any other box id leaves it as it was.
	/// </summary>
	public void RefreshAdsAndCoinEggReddot()
	{
		if (eggNumType == 1 || curEggType == EGG_TYPE_PET) {
			adsReddot.SetActive (Singleton<BoxEggActivityVarSystem>.Instance.HasAdvAndCoinNums ());
		} else if (eggNumType == 2) {
			adsReddot.SetActive (false);
		} else if (eggNumType == 3) {
			adsReddot.SetActive (false);
		} else if (eggNumType == 4) {
			adsReddot.SetActive (false);
		}
	}

	/// <summary>
	/// Logs a per-box analytics event, clears the reward panel and slot effects, then runs the
	/// normal single-draw check, so the held count and buy panel apply again.
	/// </summary>
	public void AgainOneEggLogic(GameObject obj)
	{
		if (eggNumType == 1)
		{
			GzTK.TKEvent (GzTK.TKE_1220_NIU_WEEKEND_ONCE);
		}
		else if (eggNumType == 2)
		{
			GzTK.TKEvent (GzTK.TKE_1220_NIU_CHRISTMAS_ONCE);
		}
		else if (eggNumType == 3)
		{
			GzTK.TKEvent (GzTK.TKE_1220_NEW_YEAR_ONCE);
		}
		else if (eggNumType == 4)
		{
			GzTK.TKEvent ("TKE_PIECE_EGG_ONE");
		}
		// Closing first restores the static balls and hides the again buttons before the next draw
		// starts its animation.
		CloseRewardPanel (null);
		OneEggClcikLogic (oneEggBtn.gameObject);
	}

	/// <summary>
	/// Ten-draw counterpart of AgainOneEggLogic, with the same order of reset then click logic.
	/// </summary>
	public void AgainEggTenLogic(GameObject obj)
	{
		if (eggNumType == 1)
		{
			GzTK.TKEvent (GzTK.TKE_1220_NIU_WEEKEND_TEN);
		}
		else if (eggNumType == 2)
		{
			GzTK.TKEvent (GzTK.TKE_1220_NIU_CHRISTMAS_TEN);
		}
		else if (eggNumType == 3)
		{
			GzTK.TKEvent (GzTK.TKE_1220_NEW_YEAR_TEN);
		}
		else if (eggNumType == 4)
		{
			GzTK.TKEvent ("TKE_PIECE_EGG_TEN");
		}
		CloseRewardPanel (null);
		TenEggClickLogic (tenEggBtn.gameObject);
	}
	/// <summary>
	/// Replaces this panel with the coin store and tells the store it was opened from the activity
	/// egg panel.
	/// </summary>
	public void OpenCoinPanelLogic(GameObject obj)
	{
		GzTK.TKEvent (GzTK.TKE_1220_NIU_TO_COIN);
		UIType preUIType = UIType.UI_ActivityEggPanel;
		UIManager.PopUI();
		UIClass uic = UIManager.CreateUI(UIType.UI_GlodCoinStore);
		StorePanelManager sp = uic.obj.GetComponent<StorePanelManager>();
		sp.SetFromType(preUIType);
	}

	/// <summary>
	/// Same as OpenCoinPanelLogic but opens the diamond store.
	/// </summary>
	public void OpenDiamondPanelLoigc(GameObject obj)
	{
		GzTK.TKEvent (GzTK.TKE_1220_NIU_BUY_DIAMOND);
		UIType preUIType = UIType.UI_ActivityEggPanel;
		UIManager.PopUI();
		UIClass uic = UIManager.CreateUI(UIType.UI_DiamondStore);
		StorePanelManager sp = uic.obj.GetComponent<StorePanelManager>();
		sp.SetFromType(preUIType);
	}

	/// <summary>
	/// Buys needToBuyEggNums egg props from the pool's shop entry and hands the reply to
	/// BuyShopLogic.
	/// </summary>
	public void BuyEggCoinLogic(GameObject obj)
	{
		UIManager.showLoading(true, true);

		JsonObject jsonObj = new JsonObject ();

		BoxLimitDicItem item = Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId(eggNumType,curEggType);
		int shopID = 0;
		// With no BoxLimitDic entry for the current box and egg type, a client error is logged and
		// no request is sent.
		if (item != null) {
			shopID = item.shopId;
		} else {
			shopID = 1;
			GzTK.TKEventClientError ("购买扭蛋币时,错误的扭蛋币类型");
			return;
		}

		jsonObj.encode ("shopId", shopID);
		jsonObj.encode ("num", needToBuyEggNums);
		string tag = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Buy_Shop, jsonObj, string.Empty, BuyShopLogic);
	
	}

	/// <summary>
	/// Success needs both the outer "code" 0 and the inner data.code 1. The prop table is then
	/// replaced from finalValue, coin (401) and diamond (402) are copied into UserDataManager only
	/// when they differ, and the original draw is retried.
	/// </summary>
	public void BuyShopLogic(NetData netData)
	{
		UIManager.showLoading (false, true);
		JsonData jsonData = JsonMapper.ToObject(netData._data);
		if (jsonData.ContainsKey("code")){
			int code = (int)jsonData["code"];
			if (code == 0){
				BiuShopDataContent data = JsonMapper.ToObject<BiuShopDataContent> (netData._data);
				if (data.data.code == 1) {
					Singleton<PropVarDataManger> .Instance.InitDataFromHttp40(data.data.finalValue);
					PropVarDataItem coinItem = Singleton<PropVarDataManger> .Instance.GetPropVarDataItemOfPropId(401);
					if (coinItem != null) {
						if (coinItem.propNum != Singleton<UserDataManager>.Instance.CoinNum){
							Singleton<UserDataManager>.Instance.CoinNum = coinItem.propNum;
							EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);
							RefreshCoinAndDiamondNum ();
						}
					}


					PropVarDataItem diamondItem = Singleton<PropVarDataManger> .Instance.GetPropVarDataItemOfPropId(402);
					if (diamondItem != null) {
						if (diamondItem.propNum != Singleton<UserDataManager>.Instance.DiamondNum){
							Singleton<UserDataManager>.Instance.DiamondNum = diamondItem.propNum;
							EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);
							RefreshCoinAndDiamondNum ();
						}
					}

					RefreshNiuEggNum ();

					buyEggNumsPanel.SetActive (false);

					// Retries the draw that opened the buy panel; for example, a ten-draw with 3
					// props held retries TenEggClickLogic, which now finds 10 and proceeds.
					if (click_need_to_niu_num == 1) {
						OneEggClcikLogic (oneEggBtn.gameObject);
					} else {
						TenEggClickLogic (tenEggBtn.gameObject);
					}
				}
			}
		}
	}

	public void CloseBuyDiamondPanel(GameObject obj){
		buyEggNumsPanel.SetActive (false);
	}

	/// <summary>
	/// Draw size that opened the buy panel (1 or 10), read by BuyShopLogic to retry the same draw.
	/// </summary>
	public int click_need_to_niu_num = 1;
	//true 钻石 false普通币
	public void OpenBuyEggCoinPanel(int needNum, bool buyType)
	{
		// buyType true means egg props are short and will be bought with diamonds; false means a
		// coin draw lacks coins. The panel shows either a buy button or two redirect buttons,
		// depending on whether the player can afford the cost.
		click_need_to_niu_num = needNum;
		buyEggNumsPanel.SetActive (true);

		int hadNum = 0;
		int notNeedBuyEggNum = 0;
		int needNumV = 0;

		buyEggNumsPanel.transform.Find ("Bg/back/needLb").GetComponent<UILabel> ().text = Singleton<LanguageManager>.Instance.getLanguageByTID ("need");
		UISprite needNumSp = buyEggNumsPanel.transform.Find ("Bg/back/needLb/needNumSp").GetComponent<UISprite> ();
		UILabel needNumLabel = buyEggNumsPanel.transform.Find ("Bg/back/needLb/needNum").GetComponent<UILabel>();
		UILabel descLb = buyEggNumsPanel.transform.Find ("Bg/back/desc").GetComponent<UILabel>();
		UISprite notEggNumsSp = buyEggNumsPanel.transform.Find ("Bg/back/sp/light/coin").GetComponent<UISprite> ();

		if (buyType) {

			GzTK.TKEvent (GzTK.TKE_1220_NIU_DIAMOND_NOTENOUGH);
			GzLoadAtlasManager.Instance.SetAtlasAndSprite (notEggNumsSp, 
				"heroHead", 
				getUseEggPropID().ToString(), 
				string.Empty);

			needNumSp.spriteName = "gem";
			hadNum = Singleton<UserDataManager> .Instance.DiamondNum;

			// Held egg props count only in the diamond case, where just the shortfall is bought.
			PropVarDataItem item = Singleton<PropVarDataManger> .Instance.GetPropVarDataItemOfPropId (getUseEggPropID());
			if (item != null) {
				notNeedBuyEggNum = item.propNum;
			}

			lessEggNums.gameObject.SetActive (true);
			// Single draws buy exactly one, which fits because OneEggClcikLogic opens this only
			// when fewer than one is held.
			if (needNum == 1) {
				lessEggNums.text = "x"+ 1;
				needToBuyEggNums = 1;
				needNumLabel.text = Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId (eggNumType,curEggType) .diamondNum +string.Empty;
				needNumV =  Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).diamondNum;
			} else {
				// Ten-draw example: needNum 10, held 3, diamondNum 20 gives "x 7",
				// needToBuyEggNums 7 and a cost of 140 diamonds.
				lessEggNums.text = "x "+( needNum - notNeedBuyEggNum);
				needToBuyEggNums = needNum - notNeedBuyEggNum;
				needNumLabel.text = (Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).diamondNum * (needNum - notNeedBuyEggNum)) +string.Empty;
				needNumV = Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).diamondNum * (needNum - notNeedBuyEggNum);
			}
		} else {

			GzTK.TKEvent (GzTK.TKE_1220_NIU_COIN_NOTENOUGH);
			GzLoadAtlasManager.Instance.SetAtlasAndSprite (notEggNumsSp, 
				"heroHead", 
				"401", 
				string.Empty);
			needNumSp.spriteName = "coin";
			hadNum = Singleton<UserDataManager> .Instance.CoinNum;
			// In the coin case the cost is the single coin draw price; no egg props are bought
			// here.
			needNumV = Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).coinEggNum;
			needNumLabel.text = Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).coinEggNum +string.Empty;

		}



		// Affordable, so the buy button is centred and both redirect buttons are hidden; e.g. 150
		// diamonds against a cost of 140 takes this branch.
		if (hadNum >= needNumV)
		{
			lessEggNums.gameObject.SetActive (false);

			descLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("egg_not_enough_to_buy");
			goBuyBtn.SetActive (false);
			buyEggCoinBtn.SetActive (true);
			buyEggCoinBtn.transform.localPosition = new Vector3 (-3f, -172f, 0f);
			goNextPanelBtn.SetActive (false);
		}
		else
		{

			if (buyType) {

				descLb.text = Singleton<LanguageManager>.Instance .getLanguageByTID ("dia_not_enough_to_buy_for_egg");
				// Click handlers are reassigned on every open so goBuyBtn and goNextPanelBtn lead
				// to the store and side activity that match the currency that is short.
				UIEventListener.Get (goBuyBtn.gameObject).onClick = OpenDiamondPanelLoigc;

				goNextPanelBtn.SetActive (true);
				goNextPanelBtn.transform.Find ("diamondNum").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance .getLanguageByTID ("free_to_get_diamond"); 
				UIEventListener.Get (goNextPanelBtn.gameObject).onClick = OpenADsPanel;
				goBuyBtn.transform.localPosition = new Vector3 (102f, -172f, 0f);
			} else {


				// In the coin case there is nothing to buy, so the quantity label stays hidden.
				lessEggNums.gameObject.SetActive (false);


				descLb.text = Singleton<LanguageManager>.Instance .getLanguageByTID ("coin_not_enough_for_egg");
				UIEventListener.Get (goBuyBtn.gameObject).onClick = OpenCoinPanelLogic;

				goNextPanelBtn.SetActive (true);
				UIEventListener.Get (goNextPanelBtn.gameObject).onClick = OpenWeekendPanelPanel;
				goNextPanelBtn.transform.Find ("diamondNum").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance .getLanguageByTID ("activity_to_get_coin"); 

				goBuyBtn.transform.localPosition = new Vector3 (102f, -172f, 0f);
			}


			goBuyBtn.SetActive (true);
			buyEggCoinBtn.SetActive (false);
		}
	}


	/// <summary>
	/// Closes this panel and opens UI_DoubleDenierPanel.
	/// </summary>
	public void OpenADsPanel(GameObject obj)
	{
		GzTK.TKEvent (GzTK.TKE_1220_NIU_TO_ACTIVITY);
		UIManager.PopUI ();
		UIManager.CreateUI (UIType.UI_DoubleDenierPanel);
	}

	/// <summary>
	/// Opens the activity panel with activity id 1. When BufferManager has no cached week data it
	/// first fetches it, sets BufferManager.popUI and hands the reply to
	/// BufferManager.ClickWeekendActivityLogic rather than to this class's method.
	/// </summary>
	public void OpenWeekendPanelPanel(GameObject go)
	{
		if (BufferManager.weekData == null) {
			UIManager.showLoading (true, true);
			JsonObject httpJson = new JsonObject ();
			httpJson.encode("user",Singleton<UserDataManager>.Instance.UserId);

			BufferManager.popUI = true;
			string tag = Singleton<NetManager>.Instance.call (NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data,
				httpJson,
				string.Empty,
				BufferManager.ClickWeekendActivityLogic);
		} else {
			ActivityConstant.CurChooseActivityId = 1;
			UIManager.PopUI ();
			UIManager.CreateUI (UIType.UI_DoubleDenierPanel);
		}

	}

	/// <summary>
	/// Copies each returned activity score into AllActivityVarSystem by activityId, then replaces
	/// this panel with the activity panel on id 1; a null response or null data changes nothing and
	/// only hides the loading overlay.
	/// </summary>
	public void ClickWeekendActivityLogic(NetData netData)
	{
		UIManager.showLoading (false, true);
		if (netData != null && netData._data != null)
		{
			NewSyncActivityDataBase returnData = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
			if (returnData.data != null)
			{
				if (returnData.data.activityList != null)
				{
					for (int i = 0; i < returnData.data.activityList.Length; ++i)
					{
						Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(returnData.data.activityList[i].activityId).score = 
							returnData.data.activityList[i].score;
					}
				}

				ActivityConstant.CurChooseActivityId = 1;
				UIManager.PopUI ();
				UIManager.CreateUI (UIType.UI_DoubleDenierPanel);
			}
		}
	}


	/// <summary>
	/// Builds one selector button per pool. The (boxId, eggType) pair picks the template and theme:
	/// box 2 and box 4 use the limit template with the pink theme, box 1 the long template with
	/// blue, box 3 the new-year template, and any pet pool the long template with blue plus the pet
	/// egg type.
	/// </summary>
	public void InitBoxType()
	{
		List<BoxEggActivityVarItem> items = Singleton<BoxEggActivityVarSystem>.Instance.GetAllBoxVarItems ();
		for (int i = 0; i < items.Count; ++i) 
		{
			GameObject subUI = null;
			ViewEggActivityBtnItem item = null;
			if (items [i].boxId == 2 && items [i].eggType == EGG_TYPE_DEFAULT) 
			{
				subUI = NGUITools.AddChild (this.viewScrollView, this.limitViewEggBtnItemGo);
				item = subUI.GetComponent<ViewEggActivityBtnItem>();
				item.panelType = PINK_PANEL;
			} 
			else if (items [i].boxId == 1 && items [i].eggType == EGG_TYPE_DEFAULT) 
			{
				subUI = NGUITools.AddChild (this.viewScrollView, this.longViewEggBtnItemGo);
				item = subUI.GetComponent<ViewEggActivityBtnItem>();
				item.panelType = BLUE_PANEL;
			}
			else if (items [i].boxId == 3 && items [i].eggType == EGG_TYPE_DEFAULT)
			{
				subUI = NGUITools.AddChild (this.viewScrollView, this.newYearBtnItenGo);
				item = subUI.GetComponent<ViewEggActivityBtnItem>();
				item.panelType = NEW_YEAR_PANEL;

			}
			else if (items [i].boxId == 4 && items [i].eggType == EGG_TYPE_DEFAULT)
			{
				//碎片活动
				subUI = NGUITools.AddChild (this.viewScrollView, this.limitViewEggBtnItemGo);
				item = subUI.GetComponent<ViewEggActivityBtnItem>();
				item.panelType = PINK_PANEL;

			}
			else if (items [i].eggType == EGG_TYPE_PET) 
			{
				subUI = NGUITools.AddChild (this.viewScrollView, this.longViewEggBtnItemGo);
				item = subUI.GetComponent<ViewEggActivityBtnItem>();

				item.setEggType(EGG_TYPE_PET);
				item.panelType = BLUE_PANEL;
			}
			else {
				// Unknown pools are logged and skipped, and they are not added to allBtnItems.
				Debug.LogError ("未知的奖池类型" + items[i].eggType + " : " + items[i].boxId);
				continue;
			}

			item.setBoxID (items [i].boxId);
			subUI.gameObject.SetActive (true);
			subUI.name = "ViewEggActivityBtnItem" + i;
			// Position uses the index in the full list, so a skipped pool leaves a gap; for
			// example, i = 0 sits at y 40 and i = 2 at y -200.
			subUI.transform.localPosition = new Vector3 (-60f, 40 - i * 120);
			item.SetCurBtnDesc (items [i]);
			UIEventListener.Get (item.gameObject).onClick = ClickBoxTypeLogic;
			allBtnItems.Add (item);
		}
	}
	/// <summary>
	/// Selector buttons in creation order; Start selects index 0.
	/// </summary>
	public List<ViewEggActivityBtnItem> allBtnItems = new List<ViewEggActivityBtnItem>();

	/// <summary>
	/// Ads availability is decided by GzAdManager.canAD.
	/// </summary>
	public bool IsShowAdvBtn(){
		return GzAdManager.canAD ();
	}


	/// <summary>
	/// Sets the one-draw and ten-draw cost labels and switches the free-draw button between ad
	/// mode, coin mode and hidden. For example, costEggNums 2 shows 2 and 20.
	/// </summary>
	public void RefreshAdsNum()
	{
		oneEggNeedNumLb.text = Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).costEggNums +
			Singleton<LanguageManager>.Instance.getLanguageByTID ("times");
		tenEggNeedNumLb.text = (Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).costEggNums * 10) +
			Singleton<LanguageManager>.Instance.getLanguageByTID ("times");

		//true 显示免费按钮
		if (Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).adcLimitNum > 0) {
			adsEggBtn.gameObject.SetActive (true);
			adsOrCoinDescLb.gameObject.SetActive (true);
			// With no ad draws left, or ads unavailable, the free button falls back to coin draws
			// and shows the remaining coin draws.
			if ((Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType, curEggType).advNum <= 0) || !IsShowAdvBtn()) {

				coinEggGo.SetActive (true);
				coinEggNumLb.text = Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId (eggNumType, curEggType).coinEggNum + Singleton<LanguageManager>.Instance.getLanguageByTID ("time_to_gang");

				lastAdsNum.gameObject.SetActive (false);
				lastNumsOfAdsOrCoinLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("remain") + Singleton<BoxEggActivityVarSystem> .Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType, curEggType).coinNum.ToString();
				adsOrCoinDescLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("gold_capsule") + "[" + lastNumsOfAdsOrCoinLb.text + "]";

			} else {
				lastNumsOfAdsOrCoinLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("remain") + Singleton<BoxEggActivityVarSystem> .Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType, curEggType).advNum.ToString ();
				adsOrCoinDescLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("ads_capsule") + "[" + lastNumsOfAdsOrCoinLb.text + "]";
				coinEggGo.SetActive (false);
				lastAdsNum.gameObject.SetActive (true);
			}

		} else {
			adsEggBtn.gameObject.SetActive (false);
			adsOrCoinDescLb.gameObject.SetActive (false);
			coinEggGo.SetActive (false);
			lastAdsNum.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Picks the left artwork by name; for example, a default pool with panel type 2 loads
	/// "Activity_2" and a pet pool with box 1 loads "activity_pet_1".
	/// </summary>
	public void RefreshLeftTexture()
	{
		UITexture left = gameObject.transform.Find ("AllGo/leftBg/Activity_Tex").GetComponent<UITexture>();

		string path = string.Empty;

		if (curEggType == 1) {
			path = "Activity_" + curPanelType;
		} else {
			path = "activity_pet_" + eggNumType;
		}

		left.mainTexture = Resources.Load<Texture> (path);


	}

	public ViewEggActivityBtnItem lastViewEggBtnItem;
	/// <summary>
	/// Highlights the clicked button, un-highlights the previous one, then refreshes the whole
	/// screen for its pool.
	/// </summary>
	public void ClickBoxTypeLogic(GameObject go)
	{
		ViewEggActivityBtnItem btnItem = go.GetComponent<ViewEggActivityBtnItem> ();
		btnItem.SetBtnSp (true);
		if (lastViewEggBtnItem == null) {
			lastViewEggBtnItem = btnItem;
		} else if (lastViewEggBtnItem != btnItem) {
			lastViewEggBtnItem.SetBtnSp (false);
			lastViewEggBtnItem = btnItem;
		}

		// The box and egg type must be set before RefreshAdsNum, which looks up the pool by them.
		eggNumType = btnItem.boxEggActivityVarItem.boxId;
		curEggType = btnItem.boxEggActivityVarItem.eggType;
		RefreshAdsNum ();

		titleLabel.text = btnItem.normalBtnName.text;
		// Sets curEggType again, this time from btnItem.eggType, and updates the theme before the
		// refreshes below, all of which read curPanelType or curEggType.
		setCurPanelType(btnItem.panelType,btnItem.eggType);
		RefreshUI (btnItem.boxID);
		RefreshLeftTexture ();
		RefreshActivityTime ();
		RefreshAdsAndCoinEggReddot ();
		RefreshEggCoinIcon ();
	}


	/// <summary>
	/// Shows the activity date range for default pools with themes 1 and 3, and hides it for theme
	/// 2 and for pet pools.
	/// </summary>
	public void RefreshActivityTime()
	{
		if (curEggType == 1) {
			if (curPanelType == 1) {
				string startTime = Singleton<BoxEggActivityVarSystem> .Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType, curEggType).startDate;
				// Keeps the date part before the first space and, at 736, drops its first five
				// characters; a date part shorter than five characters makes Substring throw.
				string[] startTimeLst = startTime.Split (new char[]{ ' ' });

				string endTime = Singleton<BoxEggActivityVarSystem> .Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType, curEggType).endDate;
				string[] endTimeLst = endTime.Split (new char[]{ ' ' });

				openTimeLb.text = startTimeLst [0].Substring (5) + "～" + endTimeLst [0].Substring (5);
				activityTimeTip.transform.Find ("timeDes").GetComponent<UILabel> ().text = Singleton<LanguageManager>.Instance.getLanguageByTID ("activity_over_time");
				activityTimeTip.SetActive (true);
			}else if (curPanelType == 2) {
				activityTimeTip.SetActive (false);
			}else if (curPanelType == 3) {
				string startTime = Singleton<BoxEggActivityVarSystem> .Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType, curEggType).startDate;
				string[] startTimeLst = startTime.Split (new char[]{ ' ' });
				Debug.LogError ("startTimeLststartTimeLststartTimeLststartTimeLst" + startTimeLst[0]);

				string endTime = Singleton<BoxEggActivityVarSystem> .Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType, curEggType).endDate;
				string[] endTimeLst = endTime.Split (new char[]{ ' ' });


				openTimeLb.text = startTimeLst [0].Substring (5) + "～" + endTimeLst [0].Substring (5);
				activityTimeTip.transform.Find ("timeDes").GetComponent<UILabel> ().text = Singleton<LanguageManager>.Instance.getLanguageByTID ("activity_over_time");
				activityTimeTip.SetActive (true);
			}
		}else {
			activityTimeTip.SetActive (false);
		}
	}

	/// <summary>
	/// Swaps textures and sprites per theme. Any other theme leaves the sprites unchanged and sets
	/// eggTex.mainTexture to null.
	/// </summary>
	public void RefreshPanelSpByCurPanelType()
	{
		Texture activityBg = null;
		if (curPanelType == 1) {

			activityBg = Resources.Load ("eggBoxBg") as Texture;
			eggbottonBgSp.spriteName = "eggBtnBg";
			eggBottonBgMiddleSp.spriteName = "扭蛋钮底2蓝";


			limitBg.spriteName = "mainBg";
			broadCastBg.spriteName = "vedioBg";

		} else if (curPanelType == 2) {
			activityBg = Resources.Load ("blueEggBox") as Texture;
			eggbottonBgSp.spriteName = "扭蛋钮底蓝";
			eggBottonBgMiddleSp.spriteName = "eggBtnBg2";
			limitBg.spriteName = "主体板蓝";
			broadCastBg.spriteName = "广播底蓝";
		} else if (curPanelType == 3) {
			activityBg = Resources.Load ("newYearBoxEgg") as Texture;
			limitBg.spriteName = "new_year_main_bg";
			eggbottonBgSp.spriteName = "new_year_btn_bg";
			eggBottonBgMiddleSp.spriteName = "扭蛋钮底2蓝";
			broadCastBg.spriteName = "new_year_videoBg";

		}
		eggTex.mainTexture = activityBg;
	}

	/// <summary>
	/// Default pools choose the left panel and broadcast text by theme; theme 3 changes only the
	/// text, so the left panels stay as the previous pool left them. Pet pools choose by box id 1
	/// or 2.
	/// </summary>
	public void RefreshUI(int boxID)
	{

		RefreshPanelSpByCurPanelType ();

		if (curEggType == 1) {
			if (curPanelType == 1) {
				limitLeftPanel.SetActive (true);
				longLeftPanel.SetActive (false);
				broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("christmas_broadcast");
			} else if (curPanelType == 2) {
				limitLeftPanel.SetActive (false);
				longLeftPanel.SetActive (true);
				broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("weekend_broadcast");
			} else if (curPanelType == 3) {
				//new year
				broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("new_year_broadcast");
			}
		} else {
			if (boxID == 1) {
				limitLeftPanel.SetActive (true);
				longLeftPanel.SetActive (false);
				broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("bronze_broadcast");
			} else if (boxID == 2) {
				limitLeftPanel.SetActive (false);
				longLeftPanel.SetActive (true);
				broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID ("gold_broadcast");
			}
		}
	}

	/// <summary>
	/// Repeats the three icon assignments from InitUI with the selected pool's prop id, then
	/// refreshes the held count.
	/// </summary>
	public void RefreshEggCoinIcon()
	{
		GzLoadAtlasManager.Instance.SetAtlasAndSprite(transform.Find ("AllGo/home_eggCoin/eggCoin_sprite").GetComponent<UISprite>(),
			"heroHead",
			getUseEggPropID().ToString(),
			string.Empty);

		GzLoadAtlasManager.Instance.SetAtlasAndSprite(transform.Find ("AllGo/buttons/oneEggNum/icon").GetComponent<UISprite>(),
			"heroHead",
			getUseEggPropID ().ToString(),
			string.Empty);

		GzLoadAtlasManager.Instance.SetAtlasAndSprite(transform.Find ("AllGo/buttons/tenEggNum/icon").GetComponent<UISprite>(),
			"heroHead", 
			getUseEggPropID ().ToString(),
			string.Empty);

		RefreshNiuEggNum ();
	}

	/// <summary>
	/// Hides the rewards, resets all eleven reward slots, swaps the animator back to the static
	/// balls, and hides the again buttons until AddCloseRewardBtnEventLogic shows them again.
	/// </summary>
	public void CloseRewardPanel(GameObject go)
	{
		ShowRewardPanel (false);
		RestartEffectGo ();

		gameAni.gameObject.SetActive (false);
		gameAllBall.SetActive (true);

		oneEggAgainBtn.gameObject.SetActive (false);
		tenEggAgainBtn.gameObject.SetActive (false);
	}

	/// <summary>
	/// Requires the reward panel to contain oneGo/0 and tenGo/0 to tenGo/9; a missing slot makes
	/// Find return null and this throws.
	/// </summary>
	public void RestartEffectGo()
	{
		ViewMakeEggItem temp = rewardPanel.gameObject.transform.Find ("oneGo/0").GetComponent<ViewMakeEggItem> ();
		temp.SetOldGameObjectSta ();

		for (int i = 0; i < 10; ++i) {
			ViewMakeEggItem go = rewardPanel.gameObject.transform.Find ("tenGo/"+i).GetComponent<ViewMakeEggItem> ();
			go.SetOldGameObjectSta ();
		}

	}

	/// <summary>
	/// Pops this panel, refreshes the gold and diamond display on the start screen, and asks the
	/// remaining listeners and the mail sync to update.
	/// </summary>
	public void ClosePanelLogic(GameObject obj)
	{
		UIManager.PopUI ();
		StartUIShow ();
		EventDispatcher.instance.InvokeEvent (EventNameList.eEventActivityEggBtnRefresh);

		Singleton<UserDataManager>.Instance.TrySyncNewEamil ();

	}

	private void StartUIShow()
	{
		GameObject startObj = UIManager.GetUI (UIType.UI_Start);
		if (startObj) {
			LoginPanelManager loginPanel = startObj.GetComponent<LoginPanelManager> ();
			if (loginPanel) {
				loginPanel.showGoldAndDiamondUI ();
			}
		}
	}


	/// <summary>
	/// Checks the network, then the held count of the pool's egg prop. With fewer than one, it
	/// opens the diamond buy panel for one. Otherwise it locks input, spins the button 0 to -90
	/// degrees over 0.3 s, and the tween finish calls SendOne214EggLogic.
	/// </summary>
	public void OneEggClcikLogic(GameObject btn)
	{
		if (!DeviceHelper.isNetworkReady()) 
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0,GameConfigs.height / 10f * 2f,0), false);
			return;
		}

		PropVarDataItem item = Singleton<PropVarDataManger> .Instance.GetPropVarDataItemOfPropId (getUseEggPropID());
		int hadNums = 0;
		if (item != null) {
			hadNums = item.propNum;
		}
		if (hadNums < 1) {
			OpenBuyEggCoinPanel (1, true);
		} else {
			lockPanel.gameObject.SetActive (true);
			// A new TweenRotation is added per draw; SendOne214EggLogic destroys the one on
			// oneEggBtn, so callers pass oneEggBtn.
			btn.AddComponent<TweenRotation> ();
			btn.GetComponent<TweenRotation>().from = new Vector3 (0f, 0f, 0f);
			btn.GetComponent<TweenRotation>().to = new Vector3 (0f, 0f, -90f);
			btn.GetComponent<TweenRotation>().duration = 0.3f;
			btn.GetComponent<TweenRotation>().onFinished.Clear ();
			// EventDelegate binds by method name, so renaming SendOne214EggLogic silently breaks
			// the draw.
			btn.GetComponent<TweenRotation>().onFinished.Add (new EventDelegate(this,"SendOne214EggLogic"));

			GzLightManager.instance.runEffectAddSpeed ();
		}
	}

	/// <summary>
	/// Removes the spin tween, restores the rotation, and sends a single draw with openType 1; the
	/// animation starts before the request so it plays while waiting.
	/// </summary>
	public void SendOne214EggLogic()
	{
		Destroy(oneEggBtn.GetComponent<TweenRotation>());
		oneEggBtn.gameObject.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);

		JsonObject jsonObj = new JsonObject();
		jsonObj.encode ("eggId",getUseEggPropID());
		jsonObj.encode ("boxId",eggNumType);
		jsonObj.encode ("num",1);

		jsonObj.encode ("openType", 1);
		//启动协议时播放动画
		StartAni();

		UIManager.showCollider ();

		NetConfig.HttpTaskType type;
		// Default pools use the activity egg endpoint and pet pools the pet endpoint, each with
		// the callback that tags the response with its egg type.
		if (curEggType == 1) {
			type = NetConfig.HttpTaskType.HttpTaskType_UseActivityEgg;
			string tag = Singleton<NetManager>.Instance.call (type, jsonObj, string.Empty, OneUseEggProtocolLoigcOfDefault);
		} else {
			type = NetConfig.HttpTaskType.HttpTaskType_UseActivityPetEgg;
			string tag = Singleton<NetManager>.Instance.call (type, jsonObj, string.Empty, OneUseEggProtocolLoigcOfPet);
		}

	}

	/// <summary>
	/// Ten-draw version of OneEggClcikLogic: fewer than ten held opens the buy panel for ten, where
	/// only the shortfall is bought.
	/// </summary>
	public void TenEggClickLogic(GameObject btn)
	{
		if (!DeviceHelper.isNetworkReady()) 
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0,GameConfigs.height / 10f * 2f,0), false);
			return;
		}

		PropVarDataItem item = Singleton<PropVarDataManger> .Instance.GetPropVarDataItemOfPropId (getUseEggPropID());
		int hadNums = 0;
		if (item != null) {
			hadNums = item.propNum;
		}
		if (hadNums < 10) {
			OpenBuyEggCoinPanel (10, true);
		} else {
			lockPanel.gameObject.SetActive (true);
			btn.AddComponent<TweenRotation> ();
			btn.GetComponent<TweenRotation>().from = new Vector3 (0f, 0f, 0f);
			btn.GetComponent<TweenRotation>().to = new Vector3 (0f, 0f, -90f);
			btn.GetComponent<TweenRotation>().duration = 0.3f;
			btn.GetComponent<TweenRotation>().onFinished.Clear ();
			btn.GetComponent<TweenRotation>().onFinished.Add (new EventDelegate(this,"SendTen214ProtocolLogic"));
			GzLightManager.instance.runEffectAddSpeed ();
		}
	}


	/// <summary>
	/// Same as SendOne214EggLogic with num 10.
	/// </summary>
	public void SendTen214ProtocolLogic()
	{
		Destroy(tenEggBtn.GetComponent<TweenRotation>());
		tenEggBtn.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);

		JsonObject jsonObj = new JsonObject();
		jsonObj.encode ("eggId",getUseEggPropID());
		jsonObj.encode ("boxId",eggNumType);
		jsonObj.encode ("num",10);
		jsonObj.encode ("openType", 1);

		//10反转后播放动画

		StartAni();

		UIManager.showCollider ();
		NetConfig.HttpTaskType type;
		if (curEggType == 1) {
			type = NetConfig.HttpTaskType.HttpTaskType_UseActivityEgg;
			string tag = Singleton<NetManager>.Instance.call (type, jsonObj, string.Empty, OneUseEggProtocolLoigcOfDefault);
		} else {
			type = NetConfig.HttpTaskType.HttpTaskType_UseActivityPetEgg;
			string tag = Singleton<NetManager>.Instance.call (type, jsonObj, string.Empty, OneUseEggProtocolLoigcOfPet);
		}
	}

	public void OneUseEggProtocolLoigcOfDefault(NetData netData)
	{
		OneUseEggProtocolLoigcOfType (netData, EGG_TYPE_DEFAULT);
	}

	public void OneUseEggProtocolLoigcOfPet(NetData netData)
	{
		OneUseEggProtocolLoigcOfType (netData, EGG_TYPE_PET);
	}

	/// <summary>
	/// Handles every draw reply. On code 0 it keeps the response for the animation callback,
	/// applies changeValue and then finalValue to the prop table, updates the remaining ad or coin
	/// draws from lastNum, and sets the animator's end flag. On another code it unlocks input,
	/// resets the lights and shows a tip.
	/// </summary>
	public void OneUseEggProtocolLoigcOfType(NetData netData,int type)
	{
		UIManager.hideLoading ();
		JsonData jsonData = JsonMapper.ToObject(netData._data);
		if (jsonData.ContainsKey("code")){
			int code = (int)jsonData["code"];
			if (code == 0)
			{
				curNetData = netData;
				OpenActivityEggDataBase temp = JsonMapper.ToObject<OpenActivityEggDataBase> (curNetData._data);

				Singleton<PropVarDataManger> .Instance.RefreshAllPropStr(temp.data.changeValue);

				// The reply's eggType is overwritten by which callback received it, so the ad and
				// coin counters below are keyed to the requested pool type.
				if (type == EGG_TYPE_DEFAULT) {
					temp.data.eggType = EGG_TYPE_DEFAULT;
				} else {
					temp.data.eggType = EGG_TYPE_PET;
				}
				Singleton<PropVarDataManger> .Instance.InitDataFromHttp40(temp.data.finalValue);
				// openType 2 is an ad draw and 3 a coin draw; each stores lastNum as the remaining
				// count and raises the activity button refresh event. Paid draws (openType 1)
				// change neither counter.
				if (temp.data.openType == 2) {
					GzTK.TKEvent (GzTK.TKE_1220_NIU_WEEKEND_AD);
					Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(temp.data.boxId,temp.data.eggType).advNum = temp.data.lastNum;
					EventDispatcher.instance.InvokeEvent (EventNameList.eEventActivityEggBtnRefresh);
				} else if (temp.data.openType == 3) {
					GzTK.TKEvent (GzTK.TKE_1220_NIU_WEEKEND_COIN);
					Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(temp.data.boxId,temp.data.eggType).coinNum = temp.data.lastNum;

					EventDispatcher.instance.InvokeEvent (EventNameList.eEventActivityEggBtnRefresh);
				}

				List<PropVarDataItem> rewardProps = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(temp.data.rewardValue);

				// The reward count tells ten draws from single draws for analytics; only boxes 1,
				// 3 and 4 are logged.
				if (rewardProps.Count == 10) {
					if (eggNumType == 1) {
						GzTK.TKEventOfValue ("TKE_EGG_NIU_1220_NUMS", "周末扭蛋");
					} else if (eggNumType == 3) {
						GzTK.TKEventOfValue ("TKE_EGG_NIU_1220_NUMS", "新年扭蛋");
					} else if (eggNumType == 4) {
						GzTK.TKEventOfValue ("TKE_EGG_NIU_1220_NUMS", "碎片扭蛋");
					}

				} else if (rewardProps.Count == 1) {
					if (eggNumType == 1) {
						GzTK.TKEventOfValue ("ONE_EGG_NIU_1220_NUM", "周末扭蛋");
					} else if (eggNumType == 3) {
						GzTK.TKEventOfValue ("ONE_EGG_NIU_1220_NUM", "新年扭蛋");
					} else if (eggNumType == 4) {
						GzTK.TKEventOfValue ("ONE_EGG_NIU_1220_NUM", "碎片扭蛋");
					}

				}


				RefreshNiuEggNum ();
				RefreshAdsNum ();
				// Only flags the animation to finish; rewards are shown later from curNetData when
				// the animation callback runs.
				EndAni();
				RefreshAdsAndCoinEggReddot ();
			}
			else
			{
				lockPanel.gameObject.SetActive (false);
				GzLightManager.instance.runEffectReset ();

				Singleton<TipsManager>.Instance.showTipOnce("[ffff00]"+
					Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"),
					new Vector3(0,GameConfigs.height / 10f * 2f,0), false);
			}
		}
		else
		{
			// A request that failed on the network has no code (its body is "{}"); NetManager
			// has shown the no-network tip, and the lock overlay and lights are reset here.
			lockPanel.gameObject.SetActive (false);
			GzLightManager.instance.runEffectReset ();
		}
	}

	/// <summary>
	/// Replaces the static ball display with the animated one for the duration of a draw.
	/// </summary>
	public void StartAni()
	{
		gameAllBall.SetActive (false);
		gameAni.gameObject.SetActive (true);

	}


	//服务器返回后调用按键
	public void EndAni()
	{
		// Sets the "end" bool; the reward display waits for EndAniLogic, which has no caller in
		// this class.
		gameAni.SetBool ("end", true);
	}

	/// <summary>
	/// 播放完10次后的回调响应
	/// </summary>
	public void EndAniLogic()
	{
		// Invoke with a zero delay runs AniOverBackCall through Unity's scheduler instead of
		// inside the current call.
		this.Invoke ("AniOverBackCall",0);
	}

	/// <summary>
	/// Re-parses the stored response and, on code 0, shows the reward panel, fills the slots and
	/// flashes the lights; with no stored response it does nothing.
	/// </summary>
	public void AniOverBackCall()
	{
		if (curNetData != null)
		{
			JsonData jsonData = JsonMapper.ToObject(curNetData._data);
			if (jsonData.ContainsKey("code")){
				int code = (int)jsonData["code"];
				if (code == 0){
					OpenActivityEggDataBase temp = JsonMapper.ToObject<OpenActivityEggDataBase> (curNetData._data);
					ShowRewardPropLogic ();
					ShowRewardIcon ();
					GzLightManager.instance.runEffectOfFlash ();
				}
				else
				{
					GzLightManager.instance.runEffectReset ();
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0,GameConfigs.height / 10f * 2f,0), false);
				}
			}
		}
	}

	//扭蛋动画结束后展示的获得平的信息
	public void ShowRewardPropLogic()
	{

		// The panel collider stays off so a tap cannot close it while slot effects play;
		// AddCloseRewardBtnEventLogic turns it back on.
		rewardPanel.GetComponent<BoxCollider> ().enabled = false;

		ShowRewardPanel (true);


		// Input unlocks here, at the end of the animation, not when the reply arrives.
		lockPanel.gameObject.SetActive (false);
		// Coin is prop 401 and diamond 402; each is copied into UserDataManager and announced only
		// when it differs from the stored value.
		PropVarDataItem coinItem = Singleton<PropVarDataManger> .Instance.GetPropVarDataItemOfPropId(401);
		if (coinItem != null) {
			if (coinItem.propNum != Singleton<UserDataManager>.Instance.CoinNum){
				Singleton<UserDataManager>.Instance.CoinNum = coinItem.propNum;
				EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);

				RefreshCoinAndDiamondNum ();
			}
		}


		PropVarDataItem diamondItem = Singleton<PropVarDataManger> .Instance.GetPropVarDataItemOfPropId(402);
		if (diamondItem != null) {
			if (diamondItem.propNum != Singleton<UserDataManager>.Instance.DiamondNum){
				Singleton<UserDataManager>.Instance.DiamondNum = diamondItem.propNum;
				EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);
				RefreshCoinAndDiamondNum ();
			}
		}

	}


	/// <summary>
	/// Fills the reward slots and applies each reward. The reward and exchange lists are read by
	/// index, so an exchange entry is needed for every reward of types 3, 6, 8 and 9.
	/// </summary>
	public void ShowRewardIcon()
	{
		OpenActivityEggDataBase temp = JsonMapper.ToObject<OpenActivityEggDataBase> (curNetData._data);
		List<PropVarDataItem> allPropItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(temp.data.rewardValue);
		List<PropVarDataItem> echangeItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(temp.data.exchangeValue);
		// The reward count goes in as the layout selector: 1 uses the single slot and 10 the ten
		// slots.
		RefreshRewardPanel (allPropItems, allPropItems.Count,echangeItems);

		//解锁皮肤和宠物 只对，，兑换的时候展开的就不解锁
		for (int i = 0; i < allPropItems.Count; ++i) {
			PropVarDataItem item = allPropItems [i];
			PropDicItem propItem = item.GetPropDicItem ();

			// Skins (type 6) and type 3 rewards are unlocked and marked new only when the exchange
			// entry at the same index has the same prop id; otherwise the exchanged prop is only
			// logged.
			if (propItem.propType == 6) {
				int skinID = item.propId;
				if (skinID != 0) {
					if(item.propId == echangeItems[i].propId) {
						GzTK.TKEventOfValue (GzTK.TKE_1220_NIU_REWARD, 6.ToString());
						Singleton<UserDataManager>.Instance.setUnlockSkinId (skinID, true);
						Singleton<HeroSkinManager>.Instance.SetHeroSkinNew (skinID);
					}else {
						GzTK.TKEventOfValue (GzTK.TKE_1220_NIU_CHANGE_REWARD,echangeItems[i].propId.ToString());
					}
				}
			} else if (propItem.propType == 3) {
				int heroHeadID = item.propId;
				if (item.propId == echangeItems[i].propId) {
					GzTK.TKEventOfValue (GzTK.TKE_1220_NIU_REWARD, 3.ToString());
					Singleton<UserDataManager>.Instance.setUnlockSkinId (heroHeadID, true);
					Singleton<HeroSkinManager> .Instance.SetHeroSkinNew (item.propId);
				}else {
					GzTK.TKEventOfValue (GzTK.TKE_1220_NIU_CHANGE_REWARD,echangeItems[i].propId.ToString());
				}

			} else if (propItem.propType == 1) {
				if (item.propId == 401) {
					GzTK.TKEventOfValue (GzTK.TKE_1220_NIU_REWARD, 401.ToString());
				} else {
					GzTK.TKEventOfValue (GzTK.TKE_1220_NIU_REWARD, 402.ToString());
				}
			} else if (propItem.propType == 9) {
				// Pets (type 9) with a non-zero id are unlocked through the Lua
				// PetDataDicSystem.UnLockPet when not exchanged.
				int petID = item.propId;
				if (petID != 0) {
					if(item.propId == echangeItems[i].propId) {
						LuaFramework.Util.CallMethod ("PetDataDicSystem", "UnLockPet", petID);
					}else {
						GzTK.TKEventOfValue (GzTK.TKE_1220_NIU_CHANGE_REWARD,echangeItems[i].propId.ToString());
					}
				}
			}else if (propItem.propType == 8){
				if (item.propId != echangeItems[i].propId) {
					GzTK.TKEventOfValue (GzTK.TKE_1220_NIU_CHANGE_REWARD,echangeItems[i].propId.ToString());
				}
			}
		}
	}

	public void ShowRewardPanel(bool isShow)
	{
		rewardPanel.gameObject.SetActive (isShow);
	}

	/// <summary>
	/// The second argument is the reward count. A count of 1 fills oneGo/0 and a count of 10 fills
	/// tenGo/0 to tenGo/9; any other count fills nothing and never enables closing. The close
	/// handler is scheduled after 3 s or 12 s.
	/// </summary>
	public void RefreshRewardPanel(List<PropVarDataItem> allPropItems,int eggType,List<PropVarDataItem> echangeItems)
	{
		if (eggType == 1) {
			ViewMakeEggItem temp = rewardPanel.gameObject.transform.Find ("oneGo/0").GetComponent<ViewMakeEggItem> ();
			temp.index = 0;
			temp.SetCurProp (allPropItems [0],echangeItems[0],0);
			Invoke ("AddCloseRewardBtnEventLogic",3f);
		} else if (eggType == 10) {
			for (int i = 0; i < allPropItems.Count; ++i) {

				ViewMakeEggItem temp = rewardPanel.gameObject.transform.Find ("tenGo/"+i).GetComponent<ViewMakeEggItem> ();
				temp.index = i;
				temp.SetCurProp (allPropItems [i], echangeItems[i], i);
			}

			Invoke ("AddCloseRewardBtnEventLogic",12f);
		}
	}

	/// <summary>
	/// Enables the collider and tap-to-close, and shows both again buttons.
	/// </summary>
	public void AddCloseRewardBtnEventLogic()
	{
		rewardPanel.GetComponent<BoxCollider> ().enabled = true;
		UIEventListener.Get (rewardPanel).onClick = CloseRewardPanel;

		oneEggAgainBtn.gameObject.SetActive (true);
		tenEggAgainBtn.gameObject.SetActive (true);
	}

	/// <summary>
	/// /////////////////////开始广告逻辑========================================
	/// </summary>
	/// <param name="btn">Button.</param>
	public void LookAdsCilckLogic(GameObject btn)
	{
		GzTK.TKEvent (GzTK.TKE_1220_NIU_SHOW_AD);
		if (!DeviceHelper.isNetworkReady()) 
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0,GameConfigs.height / 10f * 2f,0), false);
			return;
		}

		if (Singleton<BoxEggActivityVarSystem> .Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType,curEggType).advNum > 0 && IsShowAdvBtn()) 
		{	
			// The privilege branch completes the video flow directly and leaves lookAdsFrom as it
			// was.
			if (Singleton<AvoidAdActivity>.Instance.CanAvoidAd())
			{
				if (GzLog.AD_LOG)
				{
					Debugger.LogError("有免广告特权 直接扭蛋");
				}
				Singleton<AdsManager>.Instance.showLoginVideoComplete(true);
			}
			else if (GzAdManager.isYomobLogic())
			{
				adEvent.setClickAdVideo(this.GetType().ToString());

				bool isSuccess = GzAdManager.showVideo();
				if ( !isSuccess)
				{
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("ads_is_not_ready"), new Vector3(0,GameConfigs.height / 10f * 2f,0), false);
					//视频失败
					if (adEvent.setIsFail(this.GetType().ToString()))
					{
						GzTK.TKEventOfADError("Z2", "EGG_YOMOB");
					}
				}
				else
				{
					// Marks a successful video start as coming from this button so completion
					// leads to a free draw.
					lookAdsFrom = 1;
				}
			}
			else
			{
				//true：无失败信息  false:存在失败信息
				bool isSetClick = adEvent.setClickAdVideo(this.GetType().ToString());
				ReturnData reTemp = Singleton<AdsManager> .Instance.loginVideoIsCanShowOfRD ();
				if (reTemp.isSuccess()) {
					Singleton<AdsManager> .Instance.showLoginVideo (true);
					lookAdsFrom = 1;
				}
				else {
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("ads_is_not_ready"), new Vector3(0,GameConfigs.height / 10f * 2f,0), false);
					//视频失败
					if (adEvent.setIsFail(this.GetType().ToString()))
					{
						GzTK.TKEventOfADError( reTemp.getAdErrorCode(), "EGG");
					}
				}
			}


		}
		else if (Singleton<BoxEggActivityVarSystem> .Instance.GetBoxEggActivityVarItemOfBoxId (eggNumType,curEggType).coinNum > 0)
		{
			// Coins below the pool's coinEggNum open the buy panel in coin mode; enough coins spin
			// the button and Coin214Logic sends the coin draw.
			if (Singleton<UserDataManager>.Instance.CoinNum < Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId (eggNumType,curEggType).coinEggNum) {
				OpenBuyEggCoinPanel (1, false);
			} else if (Singleton<UserDataManager>.Instance.CoinNum >= Singleton<BoxLimitDicManager> .Instance.GetBoxLimitDicItemOfBoxId (eggNumType,curEggType).coinEggNum) {
				btn.AddComponent<TweenRotation> ();
				btn.GetComponent<TweenRotation>().from = new Vector3 (0f, 0f, 0f);
				btn.GetComponent<TweenRotation>().to = new Vector3 (0f, 0f, -90f);
				btn.GetComponent<TweenRotation>().duration = 0.3f;
				btn.GetComponent<TweenRotation>().onFinished.Clear ();
				btn.GetComponent<TweenRotation>().onFinished.Add (new EventDelegate(this,"Coin214Logic"));

				GzLightManager.instance.runEffectAddSpeed ();
			}
		}
		else {
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("timeNum_is_over"), new Vector3(0,GameConfigs.height / 10f * 2f,0), false);
		}
	}

	/// <summary>
	/// Runs after the free-draw spin that follows a completed video; it sends one draw with
	/// openType 2 and plays the animation at once.
	/// </summary>
	public void AdvEggActivity()
	{
		Destroy(adsEggBtn.GetComponent<TweenRotation>());
		adsEggBtn.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);

		JsonObject jsonObj = new JsonObject();
		jsonObj.encode ("eggId",getUseEggPropID());
		jsonObj.encode ("boxId",eggNumType);
		jsonObj.encode ("num",1);

		jsonObj.encode ("openType", 2);
		//无需动画延时，直接播放动画
		StartAni();

		UIManager.showCollider ();

		NetConfig.HttpTaskType type;
		if (curEggType == 1) {
			type = NetConfig.HttpTaskType.HttpTaskType_UseActivityEgg;
			string tag = Singleton<NetManager>.Instance.call (type, jsonObj, string.Empty, OneUseEggProtocolLoigcOfDefault);
		} else {
			type = NetConfig.HttpTaskType.HttpTaskType_UseActivityPetEgg;
			string tag = Singleton<NetManager>.Instance.call (type, jsonObj, string.Empty, OneUseEggProtocolLoigcOfPet);
		}

	}

	/// <summary>
	/// Same as AdvEggActivity but sends openType 3, a draw paid with coins.
	/// </summary>
	public void Coin214Logic()
	{
		Destroy(adsEggBtn.GetComponent<TweenRotation>());
		adsEggBtn.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);

		JsonObject jsonObj = new JsonObject();
		jsonObj.encode ("eggId",getUseEggPropID());
		jsonObj.encode ("boxId",eggNumType);
		jsonObj.encode ("num",1);

		jsonObj.encode ("openType", 3);
		//无需动画延时，直接播放动画
		StartAni();

		UIManager.showCollider ();

		NetConfig.HttpTaskType type;
		if (curEggType == 1) {
			type = NetConfig.HttpTaskType.HttpTaskType_UseActivityEgg;
			string tag = Singleton<NetManager>.Instance.call (type, jsonObj, string.Empty, OneUseEggProtocolLoigcOfDefault);
		} else {
			type = NetConfig.HttpTaskType.HttpTaskType_UseActivityPetEgg;
			string tag = Singleton<NetManager>.Instance.call (type, jsonObj, string.Empty, OneUseEggProtocolLoigcOfPet);
		}

	}

	/// <summary>
	/// Copies the stored coin and diamond counts into the top bar; PlayDiamondAnim also calls it by
	/// name after 2 s.
	/// </summary>
	public void RefreshCoinAndDiamondNum()
	{
		int coinV = Singleton<UserDataManager>.Instance.CoinNum;
		int diamondV = Singleton<UserDataManager>.Instance.DiamondNum;
		diamoindLb.text = diamondV + string.Empty;
		coinLb.text = coinV + string.Empty;
	}

	/// <summary>
	/// A missing prop entry shows 0.
	/// </summary>
	public void RefreshNiuEggNum()
	{
		
		PropVarDataItem temp = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(getUseEggPropID());


		if (temp == null) {
			this.niuEggLb.text = "0";
		
		}else{
			
			this.niuEggLb.text = temp.propNum + string.Empty;
		
		}
	}

	/// <summary>
	/// Asks the server for the remaining daily video count; OnResponseVedioState decides whether to
	/// play the diamond video.
	/// </summary>
	private void SyncVedioState()
	{
		UIManager.showLoading(true, true);
		JsonObject httpJson = new JsonObject();
		httpJson.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		httpJson.encode("deviceId", DeviceHelper.getDeviceId());
		httpJson.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
		httpJson.encode("idType", 0);
		Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, httpJson, string.Empty, OnResponseVedioState);
	}

	/// <summary>
	/// Reports and clears the request timing first, then hides the loading overlay, and stops on
	/// failure. With no videos left it shows a tip; otherwise it tags the video as a diamond reward
	/// and reports only if the video starts.
	/// </summary>
	private void OnResponseVedioState(NetData netData)
	{
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_GetVedioCountDown,
			netData._errorCode,
			Singleton<NetManager>.Instance.httpRequestTime[netData._key],
			Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);

		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);

		ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, netData._key);
		UIManager.showLoading(false, true);
		if (!netData._isSuccess)
			return;
		
		VedioAdCountDown data = JsonMapper.ToObject<VedioAdCountDown>(netData._data);
		if (data.code == 0)
		{
			leftAdWatchNum = data.data.a_times;
			if (leftAdWatchNum <= 0)
			{
				Singleton<TipsManager> .Instance.showTipOnce(Singleton<LanguageManager> .Instance.getLanguageByTID("today_dont_have_ads_num"),
					new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
				return;
			}
			adEvent.setClickAdVideo(this.GetType().ToString());
			lookAdsFrom = 2;
			if (!Singleton<AdsManager>.Instance.showLoginVideo(true))
				return;
			InfocUtils.reportAdsArchive (AdsManager.AD_SENCE.SENCE_STORE_VIDEO, 2);
		}
	}

	/// <summary>
	/// lookAdsFrom 2 grants diamonds. Any other value spins the free-draw button, whose finish
	/// calls AdvEggActivity, and reports the watched ad.
	/// </summary>
	public void OnVideoAdComplete()
	{
		if (lookAdsFrom == 2)
		{
			LessDiamondBack ();
		}
		else
		{
			InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_ONLINE_VIDEO, 14);

			adsEggBtn.AddComponent<TweenRotation> ();
			adsEggBtn.GetComponent<TweenRotation>().from = new Vector3 (0f, 0f, 0f);
			adsEggBtn.GetComponent<TweenRotation>().to = new Vector3 (0f, 0f, -90f);
			adsEggBtn.GetComponent<TweenRotation>().duration = 0.3f;
			adsEggBtn.GetComponent<TweenRotation>().onFinished.Clear ();
			adsEggBtn.GetComponent<TweenRotation>().onFinished.Add (new EventDelegate(this,"AdvEggActivity"));

			GzLightManager.instance.runEffectAddSpeed ();

			Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction ();
		}
	}

	public void LessDiamondBack()
	{
		// Sends operate type 1001 for watchAdRewadDiamondNum diamonds.
		OperateDiamond(1001, watchAdRewadDiamondNum,string.Empty);
		InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_VIDEO, 3);
	}

	/// <summary>
	/// Posts a diamond operation of the given type and amount with the user and device ids;
	/// OnOperateDiamondResponse applies the result.
	/// </summary>
	public void OperateDiamond(int type, int diamondNum, string productId = "")
	{
		Debugger.Log("dev begin--sychDiamond");
		UIManager.showLoading(true, true);
		JsonObject httpJson = new JsonObject();
		httpJson.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		httpJson.encode("deviceId", DeviceHelper.getDeviceId());
		httpJson.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
		httpJson.encode("idType", 0);
		httpJson.encode("operateType", type);
		httpJson.encode("type", 1);
		httpJson.encode("num", diamondNum);
		httpJson.encode ("business", string.Empty);
		string tag = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_OperateDiamond, httpJson, string.Empty, OnOperateDiamondResponse);
	}

	/// <summary>
	/// Reports timing, then on success plays the diamond animation, stores the server's diamond
	/// total and pushes the remaining video count to the start screen.
	/// </summary>
	public void OnOperateDiamondResponse(NetData netData)
	{
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_OperateDiamond,
			netData._errorCode,
			Singleton<NetManager>.Instance.httpRequestTime[netData._key],
			Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);

		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
		UIManager.showLoading(false, true);
		if (!netData._isSuccess)
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"),
				new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
			return;
		}

		DiamondOperate data = JsonMapper.ToObject<DiamondOperate>(netData._data);
		OnVedioAdDiamondBack(data);
		// The stored total updates now, but the top-bar label refreshes 2 s later in
		// PlayDiamondAnim, as the animated diamonds arrive.
		Singleton<UserDataManager>.Instance.DiamondNum = data.data.diamond;
		EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);

		GameObject startObj = UIManager.GetUI(UIType.UI_Start);
		if (startObj != null) {
			startObj.GetComponent<LoginPanelManager> ().setVedioAdCount(leftAdWatchNum);
		}
		InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_VIDEO_REWARD_TOTAL_REWARD, watchAdRewadDiamondNum, string.Empty, string.Empty);
	}

	private void OnVedioAdDiamondBack(DiamondOperate content)
	{
		Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction();
		PlayDiamondAnim (watchAdRewadDiamondNum);
	}

	/// <summary>
	/// Spawns the diamond prefab under the buy panel, sends each child toward the top-bar diamond
	/// icon and destroys it on arrival; the root is destroyed after 2 s whether or not the tweens
	/// finished.
	/// </summary>
	private void PlayDiamondAnim(int addCount)
	{
		Transform targetTrans = this.transform.FindChild ("AllGo/home_diamond/diamond_sprite");
		string diamondPath = "prefab/Animator/" + "diamond_ani";
		GameObject root = NGUITools.AddChild (buyEggNumsPanel, Resources.Load (diamondPath) as GameObject);
		root.transform.localPosition = Vector3.zero;
		for (int i = 0; i < root.transform.childCount; i++) {
			GameObject diamondObj = root.transform.GetChild (i).gameObject;
			diamondObj.SetActive (true);

			TweenTransform tween = diamondObj.GetComponent<TweenTransform> ();
			TweenAlpha alpha = diamondObj.GetComponent<TweenAlpha> ();
			tween.to = targetTrans;
			if (alpha) {
				alpha.ResetToBeginning ();
				alpha.PlayForward ();
			}
			EventDelegate.Add (tween.onFinished, () => {
				Destroy (diamondObj);
			});
		}
		Destroy (root, 2);
		Invoke ("RefreshCoinAndDiamondNum", 2);
	}

	/// <summary>
	/// The blue light mode is used only for theme 2.
	/// </summary>
	private void refreshLight(){
		lightManager.setLightType ((curPanelType == 2));
	}

	/// <summary>
	/// Both values must be set before refreshLight and the screen refreshes that follow in
	/// ClickBoxTypeLogic.
	/// </summary>
	public void setCurPanelType(int _curPanelType,int _eggType){
		curPanelType = _curPanelType;
		curEggType = _eggType;
		refreshLight ();
	}


	/// <summary>
	/// Default pools use prop 500. Pet pools use 501 for box 1 and 502 for every other box, so the
	/// icon, held count and "eggId" all follow the selected pool.
	/// </summary>
	public int getUseEggPropID(){
		if (curEggType == 1) {
			return 500;
		}else{
			if (eggNumType == 1) {
				return 501;
			}else{
				return 502;
			}
		}
	}
}
