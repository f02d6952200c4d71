/*
 * Drives the home screen. Awake and Start find child widgets by path, bind click handlers, fill
 * localized labels and register listeners on the shared EventDispatcher; OnDestroy removes every
 * one of those listeners. Most entry buttons share one flow: check for a forced-update URL, the
 * typed nickname and the network, then read the account sync state. An unsynchronized account
 * stores the target in enterNetType and starts checkAccountSync, and
 * checkAccountUserdataSyncCallBack or the polling in Update later replays it through
 * intoNetEntranceByEntrance. arenaIndex, shared by the arrows, the lock view and the game
 * starters, selects one of four arenas.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


/// <summary>
/// 主页面（难度选择页面）代码
/// </summary>
public partial class LoginPanelManager : MonoBehaviour
{
    public const int DOUBLE_DENIER_OPEN = 1;
    public const int DOUBLE_DENIER_CLOSE = 0;
    public const bool IS_TEST_216_PROTOCOL = false;

    public GameObject logo;
    public UIPanel loginPanel;
    public UILabel currentScore;
    public UILabel bestScore;

    public UIInput inputItem;
    public UILabel inputLabel;

    public UIButton startButton;
    public UIButton offlineButton;
    public UIButton activityButton;
    public UIButton settingButton;
    public UIButton noticeButton;
    public UIButton testButton;

    public UIButton chooseSkinButton;
    public UIButton SkinButton;
    public UIPlayTween panelInAnim;

    public UILabel collectPercent;
    public GameObject testObj;
    public GameObject unlockobj;
    public GameObject lockobj;
    public UILabel howtoUnlockLabel;
    public UILabel nextArenaUnlockSkillLabel;

    /// <summary>
    /// Background objects title_bg1 to title_bg4, filled once in Start, so list position i belongs
    /// to arena i + 1.
    /// </summary>
    List<GameObject> bgList = new List<GameObject>();
    /// <summary>
    /// Arena icons, filled in the same order as bgList; showBgByIndex reads both lists at the same
    /// position.
    /// </summary>
    List<GameObject> arenaList = new List<GameObject>();
    GameObject curBg = null;
    /// <summary>
    /// Vertical offset in local units by which the start and offline labels drop while their
    /// buttons are held down.
    /// </summary>
    float m_y = 13;

    /// <summary>
    /// Loaded on the first onNameChange call and then kept for the life of this component.
    /// </summary>
    List<string> sensitiveWord;


    /// <summary>
    /// Skin resource id whose char_&lt;id&gt; sprite is on the choose-skin button; skinIconUpdate
    /// compares it each frame so the sprites are only reassigned when the skin changes.
    /// </summary>
    int curSkinID = 1;

    GameObject curArena = null;
    GameObject arenaicon = null;
    public GameObject nexttipbgObj;
    /// <summary>
    /// 解锁条件
    /// </summary>
    private UILabel lock_con;
    public UIButton buttonLeft;
    public UIButton buttonRight;
    public UIButton moreButton;
    [SerializeField]
    [Header("右箭头动画节点")]
    private GameObject rightAction;
	/// <summary>
	/// Selected arena, kept between minArenaIndex and arenaMaxIndex and cast straight to EArenaType
	/// when a game starts; Start overwrites the initial 1 with the stored arena type.
	/// </summary>
	private int arenaIndex = 1;

    Transform videoCounts;
    Transform diamondCounts;

    public GameObject skinButtonRedot;

    public UIButton oppoButton;

    public UILabel teamBtnLabel;
    public UIButton teamBtn;
    public UILabel goldLabel;
    public GameObject titleBG;

    private UILabel rewardLabel;
    private Transform startlabel;
    private Transform offlinelabel;
    public UILabel diamondLabel;

    float labely;
    bool startPress;
    bool offlinePress;

    public UIButton adsBtn;

    /// <summary>
    /// Inclusive bounds for arenaIndex. The left arrow hides at the minimum and the right arrow at
    /// the maximum.
    /// </summary>
    private int arenaMaxIndex = 4;
    private int minArenaIndex = 1;

    /// <summary>
    /// Static, so it outlives this panel: the start-game event in Awake is sent only on the first
    /// Awake of the process, not on every return to the home screen.
    /// </summary>
    public static bool IS_Login_In_Game = true;


    public UILabel timeActivityInfo;
    public UILabel timeActivityInfo2;
    public UILabel timeActivityTitle;
    public UISprite timeActivityLock;
    public UISprite timeActivityTime;
    public UIButton timeActivityBtn;
    public UISprite timeBg;

    public UISprite m_sprOneUnlimitedBetaTag;
    public UISprite m_sprOneUnlimitedIOSBetaTag;
    public UISprite m_sprOneUnlimitedNewTag;
    public UISprite m_sprShopRedDot;

    [SerializeField]
    [Header("首充")]
    public UIWidget m_wdgFirstChargeContainer;

    public UILabel label_arenaname;

    /// <summary>
    /// Seconds counted by timeCountSynchDataIng while Update waits for a sync that was already
    /// running; 0 means the counter is not running.
    /// </summary>
    float loadingCoutTime = 0;

    /// <summary>
    /// Set by buttons pressed while a sync is already running. Update then polls until the sync
    /// ends and replays enterNetType.
    /// </summary>
    private bool isSyncSwitch;
    /// <summary>
    /// Entrance remembered across the asynchronous account sync; checkAccountUserdataSyncCallBack
    /// replays it and then resets it to None.
    /// </summary>
    private IntoNetEntranceType enterNetType;
    /// <summary>
    /// Last ad count from the video countdown reply.
    /// </summary>
    private int adCount;

    [SerializeField]
    [Header("大逃杀相关")]
    public UIButton m_btnBattleRoyaleStart;
    public UIButton m_btnBigBattleRoyaleStart;
    public UISprite m_btnBattleRoyaleWait;
    public UISprite m_btnBattleRoyaleTime;
    public UILabel m_labelBattleRoyaleTitle;
    public UILabel m_labelBattleRoyaleInfo;
    public UILabel m_labelBattleRoyaleBtnLabel;
    public UILabel m_labelBattleRoyaleWaitBtnLabel;
    public UILabel m_labelBattleRoyaleTimeBtnLabel;

    public UIButton Btn_SummerOneDollar;
    public UIButton Btn_SummerBuyHero;
    public UILabel Txt_SummerBuyHero;
    public UIButton Btn_NewPlayerHero;
    public GameObject emailIcon;
    public GameObject nianShouIcon;
    public GameObject nianShouMark;
    public UILabel nianShouMarkLabel;
    public GameObject avoidAdIcon;
    public UIButton Btn_DoubleDenier;
    public UIButton Btn_WeekendActivity;
    public UIButton eggActivityBtn;
    public UILabel v5ArcDesc;
    public UILabel limtedArcDesc;
    public UILabel battleArcDesc;
    public GameObject diamondButton;
    public GameObject goldButton;
    public List<GameObject> buttons;
    public GameObject buttonsLocalPosition;
    /// <summary>
    /// Seconds since the side buttons were last laid out; Update repositions them at most every
    /// half second.
    /// </summary>
    private float refreshBtnTimer;
    /// <summary>
    /// Static; false only during the first Start of the process, so every later Start requests the
    /// current star count.
    /// </summary>
    public static bool isFirstStart;
    /// <summary>
    /// True between Awake and OnDestroy. Network callbacks check it because their replies can
    /// arrive after the panel is gone.
    /// </summary>
    public bool isOpen;
    /// <summary>
    /// Limits the video countdown request to once per sync. Update sends it when the account first
    /// reports synchronized, and onUpdateUI clears the flag so the next user-data update requests
    /// again.
    /// </summary>
    private bool isLoadVideo;

    private void Awake()
    {
        // Marks the panel live before anything else so callbacks that test isOpen see it.
        isOpen = true;
        // Attaches and enables the Lua behaviour on the child view at runtime, so the scene does
        // not need it set up in advance.
        gameObject.transform.Find("ViewLoginPanel").gameObject.AddComponent<LuaFramework.LuaBehaviour>().enabled = true;

        GzFightTkManager.Instance.HandleFightTkOnStart();
        PushManager.Instance.onStart();

        // The three activity description labels are found by fixed hierarchy paths. Renaming any
        // node on those paths makes Find return null and this line throw.
        battleArcDesc = gameObject.transform.Find("Container/BattleRoyale_button/BattleRoyale_label/activityIng/Label").transform.GetComponent<UILabel>();
        v5ArcDesc = gameObject.transform.Find("Container/5v5_button/5v5_label/activityIng/Label").transform.GetComponent<UILabel>();
        limtedArcDesc = gameObject.transform.Find("Container/unlock/TimerActivity/TeamBtnLabel/activityIng/Label").transform.GetComponent<UILabel>();
        skinButtonRedot = transform.Find("SkinButton/skin/redotnew").gameObject;
        emailIcon = transform.Find("Container/emailBtn").gameObject;
        UIEventListener.Get(emailIcon).onClick = OnClickEmail;

        nianShouIcon = transform.Find("Container/nianShouIcon").gameObject;
        UIEventListener.Get(nianShouIcon).onClick = OnClickNianShou;
        // The ongoing-event badge lives under the start button's label, so startButton must
        // already be assigned in the inspector when Awake runs.
        nianShouMark = startButton.transform.Find("StartLabel/activityIng").gameObject;
        nianShouMarkLabel = nianShouMark.transform.Find("Label").GetComponent<UILabel>();
        nianShouMarkLabel.text = LanguageManager.Instance.getLanguageByTID("nian_shou_going");

        avoidAdIcon = transform.Find("Container/avoidAdBtn").gameObject;
        UIEventListener.Get(avoidAdIcon).onClick = OpenWeekCard;

        // Real-name verification only applies to two specific channels. A stored realName of 0
        // means the panel may appear; it is skipped when realNameTime equals today's date in the
        // short "d" format. That format depends on the current culture, so the stored value must
        // be written the same way to match.
        if (DeviceHelper.getChannel().Equals("sisanjj") || DeviceHelper.getChannel().Equals("oppo"))
        {
            //判断是否需要实名认证
            int realName = PlayerPrefs.GetInt("realName");
            if (realName == 0)
            {
                string cacheDateTime = PlayerPrefs.GetString("realNameTime"); //读取玩家的缓存认证时间
                string nowDate = System.DateTime.Now.ToString("d");

                if (nowDate != cacheDateTime)
                {
                    gameObject.transform.Find("ViewRealNamePanel").gameObject.SetActive(true);
                }
            }
        }

        SetNewCardSp();

        // The static flag is flipped on the first pass, so the start-game event counts process
        // launches rather than panel rebuilds.
        if(IS_Login_In_Game)
        {
            IS_Login_In_Game = false;

            GzTK.TKEvent(GzTK.TKE_START_GAME_NUM);
        }
    }

    void SetNewCardSp()
    {
       // Chooses the new-player card sprite by channel: one channel gets its own sprite, and every
       // other channel, including the others tested by name, falls back to the same default.
       UISprite sp = Btn_NewPlayerHero.gameObject.transform.GetComponent<UISprite>();
        if (DeviceHelper.getChannel().Equals("taptap"))
        {
            sp.spriteName = "newCardHuawei";
        }
        else if(DeviceHelper.getChannel().Equals("oppo"))
        {
            sp.spriteName = "newCardOPPO";
        }
        else if (DeviceHelper.getChannel().Equals("huawei"))
        {
            sp.spriteName = "newCardHuawei";
        }
        else
        {
            sp.spriteName = "newCardHuawei";
        }
    }
    void RefreshShopRedDot(object obj)
    {
        // The dot shows if at least one skin is marked new, is still locked for this user and
        // belongs to a tab that may show new skins. The loop stops at the first such skin, and an
        // empty config list leaves the dot hidden.
        bool shouldShowRedDot = false;
        List<SkinItemConfig> tempConfigList = LoadSkill.getSkinConfigList();
        foreach (var skinConfig in tempConfigList)
        {
            if (skinConfig.skinNew == 1 && !UserDataManager.Instance.getIsUnlockSkinId(skinConfig.id) && NativeDataManager.Instance.isShowNewSkinTab(skinConfig.skinType))
            {
                shouldShowRedDot = true;
                break;
            }
        }

        if (null != m_sprShopRedDot)
        {
            m_sprShopRedDot.enabled = shouldShowRedDot;
        }
    }

    void Start()
    {
        // Shows the floating ad only when ads are on, the player cannot avoid ads and the ad
        // manager allows this ad. OnDestroy checks the same three conditions before closing it, so
        // the show and close calls pair up.
        if (GzAdManager.SHOW_TUIA_AD && !AvoidAdActivity.Instance.CanAvoidAd() && GzAdManager.showTuiaDobberAd())
        {
            AndroidNativeUtils.Instance.Call("showAd", new object[] { 5, 0 });
        }

        TempNetData.Instance.clearFightNumLogic();

        // Consent setup. Before GDPR_HAD_AGREED is set the agree callback is hooked so OnGDPRAgree
        // can forward consent; once the key is nonzero, only initialisation runs.
        if (GzChannel.Instance.HasGDPR())
        {
            if (PlayerPrefs.GetInt("GDPR_HAD_AGREED", 0) == 0)
            {
                CMPGDPRUtils.Initialize();
                CMPGDPRUtils.Instance.onAgreeCallBack = OnGDPRAgree;
            }
            else
            {
                CMPGDPRUtils.Initialize();
            }
        }

        // Both skin buttons lead to the same handler, which opens the hero panel.
        if (SkinButton != null)
        {
            UIEventListener.Get(SkinButton.gameObject).onClick = ChooseSkinButtonCallBack;
        }
        if (chooseSkinButton != null)
        {
            UIEventListener.Get(chooseSkinButton.gameObject).onClick = ChooseSkinButtonCallBack;
        }


        UmengUtils.m_builder.SendMessageByID(GAEventType.SHOW_HOME_INTERFACE);
        // Depth 101 sets this panel's place in NGUI's draw order: it is drawn above panels with a
        // lower depth.
        loginPanel.depth = 101;
        arenaicon = transform.Find("Container/arena").gameObject;

        // Restores the last selected arena from user data; initUI and updateUILockState below both
        // depend on this value.
        arenaIndex = (int)UserDataManager.Instance.getArenaType();

        inputItem.defaultText = LanguageManager.Instance.getLanguageByTID("inputname");
        Debugger.Log("UserDataManager.Instance.NickName:   " + UserDataManager.Instance.NickName);
        // An empty stored nickname falls back to the natively saved name, which defaults to empty.
        // The input can therefore still start blank, and the start buttons then show the
        // enter-name hint.
        if (UserDataManager.Instance.NickName == string.Empty)
        {
            inputItem.value = NativeDataManager.Instance.getNickName(string.Empty);
        }
        else
        {
            inputItem.value = UserDataManager.Instance.NickName;
        }
        TempNetData.Instance.gameState = GameState.E_Game_In_Start;
        startlabel = startButton.transform.Find("StartLabel");
        offlinelabel = offlineButton.transform.Find("StartLabel");

        startlabel.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("battle_online_daluandou");
        offlinelabel.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("offline_game");
        lock_con = lockobj.transform.Find("lock_con").GetComponent<UILabel>();

        activityButton.transform.FindChild("TeamBtnLabel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("championship_mode");

        howtoUnlockLabel.text = LanguageManager.Instance.getLanguageByTID("login_howtounlock");
        teamBtnLabel.text = LanguageManager.Instance.getLanguageByTID("createroom_teamplay");

        // Sprite names follow char_<id>; for skin id 3 the normal, hover and pressed states all
        // use char_3, so the button looks the same when pressed.
        curSkinID = UserDataManager.Instance.GetSkinResID();
        string str = "char_" + curSkinID;
        chooseSkinButton.normalSprite = str;
        chooseSkinButton.hoverSprite = str;
        chooseSkinButton.pressedSprite = str;
        //获取地图背景图片列表
        if (titleBG)
        {
            // Collects the four backgrounds title_bg1 to title_bg4. FindChild returning null for
            // any of them would throw here, so the prefab must contain all four.
            for (int i = 0; i < 4; i++)
            {
                string bgName = "title_bg" + (i + 1);
                bgList.Add(titleBG.transform.FindChild(bgName).gameObject);
            }
        }
        //获取竞技场图标列表
        if (arenaicon)
        {
            // Same pattern for the four arena icons. showBgByIndex indexes both lists at the same
            // position, so they must stay parallel.
            for (int i = 0; i < 4; i++)
            {
                string anrenaName = "arena_icon" + (i + 1);
                arenaList.Add(arenaicon.transform.FindChild(anrenaName).gameObject);
            }
        }

        // initUI must run after bgList and arenaList are filled, because updateUILockState inside
        // it calls showBgByIndex.
        initUI();
	
	    RefreshUiTheatre(this.gameObject);

        // The video count badge starts hidden, and setVedioAdCount sets its text and visibility
        // when a count arrives.
        videoCounts = base.transform.FindChild("Container/theatre/times");
        if(videoCounts != null)
            videoCounts.gameObject.SetActive(false);
        // ShowDoubleRechargeDiamondRedDot uses diamondCounts without a null check, and Start
        // raises that event further down, so this lookup must succeed.
        diamondCounts = base.transform.FindChild("home_diamond/times");


        testObj.SetActive(Debugger.ifStartUIShowTesting);

        // The summer buttons and the countdown label are read again from the hierarchy, replacing
        // any inspector values, before their handlers are bound.
        Btn_SummerOneDollar = transform.FindChild("Container/summerOneDollar").GetComponent<UIButton>();
        Btn_SummerBuyHero = transform.FindChild("Container/summerBuyHero").GetComponent<UIButton>();
        Txt_SummerBuyHero = transform.FindChild("Container/summerBuyHero/Time/TimeLabel").GetComponent<UILabel>();
        UIEventListener.Get(Btn_SummerOneDollar.gameObject).onClick = OnSummerOneDollarClick;
        UIEventListener.Get(Btn_SummerBuyHero.gameObject).onClick = OnSummerBuyHeroClick;
		UIEventListener.Get(Btn_NewPlayerHero.gameObject).onClick = OnNewPlayerHeroClick;
        UIEventListener.Get(eggActivityBtn.gameObject).onClick = OpenEggActivityPanelLogic;
        RefreshSummer();

        UIEventListener.Get(Btn_DoubleDenier.gameObject).onClick = OnDoubleDenierClick;
        UIEventListener.Get(Btn_WeekendActivity.gameObject).onClick = ClickWeekendActivityLogic;

        GameValues.Instance.isTestPlayer = NativeDataManager.Instance.getTesting();

        // In automated testing mode the start button is pressed every second, starting one second
        // after Start.
        if (GameValues.Instance.isTesting)
        {
            InvokeRepeating("OnStartButtonClick", 1, 1);
        }

        RefreshShopRedDot(null);

        onUpdateBattleRoyaleUI(null);

        refreshInnerPushUI();

        checkTimeBattle();

        if (GzDebug.gz_test_protocol_Marquee)
        {
            refreshMarqueeInfo();
        }


        // Each listener registered here is removed in OnDestroy. A new registration needs a
        // matching removal there, or the dispatcher keeps calling a destroyed component.
        EventDispatcher.instance.AddEventListener(EventNameList.eEventNameChanged, onNameChanged);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventUpdateFirstChargeState, onUpdateFirstChargeUI);
		EventDispatcher.instance.AddEventListener(EventNameList.eEventUpdateIdUI, onUpdateUI);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventUpdateBattleRoyaleState, onUpdateBattleRoyaleUI);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshSkinShopRedDot, NewRefreshSkinRed);
        // Raises the skin red-dot event right after subscribing, so NewRefreshSkinRed runs once
        // with the current skin data.
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshSkinShopRedDot, null);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventStartGuide, onStartGuide);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshHomeGlodAndDiamond, OnRefreshHomeGlodAndDiamond);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventNewPlayerCardBtnUpdate, UpdateNewPlayerCardBtn);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventChirsBtn, WhetherOpenDoubleDenierActivity);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventNianShouBtn, WhetherOpenNianShouActivity);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventWeekendActivityBtnRefresh, ShowWeekenActivityIcon);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventActivityEggBtnRefresh, ShowActivityEggLogic);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventActivityMatchTitleRefresh, ShowActivityTitle);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshEmailRedot, RefreshEmailRedot);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshNianShouMark, RefreshNianShouMark);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshAvoidAdIcon, RefreshAvoidAdIcon);

        EventDispatcher.instance.AddEventListener(EventNameList.eEventShowDoubleRechargeRedDot, ShowDoubleRechargeDiamondRedDot);

        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshUiTheatre, RefreshUiTheatre);




        // New mail is pulled only when the account is already synchronized.
        if (UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish)
        {
            Singleton<UserDataManager>.Instance.TrySyncNewEamil();
        }


        // The currency-system dialog opens when getAcceptAward returns -1 and
        // getOldUserAcceptAward returns 1. In every other case the update tips start instead, so
        // only one of the two startup flows runs.
        if (NativeDataManager.Instance.getAcceptAward() == -1 && NativeDataManager.Instance.getOldUserAcceptAward() == 1)
        {
            UIManager.CreateUI(UIType.UI_newMoneySystem);
        }
        else
        {
            UpdateTipsManager.Instance.OnStart();
        }

        syncWeekCardState();

        Debugger.Log("loginpanel start end");
        // Without connectivity the notice system's start flag is cleared.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (NetForNotice.Instance.isStart)
            {
                NetForNotice.Instance.isStart = false;
            }
        }

        transform.Find("ViewLoginPanel/taskBtn/Sprite/Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("task_look_title");
        transform.Find("ViewLoginPanel/rewardBtn/Sprite/Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("siji_reward_title");

        // Runs each activity refresher once directly, so the icons match current data before any
        // of their events fire.
        WhetherOpenDoubleDenierActivity(null);
        WhetherOpenNianShouActivity(null);
        ShowWeekenActivityIcon(null);
        ShowActivityEggLogic(null);
        ShowActivityTitle(null);
        RefreshSevenDayRecord();
        gameObject.transform.Find("ShinkPanel/wBtns/newPlayerActivity").gameObject.SetActive(UserDataManager.Instance.ActivityNewPlayerCardIsOpen());
        RefreshNianShouMark(null);
        RefreshAvoidAdIcon(null);

        // Raising these two events runs this panel's own handlers again as well as those of other
        // subscribers; here they only set visibility.
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshNianShouMark, null);
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventShowDoubleRechargeRedDot, null);


        // isFirstStart is static. The first Start of a process skips the star request and sets the
        // flag; every later Start, after the panel is rebuilt, sends it.
        if(isFirstStart)
        {
            BattleOverData.Instance.SendGetCurStar();
        }
        isFirstStart = true;
        // The community button is hidden by default and shown only for one channel in the CN
        // build.
        oppoButton.gameObject.SetActive(false);
        if (UmengUtils.m_channel == ChannelType.CN && AndroidNativeUtils.Instance.getChanel().Equals("oppo"))
        {
            oppoButton.gameObject.SetActive(true);
            UIEventListener.Get(oppoButton.gameObject).onClick = OnOppoClick;
        }
    }
    /// <summary>
    /// Shows the diamond badge while double recharge is open; requires diamondCounts to have been
    /// found in Start.
    /// </summary>
    public void ShowDoubleRechargeDiamondRedDot(object obj)
    {
        diamondCounts.gameObject.SetActive(UserDataManager.Instance.IsDoubleRechargeOpen());
    }

    /// <summary>
    /// Maps the activity mode number to its label: 9 writes the battle royale text, 5 the 5v5 text
    /// and 3 the limited reward text, and other numbers change nothing. descLanguageId is a
    /// language table key, not display text.
    /// </summary>
    public void SetActivityDescLb(int activityGame,string descLanguageId)
    {
        if (activityGame == 9)
            battleArcDesc.text = LanguageManager.Instance.getLanguageByTID(descLanguageId);
        else if (activityGame == 5)
            v5ArcDesc.text = LanguageManager.Instance.getLanguageByTID(descLanguageId);
        else if (activityGame == 3)
            limtedArcDesc.text = LanguageManager.Instance.getLanguageByTID(descLanguageId);
    }

    /// <summary>
    /// Called every frame from Update as well as by its event. Each activity toggles the ongoing
    /// badge of its mode; open activities also get a description chosen by activity id, and ids not
    /// listed keep the previous text. When two activities share a mode, the later one in the list
    /// decides the badge.
    /// </summary>
    public void ShowActivityTitle(object obj)
    {
        for (int i = 0; i < AllActivityVarSystem.Instance.GetAllActivityVarItem().Count; i++)
        {
            if (AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].IsActivityOpen())
            {
                ShowTimeByMatchId(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame, true);
                if (AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityId == (int)ActivityConstant.Activity_Chirs_Egg_Id)
                {
                    SetActivityDescLb(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame, "double_egg_activity");
                }
                else if (AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityId == (int)ActivityConstant.Activity_Weekend_Id)
                {
                    SetActivityDescLb(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame, "weekend_activity");
                }
                else if (AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityId == (int)ActivityConstant.NianShouActivityid)
                {
                    SetActivityDescLb(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame, "new_year_activity_desc");
                }
                else if (AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityId == (int)ActivityConstant.FiveOneActivityId)
                {
                    SetActivityDescLb(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame, "five_one_activity_desc");
                }
                else if (AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityId == (int)ActivityConstant.DragonActivityId)
                {
                    SetActivityDescLb(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame, "dragon_boat_activity_desc");
                }
            }
            else
            {
                ShowTimeByMatchId(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame, false);
            }
        }
    }
    /// <summary>
    /// Only the three listed modes have a badge; other activity types are ignored.
    /// </summary>
    public void ShowTimeByMatchId(int ActivityType, bool isShow)
    {
        if (ActivityType == (int)ActivityMatchType.BattleRoyaleActivity)
        {
            gameObject.transform.Find("Container/BattleRoyale_button/BattleRoyale_label/activityIng").gameObject.SetActive(isShow);
        }
        else if (ActivityType == (int)ActivityMatchType._5V5Acitivity)
        {
            gameObject.transform.Find("Container/5v5_button/5v5_label/activityIng").gameObject.SetActive(isShow);
        }
        else if (ActivityType == (int)ActivityMatchType.LimtedRewardActivity)
        {
            gameObject.transform.Find("Container/unlock/TimerActivity/TeamBtnLabel/activityIng").gameObject.SetActive(isShow);
        }
    }
    /// <summary>
    /// Consent is forwarded to the ad SDK and the interstitial notice only on agreement; a refusal
    /// changes nothing here.
    /// </summary>
    private void OnGDPRAgree(bool agree)
    {
        if (agree)
        {
            IronSource.Agent.setConsent(true);
            DeviceHelper.InsertScreenAdShowInformed(true);
        }
    }

    /// <summary>
    /// Sends a fixed item id and amount to the test-buy endpoint; ShowAddNums receives the reply
    /// and does nothing with it.
    /// </summary>
    public void AddNums()
    {
        JsonObject requestData = new JsonObject();
        requestData.encode("propId", 500);
        requestData.encode("num", 20);

        string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Test_Buy, requestData, string.Empty, ShowAddNums);
    }

    public void ShowAddNums(NetData netData)
    {
    }

    /// <summary>
    /// Undoes what Start set up; isOpen is cleared first so late network replies can tell that the
    /// panel is gone.
    /// </summary>
    void OnDestroy()
    {
        isOpen = false;

        // Uses the same test as Start, so the close call pairs with the show call.
        if (GzAdManager.SHOW_TUIA_AD && !AvoidAdActivity.Instance.CanAvoidAd() && GzAdManager.showTuiaDobberAd())
        {
            AndroidNativeUtils.Instance.Call("closeTuiaDobber", new object[] { 5 });
        }

        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventNameChanged, onNameChanged);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventUpdateIdUI, onUpdateUI);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventUpdateFirstChargeState, onUpdateFirstChargeUI);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventUpdateBattleRoyaleState, onUpdateBattleRoyaleUI);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshSkinShopRedDot, NewRefreshSkinRed);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventStartGuide, onStartGuide);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshHomeGlodAndDiamond, OnRefreshHomeGlodAndDiamond);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventNewPlayerCardBtnUpdate, UpdateNewPlayerCardBtn);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventChirsBtn, WhetherOpenDoubleDenierActivity);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventNianShouBtn, WhetherOpenNianShouActivity);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventWeekendActivityBtnRefresh, ShowWeekenActivityIcon);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventActivityEggBtnRefresh, ShowActivityEggLogic);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventActivityMatchTitleRefresh, ShowActivityTitle);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshEmailRedot, RefreshEmailRedot);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshNianShouMark, RefreshNianShouMark);

        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventShowDoubleRechargeRedDot, ShowDoubleRechargeDiamondRedDot);

        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshUiTheatre, RefreshUiTheatre);

        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshAvoidAdIcon, RefreshAvoidAdIcon);

        StopCoroutine(enableRoyaleBtn());
    }

    /// <summary>
    /// The try/catch logs an exception with Debug.LogException instead of letting it propagate to
    /// the code that raised the event.
    /// </summary>
    private void UpdateNewPlayerCardBtn(object obj)
    {
        try
        {
            var newPlayerBtn = gameObject.transform.Find("ShinkPanel/wBtns/newPlayerActivity");
            if (newPlayerBtn != null)
            {
                newPlayerBtn.gameObject.SetActive(UserDataManager.Instance.ActivityNewPlayerCardIsOpen());
            }
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Gold, diamonds and the seven-day badge are refreshed together when the home currencies
    /// change.
    /// </summary>
    private void OnRefreshHomeGlodAndDiamond(object obj)
    {
        goldUpdate();
        RefreshSevenDayRecord();
    }

    /// <summary>
    /// Mode value 2 shows the beta tag and 3 the new tag; any other value hides both. Each tag is
    /// optional and skipped when unassigned.
    /// </summary>
    void onUpdateOneUnLimitedMode(object obj)
    {
        if (m_sprOneUnlimitedBetaTag != null)
        {
            m_sprOneUnlimitedBetaTag.gameObject.SetActive(TempNetData.Instance.OneUnlimitedMode == 2);
        }
        if (m_sprOneUnlimitedNewTag != null)
        {
            m_sprOneUnlimitedNewTag.gameObject.SetActive(TempNetData.Instance.OneUnlimitedMode == 3);
        }
    }

    /// <summary>
    /// Handler for the user-data update event. It allows the video countdown request to be sent
    /// again, reloads the best score and arena, and recomputes the arrows and the lock view. The
    /// arrow visibility set here repeats the bounds check in updateChangeAreanLeftRightButton.
    /// </summary>
    void onUpdateUI(object obj)
    {
        isLoadVideo = false;
        int num = UserDataManager.Instance.getBestScore();
        bestScore.text = LanguageManager.Instance.getLanguageByTID("bestscore") + num;

        arenaIndex = (int)UserDataManager.Instance.getArenaType();

        updateChangeAreanLeftRightButton();
        updateUILockState();

        buttonLeft.gameObject.SetActive(true);
        buttonRight.gameObject.SetActive(true);

        if (arenaIndex == minArenaIndex)
        {
            buttonLeft.gameObject.SetActive(false);

        }

        if (arenaIndex == arenaMaxIndex)
        {
            buttonRight.gameObject.SetActive(false);
        }
    }

    void onUpdateFirstChargeUI(object data) {
        m_wdgFirstChargeContainer.gameObject.SetActive(true);
        // The first-charge entry stays visible until the user has made a first charge.
        if(m_wdgFirstChargeContainer!=null)
            m_wdgFirstChargeContainer.gameObject.SetActive(!UserDataManager.Instance.HasFirstCharge);
    }

    void onNameChanged(object data)
    {
        // The stored nickname is passed through replaceSpecialString before it is shown.
        if (inputItem != null) {
            inputItem.value = NetUtil.replaceSpecialString(UserDataManager.Instance.NickName);
        }
    }


    /// <summary>
    /// In the CN build the more-games button is always hidden. Elsewhere that button appears only
    /// when both the device rules and the CDN showMoreBotton flag allow it, with its red dot
    /// decided separately. The settings branch reports the tab and can hide the settings red dot,
    /// but never shows it.
    /// </summary>
    public void refreshInnerPushUI()
    {
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            moreButton.gameObject.SetActive(false);
        }
        else
        {

            if (DeviceHelper.canShowFamilyGames())
            {


                // Reports show type 1 when the tab is displayed; OnMoreButton and OnSettingButton
                // report type 2 for the same tabs when clicked.
                InfocUtils.reportTabShow(TAB_SENCE.SENCE_FAMILY, 1);

                Debugger.Log("innerPush canShowFamilyGames");
                if (GzCdnManager.Instance.getCdnData().showMoreBotton)
                {
                    moreButton.gameObject.SetActive(true);
                    var moreButtonRedot = moreButton.transform.FindChild("redot").GetComponent<UISprite>();
                    if (DeviceHelper.canShowFamilyGamesRedDot())
                    {
                        Debugger.Log("innerPush canShowFamilyGamesRedDot");
                        moreButtonRedot.gameObject.SetActive(true);
                    }
                    else
                    {
                        Debugger.Log("innerPush can not ShowFamilyGamesRedDot");
                        moreButtonRedot.gameObject.SetActive(false);
                    }
                }
            }
            else
            {

                moreButton.gameObject.SetActive(false);
                Debugger.Log("innerPush can not ShowFamilyGames");
            }

            if (DeviceHelper.canShowSettingInnerCard())
            {

                InfocUtils.reportTabShow(TAB_SENCE.SENCE_SETTING, 1);

                Debugger.Log("innerPush canShowSettingInnerCard");

                var settingButtonRedot = settingButton.transform.FindChild("redot").GetComponent<UISprite>();

                if (DeviceHelper.canShowSettingInnerCardRedDot())
                {
                    Debugger.Log("innerPush canShowSettingInnerCardRedDot");
                }
                else
                {
                    Debugger.Log("innerPush can not ShowSettingInnerCardRedDot");
                    settingButtonRedot.gameObject.SetActive(false);
                }

            }
            else
            {

                Debugger.Log("innerPush can not ShowSettingInnerCard");
            }

        }
    }

    /// <summary>
    /// The info text depends on _hasCloudData: with cloud data both info lines show the 5v5 texts,
    /// otherwise the first line shows the waiting text and the second line is hidden. Each optional
    /// widget is checked before use, so missing ones are skipped.
    /// </summary>
    void resetTimeActivityLanguage()
    {
        if (timeActivityInfo)
        {
            if (_hasCloudData)
            {
                timeActivityInfo.text = LanguageManager.Instance.getLanguageByTID("activity_5v5_info");
                timeActivityInfo2.text = LanguageManager.Instance.getLanguageByTID("activity_5v5_info2");
            }
            else
            {
                timeActivityInfo.text = LanguageManager.Instance.getLanguageByTID("activity_wait");
                timeActivityInfo2.gameObject.SetActive(false);
            }
        }
        if (timeActivityTitle)
        {
            timeActivityTitle.text = LanguageManager.Instance.getLanguageByTID("activity_5v5_title");
        }
        if (timeActivityLock && timeActivityLock.transform.FindChild("WaitLabel"))
        {
            timeActivityLock.transform.FindChild("WaitLabel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("activity_wait");
        }
        if (timeActivityTime && timeActivityTime.transform.FindChild("TimeLabel"))
        {
            timeActivityTime.transform.FindChild("TimeLabel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("activity_time");
        }
        if (timeActivityBtn && timeActivityBtn.transform.FindChild("WaitLabel"))
        {
            timeActivityBtn.transform.FindChild("WaitLabel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("activity_start_game");
        }
    }

    /// <summary>
    /// Static, so a delay check that succeeds runs once per process. A missing or disabled cloud
    /// setting leaves it false, and the check can run again.
    /// </summary>
    static bool ms_bHasDelayChecked = false;

    /// <summary>
    /// _startDateTime and _endDateTime bound the timed activity; activityUpdate reads them only
    /// while _activityIsOpen is true.
    /// </summary>
    private DateTime _startDateTime;

    private DateTime _endDateTime;

    private int _activityBattleTime = 0;

    /// <summary>
    /// Selects the 5v5 texts or the waiting text in resetTimeActivityLanguage.
    /// </summary>
    private bool _hasCloudData = false;

    private bool _activityIsOpen = false;

    /// <summary>
    /// Runs every frame from Update and moves the timed activity through three phases. Before the
    /// start it shows a countdown, between start and end the play button, after the end the lock.
    /// The activeSelf checks make the second and third branches switch widgets once rather than
    /// every frame.
    /// </summary>
    void activityUpdate()
    {
        if (_activityIsOpen)
        {
            // Round-tripping the time through its default string form drops fractions of a second,
            // so the countdown moves in whole seconds.
            DateTime timeNow = DateTime.Parse(DateTime.Now.ToString());
            if (timeNow.Ticks <= _startDateTime.Ticks)
            {
                TimeSpan time = DateDiff(timeNow, _startDateTime);
                string timeText = LanguageManager.Instance.getLanguageByTID("activity_time");
                // Hours include whole days, so the countdown does not wrap at 24: 1 day 3 h 5 m 9
                // s shows as 27:05:09.
                int h = time.Days * 24 + time.Hours;
                int m = time.Minutes;
                int s = time.Seconds;

                timeActivityTime.transform.FindChild("TimeLabel").GetComponent<UILabel>().text = timeText + " " + h.ToString().PadLeft(2, '0') + ":" + m.ToString().PadLeft(2, '0') + ":" + s.ToString().PadLeft(2, '0');

            }
            else if (timeNow.Ticks > _startDateTime.Ticks && timeNow.Ticks < _endDateTime.Ticks && !timeActivityBtn.gameObject.activeSelf)
            {
                timeActivityLock.gameObject.SetActive(false);

                timeActivityTime.gameObject.SetActive(false);
                timeActivityBtn.gameObject.SetActive(true);
                if (timeBg)
                {
                    timeBg.GetComponent<UIButton>().enabled = true;
                }

            }
            else if (timeNow.Ticks > _endDateTime.Ticks && !timeActivityLock.gameObject.activeSelf)
            {
                timeActivityLock.gameObject.SetActive(true);

                timeActivityTime.gameObject.SetActive(false);
                timeActivityBtn.gameObject.SetActive(false);
                if (timeBg)
                {
                    timeBg.GetComponent<UIButton>().enabled = false;
                }
            }

        }
    }

    /// <summary>
    /// Returns the absolute difference of the two times. Duration() drops the sign, so argument
    /// order does not matter: 10:00 and 12:30 give 2 h 30 m either way.
    /// </summary>
    public static TimeSpan DateDiff(DateTime DateTime1, DateTime DateTime2)
    {
        string dateDiff = null;
        TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
        TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
        TimeSpan ts = ts1.Subtract(ts2).Duration();
        dateDiff = ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分钟" + ts.Seconds.ToString() + "秒";
        return ts;
    }

    /// <summary>
    /// Timed 5v5 entry. A pending forced update always wins. Otherwise an empty name shows the
    /// hint, no network shows the offline tip, and the sync state chooses between syncing first,
    /// replayed later as Team5v5, and creating the team now.
    /// </summary>
    public void OnTimeActivityBtn()
    {


        Singleton<AudioManager>.Instance.playButton();

        string url = _getUpdateUrl();
        if (url != string.Empty)
        {
            GameLogic.SetUpdateUrl(url);
            UIManager.CreateUI(UIType.UI_UpdateTips);
            return;
        }

        string s = inputItem.value;
        if (s.Length == 0)
        {
            // Builds the enter-name hint. It is placed two tenths of the screen height above
            // centre, waits one second, then slides up another tenth over 0.3 s; at a height of
            // 720 that is y 144 to y 216. Its background is 500 units wider than the text.
            GameObject hintGO = Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
            hintGO.transform.parent = GameValues.Instance.UITipsPanel.transform;
            hintGO.transform.localScale = Vector3.one * 1;
            hintGO.transform.localPosition = new Vector3(0, GameConfigs.height / 10f * 2, 0);
            UILabel label = hintGO.GetComponent<UILabel>();
            label.text = LanguageManager.Instance.getLanguageByTID("inputname");
            UISprite bg = hintGO.transform.Find("bg").GetComponent<UISprite>();
            bg.width = label.width + 500;

            TweenPosition tp = hintGO.AddComponent<TweenPosition>();
            tp.from = hintGO.transform.localPosition;
            tp.to = hintGO.transform.localPosition + new Vector3(0, GameConfigs.height / 10f * 1, 0);
            tp.duration = 0.3f;
            tp.delay = 1f;
            tp.PlayForward();

        }
        else if (DeviceHelper.isNetworkReady())
        {
            UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
            Debugger.Log("onTimeActivityButton: userSyncType   " + (int)syncType);
            Singleton<AudioManager>.Instance.playButton();

            if (syncType == UserSynchroizedType.NoSynchronized)
            {
                // The loading screen stays up until checkAccountSync answers; the request type
                // string labels this request for the loading screen.
                UIManager.showLoading(true, true);
                UIManager.setLoadingResquestType("801");
                enterNetType = IntoNetEntranceType.Team5v5;
                UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
            }
            else if (syncType == UserSynchroizedType.SynchronizedFinish)
            {
                // The typed name is stored as the temporary nickname before the team request, so
                // later team screens can use it.
                NativeDataManager.Instance.SetTempNickName(s);
                Team5v5Manager.Instance.createTeam(onCreate5v5Team);
                UIManager.showLoading(true, true);
                UIManager.setLoadingResquestType("41");
            }
        }
        else
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
        }


    }

    /// <summary>
    /// Closes the loading screen opened by OnTimeActivityBtn in either outcome; a failure is only
    /// logged with its error code.
    /// </summary>
    void onCreate5v5Team(bool bSuccess, Team5v5Manager.ERROR_CODE code)
    {
        UIManager.showLoading(false, true);
        if (bSuccess)
        {
            BuyHeroActivitiesDataManager.DebugLog("UI_Team5V5Panel", "33333333333");
            UIManager.CreateUI(UIType.UI_Team5V5Panel);
        }
        else
        {
            Debugger.Log("创建5v5组队失败，错误码是 + " + code.ToString());
        }
    }

    /// <summary>
    /// Both skin buttons open the hero panel through OpenChooseHeroPanel.
    /// </summary>
    private void ChooseSkinButtonCallBack(GameObject obj)
    {
        OpenChooseHeroPanel();
    }

    /// <summary>
    /// Same flow as OpenChooseHeroPanel, with the network check first and a switch on the sync
    /// state; SynchronizedIng matches no case and does nothing.
    /// </summary>
    private void ChooseSkinButtonCallBackOld(GameObject obj)
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_HOME_HERO_BUTTON);
        Singleton<AudioManager>.Instance.playButton();
        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return;
        }

        UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
        Debugger.Log("onChooseSkinButton: userSyncType   " + (int)syncType);
        switch (syncType)
        {
            case UserSynchroizedType.NoSynchronized:
                enterNetType = IntoNetEntranceType.ChooseHero;
                UIManager.showLoading(true, true);
                UIManager.setLoadingResquestType("701");
                UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
                break;
            case UserSynchroizedType.SynchronizedFinish:
                UIClass heroPanel = UIManager.CreateUI(UIType.UI_ChooseHeroPanel);
                hideGoldAndDiamondUI();
                break;
        }
    }

    /// <summary>
    /// Replays the entrance remembered in enterNetType once the account is synchronized. Each
    /// branch repeats what its button does in the synchronized case, so a change to a button's
    /// synced path must be mirrored here. None and other values only hide the loading screen.
    /// </summary>
    private void intoNetEntranceByEntrance()
    {
        UIManager.showLoading(false, true);
        if (enterNetType == IntoNetEntranceType.ChooseHero)
        {
            UIClass chooseHeroUI = UIManager.CreateUI(UIType.UI_ChooseHeroPanel);
        }
        else if (enterNetType == IntoNetEntranceType.publicPorted)
        {
            // Mode value 1 selects the single unlimited mode; any other value selects multiplayer.
            EModeType type = TempNetData.Instance.OneUnlimitedMode == 1 ? EModeType.eOneUnlimited : EModeType.eMulti;
            GameLogic.ModeManager.setModeType(type);
            AgeManager.Instance.arenaType = (EArenaType)arenaIndex;

            startOnlineGame();
        }
        else if (enterNetType == IntoNetEntranceType.TeamBattle)
        {
            NativeDataManager.Instance.SetTempNickName(inputItem.value);
            UIManager.CreateUI(UIType.UI_CreateTeam);
        }
        else if (enterNetType == IntoNetEntranceType.TimeLimited)
        {
            GameLogic.ModeManager.setModeType(EModeType.eOneLimited);
            AgeManager.Instance.arenaType = EArenaType.eHeigh;

            if (GameValues.Instance.TeamBattle)
            {
                GameValues.Instance.TeamBattle = false;
            }

            startOnlineGame();
        }
        else if (enterNetType == IntoNetEntranceType.Team5v5)
        {
            NativeDataManager.Instance.SetTempNickName(inputItem.value);
            Team5v5Manager.Instance.createTeam(createTeamCallback);
            UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_5V5_ENTRANCE);
        }
        else if (enterNetType == IntoNetEntranceType.diamond)
        {
            Singleton<AudioManager>.Instance.playButton();
            UIManager.CreateUI(UIType.UI_DiamondStore);
        }
        else if (enterNetType == IntoNetEntranceType.Gold)
        {
            Singleton<AudioManager>.Instance.playButton();
            UIManager.CreateUI(UIType.UI_GlodCoinStore);
        }
        else if (enterNetType == IntoNetEntranceType.Notice)
        {
            PrepareShowNocicePanel();
        }
        else if (enterNetType == IntoNetEntranceType.BattleRoyale)
        {
            gotoBattleRoyale();
        }
    }

    /// <summary>
    /// State 1 replays the entrance and then clears it. -1 and -2 only hide the loading screen and
    /// keep enterNetType, which the next button press overwrites. Any other state leaves the
    /// loading screen visible.
    /// </summary>
    void checkAccountUserdataSyncCallBack(int state)
    {
        if (state == 1)
        {
            intoNetEntranceByEntrance();
            enterNetType = IntoNetEntranceType.None;
        }
        else if (state == -1 || state == -2)
        {
            UIManager.showLoading(false, true);
        }
    }

    /// <summary>
    /// Re-applies localized labels after a language switch. A label set elsewhere but not rewritten
    /// here keeps the old language until the panel is rebuilt.
    /// </summary>
    public void updateLanguage()
    {
        resetTimeActivityLanguage();
        inputItem.defaultText = LanguageManager.Instance.getLanguageByTID("inputname");
        startButton.transform.Find("StartLabel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("battle_online_daluandou");
        nianShouMarkLabel.text = LanguageManager.Instance.getLanguageByTID("nian_shou_going");
        offlineButton.transform.Find("StartLabel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("offline_game");
        teamBtnLabel.text = LanguageManager.Instance.getLanguageByTID("createroom_teamplay");

        activityButton.transform.FindChild("TeamBtnLabel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("championship_mode");

        transform.Find("ViewLoginPanel/taskBtn/Sprite/Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("task_look_title");
        transform.Find("ViewLoginPanel/rewardBtn/Sprite/Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("siji_reward_title");

        int finalScore = UserDataManager.Instance.getFinalScore();
        int bestScoreNum = UserDataManager.Instance.getBestScore();
        // Score texts are rewritten only when a best score exists, matching initUI, which hides
        // both labels when the best score is 0.
        if (bestScoreNum != 0)
        {
            currentScore.text = LanguageManager.Instance.getLanguageByTID("currentscore") + finalScore;
            bestScore.text = LanguageManager.Instance.getLanguageByTID("bestscore") + bestScoreNum;
        }
        if (AgeManager.Instance.getArenaUnlock(EArenaType.eHeigh))
        {
            label_arenaname.text = LanguageManager.Instance.getLanguageByTID(AgeManager.Instance.getArenaTidByType(arenaIndex));
        }
        else
        {
            label_arenaname.text = LanguageManager.Instance.getLanguageByTID(AgeManager.Instance.getArenaTidByType(arenaIndex));
        }
        howtoUnlockLabel.text = LanguageManager.Instance.getLanguageByTID("login_howtounlock");
        // The unlock condition text is rebuilt only while the lock view is visible.
        if (lockobj.activeSelf)
            updateUILockState();

        // bIsHide false keeps the current marquee on screen; bIsSendMsg stays at its default of
        // true, so a server request can still be sent.
        refreshMarqueeInfo(false);
        m_labelBattleRoyaleTitle.text = LanguageManager.Instance.getLanguageByTID("battle_royale_button_1");
    }


    /// <summary>
    /// Builds the initial home view. It must run after arenaIndex is restored and the background
    /// lists are filled.
    /// </summary>
    void initUI()
    {

        diamondButton = base.transform.FindChild("home_diamond").FindChild("diamondButton").gameObject;
        goldButton = base.transform.FindChild("home_gold").FindChild("goldButton").gameObject;
        UIEventListener.Get(diamondButton).onClick = OnDiamondButton;
        // Both currency buttons share OnDiamondButton, which tells them apart by GameObject name.
        UIEventListener.Get(goldButton).onClick = OnDiamondButton;

        int finalScore = UserDataManager.Instance.getFinalScore();
        int bestScoreNum = UserDataManager.Instance.getBestScore();
        // A best score of 0 is taken as no recorded game, so both score labels are hidden.
        if (bestScoreNum == 0)
        {
            currentScore.gameObject.SetActive(false);
            bestScore.gameObject.SetActive(false);
        }
        else
        {
            currentScore.gameObject.SetActive(true);
            bestScore.gameObject.SetActive(true);
            currentScore.text = LanguageManager.Instance.getLanguageByTID("currentscore") + finalScore;
            bestScore.text = LanguageManager.Instance.getLanguageByTID("bestscore") + bestScoreNum;
        }

        AgeManager.Instance.arenaType = (EArenaType)arenaIndex;

        updateChangeAreanLeftRightButton();


        updateUILockState();

        if (UserDataManager.Instance.getShowHeighGuide())
        {
            Debugger.Log("==========显示第一次新手引导==========");
        }

        updateTest();

        Vector3 tempPos = settingButton.transform.parent.localPosition;
        Vector3 tempPos2 = noticeButton.transform.parent.localPosition;

        // Scales a 90 unit gap against a 1280x720 base using the smaller factor. At 1920x1080 both
        // factors are 1.5, so the notice button's container sits 135 units right of the settings
        // button's container; at 2340x1080 the factor is min(1.83, 1.5) = 1.5 as well.
        float scaleX = GameConfigs.width / 1280f;
        float scaleY = GameConfigs.height / 720f;
        float scale = Mathf.Min(scaleX, scaleY);

        // Falls back to finding and wiring the notice button when the inspector left it empty.
        if (noticeButton == null)
        {
            noticeButton = base.transform.FindChild("noticeButtonContainer/noticeButton").gameObject.GetComponent<UIButton>();
            UIEventListener.Get(noticeButton.gameObject).onClick = OnNoticeButton;
        }

        noticeButton.transform.parent.localPosition = new Vector3(tempPos.x + scale * 90, tempPos.y, tempPos.z);         
        
        // The animated right arrow is shown when the next arena is flagged as newly unlocked.
        if(NativeDataManager.Instance.getArenaUnlockRight(arenaIndex + 1))
        {
            rightAction.SetActive(true);
        }

        if (diamondLabel)
        {
            diamondLabel.text = NativeDataManager.Instance.getDiamondNum(0).ToString();
        }

        if (m_wdgFirstChargeContainer != null)
            m_wdgFirstChargeContainer.gameObject.SetActive(!UserDataManager.Instance.HasFirstCharge);
    }

    /// <summary>
    /// Shows both arrows, then hides the one at each end of the range and renames the arena label.
    /// With arenaIndex 1 only the right arrow stays, with 4 only the left, and with 2 or 3 both.
    /// </summary>
    public void updateChangeAreanLeftRightButton()
    {
        if (buttonLeft)
        {
            buttonLeft.gameObject.SetActive(true);
        }

        if (buttonRight)
        {
            buttonRight.gameObject.SetActive(true);
        }

        if (arenaIndex == minArenaIndex)
        {

            buttonLeft.gameObject.SetActive(false);

        }

        if (arenaIndex == arenaMaxIndex)
        {
            buttonRight.gameObject.SetActive(false);
        }

       
        label_arenaname.text = LanguageManager.Instance.getLanguageByTID(AgeManager.Instance.getArenaTidByType(arenaIndex));

    }

    /// <summary>
    /// Splits the battle royale cooldown into two-digit fields. TotalHours is used, so hours do not
    /// wrap at a day: 90061 s gives 25, 01 and 01.
    /// </summary>
    void updateBattleRoyaleCD()
    {
        TimeSpan diff = new TimeSpan(0, 0, (int)TempNetData.Instance.BattleRoyaleCDTime);
        string strH = string.Format("{0:D2}", (int)diff.TotalHours);
        string strM = string.Format("{0:D2}", (int)diff.Minutes);
        string strS = string.Format("{0:D2}", (int)diff.Seconds);

        string time = LanguageManager.Instance.getLanguageByTID("activity_time") + strH + ":" + strM + ":" + strS;
    }

    /// <summary>
    /// Per-frame refresh of activity badges, side-button layout, nickname reporting, currencies,
    /// skin icon, timed activity, video countdown and pending sync.
    /// </summary>
    void Update()
    {
        ShowActivityTitle(null);
        refreshBtnTimer += Time.deltaTime;
        // Every half second, stacks the active side buttons above buttonsLocalPosition 75 units
        // apart. buttons[0] is never moved and inactive buttons leave no gap: with button 1
        // inactive and buttons 2 and 3 active, button 2 goes to +75 and button 3 to +150.
        if (buttons != null && buttons.Count >= 2 && refreshBtnTimer > 0.5f)
        {
            GameObject o1 = buttonsLocalPosition;
            int num = 1;
            for (int i = 1; i < buttons.Count; i++)
            {
                if (!buttons[i].activeSelf)
                {
                    continue;
                }
                buttons[i].transform.localPosition = o1.transform.localPosition + new Vector3(0, 75f, 0) * num;
                num++;
            }

            refreshBtnTimer = 0;
        }
        // While the name field has focus the nickname is reported each frame; ReportedNickName
        // sends only when the text differs from the last value it saw.
        if (inputItem.isSelected)
        {
            ReportedNickName();
        }
        goldUpdate();
        skinIconUpdate();
        activityUpdate();
        if (TempNetData.Instance.BattleRoyaleCDTime > 0)
        {
            updateBattleRoyaleCD();
        }

        // Sends the video countdown request once after the account is synchronized, and only when
        // video ads are supported and its test switch is on.
        if (isLoadVideo == false)
        {
            if (UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish)
            {
                isLoadVideo = true;

                if (GzAdManager.IsSupportVedioAd()&&GzDebug.gz_test_protocol_Vidio)
                {
                    sychVedioCountDown();
                }
            }
        }
        // Polls a sync started elsewhere for the button that set isSyncSwitch. When the sync ends,
        // NoSynchronized shows the offline tip and SynchronizedFinish replays enterNetType; in
        // both cases the second counter is stopped and reset.
        if (isSyncSwitch == true)
        {
            if (!UserDataManager.Instance.localSyncDataIng)
            {
                isSyncSwitch = false;
                UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
                if (syncType == UserSynchroizedType.NoSynchronized)
                {
                    UIManager.showLoading(false, true);
                    TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
                }
                else if (syncType == UserSynchroizedType.SynchronizedFinish)
                {
                    UIManager.showLoading(false, true);

                    Debugger.Log("UserDataManager.Instance.localSyncDataIng:  true    ");
                    intoNetEntranceByEntrance();
                }
                loadingCoutTime = 0;
                CancelInvoke("timeCountSynchDataIng");
            }
            else
            {
                Debugger.Log("UserDataManager.Instance.localSyncDataIng:    " + UserDataManager.Instance.localSyncDataIng + " loadingCoutTime:  " + loadingCoutTime);

                // Gives up once the counter passes 15. It starts at 1 and gains 1 per second, so
                // about 15 seconds later it reads 16; the sync is then marked as not synchronized
                // so the next press starts a new one.
                if (UserDataManager.Instance.localSyncDataIng && loadingCoutTime > 15)
                {
                    CancelInvoke("timeCountSynchDataIng");
                    loadingCoutTime = 0;
                    UIManager.showLoading(false, true);
                    TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
                    isSyncSwitch = false;
                    UserDataManager.Instance.localSyncDataIng = false;
                    UserDataManager.Instance.UserSynchroizedType = UserSynchroizedType.NoSynchronized;
                }
                else
                {
                    // Starts the one-second counter only once; the value 1 both marks it running
                    // and counts the first second.
                    if (loadingCoutTime == 0)
                    {
                        loadingCoutTime = 1;
                        InvokeRepeating("timeCountSynchDataIng", 1, 1);
                    }
                }
            }
        }

    }

    public void timeCountSynchDataIng()
    {
        loadingCoutTime += 1;
    }
    /// <summary>
    /// Logs the arena records for indexes 1 to 4, so arenaData.arenaList must hold at least five
    /// entries.
    /// </summary>
    private void DebugArenaData()
    {
        for (int i = 1; i < 5; i++)
        {
            Debugger.Log("====================" + (EArenaType)i + "====================");
            Debugger.Log((EArenaType)i + " unlock " + UserDataManager.Instance.arenaData.arenaList[i].unlock);
            Debugger.Log((EArenaType)i + " gameNumber " + UserDataManager.Instance.arenaData.arenaList[i].gameNumber);
            Debugger.Log((EArenaType)i + " killoffline " + UserDataManager.Instance.arenaData.arenaList[i].killoffline);
            Debugger.Log((EArenaType)i + " killonline " + UserDataManager.Instance.arenaData.arenaList[i].killonline);
            Debugger.Log((EArenaType)i + " killofflineover " + UserDataManager.Instance.arenaData.arenaList[i].killofflineover);
            Debugger.Log((EArenaType)i + " killonlineover " + UserDataManager.Instance.arenaData.arenaList[i].killonlineover);
            Debugger.Log((EArenaType)i + " maxHPoffline " + UserDataManager.Instance.arenaData.arenaList[i].maxHPoffline);
            Debugger.Log((EArenaType)i + " maxHPonline " + UserDataManager.Instance.arenaData.arenaList[i].maxHPonline);
            Debugger.Log((EArenaType)i + " maxofflineScore " + UserDataManager.Instance.arenaData.arenaList[i].maxofflineScore);
            Debugger.Log((EArenaType)i + " maxonlineScore " + UserDataManager.Instance.arenaData.arenaList[i].maxonlineScore);
        }
        Debugger.Log("====================" + EArenaType.eALL + "====================");
    }


    /// <summary>
    /// Shows the background for arenaIndex, then either the unlocked view or the lock view with its
    /// condition. Arena 1 is always open and also turns the ViewLoginPanel child on. Other arenas
    /// open when AgeManager reports them unlocked or the debug flag opens every arena.
    /// </summary>
    public void updateUILockState()
    {

        showBgByIndex(arenaIndex);

        if (arenaIndex == 1)
        {
            unlockobj.SetActive(true);
            transform.Find("ViewLoginPanel").gameObject.SetActive(true);
            lockobj.SetActive(false);

        }
        else
        {
            if (AgeManager.Instance.getArenaUnlock((EArenaType)arenaIndex) || GzDebug.OPEN_ALL_FIGHT_AREA)
            {
                unlockobj.SetActive(true);
                lockobj.SetActive(false);
            }
            else
            {
                unlockobj.SetActive(false);
                lockobj.SetActive(true);
                if (nextArenaUnlockSkillLabel)
                {
                    // Each case writes progress as current/target inside NGUI color tags. Arena 2
                    // compares the best score with GameConfigs.ArenaHeighScore; arena 3 adds
                    // offline and online kills in arena 2 against 200; arena 4 adds kills in arena
                    // 3 against 300. For example 120 offline and 35 online kills in arena 2 show
                    // 155/200.
                    switch (arenaIndex)
                    {
                        case 2:
                            nextArenaUnlockSkillLabel.text = LanguageManager.Instance.getLanguageByTID("login_unlockHeighArenaDes");
                            string text = LanguageManager.Instance.getLanguageByTID("login_unlockHeighArenaCondition");
                            float bestScore = UserDataManager.Instance.getBestScore();
                            lock_con.text = "[575454]" + text + "   [-][35BF15]" + bestScore + "[-][575454]/" + GameConfigs.ArenaHeighScore + "[-]";
                            break;
                        case 3:
                            nextArenaUnlockSkillLabel.text = LanguageManager.Instance.getLanguageByTID("login_unlockHotArenaDes");
                            string m_LanguageHighArenaName1 = LanguageManager.Instance.getLanguageByTID(AgeManager.Instance.getArenaTidByType(2));
                            UserArenaData userArenaData1 = UserDataManager.Instance.GetArenaData();
                            string unlockCondition1 = LanguageManager.Instance.getLanguageByTID("login_unlockHotArenaCondition");
                            float arena2Kills = userArenaData1.arenaList[2].killoffline + userArenaData1.arenaList[2].killonline;
                            lock_con.text = "[575454]" + m_LanguageHighArenaName1 + " " + unlockCondition1 + "   [-][35BF15]" + arena2Kills + "[-][575454]/200[-]";
                            break;
                        case 4:
                            nextArenaUnlockSkillLabel.text = LanguageManager.Instance.getLanguageByTID("login_unlockDarkArenaDes");
                            String m_LanguageHighArenaName2 = LanguageManager.Instance.getLanguageByTID(AgeManager.Instance.getArenaTidByType(3));
                            UserArenaData userArenaData2 = UserDataManager.Instance.GetArenaData();
                            string unlockCondition2 = LanguageManager.Instance.getLanguageByTID("login_unlockHotArenaCondition");
                            float arena3Kills = userArenaData2.arenaList[3].killoffline + userArenaData2.arenaList[3].killonline;
                            lock_con.text = "[575454]" + m_LanguageHighArenaName2 + " " + unlockCondition2 +"[-]   [35BF15]" + arena3Kills + "[-][575454]/300[-]";
                            break;
                    }
                }
            }
        }
    }

    public void Check5V5()
    {
        Team5v5Manager.Instance.check5V5Game();
    }

    /// <summary>
    /// List.Contains compares whole entries, so the name is replaced with the fixed placeholder
    /// only when it equals a listed word; every other name goes through replaceSpecialString.
    /// </summary>
    public void onNameChange()
    {
        if (sensitiveWord == null)
        {
            sensitiveWord = LoadSkill.GetSensitiveWord();
        }

        if (sensitiveWord.Contains(inputItem.value))
        {
            inputItem.value = "敏感词";
        }
        else
        {
            inputItem.value = NetUtil.replaceSpecialString(inputItem.value);
        }
    }

    /// <summary>
    /// Main online start. Revive counters are reset for the new match, then a pending forced update
    /// wins. Otherwise the network and sync state choose between starting now and syncing first as
    /// publicPorted. The team battle flag and the analytics event apply on every path, including
    /// the update and offline ones.
    /// </summary>
    public void OnStartButtonClick()
    {
        TempNetData.Instance.ReliveTimes = 0;	
        TempNetData.Instance.ShowRevivePanelTimes = 0;

        GameValues.Instance.skyPanel.SetActive(true);

        string url = _getUpdateUrl();
        if (url == string.Empty)
        {
            if (DeviceHelper.isNetworkReady())
            {

                UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
                Debugger.Log("login: userSyncType   " + (int)syncType);
                Singleton<AudioManager>.Instance.playButton();

                if (syncType == UserSynchroizedType.SynchronizedFinish)
                {

                    EModeType type = TempNetData.Instance.OneUnlimitedMode == 1 ? EModeType.eOneUnlimited : EModeType.eMulti;
                    GameLogic.ModeManager.setModeType(type);
                    AgeManager.Instance.arenaType = (EArenaType)arenaIndex;

                    startOnlineGame();
                }
                else if (syncType == UserSynchroizedType.NoSynchronized)
                {
                    UIManager.showLoading(true, true);
                    UIManager.setLoadingResquestType("601");
                    enterNetType = IntoNetEntranceType.publicPorted;
                    UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
                }

            }
            else
            {
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
            }
        }
        else
        {
            GameLogic.SetUpdateUrl(url);
            UIManager.CreateUI(UIType.UI_UpdateTips);
        }

        if (GameValues.Instance.TeamBattle)
        {
            GameValues.Instance.TeamBattle = false;
        }
        UmengUtils.m_builder.SendMessageByID(GAEventType.ONLINE_PORTED_MODE);
    }

    /// <summary>
    /// Final step of several online entrances. An empty name stops here with the hint and closes
    /// any loading screen the caller opened. Otherwise the game switches to online, test players
    /// get a random name, previous game values are cleared, and a first game starts directly while
    /// later games register the nickname through BattleStartNet.
    /// </summary>
    public void startOnlineGame()
    {
        Singleton<AudioManager>.Instance.playButton();
        string str = inputItem.value;
        if (str.Length == 0)
        {
            GameObject hintGO = Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
            hintGO.transform.parent = GameValues.Instance.UITipsPanel.transform;
            hintGO.transform.localScale = Vector3.one * 1;
            hintGO.transform.localPosition = new Vector3(0, GameConfigs.height / 10f * 2, 0);
            UILabel label = hintGO.GetComponent<UILabel>();
            label.text = LanguageManager.Instance.getLanguageByTID("inputname");
            UISprite bg = hintGO.transform.Find("bg").GetComponent<UISprite>();
            bg.width = label.width + 500;

            TweenPosition tp = hintGO.AddComponent<TweenPosition>();
            tp.from = hintGO.transform.localPosition;
            tp.to = hintGO.transform.localPosition + new Vector3(0, GameConfigs.height / 10f * 1, 0);
            tp.duration = 0.3f;
            tp.delay = 1f;
            tp.PlayForward();
            UIManager.showLoading(false, true);
            return;
        }

        GameValues.Instance.OnNet = true;
        NativeDataManager.Instance.setOnline(true);
        SkillManager.Instance.updateWeightCSV();
        if (GameValues.Instance.isTestPlayer)
        {
            TempNetData.Instance.nickName = GameValues.Instance.getRandomName().Trim();
        }
        else
        {
            TempNetData.Instance.nickName = str;
        }

        UmengUtils.m_builder.SendMessageByID(GAEventType.NETGAMENUMBER);
        GameValues.Instance.clear(true);
        if (UserDataManager.Instance.getIsFirstGame())
        {
            onHideLoginView(null);
        }
        else
        {
            if (GameValues.Instance.isTestPlayer)
            {
                GameValues.Instance.isTesting = true;
            }
            BattleStartNet.Instance.requestRegister(TempNetData.Instance.nickName);
        }


        // Counts the online start per arena type for analytics; other arena types send nothing.
        if (AgeManager.Instance.arenaType == EArenaType.eLow)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.Online_low_arena_count_key);
        }
        else if (AgeManager.Instance.arenaType == EArenaType.eHeigh)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.Online_high_arena_count_key);
        }
        else if (AgeManager.Instance.arenaType == EArenaType.eHot)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.Online_hot_arena_count_key);
        }
        else if (AgeManager.Instance.arenaType == EArenaType.eDark)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.Online_dark_arena_count_key);
        }
    }

    /// <summary>
    /// Moves the label down by m_y while held and back on release, so the text follows the pressed
    /// button.
    /// </summary>
    void OnStartButtonPress(GameObject go, bool state)
    {
        startPress = state;
        if (state)
        {
            startlabel.localPosition = new Vector3(0, labely - m_y, 0);
        }
        else
        {
            startlabel.localPosition = new Vector3(0, labely, 0);
        }

    }

    void OnStartButtonHover(GameObject go, bool state)
    {
        Debugger.Log("OnStartButtonHover " + state);
    }


    void OnOfflineButtonPress(GameObject go, bool state)
    {

        offlinePress = state;
        if (state)
        {
            offlinelabel.localPosition = new Vector3(0, labely - m_y, 0);
        }
        else
        {
            offlinelabel.localPosition = new Vector3(0, labely, 0);
        }

    }

    void onHideLoginView(object data)
    {
        UIManager.PopAll();
        GameValues.Instance.playAgain();

    }

    /// <summary>
    /// Reports the start of the new-user guide and launches an offline game after 0.5 s via Invoke.
    /// </summary>
    public void onStartGuide(object data)
    {
        InfocUtils.reportNewUserGuide(0, 0);
        Invoke("OnOfflineButton", 0.5f);
    }

    /// <summary>
    /// Offline start. It resets revive counters, sets the unlimited single mode in the selected
    /// arena, goes offline, stores the name, prepares map, skin and monsters, closes all UI and
    /// starts play. offlineButton is disabled so repeated taps do not start a second game.
    /// </summary>
    public void OnOfflineButton()
    {

        TempNetData.Instance.ReliveTimes = 0;
        TempNetData.Instance.ShowRevivePanelTimes = 0;

        MiniMapManager.Instance.HideMap();

        GameLogic.ModeManager.setModeType(EModeType.eOneUnlimited);

        Singleton<NianShouDataManager>.Instance.RefreshKillNum();

        BattleManager.Instance.resetReward();
        AgeManager.Instance.arenaType = (EArenaType)arenaIndex;
        Singleton<AudioManager>.Instance.playButton();
        offlineButton.enabled = false;

        GameValues.Instance.OnNet = false;
        NativeDataManager.Instance.setOnline(false);
        SkillManager.Instance.updateWeightCSV();
        // The typed name becomes both the match nickname and the user's stored nickname.
        TempNetData.Instance.nickName = inputItem.value;
        UserDataManager.Instance.NickName = inputItem.value;
        MapRandomer.Instance.randomMapId();
        BattleOverData.Instance.SetUseSkinId(UserDataManager.Instance.getSkinId());
        MonsterManager.Instance.MonsterInit();
        UIManager.PopAll();

        UmengUtils.m_builder.SendMessageByID(GAEventType.GAMENUMBER);
        // A random map is chosen only after the first game; the first game keeps the id from
        // randomMapId.
        if (!UserDataManager.Instance.getIsFirstGame())
        {
            MapRandomer.Instance.randomMap();
        }

        // Hides the three network quality icons for the offline match; each is null-checked
        // separately.
        if(GameLogic.UIRootController != null)
        {
            if(GameLogic.UIRootController.wifiGood != null)
            {
                GameLogic.UIRootController.wifiGood.gameObject.SetActive(false);
            }
            if(GameLogic.UIRootController.wifibed != null)
            {
                GameLogic.UIRootController.wifibed.gameObject.SetActive(false);
            }
            if(GameLogic.UIRootController.wifioff != null)
            {
                GameLogic.UIRootController.wifioff.gameObject.SetActive(false);
            }
        }

        GameValues.Instance.playAgain();
        if (GameValues.Instance.quitGameBtn != null)
        {
            GameValues.Instance.quitGameBtn.SetActive(true);
        }

        if (AgeManager.Instance.arenaType == EArenaType.eLow)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_low_arena_count_key);
        }
        else if (AgeManager.Instance.arenaType == EArenaType.eHeigh)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_high_arena_count_key);
        }
        else if (AgeManager.Instance.arenaType == EArenaType.eHot)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_hot_arena_count_key);
        }
        else if (AgeManager.Instance.arenaType == EArenaType.eDark)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_dark_arena_count_key);
        }

        if (GameValues.Instance.rankObject)
        {
            GameValues.Instance.rankObject.SetActive(true);
        }
        if (GameValues.Instance.rank5V5Object)
        {
            GameValues.Instance.rank5V5Object.SetActive(false);
            GameValues.Instance.teamkilling5V5.SetActive(false);
        }
    }

    /// <summary>
    /// Reports the settings tab click only when the settings card may be shown, then opens the
    /// settings panel.
    /// </summary>
    public void OnSettingButton()
    {

        if (DeviceHelper.canShowSettingInnerCard())
        {

            InfocUtils.reportTabShow(TAB_SENCE.SENCE_SETTING, 2);
        }
        Singleton<AudioManager>.Instance.playButton();
        UIManager.CreateUI(UIType.UI_SettingPanel);
    }


    /// <summary>
    /// Notice board. The first-view report is sent only while the notice system has not started.
    /// SynchronizedIng hands over to the polling in Update via isSyncSwitch; NoSynchronized starts
    /// a sync and replays Notice from the callback.
    /// </summary>
    public void OnNoticeButton(GameObject btn)
    {
        if (!NetForNotice.Instance.isStart)
        {
            InfocUtils.ReportNoticePanel(0, 0, 1);
        }
        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
            return;
        }

        GzTK.TKEvent("TKE_NOTICE_BOARD_CLICK");

        UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
        Debugger.Log("login: userSyncType   " + (int)syncType);
        if (syncType == UserSynchroizedType.NoSynchronized)
        {
            UIManager.showLoading(true, true);
            enterNetType = IntoNetEntranceType.Notice;
            UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
        }
        else if (syncType == UserSynchroizedType.SynchronizedIng)
        {
            enterNetType = IntoNetEntranceType.Notice;
            UIManager.showLoading(true, true);
            isSyncSwitch = true;
        }
        else if (syncType == UserSynchroizedType.SynchronizedFinish)
        {
            PrepareShowNocicePanel();
        }
    }

    public void PrepareShowNocicePanel()
    {
        NetForNotice.Instance.LoadNoticeData();
    }


    public void OnFreeAdButton()
    {
        Singleton<AudioManager>.Instance.playButton();
        UIManager.CreateUI(UIType.UI_FreeAd);
    }


    /// <summary>
    /// Shared by both currency buttons and by OpenWeekCard. A synchronized account gets the store
    /// at once, with the tab chosen by the clicked object's name: diamondButton opens diamonds, any
    /// other name opens gold. The unsynchronized paths replay the diamond entrance, which opens the
    /// diamond store without setting a tab.
    /// </summary>
    private void OnDiamondButton(GameObject obj)
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_DIAMONDS_ICON);
        Umeng.Analytics.Event("mag_buy_new_card");
        if (DeviceHelper.isNetworkReady())
        {
            UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
            Debugger.Log("onDiamondButton: userSyncType   " + (int)syncType);
            Singleton<AudioManager>.Instance.playButton();
            if (syncType == UserSynchroizedType.NoSynchronized)
            {
                Debug.LogError(GzDebug.GetLogError("未同步"));
                UIManager.showLoading(true, true);
                enterNetType = IntoNetEntranceType.diamond;
                UIManager.setLoadingResquestType("501");
                UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);

            }
            else if (syncType == UserSynchroizedType.SynchronizedIng)
            {
                enterNetType = IntoNetEntranceType.diamond;
                UIManager.showLoading(true, true);
                UIManager.setLoadingResquestType("502");
                isSyncSwitch = true;
            }
            else if (syncType == UserSynchroizedType.SynchronizedFinish)
            {
                Singleton<AudioManager>.Instance.playButton();
                UIClass store = UIManager.CreateUI(UIType.UI_DiamondStore);
                StorePanelManager sm = store.obj.GetComponent<StorePanelManager>();
                // Only the exact name diamondButton selects diamonds, so renaming that object
                // moves it to the gold tab.
                if (obj.name == "diamondButton")
                {
                    Debug.LogError("按的是钻石");
                    sm.SetStoreType(UIType.UI_DiamondStore);
                }
                else{
                    Debug.LogError("按的是金币");
                    sm.SetStoreType(UIType.UI_GlodCoinStore);
                }
                sm.SetFromType(UIType.UI_Start, null);
            }
        }
        else
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
        }
    }

    /// <summary>
    /// Gold entrance without a SynchronizedIng case; its synchronized path opens the diamond store
    /// UI.
    /// </summary>
    private void OnGlodButton(GameObject obj)
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_COINS_ICON);
        if (DeviceHelper.isNetworkReady())
        {
            UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
            Debugger.Log("onGoldButton: userSyncType   " + (int)syncType);
            Singleton<AudioManager>.Instance.playButton();
            if (syncType == UserSynchroizedType.NoSynchronized)
            {
                UIManager.showLoading(true, true);
                enterNetType = IntoNetEntranceType.Gold;
                UIManager.setLoadingResquestType("401");
                UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
            }
            else if (syncType == UserSynchroizedType.SynchronizedFinish)
            {
                Singleton<AudioManager>.Instance.playButton();
                UIManager.CreateUI(UIType.UI_DiamondStore);
            }
        }
        else
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
        }
    }

    /// <summary>
    /// Timed battle. The click event is sent once if any activity runs in the limited reward mode.
    /// The game is always the limited mode in the high arena, whatever arenaIndex shows, and the
    /// team battle flag is cleared before starting.
    /// </summary>
    public void OnTimeBattleButton()
    {
		for (int i = 0; i < AllActivityVarSystem.Instance.GetAllActivityVarItem().Count; i++) 
		{
			if(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame == (int)ActivityMatchType.LimtedRewardActivity)
			{
					GzTK.TKEvent(GzTK.TKE_1220_LIMTED_ACTIVITY_CLICK);
				break;
			}

		}



        Singleton<AudioManager>.Instance.playButton();

        string url = _getUpdateUrl();
        if (url == string.Empty)
        {
            if (DeviceHelper.isNetworkReady())
            {
                UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
                Debugger.Log("onTimeBattleButton: userSyncType   " + (int)syncType);
                Singleton<AudioManager>.Instance.playButton();
                if (syncType == UserSynchroizedType.NoSynchronized)
                {
                    UIManager.showLoading(true, true);
                    UIManager.setLoadingResquestType("301");
                    enterNetType = IntoNetEntranceType.TimeLimited;
                    UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
                }
                else if (syncType == UserSynchroizedType.SynchronizedFinish)
                {
                    GameLogic.ModeManager.setModeType(EModeType.eOneLimited);
                    AgeManager.Instance.arenaType = EArenaType.eHeigh;

                    if (GameValues.Instance.TeamBattle)
                    {
                        GameValues.Instance.TeamBattle = false;
                    }

                    startOnlineGame();
                }
            }
            else
            {
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
            }
        }
        else
        {
            GameLogic.SetUpdateUrl(url);
            UIManager.CreateUI(UIType.UI_UpdateTips);
        }
        UmengUtils.m_builder.SendMessageByID(GAEventType.FLASH_GAME_MODE);
    }

    /// <summary>
    /// 5v5 entrance. Unlike OnTimeActivityBtn, the name check runs before the forced-update check,
    /// so an empty name shows the hint even when an update is pending.
    /// </summary>
    public void OnTeam5V5Button()
    {
		for (int i = 0; i < AllActivityVarSystem.Instance.GetAllActivityVarItem().Count; i++) 
		{
			if(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame == (int)ActivityMatchType.LimtedRewardActivity)
			{
					GzTK.TKEvent(GzTK.TKE_1220_5V5_ACTIVITY_CLICK);
				break;
			}

		}


        Singleton<AudioManager>.Instance.playButton();
        string s = inputItem.value;
        if (s.Length == 0)
        {
            GameObject hintGO = Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
            hintGO.transform.parent = GameValues.Instance.UITipsPanel.transform;
            hintGO.transform.localScale = Vector3.one * 1;
            hintGO.transform.localPosition = new Vector3(0, GameConfigs.height / 10f * 2, 0);
            UILabel label = hintGO.GetComponent<UILabel>();
            label.text = LanguageManager.Instance.getLanguageByTID("inputname");
            UISprite bg = hintGO.transform.Find("bg").GetComponent<UISprite>();
            bg.width = label.width + 500;

            TweenPosition tp = hintGO.AddComponent<TweenPosition>();
            tp.from = hintGO.transform.localPosition;
            tp.to = hintGO.transform.localPosition + new Vector3(0, GameConfigs.height / 10f * 1, 0);
            tp.duration = 0.3f;
            tp.delay = 1f;
            tp.PlayForward();
            return;
        }
        string url = _getUpdateUrl();
        if (url == string.Empty)
        {
            if (DeviceHelper.isNetworkReady())
            {
                UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
                Debugger.Log("on5v5Button: userSyncType   " + (int)syncType);
                Singleton<AudioManager>.Instance.playButton();
                if (syncType == UserSynchroizedType.NoSynchronized)
                {
                    enterNetType = IntoNetEntranceType.Team5v5;
                    UIManager.showLoading(true, true);
                    UIManager.setLoadingResquestType("201");
                    UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
                }
                else if (syncType == UserSynchroizedType.SynchronizedFinish)
                {
                    NativeDataManager.Instance.SetTempNickName(s);
                    Team5v5Manager.Instance.createTeam(createTeamCallback);
                    UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_5V5_ENTRANCE);
                }
            }
            else
            {
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
            }
        }
        else
        {
            GameLogic.SetUpdateUrl(url);
            UIManager.CreateUI(UIType.UI_UpdateTips);
        }
    }

    /// <summary>
    /// Closes the loading screen after either outcome; a failure is only logged with its code.
    /// </summary>
    void createTeamCallback(bool bSuccess, Team5v5Manager.ERROR_CODE code)
    {
        if (bSuccess)
        {
            UIManager.CreateUI(UIType.UI_Team5V5Panel);
        }
        else
        {
            Debugger.Log("create team fail error code is " + code.ToString());
        }

        UIManager.showLoading(false, true);

    }

    /// <summary>
    /// Team battle room. An empty name shows the hint; a synchronized account stores the name and
    /// opens room creation, otherwise TeamBattle is replayed after sync.
    /// </summary>
    public void OnTeamButton()
    {
        string s = inputItem.value;
        if (s.Length == 0)
        {
            GameObject hintGO = Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
            hintGO.transform.parent = GameValues.Instance.UITipsPanel.transform;
            hintGO.transform.localScale = Vector3.one * 1;
            hintGO.transform.localPosition = new Vector3(0, GameConfigs.height / 10f * 2, 0);
            UILabel label = hintGO.GetComponent<UILabel>();
            label.text = LanguageManager.Instance.getLanguageByTID("inputname");
            UISprite bg = hintGO.transform.Find("bg").GetComponent<UISprite>();
            bg.width = label.width + 500;

            TweenPosition tp = hintGO.AddComponent<TweenPosition>();
            tp.from = hintGO.transform.localPosition;
            tp.to = hintGO.transform.localPosition + new Vector3(0, GameConfigs.height / 10f * 1, 0);
            tp.duration = 0.3f;
            tp.delay = 1f;
            tp.PlayForward();
            return;
        }
        string url = _getUpdateUrl();
        if (url == string.Empty)
        {
            if (DeviceHelper.isNetworkReady())
            {
                UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
                Debugger.Log("onTeamButton: userSyncType   " + (int)syncType);
                Singleton<AudioManager>.Instance.playButton();
                if (syncType == UserSynchroizedType.NoSynchronized)
                {
                    enterNetType = IntoNetEntranceType.TeamBattle;
                    UIManager.showLoading(true, true);
                    UIManager.setLoadingResquestType("101");
                    UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
                }
                else if (syncType == UserSynchroizedType.SynchronizedFinish)
                {
                    NativeDataManager.Instance.SetTempNickName(s);
                    UIManager.CreateUI(UIType.UI_CreateTeam);
                }
            }
            else
            {
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
            }
        }
        else
        {
            GameLogic.SetUpdateUrl(url);
            UIManager.CreateUI(UIType.UI_UpdateTips);
        }
    }

    public void OnRateButton()
    {
        Singleton<AudioManager>.Instance.playButton();
        RateManager.OpenUrl();
    }


    public void OnMoreButton()
    {
        GzTK.TKEvent("TKE_LIEBAO_GAME_CLICK");

        InfocUtils.reportTabShow(TAB_SENCE.SENCE_FAMILY, 2);

        Singleton<AudioManager>.Instance.playButton();
        UIManager.CreateUI(UIType.UI_MoreGames);
    }

    /// <summary>
    /// Toggles test player mode, saves it natively and relabels the test button through updateTest.
    /// </summary>
    public void OnTestButton()
    {

        GameValues.Instance.isTestPlayer = !GameValues.Instance.isTestPlayer;
        NativeDataManager.Instance.setTesting(GameValues.Instance.isTestPlayer);
        updateTest();
    }

    /// <summary>
    /// Fills in a random name, stores it as the temporary nickname and reports it at once, without
    /// waiting for the input to gain focus.
    /// </summary>
    public void OnChangeNameButton()
    {
        Singleton<AudioManager>.Instance.playButton();
        string tempStr = GameValues.Instance.getRandomName();
        inputItem.value = tempStr;
        NativeDataManager.Instance.SetTempNickName(tempStr);
        ReportedNickName();
    }
    void updateTest()
    {
        if (NativeDataManager.Instance.getTesting())
        {
            testButton.transform.Find("SkillLabel").GetComponent<UILabel>().text = "testing";
            testButton.transform.Find("SkillLabel_shadow").GetComponent<UILabel>().text = "testing";
            testButton.normalSprite = "voice";
        }
        else
        {
            testButton.transform.Find("SkillLabel").GetComponent<UILabel>().text = "dont test";
            testButton.transform.Find("SkillLabel_shadow").GetComponent<UILabel>().text = "dont test";
            testButton.normalSprite = "mute";
        }
    }

    /// <summary>
    /// Moves one arena left. Reaching 1 hides the left arrow, and going from 4 to 3 shows the right
    /// arrow again. The new arena is saved to user data, the lock view rebuilt and the event badge
    /// rechecked, since that badge depends on the arena.
    /// </summary>
    public void OnButtonLeft()
    {
        Singleton<AudioManager>.Instance.playButton();
        if (arenaIndex == minArenaIndex)
        {
            return;
        }

        // The unlock pointer is hidden whenever the player moves left.
        rightAction.SetActive(false);

        arenaIndex--;
        if (arenaIndex == minArenaIndex)
        {

            buttonLeft.gameObject.SetActive(false);

        }

        if (arenaIndex == arenaMaxIndex - 1)
        {
            buttonRight.gameObject.SetActive(true);
        }

        label_arenaname.text = LanguageManager.Instance.getLanguageByTID(AgeManager.Instance.getArenaTidByType(arenaIndex));
        AgeManager.Instance.arenaType = (EArenaType)arenaIndex;
        UserDataManager.Instance.setArenaType(AgeManager.Instance.arenaType);
        updateUILockState();

        RefreshNianShouMark(null);
    }

    /// <summary>
    /// Moves one arena right. If the target arena carried the newly unlocked mark, it is cleared
    /// and the pointer hidden; the pointer shows again if the arena after the new one is also newly
    /// unlocked. Going from 1 to 2 shows the left arrow, and reaching 4 hides the right arrow.
    /// </summary>
    public void OnButtonRight()
    {
        Singleton<AudioManager>.Instance.playButton();
        if (arenaIndex == arenaMaxIndex)
        {

            return;
        }

        if (NativeDataManager.Instance.getArenaUnlockRight(arenaIndex + 1))
        {
            NativeDataManager.Instance.setNewArenaUnlock(arenaIndex + 1);
            rightAction.SetActive(false);
        }

        arenaIndex++;

        if (arenaIndex < arenaMaxIndex)
        {
            if (NativeDataManager.Instance.getArenaUnlockRight(arenaIndex + 1))
            {
                rightAction.SetActive(true);
            }
        }
        if (arenaIndex == arenaMaxIndex)
        {
            buttonRight.gameObject.SetActive(false);
        }

        if (arenaIndex == minArenaIndex + 1)
        {
            buttonLeft.gameObject.SetActive(true);
        }

        label_arenaname.text = LanguageManager.Instance.getLanguageByTID(AgeManager.Instance.getArenaTidByType(arenaIndex));

        AgeManager.Instance.arenaType = (EArenaType)arenaIndex;
        UserDataManager.Instance.setArenaType(AgeManager.Instance.arenaType);

        updateUILockState();

        // Clears the high arena's first-unlock flag the first time the player moves right after it
        // was set.
        if (UserDataManager.Instance.getArenaHeighFirstUnlock())
        {
            UserDataManager.Instance.setArenaHeighFirstUnlock();
        }

        RefreshNianShouMark(null);
    }

    /// <summary>
    /// Runs every frame, so each label is written only when its value changed.
    /// </summary>
    void goldUpdate()
    {
        if (goldLabel.text != UserDataManager.Instance.CoinNum.ToString())
        {
            goldLabel.text = UserDataManager.Instance.CoinNum.ToString();
        }

        if (diamondLabel.text != NativeDataManager.Instance.getDiamondNum(0).ToString())
        {
            diamondLabel.text = NativeDataManager.Instance.getDiamondNum(0).ToString();
        }
    }



    void skinIconUpdate()
    {

        if (curSkinID != UserDataManager.Instance.GetSkinResID())
        {
            curSkinID = UserDataManager.Instance.GetSkinResID();
            string str = "char_" + curSkinID;
            chooseSkinButton.normalSprite = str;
            chooseSkinButton.hoverSprite = str;
            chooseSkinButton.pressedSprite = str;
        }
    }



    /// <summary>
    /// Converts the 1-based arena index to a list position; out-of-range values change nothing.
    /// arenaList is indexed at the same position, so it must be at least as long as bgList.
    /// </summary>
    void showBgByIndex(int index)
    {

        int i = index - 1;
        if (i >= 0 && i < bgList.Count)
        {
            if (curBg)
                curBg.SetActive(false);

            curBg = bgList[i];
            curBg.SetActive(true);

            if (curArena)
                curArena.SetActive(false);

            curArena = arenaList[i];
            curArena.SetActive(true);
        }

    }

    /// <summary>
    /// Reads the cloud section section_global_delay. When global_delay_open is above 0, it starts
    /// the network check with the two server addresses and the token from that JSON and marks it
    /// done. A missing section or a value of 0 leaves the static flag false.
    /// </summary>
    protected void networkDelayCheck()
    {
        Debugger.Log("[delay] ready check.");

        if (ms_bHasDelayChecked)
            return;

        Debugger.Log("[delay] start check.");

        string sectionKey = "section_global_delay";
        string data = DeviceHelper.getCloudData(2, sectionKey);

        if (data == string.Empty)
        {
            Debugger.Log("[delay] no cloud section '" + sectionKey + "'.");
            return;
        }
        Debugger.Log("[delay] cloud data = " + data);

        JsonData json = JsonMapper.ToObject(data);
        int on = (int)json["global_delay_open"];
        if (on > 0)
        {
            string delayServerUrl = (string)json["delayServerUrl"];
            string reportServerUrl = (string)json["reportServerUrl"];
            string reportToken = (string)json["reportToken"];
            NetManager.Instance.networkChect(delayServerUrl, reportServerUrl, reportToken);

            ms_bHasDelayChecked = true;
        }
    }


    /// <summary>
    /// Returns the forced-update URL, or empty for no update. The CN build never gets one;
    /// elsewhere the URL is returned only if the cloud section has both a version and a url and
    /// that version is newer than the installed one.
    /// </summary>
    protected string _getUpdateUrl()
    {
        if (UmengUtils.m_channel == ChannelType.CN)
            return string.Empty;

        string sectionKey = "section_update";
        string data = DeviceHelper.getCloudData(2, sectionKey);

        if (data == string.Empty)
        {
            Debugger.Log("[update] no cloud section '" + sectionKey + "'.");
            return string.Empty;
        }
        Debugger.Log("[update] cloud data = " + data);

        JsonData json = JsonMapper.ToObject(data);

        if (((IDictionary)json).Contains("version"))
        {
            Version localVer = new Version(DeviceHelper.getVersionCode());
            Version cloudVer = new Version((string)json["version"]);

            // Only a newer cloud version returns the url. Local 1.2.3 against cloud 1.2.4 prompts;
            // against cloud 1.2.3 it does not.
            if (localVer < cloudVer)
            {
                if (((IDictionary)json).Contains("url"))
                {
                    string url = (string)json["url"];
                    Debugger.Log("[update] url = " + url);

                    return url;
                }
                else
                {
                    Debugger.Log("[update] no url in json.");
                    return string.Empty;
                }
            }
            else
            {
                Debugger.Log("[update] localVer >= cloudVer (" + localVer + " >= " + cloudVer + ").");
                return string.Empty;
            }
        }
        else
        {
            Debugger.Log("[update] no version in json.");
            return string.Empty;
        }
    }

    /// <summary>
    /// Does nothing unless the process flag allows the marquee. Old users with a marquee count of
    /// 10 or less get a fixed localized tip. Otherwise the marquee is hidden and cleared when
    /// bIsHide is set, and a server text is requested when bIsSendMsg is set; responseMarquee
    /// passes false so a failed reply does not send another request.
    /// </summary>
    private void refreshMarqueeInfo(bool bIsHide = true, bool bIsSendMsg = true)
    {
        if (!GzProcessFlag.Instance.canRunMarquee())
            return;

        if (nexttipbgObj)
        {
            if (NativeDataManager.Instance.getOldUserAcceptAward() == 1 && NativeDataManager.Instance.getGoldMarqueeCount() <= 10)
            {
                nexttipbgObj.gameObject.SetActive(true);
                nexttipbgObj.transform.Find("nexttip").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
                nexttipbgObj.transform.Find("nexttip").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("shengjitishi_2_bs");
                // Estimates the width at 30 units per character. Above 1400, that is 47 or more
                // characters, the scroll end and duration grow with it: 60 characters give nLen
                // 1800, end x -2200 and duration (800 + 1800) / 80 = 32.5 s. Shorter texts keep
                // the tween's configured values.
                int nLen = nexttipbgObj.transform.Find("nexttip").GetComponent<UILabel>().text.Length * 30;


                if (nLen > 1400)
                {
                    nexttipbgObj.transform.Find("nexttip").GetComponent<TweenPosition>().to.x = -400 - nLen;
                    nexttipbgObj.transform.Find("nexttip").GetComponent<UITweener>().duration = (800 + nLen) / 80.0f;
                }
            }
            else
            {
                if (bIsHide)
                {
                    nexttipbgObj.gameObject.SetActive(false);
                    nexttipbgObj.transform.Find("nexttip").GetComponent<UILabel>().text = string.Empty;
                }


                nexttipbgObj.transform.Find("nexttip").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
                if (bIsSendMsg)
                {
                    sendMarqueeRequest();
                }
            }
        }
    }

    /// <summary>
    /// Sends only when the marquee test switch is on. Maps the UI language to the server's language
    /// code, defaulting to CN for languages not listed, and records the start time so the reply can
    /// be timed.
    /// </summary>
    private void sendMarqueeRequest()
    {
        if (!GzDebug.gz_test_marquee)
        {
            return;
        }

        JsonObject request_params = new JsonObject();

        string strLanguage = "CN";
        switch (LanguageManager.Instance.getLanguageType())
        {
            case SystemLanguage.ChineseSimplified: strLanguage = "CN"; break;
            case SystemLanguage.English: strLanguage = "EN"; break;
            case SystemLanguage.Portuguese: strLanguage = "BX"; break;
            case SystemLanguage.Spanish: strLanguage = "ES"; break;
            case SystemLanguage.Russian: strLanguage = "RU"; break;
            case SystemLanguage.ChineseTraditional: strLanguage = "CNTR"; break;
            case SystemLanguage.Japanese: strLanguage = "JP"; break;
            case SystemLanguage.Korean: strLanguage = "KR"; break;
            default:
                break;
        }

        request_params.encode("lan", strLanguage);
        request_params.encode("key", "pmd");

        GzTimeManage.Instance.addStartTime(NetConfig.HttpTaskType.HttpTaskType_Marquee.ToString());

        string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Marquee, request_params, string.Empty, responseMarquee);
    }

    /// <summary>
    /// Reporting and request bookkeeping run first. Then each failure, whether a failed call, an
    /// empty body, a null decode or an empty value, falls back to refreshMarqueeInfo(true, false).
    /// </summary>
    private void responseMarquee(NetData netData)
    {
        // 上报请求
        ReportServer.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_Marquee, netData._errorCode, NetManager.Instance.httpRequestTime[netData._key],
                                            NetManager.Instance.m_dicHttpUrls[netData._key]);

        // 清除缓存记录
        NetManager.Instance.RemoveRegisterHttpTime(netData._key);

        // 更新协议号管理
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Marquee, netData._key);

        if (netData == null || !netData._isSuccess)
        {
            refreshMarqueeInfo(true, false);
            Debugger.Log("alex netData == null||netData._isSuccess==false");
            return;
        }

        if (string.IsNullOrEmpty(netData._data))
        {
            refreshMarqueeInfo(true, false);
            Debugger.Log("alex netData._data is true");
            return;
        }

        MarqueeServerInfo data = JsonMapper.ToObject<MarqueeServerInfo>(netData._data);

        if (data == null)
        {
            refreshMarqueeInfo(true, false);
            Debugger.Log("alex data == null || string.IsNullOrEmpty(data.data)");
            return;
        }

        // Code 0 with text shows the server marquee with the same length-based scroll as the local
        // tip; other codes leave the marquee as it is.
        if (data.code == 0)
        {
            if (string.IsNullOrEmpty(data.data.value))
            {
                refreshMarqueeInfo(true, false);
                return;
            }

            if (nexttipbgObj)
            {
                nexttipbgObj.gameObject.SetActive(true);
                nexttipbgObj.transform.Find("nexttip").GetComponent<UILabel>().text = data.data.value;
                int nLen = nexttipbgObj.transform.Find("nexttip").GetComponent<UILabel>().text.Length * 30;

                if (nLen > 1400)
                {
                    nexttipbgObj.transform.Find("nexttip").GetComponent<TweenPosition>().to.x = -400 - nLen;
                    nexttipbgObj.transform.Find("nexttip").GetComponent<UITweener>().duration = (800 + nLen) / 80.0f;
                }
            }
        }

    }

    /// <summary>
    /// Hides the gold and diamond bars while a full-screen panel such as the hero or mail panel is
    /// open; each bar is skipped when missing.
    /// </summary>
    public void hideGoldAndDiamondUI()
    {
        Transform goldObj = base.transform.FindChild("home_gold");
        Transform diamondObj = base.transform.FindChild("home_diamond");
        if (goldObj)
        {
            goldObj.gameObject.SetActive(false);
        }
        if (diamondObj)
        {
            diamondObj.gameObject.SetActive(false);
        }
    }

    public void showGoldAndDiamondUI()
    {
        Transform goldObj = base.transform.FindChild("home_gold");
        Transform diamondObj = base.transform.FindChild("home_diamond");
        if (goldObj)
        {
            goldObj.gameObject.SetActive(true);
        }
        if (diamondObj)
        {
            diamondObj.gameObject.SetActive(true);
        }
    }

    private void checkOldUserGoldLabelShow()
    {
    }

    /// <summary>
    /// 视频倒计时
    /// </summary>
    void sychVedioCountDown()
    {
        Debugger.Log("blake sychVedioCountDown");
       
        // Identifies the caller by user id, app device id and Unity's deviceUniqueIdentifier, with
        // idType sent as 0.
        JsonObject request_params = new JsonObject ();
        request_params.encode ("userId", UserDataManager.Instance.UserId);
        request_params.encode ("deviceId", DeviceHelper.getDeviceId ());
		request_params.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
        request_params.encode ("idType", 0);

        // Records the start time under the task name so onResponseVedioCountDown can log the
        // elapsed time.
        GzTimeManage.Instance.addStartTime(ReportHttpTaskType.HttpTaskType_GetVedioCountDown.ToString());

        string url = NetManager.Instance.call (NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, request_params, string.Empty, onResponseVedioCountDown);
        Debugger.Log("sychVedioCountDown url: " + url);
    }

    private void onResponseVedioCountDown(NetData netData)
    {

        // Reporting and clearing of the request record run before any check, so they happen for
        // failed replies too. A failed call stops there. If the panel was destroyed meanwhile the
        // event is logged, and the update is skipped only when IsShieldBug returns true. Code 0
        // stores a_times in adCount and refreshes the badge.
        GzTimeManage.Instance.LogDiffTimeStr("收到查询视频时间协议", ReportHttpTaskType.HttpTaskType_GetVedioCountDown.ToString(), true);

        // 上报
        ReportServer.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_GetVedioCountDown,
                                                        netData._errorCode,
                                                        NetManager.Instance.httpRequestTime[netData._key],
                                                        NetManager.Instance.m_dicHttpUrls[netData._key]);

        // 清除缓存记录
        NetManager.Instance.RemoveRegisterHttpTime(netData._key);

        // 更新协议号管理
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, netData._key);

        Debugger.Log("blake onResponseVedioCountDown: " + netData._data.ToString());
        if (!netData._isSuccess)
        {
            return;
        }

        if (!isOpen)
        {
            GzTK.TKEventOfException("LoginPanelManager.SetVedioAdCount", "not open");
            if (GzDebug.IsShieldBug())
            {
                return;
            }
        }

        VedioAdCountDown vedio = JsonMapper.ToObject<VedioAdCountDown>(netData._data);
        if (vedio.code == 0)
        {
            int count = vedio.data.a_times;
            adCount = count;
            setVedioAdCount(count);
        }
    }

    /// <summary>
    /// 刷新UI次数
    /// </summary>
    /// <param name="count">Count.</param>
    public void setVedioAdCount(int count)
    {
        // Looks the badge up again if Start did not find it, and returns without change when it is
        // still missing.
        if (videoCounts == null)
        {
            videoCounts = base.transform.FindChild("Container/theatre/times");
            if (videoCounts == null)
            {
                return;
            }
        }
        // Each week card adds one when its stored value is above 0: a common card value of 3, no
        // advanced card and a count of 2 give a total of 3.
        int commonNum = NativeDataManager.Instance.getWeekCardCommon() > 0 ? 1 : 0;
        int advanceNum = NativeDataManager.Instance.getWeekCardAdvance() > 0 ? 1 : 0;

        int total = commonNum + advanceNum + count;
        if (total > 0)
        {
            videoCounts.gameObject.SetActive(true);
            videoCounts.GetComponent<UILabel>().text = total.ToString();
        }
        else
        {
            videoCounts.gameObject.SetActive(false);
        }
        videoCounts.gameObject.SetActive(count > 0);
        
    }

    /// <summary>
    /// The seven-day badge shows while a gift can be collected; once all seven days are done the
    /// whole entry is hidden. Nothing changes if the badge node is missing.
    /// </summary>
    public void RefreshSevenDayRecord()
    {
        Transform spriteObj = base.transform.FindChild("ShinkPanel/hBtns/continuousLoginContainer/continuousLogin/sprite");
        if (spriteObj != null)
        {
            spriteObj.gameObject.SetActive(UserDataManager.Instance.CanAcceptGift());
            if (UserDataManager.Instance.SevenDaysOver())
            {
                Transform continuousLoginObj = base.transform.FindChild("ShinkPanel/hBtns/continuousLoginContainer/continuousLogin");
                if (continuousLoginObj != null)
                {
                    continuousLoginObj.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Needs network. Shows loading, requests first-charge reward data for this user and, on code
    /// 0, opens the first-charge UI and hands the data to its panel. The loading screen closes on
    /// every reply; other codes show nothing.
    /// </summary>
    public void onClickFirstChargeBtn()
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_FIRSTPAY_ICON);
        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2, 0),false);
            return;
        }

        UIManager.showLoading(true, true);
        FirstChargeRewardUpLoadData request_params = new FirstChargeRewardUpLoadData();
        request_params.userId = UserDataManager.Instance.UserId;

        string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_FirstCharge, request_params, (netData) =>
        {
            // report & clear & remove
            ReportServer.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_FirstCharge, netData._errorCode,
                NetManager.Instance.httpRequestTime[netData._key],
                NetManager.Instance.m_dicHttpUrls[netData._key]);
            NetManager.Instance.RemoveRegisterHttpTime(netData._key);

            UIManager.showLoading(false, true);

            if (netData._isSuccess)
            {
                FirstChargeRewardRecvContent data = JsonMapper.ToObject<FirstChargeRewardRecvContent>(netData._data);
                if (data.code == 0)
                {
                    // open first charge ui
                    UIClass uiClass = UIManager.CreateUI(UIType.UI_FirstCharge);
                    if (uiClass != null && uiClass.obj != null)
                    {
                        UIFirstChargePanel firstChargePanelMgr = uiClass.obj.GetComponent<UIFirstChargePanel>();
                        if (firstChargePanelMgr != null)
                        {
                            firstChargePanelMgr.setDataToPanel(data.data);
                        }
                    }
                }
            }
        });
    }

    void syncWeekCardState()
    {
        Debugger.Log("syncWeekCardState");
        // The week card state is refreshed once when the home screen starts;
        // onSyncWeekCardStateFinish receives the result.
        CommonHttpManager.Instance.refreshWeekCardStateRequest(onSyncWeekCardStateFinish);
    }

    /// <summary>
    /// app进来同步购买状态
    /// </summary>
    /// <param name="bSuccess"></param>
    /// <param name="errorCode"></param>
    private void onSyncWeekCardStateFinish(bool bSuccess, int errorCode)
    {
        if (bSuccess)
        {
            int commonNum = NativeDataManager.Instance.getWeekCardCommon() > 0 ? 1 : 0;
            int advanceNum = NativeDataManager.Instance.getWeekCardAdvance() > 0 ? 1 : 0;
            int total = adCount + commonNum + advanceNum;
        }
        else
        {
            // Failures are only logged: -1 for empty parameters, -2 for an empty user id and -4
            // when no card was bought, as the log texts state.
            if (errorCode == -1)
            {
                Debugger.Log("参数为空");
            }
            else if (errorCode == -2)
            {
                Debugger.Log("玩家的userId为空");
            }
            else if (errorCode == -4)
            {
                Debugger.Log("玩家尚未购买任何卡片");
            }

        }

    }

    /// <summary>
    /// 大逃杀
    /// </summary>
    public void onClickBattleRoyaleBtn()
    {

		// Battle royale entry. It is ignored while a sync is in progress. Both start buttons are
		// disabled to block repeat taps and re-enabled on the early exits below; paths that reach
		// gotoBattleRoyale leave the re-enabling to its reply handler.
		for (int i = 0; i < AllActivityVarSystem.Instance.GetAllActivityVarItem().Count; i++) 
		{
			if(AllActivityVarSystem.Instance.GetAllActivityVarItem()[i].activityGame == (int)ActivityMatchType.LimtedRewardActivity)
			{
					GzTK.TKEvent(GzTK.TKE_1220_BATTEL_ACTIVITY_CLICK);
				break;
			}

		}


        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0), true);
            return;
        }

        UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
        if (syncType == UserSynchroizedType.SynchronizedIng)
        {
            return;
        }

        if (m_btnBattleRoyaleStart != null)
        {
            m_btnBattleRoyaleStart.enabled = false;
        }
        if (m_btnBigBattleRoyaleStart != null)
        {
            m_btnBigBattleRoyaleStart.enabled = false;
        }

        Singleton<AudioManager>.Instance.playButton();

        GameValues.Instance.skyPanel.SetActive(true);

        string url = _getUpdateUrl();
        if (url == string.Empty)
        {
            string name = inputItem.value;
            if (name.Length == 0)
            {
                GameObject hintGO = Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
                hintGO.transform.parent = GameValues.Instance.UITipsPanel.transform;
                hintGO.transform.localScale = Vector3.one * 1;
                hintGO.transform.localPosition = new Vector3(0, GameConfigs.height / 10f * 2, 0);
                UILabel label = hintGO.GetComponent<UILabel>();
                label.text = LanguageManager.Instance.getLanguageByTID("inputname");
                UISprite bg = hintGO.transform.Find("bg").GetComponent<UISprite>();
                bg.width = label.width + 500;

                TweenPosition tp = hintGO.AddComponent<TweenPosition>();
                tp.from = hintGO.transform.localPosition;
                tp.to = hintGO.transform.localPosition + new Vector3(0, GameConfigs.height / 10f * 1, 0);
                tp.duration = 0.3f;
                tp.delay = 1f;
                tp.PlayForward();
                UIManager.showLoading(false, true);

                if (m_btnBattleRoyaleStart != null)
                {
                    m_btnBattleRoyaleStart.enabled = true;
                }
                if (m_btnBigBattleRoyaleStart != null)
                {
                    m_btnBigBattleRoyaleStart.enabled = true;
                }
                return;
            }

            if (Debugger.ifLog)
            {
                Debugger.Log("login: userSyncType   " + (int)syncType);
            }
            if (syncType == UserSynchroizedType.SynchronizedFinish)
            {
                // When the typed name differs from the stored nickname, the name is registered
                // first; the game starts, and the nickname is stored, only when the reply contains
                // a data field.
                if (name.CompareTo(UserDataManager.Instance.NickName) != 0)
                {// 重新注册
                    JsonObject aes = new JsonObject ();
                    aes.encode ("userId", UserDataManager.Instance.UserId);
                    string deviceId = DeviceHelper.getDeviceId ();
                    aes.encode ("hardid", deviceId);
					aes.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
                    aes.encode ("nickName", name);

                    string url2 = NetManager.Instance.call (NetConfig.HttpTaskType.HttpTaskType_REGISTER, aes, string.Empty, (netData) => {
                        // report
                        ReportServer.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_REGISTER, netData._errorCode,
                                                            NetManager.Instance.httpRequestTime[netData._key],
                                                            NetManager.Instance.m_dicHttpUrls[netData._key]);

                        // clear
                        NetManager.Instance.RemoveRegisterHttpTime(netData._key);

                        // remove
                        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, netData._key);


                        if (!netData._isSuccess)
                        {
                            if (m_btnBattleRoyaleStart != null)
                            {
                                m_btnBattleRoyaleStart.enabled = true;
                            }
                            if (m_btnBigBattleRoyaleStart != null)
                            {
                                m_btnBigBattleRoyaleStart.enabled = true;
                            }
                            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0), true);
                            return;
                        }

                        JsonData recvData = JsonMapper.ToObject(netData._data);
                        if (recvData != null && ((IDictionary)recvData).Contains("data"))
                        {//成功
                            UserDataManager.Instance.NickName = name;
                            gotoBattleRoyale();
                        }
                        else
                        {//失败
                            if (m_btnBattleRoyaleStart != null)
                            {
                                m_btnBattleRoyaleStart.enabled = true;
                            }
                            if (m_btnBigBattleRoyaleStart != null)
                            {
                                m_btnBigBattleRoyaleStart.enabled = true;
                            }
                            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0), true);
                            return;
                        }

                    });
                }
                else
                {// 进入
                    gotoBattleRoyale();
                }
            }
            else if (syncType == UserSynchroizedType.NoSynchronized)
            {
                // Without sync, the buttons are enabled again right away and BattleRoyale is
                // replayed from the sync callback.
                UIManager.showLoading(true, true);

                enterNetType = IntoNetEntranceType.BattleRoyale;
                UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);


                if (m_btnBattleRoyaleStart != null)
                {
                    m_btnBattleRoyaleStart.enabled = true;
                }
                if (m_btnBigBattleRoyaleStart != null)
                {
                    m_btnBigBattleRoyaleStart.enabled = true;
                }
            }
        }
        else
        {
            GameLogic.SetUpdateUrl(url);
            UIManager.CreateUI(UIType.UI_UpdateTips);
            if (m_btnBattleRoyaleStart != null)
            {
                m_btnBattleRoyaleStart.enabled = true;
            }
            if (m_btnBigBattleRoyaleStart != null)
            {
                m_btnBigBattleRoyaleStart.enabled = true;
            }
            return;
        }
    }

    void gotoBattleRoyale()
    {
        // Marks the first game as played before the reply arrives. Each reply path except state 3
        // re-enables both start buttons immediately; state 3 leaves them off until enableRoyaleBtn
        // runs one second later.
        InfocUtils.reportBattleRoyaleEnter(InfocUtils.BattleRoyaleEnterClickType.BattleRoyaleEnterClickType_Enter);

        BattleRoyaleSendContent request_params = new BattleRoyaleSendContent();

        UserDataManager.Instance.setIsFirstGame();

        string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_BattleRoyale, request_params, (netdata) => {
            // report
            ReportServer.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_BattleRoyale, netdata._errorCode,
                                                NetManager.Instance.httpRequestTime[netdata._key],
                                                NetManager.Instance.m_dicHttpUrls[netdata._key]);

            // remove
            ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_BattleRoyale, netdata._key);

            if (!netdata._isSuccess)
            {
                if (Debugger.ifLog)
                {
                    Debug.Log("casey : net error");
                }
                if (m_btnBattleRoyaleStart != null)
                {
                    m_btnBattleRoyaleStart.enabled = true;
                }
                if (m_btnBigBattleRoyaleStart != null)
                {
                    m_btnBigBattleRoyaleStart.enabled = true;
                }
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("net_error_check_your_net"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
                return;
            }

            JsonData json = JsonMapper.ToObject(netdata._data);
            if (((IDictionary)json).Contains("code"))
            {
                int code = (int)json["code"];
                if (code == 0)
                {
                    JsonData data = json["data"];
                    int state = (int)data["state"];

                    if (state == 0 || state == 1)
                    {// 等待匹配完成
                        UIManager.CreateUI(UIType.UI_BattleRoyalePanel);
                        if (m_btnBattleRoyaleStart != null)
                        {
                            m_btnBattleRoyaleStart.enabled = true;
                        }
                        if (m_btnBigBattleRoyaleStart != null)
                        {
                            m_btnBigBattleRoyaleStart.enabled = true;
                        }
                    }
                    else if (state == 3)
                    {// 进入比赛
                        InfocUtils.reportBattleRoyaleEnter(InfocUtils.BattleRoyaleEnterClickType.BattleRoyaleEnterClickType_InBattle);

                        UIManager.showLoading(true, true);
                        // The match data is stored after replaceString, then the mode is set to
                        // battle royale in the high arena and the socket connection is opened.
                        TempNetData.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netdata._data));
                        Debugger.Log(TempNetData.Instance.pairJsonData.ToJson());
                        AgeManager.Instance.arenaType = EArenaType.eHeigh;
                        GameLogic.ModeManager.setModeType(EModeType.eBattleRoyale);
                        TempNetData.Instance.gameState = GameState.E_Game_Paring;
                        GameValues.Instance.OnNet = true;
                        NetManager.Instance.onConnectSocket();

                        StartCoroutine(enableRoyaleBtn());
                    }
                    else
                    {
                        if (Debugger.ifLog)
                        {
                            Debug.Log("casey : code is " + code);
                        }
                        if (m_btnBattleRoyaleStart != null)
                        {
                            m_btnBattleRoyaleStart.enabled = true;
                        }
                        if (m_btnBigBattleRoyaleStart != null)
                        {
                            m_btnBigBattleRoyaleStart.enabled = true;
                        }
                        TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("net_error_check_your_net"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
                    }
                }
                else
                {
                    if (Debugger.ifLog)
                    {
                        Debug.Log("casey : code is " + code);
                    }
                    if (m_btnBattleRoyaleStart != null)
                    {
                        m_btnBattleRoyaleStart.enabled = true;
                    }
                    if (m_btnBigBattleRoyaleStart != null)
                    {
                        m_btnBigBattleRoyaleStart.enabled = true;
                    }
                    TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("net_error_check_your_net"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
                }
            }
            else
            {

                if (m_btnBattleRoyaleStart != null)
                {
                    m_btnBattleRoyaleStart.enabled = true;
                }
                if (m_btnBigBattleRoyaleStart != null)
                {
                    m_btnBigBattleRoyaleStart.enabled = true;
                }
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("net_error_check_your_net"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
                if (Debugger.ifLog)
                {
                    Debug.Log("casey : code is missing");
                }
            }

        });
        if (Debugger.ifLog)
        {
            Debug.Log("casey : 大逃杀url is " + url);
        }
    }

    /// <summary>
    /// Re-enables both start buttons one second after the battle royale match begins connecting.
    /// </summary>
    IEnumerator enableRoyaleBtn()
    {
        yield return new WaitForSeconds(1f);
        if (m_btnBattleRoyaleStart != null)
        {
            m_btnBattleRoyaleStart.enabled = true;
        }
        if (m_btnBigBattleRoyaleStart != null)
        {
            m_btnBigBattleRoyaleStart.enabled = true;
        }
    }

    /// <summary>
    /// 检测用户名是否合法，不合规则提示
    /// </summary>
    public bool CheckInputname()
    {
        // Returns false and shows the enter-name hint for an empty field, true otherwise;
        // whitespace counts as a name because only the length is checked.
        if (inputItem.value.Length == 0)
        {
            GameObject hintGO = Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
            hintGO.transform.parent = GameValues.Instance.UITipsPanel.transform;
            hintGO.transform.localScale = Vector3.one * 1;
            hintGO.transform.localPosition = new Vector3(0, GameConfigs.height / 10f * 2, 0);
            UILabel label = hintGO.GetComponent<UILabel>();
            label.text = LanguageManager.Instance.getLanguageByTID("inputname");
            UISprite bg = hintGO.transform.Find("bg").GetComponent<UISprite>();
            bg.width = label.width + 500;

            TweenPosition tp = hintGO.AddComponent<TweenPosition>();
            tp.from = hintGO.transform.localPosition;
            tp.to = hintGO.transform.localPosition + new Vector3(0, GameConfigs.height / 10f * 1, 0);
            tp.duration = 0.3f;
            tp.delay = 1f;
            tp.PlayForward();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Last nickname this panel saw; null, so the first call always sends.
    /// </summary>
    string _lastReportedNickName = null;
    /// <summary>
    /// 每次改名后向服务器报告
    /// </summary>
    private void ReportedNickName()
    {
        // Reads the displayed label text rather than the input value. A changed text is stored as
        // the nickname and sent with the register request, whose reply only updates protocol
        // bookkeeping. The last value is updated even when nothing was sent.
        if (_lastReportedNickName != inputLabel.text)
        {
            UserDataManager.Instance.NickName = inputLabel.text;

            JsonObject aes = new JsonObject ();
            aes.encode ("userId", UserDataManager.Instance.UserId);
            string deviceId = DeviceHelper.getDeviceId ();
            aes.encode ("hardid", deviceId);
			aes.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
            aes.encode ("nickName", inputLabel.text);
            string url = NetManager.Instance.call (NetConfig.HttpTaskType.HttpTaskType_REGISTER, aes, string.Empty, (netData) => {
                ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, netData._key);
            });
        }
        _lastReportedNickName = inputLabel.text;
    }

    public void OnClickLimitBuyHero()
    {
        // Opens the limited hero offer only while it runs and marks the opening as
        // player-initiated.
        if (!BuyHeroActivitiesDataManager.Instance.IsOpen)
        {
            return;
        }

        BuyHeroActivitiesDataManager.Instance.IsInitiative = true;
        UIManager.CreateUI(UIType.UI_BuyHeroActivities);
        InfocUtils.ReportBuyHeroActivities(InfocUtils.BuyHeroActivitiesAction.ClickShowButton);
    }

    public void OpenChristmasUI()
    {
        UserDataManager.Instance.GetChristmasActivityData(false);
    }
    public void OpenSevenLoginActivityUI()
    {
        UserDataManager.Instance.GetSevenLoginActivityData();
    }

    public void OnWatchAdBtnClick()
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_THEATRE_ICON);
        UIManager.CreateUI(UIType.UI_TheatrePanel);
    }

    /// <summary>
    /// oppo按钮
    /// </summary>
    /// <param name="gameObject"></param>
    public void OnOppoClick(GameObject gameObject)
    {
        AndroidNativeUtils.Instance.Call("gotoOppoCommunity");
    }

    public void RefreshSummer()
    {
        // With summer open (1), each button follows its own flag and the countdown coroutine runs
        // only while the hero offer is open; otherwise both buttons are hidden.
        if (TempNetData.Instance.summerOpen == 1)
        {
            Btn_SummerOneDollar.gameObject.SetActive(TempNetData.Instance.summerActivity.summerDollarOpen == 1);
            Btn_SummerBuyHero.gameObject.SetActive(TempNetData.Instance.summerActivity.summerHeroOpen == 1);

            StopCoroutine(RefreshBuyHeroCountdown());
            if (TempNetData.Instance.summerActivity.summerHeroOpen == 1)
            {
                StartCoroutine(RefreshBuyHeroCountdown());
            }
        }
        else
        {
            Btn_SummerOneDollar.gameObject.SetActive(false);
            Btn_SummerBuyHero.gameObject.SetActive(false);
        }
    }

    IEnumerator RefreshBuyHeroCountdown()
    {
        // Parses the end time once, then updates the label every second, first after one second;
        // the loop ends only when the coroutine is stopped or the object is destroyed.
        DateTime over = DateTime.Parse(TempNetData.Instance.summerActivity.summerHeroEndTime);
        while (true)
        {
            yield return new WaitForSeconds(1f);
            Txt_SummerBuyHero.text = GetDountDown(over);
        }
    }

    public void OnNewPlayerHeroClick(GameObject btnObj)
    {
        // Clicks on an inactive button are ignored. On the GP channel a missing store app blocks
        // the purchase with a hint.
        if (!btnObj.activeSelf)
        {
            return;
        }
        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return;
        }

        if (UmengUtils.m_channel == ChannelType.GP && !AndroidNativeUtils.Instance.isExistGoogleMarket())
        {
            string hint = LanguageManager.Instance.getLanguageByTID("check_order_fail_no_googleplay");
            TipsManager.Instance.showTipOnce(hint, new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return;
        }
        // The loading screen stays up until OpenNewPlayerCardPanel receives the reply.
        UIManager.showLoading(true, true);
        JsonObject data = new JsonObject();
        data.encode("userId", UserDataManager.Instance.UserId);
        string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_New_Player_Card, data, string.Empty, OpenNewPlayerCardPanel);
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_NEW_PLAYER_CARD_ICON);
    }
    public void OpenEggActivityPanelLogic(GameObject obj)
    {
        UIManager.CreateUI(UIType.UI_ActivityEggPanel);
        GzTK.TKEvent("TKE_UI_OPEN_EGG");
    }

    public void ShowActivityPanelLogic(NetData netData)
    {
        UIManager.CreateUI(UIType.UI_ActivityEggPanel);
    }

    public void OpenNewPlayerCardPanel(NetData netData)
    {
        // Stores the card config and raises the update event so the button visibility follows the
        // new data, then opens the panel if the activity is open or shows the finished tip.
        UIManager.showLoading(false, true);
        NewPlayerCardDataBase recvdata = JsonMapper.ToObject<NewPlayerCardDataBase>(netData._data);
        UserDataManager.Instance.newPlayerCardDataConfig = recvdata;
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventNewPlayerCardBtnUpdate, null);

        if (UserDataManager.Instance.ActivityNewPlayerCardIsOpen())
        {
            UIManager.CreateUI(UIType.UI_NewPlayerPanel);
        }
        else
        {
            Debugger.LogError("传送了 错误的活动状态详细请看上面的红色日志打印==========================");
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("xmas_login_finish_tips"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
        }
    }

    public void OnSummerOneDollarClick(GameObject btnObj)
    {
        if (!btnObj.activeSelf)
        {
            return;
        }
        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return;
        }

        if (UmengUtils.m_channel == ChannelType.GP && !AndroidNativeUtils.Instance.isExistGoogleMarket())
        {
            string hint = LanguageManager.Instance.getLanguageByTID("check_order_fail_no_googleplay");
            TipsManager.Instance.showTipOnce(hint, new Vector3(0, GameConfigs.height / 10f * 2, 0), false); return;
        }

        InfocUtils.ReportClickSummerActivity(2);
        UIManager.CreateUI(UIType.UI_OneDollarPanel);
    }

    public void OnSummerBuyHeroClick(GameObject btnObj)
    {
        if (!btnObj.activeSelf)
        {
            return;
        }
        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return;
        }

        if (UmengUtils.m_channel == ChannelType.GP && !AndroidNativeUtils.Instance.isExistGoogleMarket())
        {
            string hint = LanguageManager.Instance.getLanguageByTID("check_order_fail_no_googleplay");
            TipsManager.Instance.showTipOnce(hint, new Vector3(0, GameConfigs.height / 10f * 2, 0), false); return;
        }

        InfocUtils.ReportClickSummerActivity(1);
        UIManager.CreateUI(UIType.UI_BuyHeroPanel);
    }

    public static string GetDountDown(DateTime overTime)
    {
        // At least one day left shows days and hours, otherwise hours, minutes and seconds without
        // zero padding: 1 d 5 h 10 m shows 1d:5h and 5 h 3 m 7 s shows 5h:3m:7s.
        DateTime now = DateTime.Now;
        TimeSpan timeSpan = overTime - now;
        if (timeSpan.Days >= 1)
        {
            return string.Format("{0}d:{1}h", timeSpan.Days, timeSpan.Hours);
        }
        else
        {
            return string.Format("{0}h:{1}m:{2}s", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
        }
    }

    public void OnDoubleDenierClick(GameObject obj)
    {
        // The first click fetches activity data, and BufferManager handles the reply; once
        // BufferManager.doubleEgg is cached, clicks open the panel directly on the first activity
        // item, which must exist.
        if (BufferManager.doubleEgg == null)
        {
            GzTK.TKEvent(GzTK.TKE_1220_MAINPENAL_ACTIVITY_CLICK);
            UIManager.showLoading(true, true);
            JsonObject netJsonObj = new JsonObject();
           
                netJsonObj.encode("user", UserDataManager.Instance.UserId);
          



            BufferManager.popUI = false;
            string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data, netJsonObj, string.Empty, BufferManager.OpenDoubleDenierLogic);
        }
        else
        {
            ActivityConstant.CurChooseActivityId = UserDataManager.Instance.GetActivityVarItems()[0].ActivityId;
            UIManager.CreateUI(UIType.UI_DoubleDenierPanel);

        }
    }

    public void OpenDoubleDenierLogic(NetData netData)
    {
        // Caches the reply, copies each activity score into the matching activity item, opens the
        // panel on the first activity, then copies task settings from the downloaded config into
        // the user's achievement tasks.
        UIManager.showLoading(false, true);
        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase syncdata = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            BufferManager.doubleEgg = syncdata;
            if (syncdata.data != null)
            {
                if (syncdata.data.activityList != null)
                {
                    for (int i = 0; i < syncdata.data.activityList.Length; i++)
                    {
                        AllActivityVarSystem.Instance.GetAllActivityVarItemOfKey(syncdata.data.activityList[i].activityId).score = syncdata.data.activityList[i].score;
                    }
                }
                var data = syncdata.data;

                ActivityConstant.CurChooseActivityId = UserDataManager.Instance.GetActivityVarItems()[0].ActivityId;
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);



                DoubleActivityAchievementContent tDoubleAchieve = syncdata.data.doubleAchievementInfo;

                // For each achievement task in the reply, the matching config task is found in
                // BufferManager.achieveInfo by achievement id and task id. Every user task with
                // the same achievement id and data id then takes its goals, rewards, counts, time
                // window, gifts and diamond flags. Unmatched tasks stay unchanged, and nothing is
                // saved here.
                if (tDoubleAchieve != null && tDoubleAchieve.doubleEggAchievement.Length > 0)
                {
                    for (int i = 0; i < tDoubleAchieve.doubleEggAchievement.Length; i++)
                    {
                        DoubleEggAchievementVarDataItem bEgg = tDoubleAchieve.doubleEggAchievement[i];
                        for (int d = 0; d < bEgg.taskList.Length; d++)
                        {
                            DoubleEggAchieveUpLoadItem bEggItem = bEgg.taskList[d];
                            DoubleEggAchieveDownLoadItem bEggItemTemp = null;
                            for (int k = 0; k < BufferManager.achieveInfo.doubleEggAchievement.Length; k++)
                            {
                                if (BufferManager.achieveInfo.doubleEggAchievement[k].achievementId == bEgg.achievementId)
                                {
                                    for (int f = 0; f < BufferManager.achieveInfo.doubleEggAchievement[k].taskList.Length; f++)
                                    {
                                        if (BufferManager.achieveInfo.doubleEggAchievement[k].taskList[f].id == bEggItem.dataId)
                                        {
                                            bEggItemTemp = BufferManager.achieveInfo.doubleEggAchievement[k].taskList[f];
                                            for (int e = 0; e < UserDataManager.Instance.DoubleEggAchevement.Count; e++)
                                            {
                                                if (UserDataManager.Instance.DoubleEggAchevement[e].achievementId == bEgg.achievementId)
                                                {
                                                    for (int n = 0; n < UserDataManager.Instance.DoubleEggAchevement[e].taskList.Length; n++)
                                                    {
                                                        if (UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].dataId == bEggItem.dataId)
                                                        {
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].aim = bEggItemTemp.goalNumber;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].iosAim = bEggItemTemp.iosGoalNumber;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].coin = bEggItemTemp.bonusCoin;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].rmb = bEggItemTemp.bonusDiamond;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].num = bEggItemTemp.dataNumber;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].halfNum = bEggItemTemp.halfDataNumber;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].startTime = bEggItemTemp.startedAt;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].endTime = bEggItemTemp.endedAt;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].attachingGifts = bEggItemTemp.attachingGift;
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].isDiamond = bEggItemTemp.isDiamond;

                                                            // 新活动彩蛋宝石
                                                            UserDataManager.Instance.DoubleEggAchevement[e].taskList[n].specialBonusDiamond = bEggItemTemp.specialBonusDiamond;
                                                        }
                                                    }

                                                }
                                            }

                                        }


                                    }

                                }
                            }

                        }

                    }
                }


            }



        }
    }

    public void ClickWeekendActivityLogic(GameObject obj)
    {
        // Same caching pattern as OnDoubleDenierClick, but the panel opens on the weekend activity
        // id.
        if (BufferManager.weekData == null)
        {
            UIManager.showLoading(true, true);
            JsonObject netJsonObj = new JsonObject();
            
                netJsonObj.encode("user", UserDataManager.Instance.UserId);
           

            BufferManager.popUI = false;
            string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data, netJsonObj, string.Empty, BufferManager.ClickWeekendActivityLogic);
        }
        else
        {
            ActivityConstant.CurChooseActivityId = (int)ActivityConstant.Activity_Weekend_Id;
            UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
        }
    }

    public void ClickWeekendActivityLogic(NetData netData)
    {
        // Caches the reply in BufferManager.weekData, copies scores and opens the weekend panel
        // before merging the task settings.
        UIManager.showLoading(false, true);
        if (netData != null && netData._data != null)
        {

            NewSyncActivityDataBase syncdata = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            BufferManager.weekData = syncdata;
            if (syncdata.data != null)
            {
                if (syncdata.data.activityList != null)
                {
                    for (int i = 0; i < syncdata.data.activityList.Length; i++)
                    {
                        AllActivityVarSystem.Instance.GetAllActivityVarItemOfKey(syncdata.data.activityList[i].activityId).score = syncdata.data.activityList[i].score;
                    }
                }


                var data = syncdata.data;
                ActivityConstant.CurChooseActivityId = (int)ActivityConstant.Activity_Weekend_Id;
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);

                DoubleActivityAchievementContent weekActivity = syncdata.data.doubleAchievementInfo;



                if (weekActivity != null && weekActivity.doubleEggAchievement.Length > 0)
                {
                    for (int i = 0; i < weekActivity.doubleEggAchievement.Length; i++)
                    {
                        DoubleEggAchievementVarDataItem weekActivityItem = weekActivity.doubleEggAchievement[i];
                        for (int d = 0; d < weekActivityItem.taskList.Length; d++)
                        {
                            DoubleEggAchieveUpLoadItem weekActivityItemTemp = weekActivityItem.taskList[d];

                            DoubleEggAchieveDownLoadItem eggItem = null;

                            // Config tasks are matched by position, not by id: for achievement i
                            // and task d, the first weekly list entry that has a task at [i][d]
                            // supplies the values.
                            for (int k = 0; k < BufferManager.weekActivityList.Count; k++)
                            {
                                if (BufferManager.weekActivityList[k].weeklyAchievement.Length > i && BufferManager.weekActivityList[k].weeklyAchievement[i] != null)
                                {

                                    if (BufferManager.weekActivityList[k].weeklyAchievement[i].taskList.Length > d && BufferManager.weekActivityList[k].weeklyAchievement[i].taskList[d] != null)
                                    {
                                        eggItem = BufferManager.weekActivityList[k].weeklyAchievement[i].taskList[d];
                                        break;
                                    }
                                }


                            }

                            if (eggItem != null)
                            {

                                // Writes into every team config whose id equals the achievement
                                // id, at the same task position d, and saves after each matched
                                // task.
                                for (int j = 0; j < UserDataManager.Instance.TeamConfigData.Length; j++)
                                {

                                    if (UserDataManager.Instance.TeamConfigData[j].id == weekActivityItem.achievementId)
                                    {
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].aim = eggItem.goalNumber;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].iosAim = eggItem.iosGoalNumber;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].bitchonString = eggItem.notification;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].coin = eggItem.bonusCoin;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].rmb = eggItem.bonusDiamond;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].num = eggItem.dataNumber;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].startTime = eggItem.startedAt;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].endTime = eggItem.endedAt;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].attachingGifts = eggItem.attachingGift;
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].isDiamond = eggItem.isDiamond;

                                        // 新活动彩蛋宝石
                                        UserDataManager.Instance.TeamConfigData[j].taskList[d].specialBonusDiamond = eggItem.specialBonusDiamond;

                                    }
                                }


                                UserDataManager.Instance.SaveTeamAchieveData();
                            }
                        }





                    }





                }


            }



        }
    }

	void WhetherOpenDoubleDenierActivity(object obj)
	{

		// The button shows while any activity is open.
		Btn_DoubleDenier.gameObject.SetActive(UserDataManager.Instance.HaveHasOpenActivity());


        if ( Debugger.ifLog){

			Debugger.LogError ("WhetherOpenDoubleDenierActivity(object obj)WhetherOpenDoubleDenierActivity(object obj)");
		}





	}

    void WhetherOpenNianShouActivity(object obj)
    {
        // The icon stays visible while the event runs or while its reward can still be collected.
        nianShouIcon.gameObject.SetActive(Singleton<NianShouDataManager>.Instance.isActivityActive || Singleton<NianShouDataManager>.Instance.isGetRewardActive);

	}


    public void OpenChooseHeroPanel()
    {
        // A synchronized account opens the hero panel and hides the currency bars; an
        // unsynchronized one replays ChooseHero after sync; SynchronizedIng does nothing.
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_HOME_HERO_BUTTON);
        Singleton<AudioManager>.Instance.playButton();
        if (DeviceHelper.isNetworkReady())
        {
            UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
            Debugger.Log("onChooseSkinButton: userSyncType   " + (int)syncType);
            if (syncType == UserSynchroizedType.NoSynchronized)
            {
                enterNetType = IntoNetEntranceType.ChooseHero;
                UIManager.showLoading(true, true);
                UIManager.setLoadingResquestType("701");
                UserDataManager.Instance.checkAccountSync(checkAccountUserdataSyncCallBack);
            }
            else if (syncType == UserSynchroizedType.SynchronizedFinish)
            {
                UIClass chooseHeroUI = UIManager.CreateUI(UIType.UI_ChooseHeroPanel);
                hideGoldAndDiamondUI();
            }
        }
        else
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
        }
    }






    /// <summary>
    /// 显示活动彩蛋相关
    /// </summary>
    /// <param name="obj"></param>
    public void ShowActivityEggLogic(object obj)
    {

        // boxIsActive must equal 1 to show the button; the red dot follows HasAdvAndCoinNums.
        eggActivityBtn.gameObject.SetActive(BoxEggActivityVarSystem.Instance.boxIsActive == 1);
        eggActivityBtn.gameObject.transform.Find("redot").gameObject.SetActive(BoxEggActivityVarSystem.Instance.HasAdvAndCoinNums());
    }

    void ShowWeekenActivityIcon(object obj)
    {
        // The weekend button is hidden each time its refresh event fires.
        Btn_WeekendActivity.gameObject.SetActive(false);
    }

    void ShowTest216Protocol()
    {
        GameObject test216 = transform.Find("Container/testProtocolBtn").gameObject;
        test216.SetActive(false);
    }
    public void Click216Logic(GameObject go)
    {
        // Sends the user id and the typed index to the test endpoint; ExchangeLogic receives the
        // reply and does nothing with it.
        UIInput typeinput = transform.Find("Container/testProtocolBtn/input216protocol").GetComponent<UIInput>();
        UIManager.showLoading(true, true);
        JsonObject request_params = new JsonObject();
        request_params.encode("user", UserDataManager.Instance.UserId);
        request_params.encode("index", typeinput.value);
        string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_test_216, request_params, string.Empty, ExchangeLogic);
    }

    public void ExchangeLogic(NetData netData)
    {
    }




    public void NewRefreshSkinRed(object obj)
    {
        // Shows the red dot if any skin system entry is flagged new; an empty list hides it.
        bool re = false;
        List<HeroSkinSystem> _skinCof = HeroSkinManager.Instance.skinSystemList;
        if (_skinCof.Count > 0)
        {
            foreach (HeroSkinSystem _sub in _skinCof)
            {
                if (_sub._new)
                {
                    re = true;
                }
            }
        }
        skinButtonRedot.SetActive(re);
    }

    public void OnClickEmail(GameObject obj)
    {
        // Only a synchronized account opens mail; other sync states do nothing. New mail or
        // pending mail ids trigger SyncEmails first, which opens the panel after the reply.
        if (DeviceHelper.isNetworkReady())
        {
            UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
            if (syncType == UserSynchroizedType.SynchronizedFinish)
            {
                GzTK.TKEvent("TKE_EMAIL_ICON_CLICK");
                if (LocalEmailManager.Instance.HaveNewEmail || LocalEmailManager.Instance.GetNeedEmailId() != string.Empty)
                {
                    SyncEmails();
                }
                else
                {
                    hideGoldAndDiamondUI();
                    UIManager.CreateUI(UIType.UI_EmailPanel);
                }
            }
        }
        else
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
        }

    }

    /// <summary>
    /// 通过邮件相关请求，拿到邮件数据信息
    /// </summary>
    public void SyncEmails()
    {
        UIManager.showLoading(true, true);
        JsonObject aes = new JsonObject();
        aes.encode("langID", (int)(LanguageManager.Instance.getLanguageType()));
        // UpdateTime must hold a number; long.Parse throws on anything else.
        aes.encode("recivetime", long.Parse(LocalEmailManager.Instance.UpdateTime));
        aes.encode("mailIDs", LocalEmailManager.Instance.GetNeedEmailId());
        aes.encode("channelID", LocalEmailManager.Instance.GetCurChanneliD());
        string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Email_Data, aes, string.Empty, OpenEmailPanel);
    }

    public void OpenEmailPanel(NetData netData)
    {
        // On code 0 the new-mail flag is cleared, the mails merged and the server's receive time
        // stored for the next request's recivetime.
        UIManager.showLoading(false, true);
        if (netData != null && netData._data != null)
        {
            OpenEmailDataBase opendata = JsonMapper.ToObject<OpenEmailDataBase>(netData._data);
            if (opendata.code == 0)
            {
                LocalEmailManager.Instance.HaveNewEmail = false;
                List<EmailData> mailById = opendata.data.mailById;
                List<EmailData> mailContent = opendata.data.mailContent;
                string mailWord = opendata.data.mailIDs;
                LocalEmailManager.Instance.GetNewEmailData(mailById, mailContent, mailWord);

                LocalEmailManager.Instance.UpdateTime = opendata.data.recivetime.ToString();
                hideGoldAndDiamondUI();
                UIManager.CreateUI(UIType.UI_EmailPanel);
            }
        }
    }

    public void RefreshEmailRedot(object obj)
    {
        // The mail badge shows when new mail is flagged or at least one mail is unread.
        bool haveNewEmailValue = LocalEmailManager.Instance.HaveNewEmail;
        int noReadEmailValue = LocalEmailManager.Instance.GetEmailNoRead();
        emailIcon.transform.Find("NewEmailIcon").gameObject.SetActive(haveNewEmailValue || noReadEmailValue > 0);
    }


    public void OnClickNianShou(GameObject obj)
    {
        // Requires a synchronized account; the request has no parameters and OpenNianShouPanel
        // handles the reply.
        if (DeviceHelper.isNetworkReady())
        {
            UserSynchroizedType syncType = UserDataManager.Instance.getUserSynchroizedType();
            if (syncType == UserSynchroizedType.SynchronizedFinish)
            {
                GzTK.TKEvent("TKE_NIAN_SHOU_ICON_CLICK");
                UIManager.showLoading(true, true);

                JsonObject aes = new JsonObject();
               
                string url = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Nian_Shou_Data, aes, string.Empty, OpenNianShouPanel);
            }
        }
        else
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
        }

    }

    public void OpenNianShouPanel(NetData netData)
    {
        // A non-zero code shows the offline tip; a null reply or empty body only closes the
        // loading screen.
        UIManager.showLoading(false, true);
        if (netData != null && netData._data != null)
        {
            SyncNianShouDataBase data = JsonMapper.ToObject<SyncNianShouDataBase>(netData._data);
            if (data.code == 0)
            {
                UIClass nianShouUI = UIManager.CreateUI(UIType.UI_NianShouPanel);
                if (nianShouUI != null && nianShouUI.obj != null)
                {
                    NianShouActivityPanel panelMgr = nianShouUI.obj.GetComponent<NianShouActivityPanel>();
                    panelMgr.SetData(data.data);
                }
            }
            else
            {
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2, 0),false);
            }
        }
    }

	private void RefreshNianShouMark(object obj)
	{
	    // The badge shows only in the low and high arenas while the event runs.
	    var isInArena = UserDataManager.Instance.getArenaType() == EArenaType.eLow || UserDataManager.Instance.getArenaType() == EArenaType.eHeigh;

		var isShow = isInArena ? Singleton<NianShouDataManager>.Instance.isActivityActive : false;
		nianShouMark.SetActive(isShow);
	}

    public void RefreshAvoidAdIcon(object obj)
    {
        avoidAdIcon.SetActive(AvoidAdActivity.Instance.IsActivityOpen());
    }

    public void RefreshUiTheatre(object obj)
    {
        Debug.LogError("=============RefreshUiTheatre(object obj)========");
        // The theatre entry is shown only when video ads are supported.
        GameObject ui_admob = transform.FindChild("Container/theatre").gameObject;
        if(ui_admob != null)
        {
            if(!GzAdManager.IsSupportVedioAd())
            {
                ui_admob.SetActive(false);
            }
            else
            {
                Debug.LogError("显示了 广告按钮===========");
                ui_admob.SetActive(true);
            }
        }
    }

    public void OpenWeekCard(GameObject obj)
    {

        // Reuses the diamond flow, so the same network and sync checks apply, then asks whichever
        // store panel now exists to open the card. While the account still needs to sync, no store
        // exists yet at this point and only the sync continues.
        OnDiamondButton(diamondButton);
        GameObject diamondStorPanel = UIManager.GetUI(UIType.UI_DiamondStore);
        GameObject goldStorePanel = UIManager.GetUI(UIType.UI_GlodCoinStore);

        if (diamondStorPanel)
        {
            diamondStorPanel.GetComponent<StorePanelManager>().DelayOpenActivityCard();
        }
        if (goldStorePanel)
        {
            goldStorePanel.GetComponent<StorePanelManager>().DelayOpenActivityCard();
        }
    }
}
