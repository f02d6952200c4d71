/*
 * Drives the purchase panel for the trial card. Awake finds the card's store entry, reads the
 * server's remaining time, and sets up the buy button and countdown. Start requests store prices,
 * and SetPriceData later fills the time label with either the price or the remaining time. Buying
 * goes through DeviceHelper. OnPurchaseSuccess re-queries card data, and BuySuccessRefreshUI
 * restarts the once-per-second UpdateTime countdown, which queries the server again at zero.
 * lastTimeCount holds the remaining time in milliseconds and is shared by these countdown paths.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ViewNewPlayerCardPanel : MonoBehaviour
{
	public UILabel newPlayerTitleLb;
	public UILabel newPlayerDescLb;
	public UIButton closeBtn;
	public UIButton buyBtn;
	public GameObject buyedBtn;
	public UILabel titleLb;
	public long lastTimeCount;
	public UILabel lastTimeLb;
	public UILabel buyedLb;
	private DiamondItemData itemData;
	public UILabel giveLb;
	public UILabel numLb;
	public static bool isOpen = false;
	private void Awake()
	{
		List<DiamondItemData> dataList = Singleton<StoreDataManager>.Instance.getDiamondDataList();
		for (int i = 0; i < dataList.Count; i++)
		{
			if (dataList[i].id == "gold_skins_trial_card")
			{
				this.itemData = dataList[i];
				break;
			}
		}
		// Without a network connection the tip is shown and setup stops, leaving lastTimeCount at
		// 0, the text labels unset and the buy button enabled.
		bool isOpenActivity = Application.internetReachability != NetworkReachability.NotReachable;
		if (!isOpenActivity)
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
			return;
		}
		// remainingtime is treated as milliseconds; long.Parse throws if the string is not
		// numeric.
		this.lastTimeCount = long.Parse(Singleton<UserDataManager>.Instance.newPlayerCardDataConfig.data.remainingtime);
		bool isActivityOpen = Singleton<UserDataManager>.Instance.ActivityNewPlayerCardIsOpen();
		if (isActivityOpen)
		{
			bool isCanBuy = Singleton<UserDataManager>.Instance.GetNewCardIsOpen();
			// When GetNewCardIsOpen is true, both the UIButton and its collider are disabled; the
			// bought label and countdown appear only if time remains.
			if (isCanBuy)
			{
				BoxCollider boxcoll = this.buyBtn.gameObject.transform.GetComponent<BoxCollider>();
				UIButton btn = this.buyBtn.gameObject.transform.GetComponent<UIButton>();
				btn.enabled = false;
				boxcoll.enabled = false;
				if (this.lastTimeCount > 0L)
				{
					this.buyedLb.gameObject.SetActive(true);
					// Integer division drops the sub-second part: 5,400,500 ms becomes 5400 s,
					// shown as 01:30:00.
					int lastTime = (int)(this.lastTimeCount / 1000L);
					this.lastTimeLb.text = this.GetTimeStr(lastTime);
					// The first tick fires after one second, then every second until UpdateTime
					// cancels it.
					base.InvokeRepeating("UpdateTime", 1f, 1f);
				}
			}
			else
			{
				this.buyedLb.gameObject.SetActive(false);
			}
			// The giveEgg labels are looked up by path only while the activity is open; otherwise
			// giveLb and numLb keep their inspector values.
			this.giveLb = base.transform.Find("Back/giveEgg/give").GetComponent<UILabel>();
			this.giveLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("rechange_give_egg_coin");
			this.numLb = base.transform.Find("Back/giveEgg/num").GetComponent<UILabel>();
            GzLoadAtlasManager.Instance.SetAtlasAndSprite(base.transform.Find("Back/giveEgg/giveSprite").GetComponent<UISprite>(), "heroHead", "500", string.Empty);
		}
		this.SetCurPanelWords();
	}
	private void Start()
	{
		// On the GP channel without the store app, a tip is shown and no product request is made.
		if (UmengUtils.m_channel == ChannelType.GP && !Singleton<AndroidNativeUtils>.Instance.isExistGoogleMarket())
		{
			string txt = Singleton<LanguageManager>.Instance.getLanguageByTID("check_order_fail_no_googleplay");
			Singleton<TipsManager>.Instance.showTipOnce(txt, new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
			return;
		}
		UIManager.showLoading(true, true);
		DeviceHelper.CMPRequestProducts();
	}
	private void SetCurPanelWords()
	{
		this.newPlayerTitleLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gold_skins_trial_card_title");
		this.newPlayerDescLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gold_skins_trial_card_panel_desc");
		this.buyedLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gold_skins_trial_card_buyed");
	}
	/// <summary>
	/// Splits seconds into zero-padded hh:mm:ss. Hours are not wrapped at 24, so 90061 s gives
	/// 25:01:01.
	/// </summary>
	private string GetTimeStr(int timeNum)
	{
		int seconds = timeNum % 60;
		int minute = (timeNum - seconds) / 60 % 60;
		int hours = (timeNum - seconds) / 3600;
		string secReallyNum = string.Empty;
		string minuteReallyNum = string.Empty;
		string hoursReallyNum = string.Empty;
		if (seconds < 10)
		{
			secReallyNum = "0" + seconds.ToString();
		}
		else
		{
			secReallyNum = seconds + string.Empty;
		}
		if (minute < 10)
		{
			minuteReallyNum = "0" + minute.ToString();
		}
		else
		{
			minuteReallyNum = minute + string.Empty;
		}
		if (hours < 10)
		{
			hoursReallyNum = "0" + hours.ToString();
		}
		else
		{
			hoursReallyNum = hours + string.Empty;
		}
		string timeStr = string.Concat(new string[]
		{
			hoursReallyNum,
			":",
			minuteReallyNum,
			":",
			secReallyNum
		});
		return timeStr;
	}
	public void UpdateTime()
	{
		// Each tick turns lastTimeCount back into whole seconds, decrements by one and stores
		// milliseconds again, so 5,400,500 becomes 5,399,000 and the remainder is lost.
		int lastTime = (int)(this.lastTimeCount / 1000L);
		// The label already showed 00:00:00 on the previous tick, so the server query and timer
		// stop happen one second after the display reaches zero; CloseNewPlayerCard hides the
		// loading overlay when the reply arrives.
		if (lastTime <= 0)
		{
			this.lastTimeLb.text = "00:00:00";
			UIManager.showLoading(true, true);
			Debugger.LogError("执行了到了 这个地方=12312301232139120-39120-391203-10239-09-09-0");
			JsonObject queryNewCardData = new JsonObject();
			queryNewCardData.encode("userId", Singleton<UserDataManager>.Instance.UserId);
			Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_New_Player_Card, queryNewCardData, string.Empty, new NetManager.EventHandler(this.CloseNewPlayerCard));
			base.CancelInvoke("UpdateTime");
		}
		else
		{
			lastTime--;
			this.lastTimeCount = (long)lastTime * 1000L;
			this.lastTimeLb.text = this.GetTimeStr(lastTime);
		}
	}
	/// <summary>
	/// Replaces the shared card data and raises eEventNewPlayerCardBtnUpdate for its listeners;
	/// this panel's own labels are left unchanged.
	/// </summary>
	private void CloseNewPlayerCard(NetData netData)
	{
		UIManager.showLoading(false, true);
		NewPlayerCardDataBase successNewPlayerCardData = LitJson.JsonMapper.ToObject<NewPlayerCardDataBase>(netData._data);
		Singleton<UserDataManager>.Instance.newPlayerCardDataConfig = successNewPlayerCardData;
		EventDispatcher.instance.InvokeEvent(EventNameList.eEventNewPlayerCardBtnUpdate, null);
	}
	/// <summary>
	/// Pops this panel and refreshes the start screen's gold and diamond display. The recharge
	/// panel opens only when the stored rechargeActivityKey differs from today's short date string
	/// and both activity checks are true.
	/// </summary>
	public void ClosePanelLogic()
	{
		UIManager.PopUI();
		this.StartUIShow();
		string lastShowTime = PlayerPrefs.GetString("rechargeActivityKey");
		bool isOpenActivity = Singleton<UserDataManager>.Instance.IsDoubleRechargeOpen();
		bool activityIsShowToDay = Singleton<UserDataManager>.Instance.IsDoubleRechagePanelOpen();
		if (lastShowTime != DateTime.Now.ToString("d") && isOpenActivity && activityIsShowToDay)
		{
			UIManager.CreateUI(UIType.UI_RechargeActivityPanel);
			GzTK.TKEvent("TK_OPEN_DOUBLE_RECHARGE_PANEL");
		}
	}
	private void StartUIShow()
	{
		// Does nothing when the start UI or its LoginPanelManager is absent.
		GameObject startUIPanel = UIManager.GetUI(UIType.UI_Start);
		if (startUIPanel)
		{
			LoginPanelManager start = startUIPanel.GetComponent<LoginPanelManager>();
			if (start)
			{
				start.showGoldAndDiamondUI();
			}
		}
	}
	public void BuyCardLogic()
	{
		GzTK.TKEvent(GzTK.TKE_CLICK_3_BUY);
        // On TapTap, when WeChat is not installed, the method stops before the analytics message
        // and the purchase call.
        if (UmengUtils.m_channel == ChannelType.TapTap && !Singleton<AndroidNativeUtils>.Instance.isWechatInstalled())
        {
            Singleton<TipsManager>.Instance.showTipOnce("需要安装微信才可以进行支付哦！", new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
            return;
        }
		UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_DIAMONDS_BUY_ICON, "gold_skins_trial_card");
		// The CN channel starts the purchase without showing the loading overlay.
		if (UmengUtils.m_channel != ChannelType.CN)
		{
			UIManager.showLoading(true, true);
		}
		DeviceHelper.CMPBuyProduct("gold_skins_trial_card");
	}
	public void OnPurchaseSuccess(string productId)
	{
		Singleton<TipsManager>.Instance.showTipOnce("购买成功！", new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
		UIManager.showLoading(true, true);
		JsonObject queryNewCardData = new JsonObject();
		queryNewCardData.encode("userId", Singleton<UserDataManager>.Instance.UserId);
		Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_New_Player_Card, queryNewCardData, string.Empty, new NetManager.EventHandler(this.BuySuccessRefreshUI));
		// Only the collider is disabled here, whereas Awake also disables the UIButton; the server
		// reply is handled by BuySuccessRefreshUI.
		BoxCollider boxcoll = this.buyBtn.gameObject.transform.GetComponent<BoxCollider>();
		boxcoll.enabled = false;
	}
	public void BuySuccessRefreshUI(NetData netData)
	{
		UIManager.showLoading(false, true);
		// Overwrites the shared card data, restarts the countdown from the server's fresh
		// remaining time and shows the bought label.
		NewPlayerCardDataBase successNewPlayerCardData = LitJson.JsonMapper.ToObject<NewPlayerCardDataBase>(netData._data);
		Singleton<UserDataManager>.Instance.newPlayerCardDataConfig = successNewPlayerCardData;
		this.lastTimeCount = long.Parse(successNewPlayerCardData.data.remainingtime);
		base.InvokeRepeating("UpdateTime", 1f, 1f);
		this.buyedLb.gameObject.SetActive(true);
	}
	public void SetPriceData(Dictionary<string, string> priceInfo)
	{
		// Price data is used only when Awake found the trial card item and the price map contains
		// its id.
		if (this.itemData != null && priceInfo != null && priceInfo.ContainsKey(this.itemData.id))
		{
			bool isCanBuy = Singleton<UserDataManager>.Instance.GetNewCardIsOpen();
			if (isCanBuy)
			{
				// This local lastTimeCount shadows the field, so a running countdown is not reset;
				// the label is simply rewritten once.
				long lastTimeCount = long.Parse(Singleton<UserDataManager>.Instance.newPlayerCardDataConfig.data.remainingtime);
				int lastTime = (int)(lastTimeCount / 1000L);
				this.lastTimeLb.text = this.GetTimeStr(lastTime);
			}
			else
			{
				// When GetNewCardIsOpen is false, the time label shows the store price string
				// instead.
				this.lastTimeLb.text = priceInfo[this.itemData.id];
			}
		}
	}
}
