/*
 * Drives a Unity store panel with three tabs: diamond packs, activity cards, and gold coin packs
 * bought with diamonds. initStore, run from Start, reads the panel hierarchy, shows the current
 * balances and requests product prices. setDiamondData and setGlodData then rebuild the grid from
 * config lists, and OnBarValueChange switches between them according to the three toggles. Buy
 * buttons go either to a platform purchase for diamonds or to an operateDiamond server call for
 * coins and free ad rewards; the responses update UserDataManager and play count-up and fly
 * animations. mStoreType, mFrom and mParam are shared state: they pick which tab is built, which
 * counter the animations target, and where the panel returns on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StorePanelManager : MonoBehaviour
{
    /// <summary>
    /// Parent of the item cards. Every rebuild destroys its children, and its parent must carry the
    /// UIScrollView that is reset after layout.
    /// </summary>
    public GameObject gridRoot;
    public GameObject closeButton;
    /// <summary>
    /// Tab toggles as read by OnBarValueChange: toggle selects the diamond tab, toggle1 the
    /// activity-card tab and toggle2 the gold tab.
    /// </summary>
    public UIToggle toggle;
    public UIToggle toggle1;
    public UIToggle toggle2;
    /// <summary>
    /// Found only when setNotice runs, so it stays null unless a notice has been shown. After that,
    /// setDiamondData turns it on and setGlodData turns it off.
    /// </summary>
    private GameObject noticeLabel;
    private Transform mDiamondNum;
    private Transform mGlodNum;
    /// <summary>
    /// Last price table passed in, keyed by product id. It is kept so that switching tabs can
    /// rebuild diamond cards without a new request.
    /// </summary>
    private Dictionary<string, string> mPurchasePrice;
    private UILabel barLabel;
    private UILabel barLabel1;
    private UILabel barLabel2;
    /// <summary>
    /// Panel that opened the store. OnStoreExit reopens it, and setDiamondData uses it to skip
    /// rebuilding when the gold tab was asked for.
    /// </summary>
    private UIType mFrom;
    /// <summary>
    /// Value handed back to the caller panel on exit: a countdown for the relive panels, and an int
    /// compared with 2 for the skin panel.
    /// </summary>
    private object mParam;
    private List<DiamondItemData> mDiamondConfigList;
    private List<GlodItemData> mGlodConfigList;
    /// <summary>
    /// Card whose buttons the free-video state machine drives. initDiamondCard or refreshWeekCard
    /// sets it for type 1 items, and every ad request and state switch is skipped while it is null.
    /// </summary>
    private GameObject objFreeVedio;
    private FreeAdType objFreeVedioType;
    /// <summary>
    /// Seconds left until the free views reset. It is derived from server time and decremented once
    /// per second by updateCountDown.
    /// </summary>
    private long countSecond;
    /// <summary>
    /// Set by setFirstChargeFlag or firstChargeSuc. While it is true, closing opens the
    /// first-charge reward panel instead of taking the normal exit.
    /// </summary>
    private bool m_bFirstChargeFlag = false;
    /// <summary>
    /// Becomes true after the first setDiamondData pass; OpenActivityCard waits for it.
    /// </summary>
    private bool haveInitOver = false;
    /// <summary>
    /// Cached by switchVedioState from the free-video card. updateCountDown reads it, which works
    /// because the countdown is only started after a state switch has run.
    /// </summary>
    private Transform lock_button;
    public bool isChangePanel;
    private UIType mStoreType;
    /// <summary>
    /// Balances returned by a coin purchase, kept for OnStoreExit to write back. The value -1 means
    /// no coin purchase finished while the panel was open.
    /// </summary>
    private int mSycDiamond = -1;
    private int mSycCoin = -1;
    /// <summary>
    /// operateType codes sent in the diamond server call and matched again in its response to pick
    /// the handler.
    /// </summary>
    private int DIAMOND_FREE_AD = 1001;
    private int DIAMOND_BUY_COIN = 2001;
    /// <summary>
    /// Cards of the current tab in grid order. Purchase handlers match them by object name, which
    /// is the product id.
    /// </summary>
    private List<GameObject> mDiamondItemsList = new List<GameObject>();
    private List<GameObject> mGlodItemsList = new List<GameObject>();
    /// <summary>
    /// Free views left today, as last reported by the server; -1 until the first count arrives.
    /// </summary>
    private int numFreeVedio = -1;
    /// <summary>
    /// Server time in seconds, taken as the response's utc divided by 1000.
    /// </summary>
    private long utctimeFromServer = -1;
    public const bool isTestShowNewCard = false;

    /// <summary>
    /// Product id of the common weekly card. It is also the name of that card's grid object, so it
    /// is compared against object names.
    /// </summary>
    public const string COMMON_WEEKEND_CARD = "common_weekly_card";

    private void Start()
    {
        // initStore must run first, because it caches the title labels and balance transforms that
        // OnBarValueChange uses.
        initStore();
        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, 4);

        // A caller that wants a specific tab sets this flag. The toggles are forced to match
        // mStoreType and the grid is rebuilt at once; the flag is cleared first so the request is
        // used only once.
        if (isChangePanel)
        {
            isChangePanel = false;
            toggle2.value = mStoreType == UIType.UI_GlodCoinStore ? true : false;
            toggle1.value = false;
            toggle.value = mStoreType == UIType.UI_DiamondStore ? true : false;

            OnBarValueChange();
        }
    }

    private void Update()
    {
    }

    public void SetStoreType(UIType storeType)
    {
        // Only stores the requested tab. It takes effect when initStore, Start or a rebuild reads
        // mStoreType.
        mStoreType = storeType;
    }

    public void ForceChangeType()
    {
    }

    public void SetFromType(UIType fromType, object param = null)
    {
        mParam = param;

        // The gold store case only turns on the diamond toggle and leaves mFrom unchanged.
        if (fromType == UIType.UI_GlodCoinStore)
        {
            toggle.value = true;
        }
        else
        {
            // These lines read mFrom before it is overwritten below, so they use the previously
            // stored source. If that was UI_Start, the gold toggle is selected; otherwise the
            // diamond toggle is. toggle1 always ends up false.
            toggle.value = mFrom == UIType.UI_Start ? false : true;
            toggle1.value = mFrom == UIType.UI_Start ? false : false;
            toggle2.value = mFrom == UIType.UI_Start ? true : false;

            mFrom = fromType;
        }
    }

    private void initStore()
    {
        // Hides the start panel's balance widgets while the store shows its own.
        SetMainDiamodCoinVisible(false);
        UIEventListener.Get(closeButton.gameObject).onClick = OnCloseButton;
        Transform scale = gameObject.transform.FindChild("ScaleContainer");
        barLabel = scale.FindChild("titlebar").FindChild("title").gameObject.GetComponent<UILabel>();
        barLabel1 = scale.FindChild("titlebar1").FindChild("title").gameObject.GetComponent<UILabel>();
        barLabel2 = scale.FindChild("titlebar2").FindChild("title").gameObject.GetComponent<UILabel>();
        GameObject titlebar = scale.FindChild("titlebar").gameObject;
        GameObject titlebar1 = scale.FindChild("titlebar1").gameObject;
        barLabel.text = LanguageManager.Instance.getLanguageByTID("buy_gems_title");
        barLabel1.text = LanguageManager.Instance.getLanguageByTID("supercard_title");
        barLabel2.text = LanguageManager.Instance.getLanguageByTID("buy_coins_title");
        Transform move = gameObject.transform.FindChild("MoveContainer");
        mDiamondNum = move.FindChild("Num_diamond");
        mGlodNum = move.FindChild("Num_gold");
        
        // Balances are shown before the network check, so they appear even when offline.
        setPanelDiamond();
        setPanelGlod();

        // When offline, the notice is shown and the method returns before any toggle is set or
        // prices are requested, so the grid stays empty.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string str = LanguageManager.Instance.getLanguageByTID("no_network_connection");
            setNotice(str);
            return;
        }

        // All tabs are cleared first so that at most one is on. A store type other than diamond or
        // gold leaves all three off.
        toggle.value = false;
        toggle1.value = false;
        toggle2.value = false;

        if (mStoreType == UIType.UI_DiamondStore)
        {
            toggle.value = true;
        }
        else if (mStoreType == UIType.UI_GlodCoinStore)
        {
            toggle2.value = true;
        }

        // On the GP channel without the market app, a notice is shown instead of requesting
        // products.
        if (UmengUtils.m_channel == ChannelType.GP && !AndroidNativeUtils.Instance.isExistGoogleMarket())
        {
            string str = LanguageManager.Instance.getLanguageByTID("check_order_fail_no_googleplay");
            setNotice(str);
            return;
        }

        // Shows a loading indicator tagged with request type 901 and starts the product request.
        // setDiamondData hides the indicator when it builds the diamond grid.
        UIManager.showLoading(true);
        UIManager.setLoadingResquestType("901");
        DeviceHelper.CMPRequestProducts();
    }

    public void refreshDiamondAndCardState()
    {
        // Refreshes only the diamond balance label; card states stay as they are.
        setPanelDiamond();
    }

    private void setPanelDiamond()
    {
        Transform move = transform.FindChild("MoveContainer");
        // Reads the label through the cached Num_diamond transform, so initStore must have run.
        UILabel diamondLabel = mDiamondNum.FindChild("diamond_label").GetComponent<UILabel>();
        diamondLabel.text = UserDataManager.Instance.DiamondNum.ToString();
        Debugger.Log("setPanelDiamond:" + diamondLabel.text);
    }

    private void setPanelGlod()
    {
        Transform move = gameObject.transform.FindChild("MoveContainer");
        // Uses the cached Num_gold transform in the same way as setPanelDiamond.
        UILabel goldLabel = mGlodNum.FindChild("gold_label").GetComponent<UILabel>();
        goldLabel.text = UserDataManager.Instance.CoinNum.ToString();
    }

    /// <summary>
    /// 设置商店物品
    /// </summary>
    /// <param name="purchasePrice"></param>
    /// <param name="showType">1、3表示钻石卡片，2表示活动卡片</param>
    public void setDiamondData(Dictionary<string, string> purchasePrice, int showType)
    {
        // Any notice shown earlier is turned back on.
        if (noticeLabel != null)
        {
            noticeLabel.SetActive(true);
        }

        // showType 3 comes with a price update, and the prices are always stored. If the store was
        // opened from the start, skin or relive panel on the gold tab, the grid is left alone so
        // the gold list stays visible. Otherwise the call falls through as a diamond rebuild with
        // showType 1.
        if (showType == 3)
        {
            mPurchasePrice = purchasePrice;
            if (mFrom == UIType.UI_Start && mStoreType == UIType.UI_GlodCoinStore)
            {
                return;
            }
            if (mFrom == UIType.UI_ChooseSkinPanel && mStoreType == UIType.UI_GlodCoinStore)
            {
                return;
            }
            if (mFrom == UIType.UI_RelivePanel && mStoreType == UIType.UI_GlodCoinStore)
            {
                return;
            }
            showType = 1;
        }

        // The old cards are destroyed even when the new prices are null, which leaves an empty
        // grid in that case.
        ClearOldItems();

        if (purchasePrice == null)
        {
            return;
        }
        // The store type becomes diamond even when this is called for the activity tab.
        // PlayAutoNum and PlayFlyAnim rely on this to target the diamond counter.
        mStoreType = UIType.UI_DiamondStore;
        mPurchasePrice = purchasePrice;

        Debug.LogError("purchasePricepurchasePricepurchasePricepurchasePricepurchasePric2222e=====" + purchasePrice);
        mDiamondConfigList = StoreDataManager.Instance.getDiamondDataList();

        UIManager.showLoading(false);
        if (gridRoot)
        {
            // index counts only the diamond cards actually created. It is the position used in the
            // summer double record string.
            int index = 0;
            for (int i = 0, max = mDiamondConfigList.Count; i < max; i++)
            {
                DiamondItemData itemData = mDiamondConfigList[i];
                GameObject sellItem = null;
                // Only entries of the requested card type are built. Type 1 uses the diamond
                // prefab; any other type uses the activity prefab.
                if (itemData.cardType != showType)
                {
                    continue;
                }
                string path = itemData.cardType == 1 ? "prefab/item_diamond" : "prefab/item_activity";

                // isShow 1 and 2 both create a card; any other value leaves the entry out
                // entirely.
                if (itemData.isShow == 1)
                {
                    sellItem = NGUITools.AddChild(gridRoot, Resources.Load(path) as GameObject);
                }
                else if (itemData.isShow == 2)
                {
                    sellItem = NGUITools.AddChild(gridRoot, Resources.Load(path) as GameObject);
                }
                else
                {
                    continue;
                }
                Debug.LogError("添加子项" + path);

                if (sellItem == null)
                {
                    continue;
                }
                sellItem.name = itemData.id;

                Debug.LogError("添加子项===========1" + path);
                if (itemData.cardType == 1)
                {
                    initDiamondCard(sellItem, itemData, purchasePrice, index++);
                }
                else if (itemData.cardType == 2)
                {
                    initWeekCard(sellItem, itemData, purchasePrice);
                }

                // The double recharge badge appears only on isShow 1 cards. After a first charge
                // it shows the extra amount. Before one, it shows get plus extra plus a further
                // 120; for example, get 60 and extra 30 show 210.
                if (UserDataManager.Instance.IsDoubleRechargeOpen() && itemData.isShow == 1)
                {
                    GameObject doubleButton = sellItem.transform.Find("buyDouble").gameObject;
                    doubleButton.SetActive(true);
                    UILabel desLabel = doubleButton.transform.Find("Label").GetComponent<UILabel>();
                    desLabel.text = LanguageManager.Instance.getLanguageByTID("rechange_give_egg_coin");
                    UILabel numLabel = doubleButton.transform.Find("num").GetComponent<UILabel>();
                    if (UserDataManager.Instance.HasFirstCharge)
                    {
                        numLabel.text = RechargeDoubleSystem.Instance.GetRechargeDoubleOfKey(itemData.id).recharge_extra_num + string.Empty;
                    }
                    else
                    {
                        numLabel.text = (RechargeDoubleSystem.Instance.GetRechargeDoubleOfKey(itemData.id).recharge_get_num + RechargeDoubleSystem.Instance.GetRechargeDoubleOfKey(itemData.id).recharge_extra_num + 120) + string.Empty;
                    }
                }
                else
                {
                }

                // Once bought, the trial card is hidden and kept out of mDiamondItemsList, so
                // OnItemBuyClick cannot match it.
                if (itemData.id == "gold_skins_trial_card")
                {
                    if (UserDataManager.Instance.NewPlayerCardIsBuy())
                    {
                        sellItem.gameObject.SetActive(false);
                    }
                    else
                    {
                        mDiamondItemsList.Add(sellItem);
                    }
                }
                else
                {
                    mDiamondItemsList.Add(sellItem);
                }
            }

            // Layout is redone here and again by RefreshCardPos after OnBarValueChange.
            gridRoot.GetComponent<UIGrid>().Reposition();
            gridRoot.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
        haveInitOver = true;
    }

    private void initDiamondCard(GameObject sellItem, DiamondItemData itemData, Dictionary<string, string> purchasePrice, int index)
    {
        // The discount text is a localized format string with the zhekou value inserted at its
        // placeholder.
        if (!string.IsNullOrEmpty(itemData.zhekou))
        {
            GameObject zhekou = sellItem.transform.FindChild("zhekou_count").gameObject;
            zhekou.SetActive(true);
            UILabel zhekouLabel = zhekou.GetComponent<UILabel>();
            zhekouLabel.text = string
                .Format(LanguageManager.Instance.getLanguageByTID("buy_label_discount"), itemData.zhekou);
        }

        // Tags 1 and 2 set the label text and a fixed background colour. Any other non-zero tag
        // shows the tag with the prefab defaults.
        if (itemData.tag != 0)
        {
            GameObject tag = sellItem.transform.FindChild("item_tag").gameObject;
            tag.SetActive(true);
            UILabel tagLable = tag.transform.FindChild("Label").GetComponent<UILabel>();
            UISprite bg = tag.transform.FindChild("Sprite").GetComponent<UISprite>();
            //热销
            if (itemData.tag == 1)
            {
                tagLable.text = LanguageManager.Instance.getLanguageByTID("buy_label_hot");
                bg.color = new Color(0.05f, 0.61f, 0.33f, 1f);
            }
            //限时
            else if (itemData.tag == 2)
            {
                tagLable.text = LanguageManager.Instance.getLanguageByTID("buy_label_free");
                bg.color = new Color(0.83f, 0.36f, 0.003f, 1f);
            }
        }

        UISprite back = sellItem.transform.FindChild("sell_bg").gameObject.GetComponent<UISprite>();
        if (back)
        {
            // The sprite name is built from picId; for example, picId 3 gives gem3. The atlas must
            // contain a sprite with that name.
            back.spriteName = "gem" + itemData.picId;
        }

        UILabel count = sellItem.transform.FindChild("sell_count").gameObject.GetComponent<UILabel>();
        count.text = itemData.count.ToString();

        //夏日活动开启，而且夏日翻倍活动也开启了，显示双倍标签
        if (TempNetData.Instance.summerOpen == 1 && TempNetData.Instance.summerActivity.summerDoubleOpen == 1)
        {
            Transform summerDouble = sellItem.transform.FindChild("shouchong_count");
            if (summerDouble && index < TempNetData.Instance.summerActivity.summerUserDiamondDoubleRecord.Length)
            {
                summerDouble.gameObject.SetActive(TempNetData.Instance.summerActivity.summerUserDiamondDoubleRecord[index] == '0');
                summerDouble.GetComponent<UILabel>().text = "+" + itemData.count;
                summerDouble.FindChild("shouchong_text").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("double_label");
            }
        }

        Transform buy = sellItem.transform.FindChild("Buy_button");
        UILabel priceLabel = buy.FindChild("btn_text").gameObject.GetComponent<UILabel>();
        // If there is no price for this id, the button keeps the prefab's text.
        if (purchasePrice != null && purchasePrice.ContainsKey(itemData.id))
        {
            priceLabel.text = purchasePrice[itemData.id];
        }
        else
        {
        }

        Transform offline = sellItem.transform.FindChild("Offline");

        Transform free = sellItem.transform.FindChild("Free_button");
        if (free != null)
        {
            UILabel numTimeLabel = free.FindChild("btn_text").gameObject.GetComponent<UILabel>();
            if (numTimeLabel != null)
            {
                numTimeLabel.text = LanguageManager.Instance.getLanguageByTID("buy_label_free");
            }
        }
        Transform lock_button = sellItem.transform.FindChild("Lock_button");

        // Type 0 is a paid pack, so only the buy button shows. Type 1 is the free-video pack: it
        // becomes objFreeVedio, and the server is asked how many views remain, which then sets the
        // button state. Other types leave the prefab's buttons as they are.
        if (itemData.type == 0)
        {
            offline.gameObject.SetActive(false);
            free.gameObject.SetActive(false);
            lock_button.gameObject.SetActive(false);
            buy.gameObject.SetActive(true);
            UIEventListener.Get(buy.gameObject).onClick = OnItemBuyClick;
        }
        else if (itemData.type == 1)
        {
            objFreeVedio = sellItem;
            UIEventListener.Get(free.gameObject).onClick = OnPurchaseByAd;
            sychVedioCountDown();
        }
    }

    private void initWeekCard(GameObject sellItem, DiamondItemData itemData, Dictionary<string, string> purchasePrice)
    {
        UISprite back = sellItem.transform.FindChild("sell_bg").GetComponent<UISprite>();
        GameObject buy = sellItem.transform.FindChild("Buy_button").gameObject;
        GameObject free = sellItem.transform.FindChild("Free_button").gameObject;
        GameObject get = sellItem.transform.FindChild("Get_button").gameObject;
        UILabel priceLabel = buy.transform.FindChild("btn_text").GetComponent<UILabel>();
        UILabel freeLabel = free.transform.FindChild("btn_text").GetComponent<UILabel>();
        UILabel getLabel = get.transform.FindChild("btn_text").GetComponent<UILabel>();
        UILabel nameLabel = sellItem.transform.FindChild("name").GetComponent<UILabel>();
        UILabel descLabel = sellItem.transform.FindChild("description1").GetComponent<UILabel>();
        UILabel count = sellItem.transform.FindChild("sell_count").GetComponent<UILabel>();
        UILabel showInfoLabel = sellItem.transform.FindChild("info1").GetComponent<UILabel>();
        UILabel showInfoLabel2 = sellItem.transform.FindChild("info2").GetComponent<UILabel>();
        UILabel time_count = free.transform.FindChild("btn_text").FindChild("times").GetComponent<UILabel>();

        UISprite countBack = sellItem.transform.FindChild("sell_bg").gameObject.GetComponent<UISprite>();

        // A missing price falls back to the literal text 3.
        if (purchasePrice != null && purchasePrice.ContainsKey(itemData.id))
        {
            priceLabel.text = purchasePrice[itemData.id];
        }
        else
        {
            priceLabel.text = "3";
        }

        countBack.spriteName = "gem" + itemData.picId;
        freeLabel.text = LanguageManager.Instance.getLanguageByTID("buy_label_free");
        getLabel.text = LanguageManager.Instance.getLanguageByTID("firstpay_get_reward");

        count.text = itemData.count.ToString();

        // Buy and get are wired only here. refreshWeekCard just shows or hides the buttons, so
        // later refreshes reuse these handlers.
        UIEventListener.Get(buy).onClick = OnItemBuyClick;
        UIEventListener.Get(get).onClick = OnItemGetClick;

        // The config type decides which state the card shows.
        refreshWeekCard(itemData.type, sellItem);
    }

    /// <summary>
    /// 刷新活动卡片的显示
    /// </summary>
    /// <param name="type"></param>
    /// <param name="sellItem"></param>
    private void refreshWeekCard(int type, GameObject sellItem)
    {
        UISprite back = sellItem.transform.FindChild("sell_bg").GetComponent<UISprite>();
        GameObject buy = sellItem.transform.FindChild("Buy_button").gameObject;
        GameObject free = sellItem.transform.FindChild("Free_button").gameObject;
        GameObject get = sellItem.transform.FindChild("Get_button").gameObject;
        UILabel priceLabel = buy.transform.FindChild("btn_text").GetComponent<UILabel>();
        UILabel freeLabel = free.transform.FindChild("btn_text").GetComponent<UILabel>();
        UILabel getLabel = get.transform.FindChild("btn_text").GetComponent<UILabel>();
        UILabel nameLabel = sellItem.transform.FindChild("name").GetComponent<UILabel>();
        UILabel descLabel = sellItem.transform.FindChild("description1").GetComponent<UILabel>();
        UILabel count = sellItem.transform.FindChild("sell_count").GetComponent<UILabel>();
        UILabel showInfoLabel = sellItem.transform.FindChild("info1").GetComponent<UILabel>();
        UILabel showInfoLabel2 = sellItem.transform.FindChild("info2").GetComponent<UILabel>();
        UILabel time_count = free.transform.FindChild("btn_text").FindChild("times").GetComponent<UILabel>();

        UISprite countBack = sellItem.transform.FindChild("sell_bg").gameObject.GetComponent<UISprite>();

        // The ad-free tip shows only on the common weekly card while that activity is open.
        GameObject avoidAdTip = sellItem.transform.Find("avoidAd").gameObject;
        avoidAdTip.transform.Find("Label").GetComponent<UILabel>().text =
            LanguageManager.Instance.getLanguageByTID("limit_time_avoid_ad");
        avoidAdTip.SetActive(sellItem.name == COMMON_WEEKEND_CARD && AvoidAdActivity.Instance.IsActivityOpen());

        // Every button and info label is hidden first, so each branch below turns on only what its
        // state needs.
        free.SetActive(false);
        buy.SetActive(false);
        get.SetActive(false);
        count.gameObject.SetActive(false);
        showInfoLabel.gameObject.SetActive(false);
        showInfoLabel2.gameObject.SetActive(false);
        descLabel.gameObject.SetActive(false);
        //拿免费卡片
        if (type == 1)
        {
            nameLabel.text = LanguageManager.Instance.getLanguageByTID("diamond_free");
            count.gameObject.SetActive(true);
            free.SetActive(true);
            // Like a diamond video card, this card's state comes from the server's count request.
            objFreeVedio = sellItem;
            UIEventListener.Get(free).onClick = OnPurchaseByAd;
            sychVedioCountDown();
        }
        //普通、至尊
        else if (type == 2)
        {
            nameLabel.text = LanguageManager.Instance.getLanguageByTID(sellItem.name + "_title");
            descLabel.text = LanguageManager.Instance.getLanguageByTID(sellItem.name + "_desc");

            // The checks run in this order. A non-zero claim value means today's reward can be
            // collected, which shows the get button and weekCardcount. Otherwise the remaining
            // days decide: above 0 shows days left, 0 shows that all rewards are collected, and -1
            // means not owned and shows the buy button with the config count. A value below -1
            // leaves only the name visible.
            if ((NativeDataManager.Instance.getWeekCardCommon() != 0 && sellItem.name == COMMON_WEEKEND_CARD) ||
                (NativeDataManager.Instance.getWeekCardAdvance() != 0 && sellItem.name == "senior_weekly_card"))
            {
                DiamondItemData diamondItemData = getDiamondItemDataById(sellItem.name);

                if (diamondItemData != null)
                {
                    count.text = diamondItemData.weekCardcount.ToString();
                }

                Debugger.Log("weekCard can reward id:" + sellItem.name);
                get.SetActive(true);
                count.gameObject.SetActive(true);
            }
            else if ((NativeDataManager.Instance.getWeekCardCommonRemain() > 0 && sellItem.name == COMMON_WEEKEND_CARD) ||
                     (NativeDataManager.Instance.getWeekCardAdvanceRemain() > 0 && sellItem.name == "senior_weekly_card"))
            {
                Debugger.Log("weekCard can not reward id:" + sellItem.name);

                // The starting value of 1 is always replaced, because this branch is reached only
                // for one of the two weekly ids.
                int num = 1;
                if (sellItem.name == COMMON_WEEKEND_CARD)
                {
                    num = NativeDataManager.Instance.getWeekCardCommonRemain();
                }
                else if (sellItem.name == "senior_weekly_card")
                {
                    num = NativeDataManager.Instance.getWeekCardAdvanceRemain();
                }
                showInfoLabel.gameObject.SetActive(true);
                showInfoLabel2.gameObject.SetActive(true);
                descLabel.gameObject.SetActive(true);

                showInfoLabel.text = LanguageManager.Instance.getLanguageByTID("card_reward_collected");
                string showText = LanguageManager.Instance.getLanguageByTID("card_remain_days");
                // The localized text takes the day count at its placeholder; for example, 5 days
                // left fills in 5.
                showText = string.Format(showText, num);
                showInfoLabel2.text = showText;
            }
            else if ((NativeDataManager.Instance.getWeekCardCommonRemain() == 0 && sellItem.name == COMMON_WEEKEND_CARD) ||
                    (NativeDataManager.Instance.getWeekCardAdvanceRemain() == 0 && sellItem.name == "senior_weekly_card"))
            {
                Debugger.Log("weekCard last can not reward id:" + sellItem.name);
                showInfoLabel.gameObject.SetActive(true);
                showInfoLabel2.gameObject.SetActive(true);
                descLabel.gameObject.SetActive(true);

                showInfoLabel.text = LanguageManager.Instance.getLanguageByTID("card_reward_collected_all");
                showInfoLabel2.text = LanguageManager.Instance.getLanguageByTID("card_buyable_tomorrow");
            }
            else if ((NativeDataManager.Instance.getWeekCardCommonRemain() == -1 && sellItem.name == COMMON_WEEKEND_CARD) ||
                    (NativeDataManager.Instance.getWeekCardAdvanceRemain() == -1 && sellItem.name == "senior_weekly_card"))
            {
                Debugger.Log("weekCard can buy id:" + sellItem.name);
                DiamondItemData diamondItemData = getDiamondItemDataById(sellItem.name);

                count.text = diamondItemData.count.ToString();

                buy.SetActive(true);
                descLabel.gameObject.SetActive(true);
            }
        }
        //拿体验卡
        else if (type == 4)
        {
            nameLabel.text = LanguageManager.Instance.getLanguageByTID(sellItem.name + "_title");
            descLabel.gameObject.SetActive(true);
            descLabel.text = LanguageManager.Instance.getLanguageByTID(sellItem.name + "_desc");

            // isHave starts true, so a type 4 card other than the trial card shows only its name
            // and description.
            bool isHave = true;
            //新玩家体验卡
            if (sellItem.name == "gold_skins_trial_card")
            {
                // While the new-player activity is closed, the card is always buyable. While it is
                // open, GetNewCardIsOpen decides whether the card counts as owned.
                if (UserDataManager.Instance.ActivityNewPlayerCardIsOpen())
                {
                    isHave = UserDataManager.Instance.GetNewCardIsOpen();
                }
                else
                {
                    isHave = false;
                }
                if (isHave)
                {
                    showInfoLabel.gameObject.SetActive(true);
                    showInfoLabel.text = LanguageManager.Instance.getLanguageByTID("card_already_bought");
                }
                else
                {
                    buy.SetActive(true);
                }
            }
        }
        //拿常驻卡
        else if (type == 3)
        {
            nameLabel.text = LanguageManager.Instance.getLanguageByTID(sellItem.name + "_title");
            descLabel.text = LanguageManager.Instance.getLanguageByTID(sellItem.name + "_desc");

            // An unknown name logs an error and is treated as owned, so no buy button appears.
            bool isHave = true;
            if (sellItem.name == "break_through_card")
            {
                isHave = UserDataManager.Instance.haveBreakThroughCard();
            }
            else if (sellItem.name == "increase_goldencoins_card")
            {
                isHave = UserDataManager.Instance.haveIncreaseGoldencoinsCard();
            }
            else if (sellItem.name == "increase_luckybox_card")
            {
                isHave = UserDataManager.Instance.haveIncreaseLuckyboxCard();
            }
            else
            {
                Debugger.LogError("initWeekCard name error");
            }
            descLabel.gameObject.SetActive(true);
            if (isHave)
            {
                Debugger.Log("weekCard can not buy id:" + sellItem.name);

                showInfoLabel.gameObject.SetActive(true);
                showInfoLabel.text = LanguageManager.Instance.getLanguageByTID("card_already_bought");
                showInfoLabel2.gameObject.SetActive(true);
                showInfoLabel2.text = LanguageManager.Instance.getLanguageByTID("card_permanent_available");
            }
            else
            {
                Debugger.Log("weekCard can buy reward id:" + sellItem.name);
                buy.SetActive(true);
            }
        }
    }

    private DiamondItemData getDiamondItemDataById(string id)
    {
        // Linear search of the current diamond config for the first entry with this id; returns
        // null when nothing matches.
        foreach (DiamondItemData diamondItemData in mDiamondConfigList)
        {
            if (diamondItemData.id == id)
            {
                return diamondItemData;
            }
        }
        return null;
    }

    private void setNotice(string text)
    {
        // Finds and caches noticeLabel and sets its text, then hides it again on the gold tab. The
        // cached reference lets setDiamondData show the text again later.
        noticeLabel = transform.FindChild("noticeLabel").gameObject;
        noticeLabel.SetActive(true);

        UILabel msgLabel = noticeLabel.GetComponent<UILabel>();
        msgLabel.text = text;

        if (mStoreType == UIType.UI_GlodCoinStore)
        {
            noticeLabel.SetActive(false);
        }
    }

    private void setGlodData()
    {
        // Builds one card per gold config entry, in order, so mGlodItemsList indexes match
        // mGlodConfigList; PurchaseCoinSuccess depends on this.
        ClearOldItems();

        if (noticeLabel != null)
        {
            noticeLabel.SetActive(false);
        }

        // The gold tab type is set before building, so purchase and animation code targets coins.
        mStoreType = UIType.UI_GlodCoinStore;

        mGlodConfigList = StoreDataManager.Instance.getGlodDataList();

        gridRoot.SetActive(true);

        if (gridRoot)
        {
            for (int i = 0, max = mGlodConfigList.Count; i < max; i++)
            {
                GlodItemData itemData = mGlodConfigList[i];

                GameObject sellItem = NGUITools.AddChild(gridRoot, Resources.Load("prefab/item_glod") as GameObject);
                sellItem.name = itemData.id;
                if (!string.IsNullOrEmpty(itemData.zhekou))
                {
                    GameObject zhekou = sellItem.transform.FindChild("zhekou_count").gameObject;
                    zhekou.SetActive(true);
                    UILabel zhekouLabel = zhekou.GetComponent<UILabel>();
                    zhekouLabel.text = string
                        .Format(LanguageManager.Instance.getLanguageByTID("buy_label_discount"), itemData.zhekou);
                }

                if (itemData.tag != 0)
                {
                    GameObject tag = sellItem.transform.FindChild("item_tag").gameObject;
                    tag.SetActive(true);
                    UILabel tagLable = tag.transform.FindChild("Label").GetComponent<UILabel>();
                    UISprite bg = tag.transform.FindChild("Sprite").GetComponent<UISprite>();
                    //热销
                    if (itemData.tag == 1)
                    {
                        tagLable.text = LanguageManager.Instance.getLanguageByTID("buy_label_hot");
                        bg.color = new Color(0.05f, 0.61f, 0.33f, 1f);
                    }
                    //限时
                    else if (itemData.tag == 2)
                    {
                        tagLable.text = LanguageManager.Instance.getLanguageByTID("buy_label_free");
                        bg.color = new Color(0.83f, 0.36f, 0.003f, 1f);
                    }
                }

                UISprite back = sellItem.transform.FindChild("sell_bg").gameObject.GetComponent<UISprite>();
                if (back)
                {
                    // Coin sprites follow the same picId naming as gems; for example, picId 2
                    // gives coin2.
                    back.spriteName = "coin" + itemData.picId;
                }

                UILabel count = sellItem.transform.FindChild("sell_count").gameObject.GetComponent<UILabel>();
                count.text = itemData.count.ToString();

                Transform buy = sellItem.transform.FindChild("Buy_button");
                UIEventListener.Get(buy.gameObject).onClick = OnItemBuyClick;
                UILabel priceLabel = buy.FindChild("btn_text").gameObject.GetComponent<UILabel>();
                // Gold prices are diamond amounts from config, not store prices.
                priceLabel.text = itemData.consumeDiamond.ToString();
                mGlodItemsList.Add(sellItem);
            }

            gridRoot.GetComponent<UIGrid>().Reposition();
            gridRoot.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    public void OnCloseButton(GameObject obj)
    {
        // After a first charge, the store is popped and the first-charge panel is opened with
        // mFrom so that panel can return there. If that panel or its object cannot be created, the
        // normal exit below still runs.
        bool isFirstChargeRefreshSkinShop = m_bFirstChargeFlag;
        if (isFirstChargeRefreshSkinShop)
        {
            SetMainDiamodCoinVisible(true);

            //关闭商店页面
            UIManager.PopUI();

            UIClass ui = UIManager.CreateUI(UIType.UI_FirstChargeSuc);
            if (ui != null && ui.obj != null)
            {
                UIFirstChargePanel skinShopMgr = ui.obj.GetComponent<UIFirstChargePanel>();
                if (skinShopMgr != null)
                {
                    skinShopMgr.setFromeUIType(mFrom);
                }

                return;
            }
        }

        OnStoreExit();
        // The normal path exits first, then starts the forced guide step and asks the egg activity
        // button to refresh.
        UserDataManager.Instance.StartForceLogic("FOUI_DIAMOND_SHOP_FIRST_BACK", 2);

        EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityEggBtnRefresh);
    }

    public void OnStoreExit()
    {
        // Writes back balances saved by PurchaseCoinSuccess, in case the exit happens before
        // StartRewardAddAnim has synced them.
        if (mSycCoin != -1)
        {
            Debugger.Log("OnCloseButton sync coin: " + mSycCoin);
            UserDataManager.Instance.CoinNum = mSycCoin;
        }
        if (mSycDiamond != -1)
        {
            Debugger.Log("OnCloseButton sync diamond : " + mSycDiamond);
            UserDataManager.Instance.DiamondNum = mSycDiamond;
        }

        UIManager.showLoading(false);
        // When the store was opened from a panel other than start, it is replaced by a fresh
        // instance of that panel. mParam goes to the relive countdown; for the skin panel it is
        // unboxed as an int, so it must hold an int there. From start or with no source, the store
        // only pops and restores the start panel's balances.
        if (mFrom != UIType.UI_Start && mFrom != UIType.UI_Null)
        {

            Singleton<AudioManager>.Instance.playButton();

            UIManager.PopUI();

            UIClass ui = UIManager.CreateUI(mFrom);
            if (ui != null)
            {
                if (mFrom == UIType.UI_RelivePanel || mFrom == UIType.UI_RelivePanel2)
                {
                    UIRelivePanel shopMgr = ui.obj.GetComponent<UIRelivePanel>();
                    if (shopMgr)
                    {
                        shopMgr.setCountDownTime(mParam);
                    }
                }
                else if (mFrom == UIType.UI_ChooseSkinPanel)
                {
                    ChooseSkinPanelManager shopMgr = ui.obj.GetComponent<ChooseSkinPanelManager>();
                    shopMgr.isSuper = ((int)mParam == 2);
                }
            }
        }
        else
        {
            UIManager.PopUI();
            SetMainDiamodCoinVisible(true);
        }

    }

    private void SetMainDiamodCoinVisible(bool isShow)
    {
        // Does nothing when the start panel or its LoginPanelManager is absent.
        GameObject ui = UIManager.GetUI(UIType.UI_Start);
        if (ui)
        {
            LoginPanelManager loginPanelManager = ui.GetComponent<LoginPanelManager>();
            if (loginPanelManager)
            {
                if (isShow)
                {
                    loginPanelManager.showGoldAndDiamondUI();
                }
                else
                {
                    loginPanelManager.hideGoldAndDiamondUI();
                }
            }
        }
    }

    public void OnItemGetClick(GameObject go)
    {
        // The clicked button's parent is the card, which is named by product id. Common maps to 1
        // and senior to 2; any other name logs an error but still requests type 1.
        int getType = 1;
        if (go.transform.parent.name == COMMON_WEEKEND_CARD)
        {
            getType = 1;
        }
        else if (go.transform.parent.name == "senior_weekly_card")
        {
            getType = 2;
        }
        else
        {
            Debugger.LogError("get type error");
        }

        CommonHttpManager.Instance.weekCardRewardRequest(getType, OnItemGetClickResp);
    }

    public void refreshWeekCardById(string productId)
    {
        // Null or empty ids are ignored. Other unknown ids pass through every branch and do
        // nothing.
        if (productId == null || productId.Equals(string.Empty))
        {
            return;
        }

        // Cards are found by name under gridRoot, so the card must exist on the tab currently
        // built.
        if (productId.Equals(COMMON_WEEKEND_CARD) || productId.Equals("senior_weekly_card"))
        {
            GameObject sellItem = gridRoot.transform.FindChild(productId).gameObject;
            refreshWeekCard(2, sellItem);
        }
        else if (productId.Equals("break_through_card") || productId.Equals("increase_goldencoins_card") || productId.Equals("increase_luckybox_card"))
        {
            GameObject sellItem = gridRoot.transform.FindChild(productId).gameObject;
            refreshWeekCard(3, sellItem);
        }
        else if (productId.Equals("gold_skins_trial_card"))
        {
            // The trial card needs fresh card data from the server first. BuySuccessRefreshUI
            // redraws it as type 4 when the reply arrives.
            UIManager.showLoading(true);
            JsonObject jsonObject = new JsonObject();
            jsonObject.encode("userId", UserDataManager.Instance.UserId);
            string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_New_Player_Card, jsonObject, string.Empty, BuySuccessRefreshUI);

        }
    }

    private void BuySuccessRefreshUI(NetData netData)
    {
        UIManager.showLoading(false);
        // Replaces newPlayerCardDataConfig with the parsed reply, then redraws the trial card as
        // type 4.
        do
        {
            NewPlayerCardDataBase newPlayerCardData= LitJson.JsonMapper.ToObject<NewPlayerCardDataBase>(netData._data);
            UserDataManager.Instance.newPlayerCardDataConfig = newPlayerCardData;
        } while (false);
        GameObject sellItem = gridRoot.transform.FindChild("gold_skins_trial_card").gameObject;
        refreshWeekCard(4, sellItem);
    }


    private void OnItemGetClickResp(bool bSuccess, int getType, int errorCode)
    {
        // getType is mapped back to the product id; any other value returns without touching the
        // UI.
        string productId = string.Empty;
        int addCount = 0;
        if (getType == 1)
        {
            productId = COMMON_WEEKEND_CARD;
        }
        else if (getType == 2)
        {
            productId = "senior_weekly_card";
        }
        else
        {
            return;
        }
        DiamondItemData diamondItemData = getStoreDataByID(productId);
        addCount = diamondItemData.weekCardcount;

        // On success, this goes through the purchase path with isBuy false and the predicted
        // balance. For example, 300 diamonds plus a weekCardcount of 50 passes 350, which
        // StartRewardAddAnim later writes back. On failure, a tip shows and the card is redrawn
        // from the current state.
        if (bSuccess)
        {
            PurchaseDiamondSuccess(productId, UserDataManager.Instance.DiamondNum + addCount, false);
        }
        else
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("get_reward_failed"),
                new Vector3(0, Screen.height / 10f * 2f, 0), false);

            refreshWeekCardById(productId);
        }
    }

    public void OnItemBuyClick(GameObject obj)
    {
        Singleton<AudioManager>.Instance.playButton();

        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(
                LanguageManager.Instance.getLanguageByTID("no_network_connection"),
                new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
            return;
        }

        // If no tab type is known yet, it is inferred from the toggles; when both are on, the
        // later check wins.
        if (mStoreType != UIType.UI_DiamondStore && mStoreType != UIType.UI_GlodCoinStore)
        {
            if (toggle.value)
            {
                mStoreType = UIType.UI_DiamondStore;
            }
            if (toggle1.value)
            {
                mStoreType = UIType.UI_GlodCoinStore;
            }
        }

        if (mStoreType == UIType.UI_DiamondStore)
        {
            // On this channel, a platform check must pass before payment. If it fails, a fixed tip
            // shows and nothing is bought.
            if (UmengUtils.m_channel == ChannelType.TapTap && !AndroidNativeUtils.Instance.isWechatInstalled())
            {
                TipsManager.Instance.showTipOnce("需要安装微信才可以进行支付哦！",
                    new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
                return;
            }

            // The parent card's name is the product id. Only cards in mDiamondItemsList can be
            // bought, and the loop stops at the first match.
            for (int i = 0, max = mDiamondItemsList.Count; i < max; i++)
            {
                if (mDiamondItemsList[i].name == obj.transform.parent.gameObject.name)
                {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_DIAMONDS_BUY_ICON, mDiamondItemsList[i].name);

                    // The loading indicator shows on every channel except CN.
                    if (UmengUtils.m_channel != ChannelType.CN)
                    {
                        UIManager.showLoading(true);
                    }

                    print("mDiamondItemsList[i].name===========" + mDiamondItemsList[i].name);

                    DeviceHelper.CMPBuyProduct(mDiamondItemsList[i].name);
                    break;
                }
            }
        }
        else if (mStoreType == UIType.UI_GlodCoinStore)
        {
            // Gold purchases search the config rather than the card list and spend diamonds
            // through operateDiamond. With too few diamonds, for example a 100-diamond pack while
            // holding 80, the purchase-diamond tips open instead.
            for (int i = 0, max = mGlodConfigList.Count; i < max; i++)
            {
                if (mGlodConfigList[i].id == obj.transform.parent.gameObject.name)
                {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_COINS_BUY_ICON, mGlodConfigList[i].id);

                    if (mGlodConfigList[i].consumeDiamond > UserDataManager.Instance.DiamondNum)
                    {
                        NativeDataManager.Instance.SetPurchaseNotEnough(true);
                        GamePurchaseManager.GoPurchaseDiamondTips(UIType.UI_GlodCoinStore, mParam);
                    }
                    else
                    {
                        string logStr = "buy start:    gold: " + UserDataManager.Instance.CoinNum + " diamond: " + UserDataManager.Instance.DiamondNum;
                        Utils.saveLog(logStr);
                        operateDiamond(DIAMOND_BUY_COIN, mGlodConfigList[i].consumeDiamond, mGlodConfigList[i].id);
                    }

                    break;
                }
            }
        }
    }

    public void operateDiamond(int type, int diamondNum, string productId = "")
    {
        Debugger.Log("dev begin--sychDiamond");
        UIManager.showLoading(true);
        // Builds a request with the user and device ids plus operateType. The reply comes back to
        // OnOperateDiamondResponse.
        JsonObject jsonObject = new JsonObject();
        jsonObject.encode("userId", UserDataManager.Instance.UserId);
        jsonObject.encode("deviceId", DeviceHelper.getDeviceId());
        jsonObject.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
        jsonObject.encode("idType", 0);
        jsonObject.encode("operateType", type);

        // Coin purchases send the product id inside a nested JSON string under business, with num
        // as the diamonds to spend. Free ads send type 1, num as the diamonds granted, and an
        // empty business. Other types send only the common fields.
        if (type == DIAMOND_BUY_COIN)
        {
            JsonObject business = new JsonObject();
            business.encode("pid", productId);
            jsonObject.encode("business", business.getJsonString());
            jsonObject.encode("num", diamondNum);
            jsonObject.encode("type", 0);
        }
        else if (type == DIAMOND_FREE_AD)
        {
            jsonObject.encode("type", 1);
            jsonObject.encode("num", diamondNum);
            jsonObject.encode("business", string.Empty);
        }

        string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_OperateDiamond, jsonObject, string.Empty,
            OnOperateDiamondResponse);
        Debugger.Log("dev sychDiamond url: " + url);
    }

    public void OnOperateDiamondResponse(NetData netData)
    {
        // Reports the request time and url for this key before removing it, so the lookup must
        // come first.
        ReportServer.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_OperateDiamond, netData._errorCode,
            NetManager.Instance.httpRequestTime[netData._key], NetManager.Instance.m_dicHttpUrls[netData._key]);

        NetManager.Instance.RemoveRegisterHttpTime(netData._key);

        Debugger.Log("dev onResponseSychDiamond: " + netData._isSuccess + "data: " + netData._data.ToString());

        UIManager.showLoading(false);
        string logStr = string.Empty;

        // A transport failure only shows a tip; balances are left untouched.
        if (!netData._isSuccess)
        {
            logStr = "buy :  ad dimond or  gold:  net error";
            TipsManager.Instance.showTipOnce(
                LanguageManager.Instance.getLanguageByTID("no_network_connection"),
                new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
        }
        else
        {
            DiamondOperate diamondOperate = LitJson.JsonMapper.ToObject<DiamondOperate>(netData._data);

            // The handler is chosen by the operateType the server echoes back. The log lines
            // capture balances before they change.
            if (diamondOperate.data.operateType == DIAMOND_FREE_AD)
            {
                logStr = "buy ad diamond success : old gold: " + UserDataManager.Instance.CoinNum + " old diamond: " +
                        UserDataManager.Instance.DiamondNum + " net data: " + netData._data;
                OnVedioAdDiamondBack(diamondOperate);
            }

            else if (diamondOperate.data.operateType == DIAMOND_BUY_COIN)
            {

                logStr = "buy coin success : old gold: " + UserDataManager.Instance.CoinNum + " old diamond: " +
                         UserDataManager.Instance.DiamondNum + " net data: " + netData._data;
                OnConsumeDiamondBack(diamondOperate);
            }
            // The server's diamond count is written only after the handlers run, so
            // OnConsumeDiamondBack can still compute the spent amount from the old DiamondNum.
            UserDataManager.Instance.DiamondNum = diamondOperate.data.diamond;

            EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);
        }
        Utils.saveLog(logStr);
    }

    private void OnConsumeDiamondBack(DiamondOperate content)
    {
        // op_code 0 means success, and the spent amount is the old balance minus the returned one;
        // for example, 500 down to 450 reports 50. -1 means not enough gems, and other op_codes
        // show a payment failure tip. A non-zero code does nothing.
        if (content.code == 0)
        {
            OperateBackData operateBackData = content.data;
            if (operateBackData.op_code == 0)
            {
                InfocUtils.ReportDiamondUse(InfocUtils.DIAMOND_USE_TYPE.DIAMOND_USE_TYPE_BUY_COIN, UserDataManager.Instance.DiamondNum - operateBackData.diamond);
                PurchaseCoinSuccess(operateBackData.pid, operateBackData.diamond, operateBackData.coin);
            }
            else if (operateBackData.op_code == -1)
            {
                TipsManager.Instance.showTipOnce(
                    LanguageManager.Instance.getLanguageByTID("gems_not_enough_desc"),
                    new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
            }
            else
            {
                TipsManager.Instance.showTipOnce(
                    LanguageManager.Instance.getLanguageByTID("check_order_fail_pay"),
                    new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
            }
        }
        else
        {
        }
    }

    public void PurchaseDiamondSuccess(string productId, int playerDiamond, bool isBuy = true, string orderId = "")
    {
        string logStr = "buy diamond success:  " + productId + " gold: " + UserDataManager.Instance.CoinNum +
                        " diamond: " + UserDataManager.Instance.DiamondNum + " net diamond:  " + playerDiamond;
        Utils.saveLog(logStr);

        // Reporting runs before any UI change, with isBuy passed through; the week card reward
        // path sends false.
        GamePurchaseManager.reportDimondById(productId, playerDiamond, isBuy, orderId);

        // Only the first card with this product id is animated. The loop index also serves as the
        // summer record index.
        for (int i = 0, max = mDiamondItemsList.Count; i < max; i++)
        {
            int count = 0;
            if (mDiamondItemsList[i].name == productId)
            {
                //夏日活动开启，而且夏日双倍活动开启
                if (TempNetData.Instance.summerOpen == 1 && TempNetData.Instance.summerActivity.summerDoubleOpen == 1 &&
                    TempNetData.Instance.summerActivity.summerUserDiamondDoubleRecord[i] == '0')
                {
                    // When the summer double is still unused for this card, its record slot is
                    // marked and the config count is fetched. The fly and count-up then use twice
                    // that count; for example, count 100 animates 200.
                    TempNetData.Instance.summerActivity.ChangeRecord(1, i);
                    List<DiamondItemData> itemList = StoreDataManager.Instance.getDiamondDataList();
                    for (int i1 = 0; i1 < itemList.Count; ++i1)
                    {
                        if (itemList[i1].id == productId)
                        {
                            count = itemList[i1].count;
                        }
                    }
                    // Only products whose id contains diamonds_ refresh the double badge and
                    // report the bonus.
                    if (productId.Contains("diamonds_"))
                    {
                        RefreshDiamodCard(mDiamondItemsList[i], i, count);
                    }
                }

                GameObject back = mDiamondItemsList[i].transform.FindChild("sell_bg").gameObject;
                UILabel count1 = mDiamondItemsList[i].transform.FindChild("sell_count").gameObject.GetComponent<UILabel>();
                // Without a summer bonus, the animated amount is the card's own sell_count text,
                // which must parse as an int.
                if (!string.IsNullOrEmpty(count1.text))
                {
                    int addCount = int.Parse(count1.text);
                    Debugger.Log("addCount: " + addCount);
                    if (count > 0)
                    {
                        addCount = count * 2;
                    }

                    PlayFlyAnim(back, addCount);
                    // playerDiamond is the server's balance. Coin is passed as -1, so only
                    // diamonds are synced after the count-up.
                    StartCoroutine(StartRewardAddAnim(addCount, playerDiamond, -1));
                }
                break;
            }
        }

        // The weekly card steps run for every product id; refreshWeekCardById ignores ids it does
        // not know.
        if (productId == COMMON_WEEKEND_CARD)
        {
            AvoidAdActivity.Instance.SetLocalBuyCardMessage();
        }
        GamePurchaseManager.refreshWeekCardDataById(isBuy, productId);

        refreshWeekCardById(productId);

        // The login panel's view count is refreshed after each diamond gain.
        refreshLoginPanelVedioCount();
    }

    IEnumerator firstChargeSuc(string productId)
    {
        // Waits one second. Then, for any product except the free video diamonds and only on the
        // first charge, it sends the events, unlocks the reward skin and sets m_bFirstChargeFlag
        // so that closing opens the first-charge panel.
        yield return new WaitForSeconds(1f);

        if ("free_diamond_2" != productId)
        {
            if (!UserDataManager.Instance.HasFirstCharge)
            {
                //首次充值成功
                UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_FIRST_PAY_SUCCESS);
                UmengUtils.m_builder.SendMessageByID(GAEventType.GET_FIRST_PAY_REWARD);

                UserDataManager.Instance.HasFirstCharge = true;
                m_bFirstChargeFlag = true;
                UserDataManager.Instance.setUnlockSkinId(TempNetData.Instance.m_nFirstChargeRewardSkinId, true);
            }
        }

    }

    /// <summary>
    /// 刷新钻石卡片双倍状态
    /// </summary>
    private void RefreshDiamodCard(GameObject item, int index, int count)
    {
        // Hides the double badge once the record slot no longer holds '0', then reports the bonus
        // amount as doubled diamonds.
        Transform summerDouble = item.transform.FindChild("shouchong_count");
        if (summerDouble && index < TempNetData.Instance.summerActivity.summerUserDiamondDoubleRecord.Length)
        {
            summerDouble.gameObject.SetActive(TempNetData.Instance.summerActivity.summerUserDiamondDoubleRecord[index] == '0');
        }

        InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_DOUBLE, count);
    }

    private void PurchaseCoinSuccess(string productId, int playerDiamond, int playerCoin)
    {
        // Saved so OnStoreExit can still sync the balances if the panel closes before the
        // animation ends.
        mSycDiamond = playerDiamond;
        mSycCoin = playerCoin;
        Debugger.Log("dev PurchaseCoinSuccess: " + productId + " playerDiamond: " + playerDiamond + " playerCoin: " + playerCoin);

        UmengUtils.m_builder.SendMessageByID(GAEventType.BUY_COIN, productId);

        for (int i = 0, max = mGlodConfigList.Count; i < max; i++)
        {
            // The same index is used in mGlodItemsList, which works because setGlodData builds
            // both lists in the same order.
            if (mGlodConfigList[i].id == productId)
            {
                GameObject back = mGlodItemsList[i].transform.FindChild("sell_bg").gameObject;
                UILabel count = mGlodItemsList[i].transform.FindChild("sell_count").gameObject.GetComponent<UILabel>();
                if (!string.IsNullOrEmpty(count.text))
                {
                    int addCount = int.Parse(count.text);
                    PlayFlyAnim(back, addCount);
                    StartCoroutine(StartRewardAddAnim(addCount, playerDiamond, playerCoin));
                }
                break;
            }
        }
    }

    private IEnumerator StartRewardAddAnim(int addCount, int playerDiamond, int playerCoin)
    {
        // The label counts up first. Then the server values replace the local ones, with a
        // negative value meaning that currency is left alone, and the floating +N plays last.
        yield return StartCoroutine(PlayAutoNum(addCount));

        if (playerCoin >= 0)
        {
            Debugger.Log("sync coin: " + playerCoin);
            UserDataManager.Instance.CoinNum = playerCoin;
            setPanelGlod();
        }

        if (playerDiamond >= 0)
        {
            Debugger.Log("sync diamond : " + playerDiamond);
            UserDataManager.Instance.DiamondNum = playerDiamond;
            setPanelDiamond();
        }

        PlayAddNumAnimation(addCount);
    }

    /// <summary>
    /// 数值自增
    /// </summary>
    /// <returns></returns>
    private IEnumerator PlayAutoNum(int addCount)
    {
        UILabel autoLabel = null;
        int currentNum = 0;
        // Starts from the stored balance and label of the current tab's currency.
        if (mStoreType == UIType.UI_DiamondStore)
        {
            currentNum = UserDataManager.Instance.DiamondNum;
            autoLabel = mDiamondNum.FindChild("diamond_label").GetComponent<UILabel>();
        }
        else if (mStoreType == UIType.UI_GlodCoinStore)
        {
            currentNum = UserDataManager.Instance.CoinNum;
            autoLabel = mGlodNum.FindChild("gold_label").GetComponent<UILabel>();
        }

        if (autoLabel == null)
        {
            yield return 0;
        }

        // The count-up aims for about 1.5 seconds of frames at the current frame time. At 60 fps
        // runCounts is 90. Adding 50 steps by 1 for 50 frames. Adding 200 steps by 200/90 = 2 for
        // 90 frames and adds the remainder 20 on frame 89, reaching 200.
        int tempNum = 0;
        float timer = 1.5f;
        int runCounts = (int) (timer / Time.deltaTime);
        int runAdd;
        if (addCount <= runCounts)
        {
            runAdd = 1;
            runCounts = addCount;
        }
        else
        {
            runAdd = addCount / runCounts;
        }

        // The loop also ends once the summed frame times pass 1.5 seconds, so on slow frames the
        // label may stop short; StartRewardAddAnim then sets the real value.
        while (timer >= 0 && tempNum < runCounts)
        {
            yield return 0;
            tempNum++;
            currentNum += runAdd;
            autoLabel.text = currentNum.ToString();
            int yu = addCount % runCounts;
            if (yu > 0 && tempNum == runCounts - 1)
            {
                Debugger.Log("yu add : " + yu);
                currentNum += yu;
                autoLabel.text = currentNum.ToString();
            }

            timer -= Time.deltaTime;
        }
    }

    /// <summary>
    /// 奖励飞行动画
    /// </summary>
    private void PlayFlyAnim(GameObject fromObj, int addCount)
    {
        Transform move = gameObject.transform.FindChild("MoveContainer");
        Transform targetTran;
        string animUrl;
        // The diamond tab flies diamonds to the diamond icon; any other tab flies coins to the
        // gold icon.
        if (mStoreType == UIType.UI_DiamondStore)
        {
            animUrl = "prefab/Animator/diamond_ani";
            targetTran = mDiamondNum.FindChild("diamond_sprite");
        }
        else
        {
            animUrl = "prefab/Animator/gold_ani";
            targetTran = mGlodNum.FindChild("gold_sprite");
        }
        GameObject animParent = gameObject.transform.FindChild("AnimPanel").gameObject;
        GameObject prefab = NGUITools.AddChild(animParent, Resources.Load(animUrl) as GameObject);
        prefab.transform.position = fromObj.transform.position;
        // Seven or more spawns every child of the prefab. Fewer spawns one child per unit; for
        // example, 3 animates the first three children.
        int childCount;
        if (addCount >= 7)
        {
            childCount = prefab.transform.childCount;
        }
        else
        {
            childCount = addCount;
        }
        Debugger.Log("dev anim len: " + childCount);
        for (int i = 0; i < childCount; i++)
        {
            GameObject animChild = prefab.transform.GetChild(i).gameObject;
            TweenTransform trans = animChild.GetComponent<TweenTransform>();
            TweenAlpha alpha = animChild.GetComponent<TweenAlpha>();
            trans.to = targetTran;

            animChild.SetActive(true);
            if (alpha)
            {
                alpha.ResetToBeginning();
                alpha.PlayForward();
            }
            // Each child destroys itself when its move tween ends, and the whole prefab is
            // destroyed after 2 seconds in any case.
            EventDelegate.Callback callback = (() =>
            {
                Destroy(animChild);
            });
            EventDelegate.Add(trans.onFinished, callback);
        }

        DestroyObject(prefab, 2f);
    }

    /// <summary>
    /// 奖励数值增加动画播放
    /// </summary>
    /// <param name="count"></param>
    private void PlayAddNumAnimation(int count)
    {
        Transform move = gameObject.transform.FindChild("MoveContainer");
        GameObject targetObj = null;
        // Shows the +N widget for the current tab and hides it when the move tween finishes.
        // Outside the two store types, nothing plays.
        if (mStoreType == UIType.UI_DiamondStore)
        {
            targetObj = mDiamondNum.FindChild("diamond").gameObject;
        }
        else if (mStoreType == UIType.UI_GlodCoinStore)
        {
            targetObj = mGlodNum.FindChild("gold").gameObject;
        }

        if (targetObj != null)
        {
            UILabel numLabel = targetObj.transform.FindChild("Number").GetComponent<UILabel>();
            numLabel.text = count.ToString();
            targetObj.gameObject.SetActive(true);
            TweenPosition trans = targetObj.GetComponent<TweenPosition>();
            TweenAlpha alpha = targetObj.GetComponent<TweenAlpha>();
            if (trans)
            {
                trans.ResetToBeginning();
                trans.PlayForward();
                EventDelegate.Callback finishCallback = (() =>
                {
                    targetObj.gameObject.SetActive(false);
                });
                EventDelegate.Add(trans.onFinished, finishCallback);
            }
            if (alpha)
            {
                alpha.ResetToBeginning();
                alpha.PlayForward();
            }
        }

    }

    public void OnBarValueChange()
    {
        // Ignored while the tab bar is inactive in the hierarchy.
        if (!toggle2.gameObject.activeInHierarchy)
        {
            return;
        }

        barLabel.color = Color.gray;
        barLabel1.color = Color.gray;
        barLabel2.color = Color.gray;

        // The card lists are cleared before any rebuild, so buy and purchase handlers cannot match
        // stale cards.
        mDiamondItemsList.Clear();
        mGlodItemsList.Clear();

        // The first selected toggle wins, checked in diamond, activity, gold order.
        if (toggle.value)
        {
            barLabel.color = Color.white;

            setDiamondData(mPurchasePrice, 1);
        }
        else if (toggle1.value)
        {
            barLabel1.color = Color.white;
            setDiamondData(mPurchasePrice, 2);
        }
        else if (toggle2.value)
        {
            barLabel2.color = Color.white;
            setGlodData();
        }

        //重新布局
        this.Invoke("RefreshCardPos", 0.2f);
    }

    private void RefreshCardPos()
    {
        // Runs 0.2 seconds after a tab switch. Destroy takes effect only at the end of the frame,
        // so the layout done during the rebuild may still count the old cards.
        gridRoot.GetComponent<UIGrid>().Reposition();
        gridRoot.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
    private void ClearOldItems()
    {
        if (gridRoot != null)
        {
            // Destroy is deferred, so destroying children while iterating over them is fine; they
            // disappear after the frame.
            foreach (Transform child in gridRoot.transform)
            {
                Destroy(child.gameObject);
            }
        }
    }

    private DiamondItemData getStoreDataByID(string id)
    {
        // Same lookup as getDiamondItemDataById: returns the first match, or null.
        for (int i = 0, max = mDiamondConfigList.Count; i < max; i++)
        {
            if (mDiamondConfigList[i].id.Equals(id))
            {
                return mDiamondConfigList[i];
            }
        }
        return null;
    }

    //免费钻石视频按钮
    public void OnPurchaseByAd(GameObject obj)
    {
        // An offline click switches the card to its offline state.
        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"),
                new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
            switchVedioState(FreeAdType.UI_TYPE_NETFAIL, -1);
            return;
        }

        // Only the watchable state opens an ad; clicks in the countdown, no-video and offline
        // states are ignored.
        switch (objFreeVedioType)
        {
            case FreeAdType.UI_TYPE_NOVEDIO:
            case FreeAdType.UI_TYPE_COUNTDOWN:
            case FreeAdType.UI_TYPE_NETFAIL:
                break;
            case FreeAdType.UI_TYPE_SEEVEDIO:

                // If no ad is ready, a tip shows and the ad error code is sent. If showing fails,
                // nothing else happens. A shown ad is reported, and the diamonds arrive later
                // through OnVideoAdComplete.
                ReturnData rd = AdsManager.Instance.loginVideoIsCanShowOfRD();
                bool hadVedio = rd.isSuccess();
                if (!hadVedio)
                {
                    TipsManager.Instance.showTipOnce(
                        LanguageManager.Instance.getLanguageByTID("ads_free_goldencoins_tips2"),
                        new Vector3(0, GameConfigs.height / 10f * 2f, 0), false);
                    GzTK.TKEventOfADError(rd.getAdErrorCode(), "SOTRE");
                    return;
                }

                var result = AdsManager.Instance.showLoginVideo(true);
                Debugger.Log("dev showLoginVideo : " + result);

                if (!result)
                {
                    return;
                }
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, 2);
                break;
            default:
                break;
        }
    }

    public void OnVideoAdComplete()
    {
        // Asks the server for 2 free diamonds, but only while a free-video card exists.
        if (objFreeVedio != null)
        {
            operateDiamond(DIAMOND_FREE_AD, 2);
        }
    }

    private void OnVedioAdDiamondBack(DiamondOperate content)
    {
        Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction();

        if (content.code == 0)
        {
            Debugger.Log("dev numFreeVedio: " + numFreeVedio);
            // A numFreeVedio of 1 or less means this view used the last one, so the countdown to
            // the next server day starts. Otherwise one view is subtracted; for example, 3 becomes
            // 2.
            if (numFreeVedio <= 1)
            {
                utctimeFromServer = content.data.utc / 1000;
                // countSecond is TimeHelper.day minus the time already past the last multiple of
                // it. If the server seconds lie 3600 past such a multiple, the wait is
                // TimeHelper.day minus 3600.
                countSecond = TimeHelper.day - (utctimeFromServer % TimeHelper.day);

                switchVedioState(FreeAdType.UI_TYPE_COUNTDOWN, -1);
                InvokeRepeating("updateCountDown", 1f, 1f);
            }
            else
            {
                numFreeVedio--;
                switchVedioState(FreeAdType.UI_TYPE_SEEVEDIO, numFreeVedio);
            }
            // The granted diamonds then go through the normal purchase path with the server
            // balance.
            PurchaseDiamondSuccess("free_diamond_2", content.data.diamond);
        }
        else
        {
            switchVedioState(FreeAdType.UI_TYPE_NETFAIL, -1);
        }
    }

    private void sychVedioCountDown()
    {
        // Requests the remaining view count only when a free-video card exists; the reply sets the
        // card's state.
        if (objFreeVedio != null)
        {
            Debugger.Log("dev sychVedioCountDown");
            JsonObject jsonObject = new JsonObject();
            jsonObject.encode("userId", UserDataManager.Instance.UserId);
            jsonObject.encode("deviceId", DeviceHelper.getDeviceId());
            jsonObject.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
            jsonObject.encode("idType", 0);

            string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, jsonObject,
                string.Empty, onResponseVedioCountDown);
            Debugger.Log("sychVedioCountDown url: " + url);
        }
    }

    private void onResponseVedioCountDown(NetData netData)
    {
        ReportServer.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_GetVedioCountDown, netData._errorCode,
            NetManager.Instance.httpRequestTime[netData._key], NetManager.Instance.m_dicHttpUrls[netData._key]);
        NetManager.Instance.RemoveRegisterHttpTime(netData._key);

        // Records the finished protocol for this key after the timing report.
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, netData._key);

        Debugger.Log("dev onResponseVedioCountDown: " + netData._data.ToString());

        if (!netData._isSuccess)
        {
            switchVedioState(FreeAdType.UI_TYPE_NETFAIL, -1);
        }
        else
        {
            VedioAdCountDown vedioAdCountDown = LitJson.JsonMapper.ToObject<VedioAdCountDown>(netData._data);
            // Code 0 with at least one view shows the watch button with that count, and zero views
            // start the countdown. Any other code, or a transport failure, shows the offline
            // state.
            if (vedioAdCountDown.code == 0)
            {
                int times = vedioAdCountDown.data.a_times;

                if (times >= 1)
                {
                    numFreeVedio = times;
                    switchVedioState(FreeAdType.UI_TYPE_SEEVEDIO, times);
                    if (AdsManager.Instance.loginVideoIsCanShow())
                    {
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, 1);
                    }
                }
                else
                {
                    utctimeFromServer = vedioAdCountDown.data.utc / 1000;
                    countSecond = TimeHelper.day - utctimeFromServer % TimeHelper.day;

                    switchVedioState(FreeAdType.UI_TYPE_COUNTDOWN, -1);
                    InvokeRepeating("updateCountDown", 1f, 1f);
                }
            }
            else
            {
                switchVedioState(FreeAdType.UI_TYPE_NETFAIL, -1);
            }
        }
    }

    private void switchVedioState(FreeAdType state, int num)
    {
        if (objFreeVedio != null)
        {
            Transform buy = objFreeVedio.transform.FindChild("Buy_button");
            Transform offline = objFreeVedio.transform.FindChild("Offline");
            Transform free = objFreeVedio.transform.FindChild("Free_button");
            // lock_button is cached in the field for updateCountDown.
            lock_button = objFreeVedio.transform.FindChild("Lock_button");
            objFreeVedioType = state;

            // The state is stored before the login count refresh, and that refresh sends
            // numFreeVedio as it was before this call.
            refreshLoginPanelVedioCount();

            // Each state shows exactly one of the offline, free, lock or buy controls. The
            // countdown state shows none of them and shows the two info labels instead.
            switch (objFreeVedioType)
            {
                case FreeAdType.UI_TYPE_SEEVEDIO:
                    numFreeVedio = num;
                    free.transform.FindChild("btn_text").FindChild("times").gameObject.SetActive(true);

                    free.transform.FindChild("btn_text").FindChild("times").gameObject.GetComponent<UILabel>().text = num + string.Empty;

                    offline.gameObject.SetActive(false);
                    free.gameObject.SetActive(true);
                    lock_button.gameObject.SetActive(false);
                    buy.gameObject.SetActive(false);

                    objFreeVedio.transform.FindChild("info1").gameObject.SetActive(false);
                    objFreeVedio.transform.FindChild("info2").gameObject.SetActive(false);
                    break;
                case FreeAdType.UI_TYPE_NOVEDIO:
                    offline.gameObject.SetActive(false);
                    free.gameObject.SetActive(false);
                    lock_button.gameObject.SetActive(true);
                    buy.gameObject.SetActive(false);

                    string text = LanguageManager.Instance.getLanguageByTID("ads_free_goldencoins_watch_button");
                    // The watch text is set on the buy button, which stays hidden in this state.
                    buy.FindChild("btn_text").gameObject.GetComponent<UILabel>().text = text;

                    objFreeVedio.transform.FindChild("info1").gameObject.SetActive(false);
                    objFreeVedio.transform.FindChild("info2").gameObject.SetActive(false);
                    break;
                case FreeAdType.UI_TYPE_COUNTDOWN:
                    offline.gameObject.SetActive(false);
                    free.gameObject.SetActive(false);
                    lock_button.gameObject.SetActive(false);
                    buy.gameObject.SetActive(false);

                    objFreeVedio.transform.FindChild("info1").gameObject.SetActive(true);
                    objFreeVedio.transform.FindChild("info2").gameObject.SetActive(true);

                    UILabel info1 = objFreeVedio.transform.FindChild("info1").GetComponent<UILabel>();
                    UILabel info2 = objFreeVedio.transform.FindChild("info2").GetComponent<UILabel>();
                    if (info1)
                    {
                        info1.text = LanguageManager.Instance.getLanguageByTID("video_finish_today");
                    }
                    if (info2)
                    {
                        info2.text = LanguageManager.Instance.getLanguageByTID("video_refresh_time_new");
                    }
                    break;
                case FreeAdType.UI_TYPE_NETFAIL:
                    offline.gameObject.SetActive(true);
                    free.gameObject.SetActive(false);
                    lock_button.gameObject.SetActive(false);
                    buy.gameObject.SetActive(false);

                    objFreeVedio.transform.FindChild("info1").gameObject.SetActive(false);
                    objFreeVedio.transform.FindChild("info2").gameObject.SetActive(false);
                    break;
                default:
                    break;
            }

        }
    }

    private void updateCountDown()
    {
        // Needs lock_button to have been set by switchVedioState, and its loading child must
        // exist.
        GameObject loading = lock_button.FindChild("loading").gameObject;

        if (loading && loading.activeSelf)
        {
            loading.SetActive(false);
        }
        // Counts down once per second. At zero, the repeat is cancelled and the server is asked
        // again, which restarts the cycle.
        if (countSecond > 0 && objFreeVedio != null)
        {
            countSecond--;

            UILabel info1 = objFreeVedio.transform.FindChild("info1").GetComponent<UILabel>();
            UILabel info2 = objFreeVedio.transform.FindChild("info2").GetComponent<UILabel>();
            if (info1)
            {
                info1.text = LanguageManager.Instance.getLanguageByTID("video_finish_today");
            }
            if (info2)
            {
                info2.text = LanguageManager.Instance.getLanguageByTID("video_refresh_time_new");
            }
        }
        else if (countSecond <= 0 && objFreeVedio != null)
        {
            CancelInvoke("updateCountDown");
            sychVedioCountDown();
        }
    }

    /// <summary>
    /// 刷新登陆界面上的钻石领取次数
    /// </summary>
    private void refreshLoginPanelVedioCount()
    {
        // Pushes the current view count to the start panel when that panel exists.
        GameObject uiStart = UIManager.GetUI(UIType.UI_Start);

        if (uiStart != null)
        {
            uiStart.GetComponent<LoginPanelManager>().setVedioAdCount(numFreeVedio);
        }
    }

    //是否首冲成功
    public void setFirstChargeFlag(bool bFirstChargeFlag)
    {
        // Read by OnCloseButton to choose the first-charge exit path.
        m_bFirstChargeFlag = bFirstChargeFlag;
    }

    IEnumerator OpenActivityCard()
    {
        // Polls once per frame until setDiamondData has run, then selects the activity tab and
        // rebuilds.
        while (!haveInitOver)
        {
            yield return new WaitForEndOfFrame();
        }
        toggle1.value = true;
        toggle2.value = false;
        toggle.value = false;

        OnBarValueChange();
    }

    public void DelayOpenActivityCard()
    {
        // The coroutine runs on this component, so it stops if the panel is destroyed first.
        StartCoroutine(OpenActivityCard());
    }
}
