/*
 * Runs the lobby panel for a five-player team before a match. It mirrors the team roster held by
 * Team5v5Manager into five fixed UI slots, with the captain in slot 0 and members in slots 1 to 4.
 * It lets the captain start or cancel pairing and kick members, and it offers invite and share
 * buttons. While no server reply is pending, Update polls the manager every 0.1 s, and
 * checkTeamState reacts to its state by swapping panels, toggling the pairing UI and running a
 * ten-second countdown through InvokeRepeating. A separate ten-second timer fetches recent
 * teammates over HTTP, then reuses or rebuilds the grid items.
 */
using UnityEngine;
using System.Collections;

public class UITeam5v5PKPanel : MonoBehaviour
{
    /// <summary>
    /// Bundles the widgets of one roster slot so all five slots can be handled in one loop. The
    /// captain's bundle leaves the kick button, invite button and time label null, which is why
    /// later code checks those fields for null or starts its loops at index 1.
    /// </summary>
    public struct playerUI
    {
        public UIButton btnKickoff;
        public UIButton btnInvite;
        public UILabel labelName;
        public UISprite sprAvator;
        public UISprite sprSearch;
        public UISprite sprMe;
        public UILabel labelTime;
        public UISprite borderSprite;

        public playerUI(UIButton kickoff, UIButton invite, UILabel name, UISprite avator, UISprite search, UISprite me,UILabel time,UISprite border)
        {
            btnKickoff = kickoff;
            btnInvite = invite;
            labelName = name;
            sprAvator = avator;
            sprSearch = search;
            sprMe = me;
            labelTime = time;
            borderSprite = border;
        }
    }


    /// <summary>
    /// Seconds left in the pairing countdown shown on member slots. It starts at COUNT_DOWN_TIME,
    /// drops by one on each updateTime tick and is set back to that value by removeCountDwon. The
    /// constant can be declared below this field because constants are resolved at compile time.
    /// </summary>
    private float m_nTotalTime =COUNT_DOWN_TIME;
    private const int COUNT_DOWN_TIME = 10;

    /// <summary>
    /// Filled in initPlayerUI with the captain at index 0 and members at 1 to 4, the same indexing
    /// as localTeamData.
    /// </summary>
    private System.Collections.Generic.List<playerUI> playerUIList = new System.Collections.Generic.List<playerUI>();

    private const string defaultHeadIcon = "char_0";

    /// <summary>
    /// Time gathered since the last roster poll in Update. It is zeroed once it reaches 0.1 s.
    /// </summary>
    private float passingTime = 0;
    /// <summary>
    /// Raised by refreshUIAtIndex when a slot is filled and lowered when a slot is emptied.
    /// </summary>
    private int curPlayerNum = 0;
    /// <summary>
    /// Set while a start, cancel or quit request waits for its reply. Update then skips polling and
    /// the manager's update until the matching result callback clears it.
    /// </summary>
    private bool m_bStopUpdate = false;

    /// <summary>
    /// The last roster copy drawn on screen, with five entries created in initData. updateTeamData
    /// compares these userIds with the manager's list to find the slots that need redrawing.
    /// </summary>
    private  System.Collections.Generic.List<TeamMemModel> localTeamData = new System.Collections.Generic.List<TeamMemModel>();
    /// <summary>
    /// Skin configs used to turn a member's skinId, or a recent mate's icon, into a head sprite
    /// name.
    /// </summary>
    private System.Collections.Generic.List<SkinItemConfig> skinConfigList = new System.Collections.Generic.List<SkinItemConfig>();

    //开始匹配时间统计
    private long m_nStartPairTime = 0;
    /// <summary>
    /// Ensures the updateTime repeating invoke is scheduled only once, even though checkTeamState
    /// calls startCountDown on every poll while pairing.
    /// </summary>
    private bool m_bCountDown = false;

    #region UI Property
    public UILabel m_labelInfo;
    public UIButton m_btnStart;
    public UIButton m_btnCancle;
    public UILabel m_labelStart;
    public UILabel m_labelCancle;
    public UIButton m_btnBack;
    public UIGrid m_uigridRecentList;
    public UILabel m_labelWaitBegin;//等待队长开始

    public UIScrollView m_uiscrollviewRecentList;

    public UILabel m_labelTitle;
    public UILabel m_labelRecentMate;

    //队长
    public UILabel m_labelCaptainName;
    public UISprite m_sprCaptainAvator;
    public UISprite m_borderSprite;
    public UISprite m_sprCaptainBg;
    public UISprite m_sprCaptainMe;
    //队员
    public UIButton m_btnKickOff_1;
    public UIButton m_btnInvite_1;
    public UILabel m_labelMemberName_1;
    public UISprite m_sprMemberAvator_1;
    public UISprite m_sprMemberSearch_1;
    public UISprite m_sprMemberMe_1;
    public UILabel m_labelTime_1;
    public UISprite m_borderSprite_1;

    public UIButton m_btnKickOff_2;
    public UIButton m_btnInvite_2;
    public UILabel m_labelMemberName_2;
    public UISprite m_sprMemberAvator_2;
    public UISprite m_sprMemberSearch_2;
    public UISprite m_sprMemberMe_2;
    public UILabel m_labelTime_2;
    public UISprite m_borderSprite_2;

    public UIButton m_btnKickOff_3;
    public UIButton m_btnInvite_3;
    public UILabel m_labelMemberName_3;
    public UISprite m_sprMemberAvator_3;
    public UISprite m_sprMemberSearch_3;
    public UISprite m_sprMemberMe_3;
    public UILabel m_labelTime_3;
    public UISprite m_borderSprite_3;

    public UIButton m_btnKickOff_4;
    public UIButton m_btnInvite_4;
    public UILabel m_labelMemberName_4;
    public UISprite m_sprMemberAvator_4;
    public UISprite m_sprMemberSearch_4;
    public UISprite m_sprMemberMe_4;
    public UILabel m_labelTime_4;
    public UISprite m_borderSprite_4;
  

    #endregion

    //最近队友
    //标志是否收到队友信息
    private bool isReponseRecentMate= true;
    /// <summary>
    /// Time since the last recent-teammate request or reply, advanced in Update. Once it passes 60,
    /// sychRecentMate may send a new request even if the previous one was never answered.
    /// </summary>
    private float recentMateTime = 0.0f;


	
	void Start ()
    {
        // initData must create the five localTeamData entries before initUI runs, because initUI's
        // updateTeamData(false) indexes them. The recent-teammate fetch first runs after 1 s and
        // then every 10 s. Both that fetch and the event listener are undone in OnDestroy.
        initData();
        initUI();
        InvokeRepeating("sychRecentMate", 1.0f, 10.0f);
        EventDispatcher.instance.AddEventListener(EventNameList.eEvent5v5DataChanged, notifyMateUpdate);
        SetMainDiamodCoinVisible(true);
    }

    //显示主界面上的金币和砖石
    void SetMainDiamodCoinVisible(bool isShow)
    {
        // Does nothing when the start UI cannot be found or has no LoginPanelManager.
        GameObject objUiStart = UIManager.GetUI(UIType.UI_Start);
        if (objUiStart)
        {
            LoginPanelManager uiStartPanel = objUiStart.GetComponent<LoginPanelManager>();
            if (uiStartPanel)
            {
                if (isShow)
                {
                    uiStartPanel.showGoldAndDiamondUI();

                }
                else
                {
                    uiStartPanel.hideGoldAndDiamondUI();
                }
            }
        }
    }

    void initData()
    {
        skinConfigList = LoadSkill.getSkinConfigList();
        // Creates one entry per slot, so updateTeamData has a local entry to compare against for
        // every position.
        for (int i = 0; i < 5; i++)
        {
            localTeamData.Add(new TeamMemModel());
        }
	}

    void initUI()
    {
        initPlayerUI();
        initLanguage();
        checkTeamState();
        // Passes false to skip the DataChanged check, so the roster is drawn once on opening even
        // when the manager reports no change.
        updateTeamData(false);
    }

    void initLanguage()
    {
        m_labelTitle.text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_play") ;
         //匹配快
        m_labelInfo.text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_under_tips");

        //开始战斗
        m_labelStart.text = Singleton<LanguageManager>.Instance.getLanguageByTID("began_fight_btn");

        //取消匹配
        m_labelCancle.text = Singleton<LanguageManager>.Instance.getLanguageByTID("cancel_match_btn");

        //late language
        m_labelRecentMate.text = Singleton<LanguageManager>.Instance.getLanguageByTID("recently_teammates");

        //等待队长开始
        m_labelWaitBegin.text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_panel_wait");
    }

    void initPlayerUI()
    {
        // The captain slot has no kick, invite or time widgets, and it uses the captain background
        // sprite where member slots use a search sprite.
        playerUI cpatuainUI = new playerUI(null, null, m_labelCaptainName, m_sprCaptainAvator, m_sprCaptainBg, m_sprCaptainMe, null,m_borderSprite);
        playerUI member1UI = new playerUI(m_btnKickOff_1, m_btnInvite_1, m_labelMemberName_1, m_sprMemberAvator_1, m_sprMemberSearch_1, m_sprMemberMe_1, m_labelTime_1, m_borderSprite_1);
        playerUI member2UI = new playerUI(m_btnKickOff_2, m_btnInvite_2, m_labelMemberName_2, m_sprMemberAvator_2, m_sprMemberSearch_2, m_sprMemberMe_2,m_labelTime_2, m_borderSprite_2);
        playerUI member3UI = new playerUI(m_btnKickOff_3, m_btnInvite_3, m_labelMemberName_3, m_sprMemberAvator_3, m_sprMemberSearch_3, m_sprMemberMe_3, m_labelTime_3,m_borderSprite_3);
        playerUI member4UI = new playerUI(m_btnKickOff_4, m_btnInvite_4, m_labelMemberName_4, m_sprMemberAvator_4, m_sprMemberSearch_4, m_sprMemberMe_4, m_labelTime_4, m_borderSprite_4);

        playerUIList.Add(cpatuainUI);
        playerUIList.Add(member1UI);
        playerUIList.Add(member2UI);
        playerUIList.Add(member3UI);
        playerUIList.Add(member4UI);

        // When the local user is captain, the captain slot is filled straight from local user data
        // here. Otherwise the captain slot is left for updateTeamData to fill.
        if (Team5v5Manager.Instance.IsCaptain)
        {
            string nick =  UserDataManager.Instance.NickName;
            m_labelCaptainName.text = nick;

            //设置头像
            int skinId = UserDataManager.Instance.GetSkinResID();
            GzLoadAtlasManager.Instance.SetHeadSprite(m_sprCaptainAvator, "char_" + skinId.ToString(),"heroHead");

            //设置边框
            int nCurBorderId = UserDataManager.Instance.GetCurSelectBorder();
            GzLoadAtlasManager.Instance.SetSpriteByBorderId(m_borderSprite, nCurBorderId);
            m_labelWaitBegin.gameObject.SetActive(false);
        }
        else
        {
            m_labelWaitBegin.gameObject.SetActive(true);
        }
        

        //隐藏按钮
        m_btnStart.gameObject.SetActive(false);
        m_btnCancle.gameObject.SetActive(false);

        //队员
        for (int i = 1; i < playerUIList.Count; i++)
        {
            // The loop starts at 1 because the member-only widgets are null for the captain. Every
            // kick button shares OnClickButton, which finds its slot by comparing the clicked
            // object.
            playerUI member = playerUIList[i];
            member.labelName.gameObject.SetActive(false);
            // Hides the kick button's parent, which holds the whole kick control.
            member.btnKickoff.transform.parent.gameObject.SetActive(false);
            UIEventListener.Get(member.btnKickoff.gameObject).onClick = OnClickButton;
            UIEventListener.Get(member.btnInvite.gameObject).onClick = onClickInvitateBtn;
            member.sprSearch.gameObject.SetActive(false);
            member.sprAvator.gameObject.SetActive(false);
            member.labelTime.gameObject.SetActive(false);
        }

        setInviteMode();
    }

    /*
     * 根据渠道设置
     */
    void setInviteMode()
    {
        // On the CN channel, when the cloud config does not enable invites, the method returns
        // before touching any share object. Those objects then keep whatever state the prefab
        // gives them.
        if (UmengUtils.m_channel == ChannelType.CN && !isShowInvite())
        {
            return;
        }
        // FindChild returns null for a missing child, so each of these five children must exist
        // under scaleContainer, or the .gameObject access throws.
        GameObject weixin = transform.FindChild("scaleContainer").FindChild("weixin").gameObject;
        GameObject qq = transform.FindChild("scaleContainer").FindChild("qq").gameObject;
        GameObject qqtop = transform.FindChild("scaleContainer").FindChild("qqtop").gameObject;
        GameObject facebook = transform.FindChild("scaleContainer").FindChild("facebook").gameObject;
        GameObject system = transform.FindChild("scaleContainer").FindChild("share").gameObject;

        UIEventListener.Get(weixin).onClick = onClickWechatBtn;
        UIEventListener.Get(qq).onClick = onClickQQBtn;
        UIEventListener.Get(qqtop).onClick = onClickQQBtn;
        // All three are hidden first, and the language branch below re-enables only the supported
        // ones.
        weixin.SetActive(false);
        qq.SetActive(false);
        qqtop.SetActive(false);

        UIEventListener.Get(system).onClick = onClickSystemShareBtn;
        system.SetActive(true);
        system.transform.FindChild("info").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("invite_mate");

        if(LanguageManager.Instance.getLanguageType()== SystemLanguage.ChineseSimplified)
        {
            Debugger.Log("kick id jdoe:UNITY_IPHONE");
            bool needSystemSHare = false;
            bool isShowQQ = false;
            // Example: if both share types are supported, weixin and the lower qq button show and
            // the system share button is hidden. If only QQ is supported, qqtop is shown instead
            // of qq and system share stays visible. If neither is supported, only system share
            // remains.
            if (ShareHelper.isSupportShareType(ShareType.SHARE_WECHAT))
            {
                needSystemSHare = true;
                weixin.SetActive(true);
            }
            if (ShareHelper.isSupportShareType(ShareType.SHARE_QQ))
            {
                isShowQQ = true;
                if (needSystemSHare)
                {
                    qq.SetActive(true);
                }
                else
                {
                    qqtop.SetActive(true);
                }
            }
            if (needSystemSHare && isShowQQ)
            {
                system.SetActive(false);
            }
        }
        else
        {
            weixin.SetActive(false);
            qq.SetActive(false);

            // In other languages the facebook button is always shown. Without messenger support it
            // is greyed out and its collider disabled, so it cannot be clicked.
            facebook.SetActive(true);
            facebook.transform.FindChild("info").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("invite_facebook_friend");

            //系统分享一直存在
            system.SetActive(true);
            if (ShareHelper.isSupportShareType(ShareType.SHARE_MESSENGER))
            {
                UIEventListener.Get(facebook).onClick = onClickMessagerBtn;
            }
            else
            {
                facebook.GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
                facebook.GetComponent<BoxCollider>().enabled = false;
            }
            UIEventListener.Get(system).onClick = onClickSystemShareBtn;
        }
    }

	
    /*
     * 开始倒计时
     */
    void startCountDown()
    {
        // Repeated calls while m_bCountDown is true do nothing, so the countdown starts once per
        // pairing.
        if (!m_bCountDown)
        {
            //显示取消倒计时
            for (int i = 1; i < playerUIList.Count; i++)
            {
                playerUI member = playerUIList[i];
                if(member.labelTime != null)
                {
                    member.labelTime.gameObject.SetActive(true);
                    // Shows the starting value, for example 10, before the first tick one second
                    // later.
                    member.labelTime.text = m_nTotalTime.ToString();
                }
                
            }
            Debugger.Log("startCountDown");
            // The first tick fires after 1 s and then every 1 s. With a start of 10, the labels
            // show 9 after one second and reach 0 after ten ticks.
            InvokeRepeating("updateTime", 1.0f, 1.0f);
            Debug.LogError("开始updateTime");
            m_bCountDown = true;
        }
    }

    void updateTime()
    {
        // Every member label is refreshed, including those on filled slots, which showPairUI keeps
        // hidden.
        m_nTotalTime--;
        for (int i = 1; i < playerUIList.Count; i++)
        {
            playerUI member = playerUIList[i];
            if (member.labelTime != null)
            {
                member.labelTime.text = m_nTotalTime.ToString();
            }
                
        }
		
        // Only the captain cancels pairing when time runs out. A member only clears its own
        // display and waits for the manager's state to change.
        if (m_nTotalTime <= 0)
        {
            
            if (Singleton<Team5v5Manager>.Instance.IsCaptain)
            {
                //自动取消5v5匹配
                onClickCancelBtn();
                UmengUtils.m_builder.SendMessageByID(GAEventType.AUTO_CANCEL_MATCH_IN_5v5);
            }
            //移除倒计时
            removeCountDwon();
        }
    }

    public void removeCountDwon()
    {
        // Labels are hidden and the counter reset even when no countdown is running, so
        // checkTeamState can call this on every poll. The invoke is cancelled only when one was
        // actually started.
        for (int j = 1; j < playerUIList.Count; j++)
        {
            playerUI member = playerUIList[j];
            if (member.labelTime != null)
            {
                member.labelTime.gameObject.SetActive(false);
            }
        }
		
        m_nTotalTime = COUNT_DOWN_TIME;
        if (m_bCountDown)
        {
            Debugger.Log("removeCountDwon");
            CancelInvoke("updateTime");//Cancel都要写出来，Invoke(bool, float, float)的函数一定要cancel
            Debug.LogError("移除updateTime");
            m_bCountDown = false;
            for (int i = 1; i < playerUIList.Count; i++)
            {
                playerUI member = playerUIList[i];
                if (member.labelTime != null)
                {
                    // Writes the reset value back into the hidden labels so they hold the full
                    // count until the next startCountDown.
                    member.labelTime.text = m_nTotalTime.ToString();
                }
            }
        }
    }

    bool checkNetwork()
    {
        int networkState = DeviceHelper.getNetWorkState();
        // Only these four state codes from DeviceHelper count as connected. Any other value blocks
        // kicks, recent-teammate fetches and invites.
        return ((networkState == 1) || (networkState == 2) || (networkState == 3) || (networkState == 5));
    }

    void OnClickButton(GameObject button)
    {
        // Kick clicks are ignored while mates or enemies are being paired.
        if (Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Mate || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Enemy)
            return;
        AudioManager.Instance.playButton();
        //判断网络状态
        if (!checkNetwork())
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, (GameConfigs.height / 10) * 2, 0),false);
            return;
        }
        // Finds the slot whose kick button was clicked and kicks the userId stored for that slot
        // in localTeamData. Slot 0 has no kick button and is skipped.
        for (int i = 1; i < playerUIList.Count; i++)
        {
            playerUI member = playerUIList[i];
            if (member.btnKickoff.gameObject == button)
            {
                int uid = localTeamData[i].userId;
                Singleton<Team5v5Manager>.Instance.kickOffMember(uid);
                Debugger.Log("kick id :" + uid);
                break;
            }
        }
    }

    public void onClickStartBtn()
    {
        AudioManager.Instance.playButton();
        //发送开始匹配请求
        Singleton<Team5v5Manager>.Instance.startPair(startPairResult);
        
        // The loading overlay and m_bStopUpdate freeze the panel until startPairResult runs. The
        // countdown starts right away, not when the reply arrives.
        UIManager.showLoading(true, true);
        m_bStopUpdate = true;
        startCountDown();
        //开始开始匹配事件
        UmengUtils.m_builder.SendMessageByID(GAEventType.BEGIN_PLAY_5V5);
        // Remembered so checkTeamState can report how long pairing took once the state leaves
        // pairing.
        m_nStartPairTime = NetUtil.GetTimeStamp();
    }

    void startPairResult(bool bSuccess, Team5v5Manager.ERROR_CODE code)
    {
        // Cleared on both success and failure so that polling in Update resumes.
        m_bStopUpdate = false;
        UIManager.showLoading(false, true);
        Debug.Log("收到开始匹配回调 m_bStopUpdate 设为假" + m_bStopUpdate);
        if (bSuccess)
        {
            
            Team5v5Manager.Instance.StartPair = true;
            Debug.Log("收到开始成功  Team5v5Manager.Instance.StartPair  " + Team5v5Manager.Instance.StartPair);
            showPairUI(true);
        }
        else
        {
            Debugger.Log("start pair failed code is " + code);
            // Only this error code shows a tip; any other failure is only logged.
            if (code == Team5v5Manager.ERROR_CODE.ERROR_CODE_START_PAIR_ERROR)
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("start_pair_fail"), new Vector3(0, (GameConfigs.height / 10) * 2, 0),false);
            }
        }
    }

    public void onClickCancelBtn()
    {
        AudioManager.Instance.playButton();
        //发送取消匹配请求
        Singleton<Team5v5Manager>.Instance.cancelPair(cancelPairResult);
        // The countdown is not stopped here. cancelPairResult removes it on success, and
        // checkTeamState also removes it once the state becomes CancelPair.
        UIManager.showLoading(true, true);
        m_bStopUpdate = true;
        UmengUtils.m_builder.SendMessageByID(GAEventType.MANUAL_CANCEL_MATCH_IN_5V5);
    }

    void cancelPairResult(bool bSuccess, Team5v5Manager.ERROR_CODE code)
    {
        m_bStopUpdate = false;
        UIManager.showLoading(false, true);
        if (bSuccess)
        {
            //移除倒计时
            removeCountDwon();
            showPairUI(false);
        }
        else
        {
            Debugger.Log("cancel pair fail code is " + code);
        }
    }

    /// <summary>
    /// bShow true means pairing is in progress. Empty slots (userId &lt;= 0) show the search sprite
    /// and countdown while pairing, and the invite button otherwise. Filled slots show a kick
    /// control only to the captain, and only when not pairing. Slot 0 is never touched here.
    /// </summary>
    void showPairUI(bool bShow)
    {
        for (int i = 1; i < playerUIList.Count; i++)
        {
            playerUI member = playerUIList[i];
            if (localTeamData[i].userId <= 0)
            {
                GzLoadAtlasManager.Instance.SetHeadSprite(member.sprAvator,defaultHeadIcon,"heroHead");
                member.borderSprite.gameObject.SetActive(false);
                member.sprSearch.gameObject.SetActive(bShow);
                member.btnInvite.gameObject.SetActive(!bShow);
                member.btnKickoff.gameObject.transform.parent.gameObject.SetActive(false);
                member.labelTime.gameObject.SetActive(bShow);
            }
            else
            {
                member.sprSearch.gameObject.SetActive(false);
                member.btnInvite.gameObject.SetActive(false);
                member.btnKickoff.gameObject.transform.parent.gameObject.SetActive(!bShow && Team5v5Manager.Instance.IsCaptain);
                member.labelTime.gameObject.SetActive(false);
            }
        }
        // Members never see Start or Cancel. For the captain, exactly one of the two is visible.
        if (Team5v5Manager.Instance.IsCaptain)
        {
            m_btnStart.gameObject.SetActive(!bShow);
            m_btnCancle.gameObject.SetActive(bShow);
        }
        else
        {
            m_btnStart.gameObject.SetActive(false);
            m_btnCancle.gameObject.SetActive(false);
        }
    }

    public void onClickBackBtn()
    {
        AudioManager.Instance.playButton();
        // Leaving is refused during mate pairing, countdown, enemy pairing, transfer and in-game
        // states. Otherwise a confirmation dialog opens, and quitCallBack does the work.
        if (Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Mate
            || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_CountDown
            || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Enemy
            || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_TO_GC
            || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_InGame)
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("can_not_quit_pair"), new Vector3(0, (GameConfigs.height / 10) * 2, 0), false);
            return;
        }

        // The dialog is created before it is fetched so that GetUI finds it. Only its Cancel and
        // Confirm buttons are left visible.
        UIManager.CreateUI(UIType.UI_TeamSelectTips);
        TeamTipsSelected tips = UIManager.GetUI(UIType.UI_TeamSelectTips).GetComponent<TeamTipsSelected>();
        tips.setButtonCallback(quitCallBack);
        tips.setTips(2);
        tips.Button_ok.gameObject.SetActive(false);
        tips.Button_RtBy.gameObject.SetActive(false);

        tips.Button_Cancel.gameObject.SetActive(true);
        tips.Button_Confirm.gameObject.SetActive(true);
    }

    void dissolveCallBack(int mode, int button)
    {
        // A button value of 0 means no action is taken; any other value quits the team.
        if (button == 0)
        {
                return;
        }
        Singleton<Team5v5Manager>.Instance.quitTeam(quitTeamResult);
    }

    void quitCallBack(int mode , int button)
    {
        // A button value of 0 is treated as the cancel answer.
        if (button == 0)
            {
                return;
            }

            // The state is checked again because it may have moved into pairing or later while the
            // dialog was open.
            if (Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Mate
                || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_CountDown
                || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Enemy
                || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_TO_GC
                || Team5v5Manager.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_InGame)
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("can_not_quit_pair"), new Vector3(0, (GameConfigs.height / 10) * 2, 0), false);
                return;
            }

            //退出队伍
            UmengUtils.m_builder.SendMessageByID(GAEventType.QUIT_IN_5V5_PANEL);
            UIManager.showLoading(true, true);
            // Polling stops until quitTeamResult clears the flag.
            m_bStopUpdate = true;
            Singleton<Team5v5Manager>.Instance.quitTeam(quitTeamResult);
    }

    void quitTeamResult(bool bSuccess, Team5v5Manager.ERROR_CODE code)
    {
        m_bStopUpdate = false;
        UIManager.showLoading(false, true);
        //切换ui
        if (bSuccess)
        {
            UIManager.PopUI();
            UIManager.CreateUI(UIType.UI_Start);
            Singleton<Team5v5Manager>.Instance.reset();
        }
        else
        {
            switch (code)
            {
                case Team5v5Manager.ERROR_CODE.ERROR_CODE_TEAM_PAIRING:
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("can_not_quit_pair"), new Vector3(0, (GameConfigs.height / 10) * 2, 0), false);
                    break;
                case Team5v5Manager.ERROR_CODE.ERROR_CODE_USER_ERROR:
                case Team5v5Manager.ERROR_CODE.ERROR_CODE_Net_Error:
                default:                   
                    UIManager.PopUI();
                    UIManager.CreateUI(UIType.UI_Start);
                    Singleton<Team5v5Manager>.Instance.reset();
                    break;
            }
        }
    }

	
	void Update ()
    {
        
        // Kick-out is checked before the m_bStopUpdate guard, so a kicked player leaves even while
        // a request is pending. All UIs are popped, not just this one.
        if (Singleton<Team5v5Manager>.Instance.BeKickOffed)
        {
            Singleton<Team5v5Manager>.Instance.reset();

            Singleton<TipsManager>.Instance.showTeamTips(4);

            UIManager.PopAll();
            UIManager.CreateUI(UIType.UI_Start);
            return;
        }

        if (m_bStopUpdate)
        {
            return;
        }

        passingTime += Time.deltaTime;
       
        // Advances only while polling runs, so time spent waiting on a reply does not count toward
        // the 60-second retry.
        recentMateTime +=Time.deltaTime;

	    // Polls at most once per 0.1 s. Leftover time is dropped: for example, 0.13 s resets to 0,
	    // not 0.03.
	    if (passingTime >= 0.1f)
        {
            passingTime = 0;
            checkTeamState();
            updateTeamData();
        }

        // The manager is advanced every frame from here, except while m_bStopUpdate holds.
        Singleton<Team5v5Manager>.Instance.update();

        // Escape follows the same path as the back button, including its state checks.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onClickBackBtn();
        }
    }

    void checkTeamState()
    {
        // Runs on every poll, so each branch must tolerate running repeatedly. The countdown
        // helpers guard themselves for this.
        Team5v5Manager.TEAM_STATE teamState = Team5v5Manager.Instance.Team_State;
        switch (teamState)
        { 
            case Team5v5Manager.TEAM_STATE.TEAM_STATE_End:
                // On End, a member resets the manager, shows a tip and closes this panel. The
                // captain stays on the panel.
                if (!Team5v5Manager.Instance.IsCaptain)
                {
                    Singleton<Team5v5Manager>.Instance.reset();
                    Singleton<TipsManager>.Instance.showTeamTips(5);
                    UIManager.PopUI();
                    removeCountDwon();
                }
                break;
            case Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Enemy:
            case Team5v5Manager.TEAM_STATE.TEAM_STATE_CountDown:
                // When the team moves on to enemy pairing or countdown, the pairing time is
                // reported once. For example, a timestamp difference of 23500 becomes 23 after
                // integer division. m_nStartPairTime is then zeroed so later polls do not report
                // again, and this panel is swapped for the pre-game one.
                long timeConsume = NetUtil.GetTimeStamp();
                if (m_nStartPairTime != 0)
                {
                    timeConsume = (timeConsume - m_nStartPairTime) / 1000;
                    UmengUtils.m_builder.SendMessageByID(GAEventType.MATCH_MATES_IN_5V5, timeConsume.ToString());
                    m_nStartPairTime = 0;
                }
                UIManager.PopUI(UIType.UI_Team5V5Panel);
                UIManager.CreateUI(UIType.UI_Team5V5Pre);

                //移除倒计时
                removeCountDwon();
                break;
            case Team5v5Manager.TEAM_STATE.TEAM_STATE_Concentrate:
                //移除倒计时
                removeCountDwon();
                // Returning to the gathered state shows the idle layout: invite buttons on empty
                // slots and kick controls for the captain.
                showPairUI(false);
                break;
            case Team5v5Manager.TEAM_STATE.TEAM_STARE_RETURN_Concentrate:
                //移除倒计时
                removeCountDwon();
                showPairUI(false);
                break;
            case Team5v5Manager.TEAM_STATE.TEAM_STARE_CancelPair:
                //移除倒计时
                removeCountDwon();

                showPairUI(false);
                break;
            case Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Mate:
                // Every poll in this state re-applies the pairing layout, and startCountDown
                // starts the timer only the first time.
                showPairUI(true);
                startCountDown();
                break;
            default:
                break;
        }
    }

    void updateTeamData(bool bCheckDataChanged = true)
    {
        // Does nothing unless the manager flags a change or the caller passes false.
        if (bCheckDataChanged && !Team5v5Manager.Instance.DataChanged)
        {
            return;
        }
        Debugger.Log("Data Change");
        System.Collections.Generic.List<TeamMemModel> members = Team5v5Manager.Instance.getTeamMembers();
        // Entry i of the manager's list is treated as slot i. A slot is copied and redrawn only
        // when its userId differs from the local copy.
        for (int i = 0; i < members.Count; i++)
        {
            Debugger.Log("net uid :" + members[i].userId + ", local uid:" + localTeamData[i].userId);
            if (members[i].userId != localTeamData[i].userId)
            {
                localTeamData[i].userId = members[i].userId;
                localTeamData[i].eid = members[i].eid;
                localTeamData[i].nick = members[i].nick;
                localTeamData[i].leader = members[i].leader;
                localTeamData[i].skinId = members[i].skinId;
                localTeamData[i].headId = members[i].headId;
                localTeamData[i].index = members[i].index;

                refreshUIAtIndex(i);
            }
        }
        // After the roster, the captain-only controls are matched to the local role. Members
        // always see the wait label and never the Start or Cancel buttons.
        if (!Singleton<Team5v5Manager>.Instance.IsCaptain)
        {
            m_btnStart.gameObject.SetActive(false);
            m_btnCancle.gameObject.SetActive(false);
            m_labelWaitBegin.gameObject.SetActive(true);

        }
        else
        {
            m_labelWaitBegin.gameObject.SetActive(false);

        }
        
    }

    void refreshUIAtIndex(int refreshIndex)
    {
        Debugger.Log("refreshUIAtIndex：" + refreshIndex) ;
        playerUI member = playerUIList[refreshIndex];
        TeamMemModel memberData = localTeamData[refreshIndex];
        Debugger.Log("data index: " + memberData.index + ", eid: " + memberData.eid + ", userId: " + memberData.userId + ", nick: " + memberData.nick + ", skinId: " + memberData.skinId);
        // A userId <= 0 marks an empty slot. Its name, search sprite, border and avatar are
        // hidden, and the avatar is reset to the default icon.
        if (memberData.userId <= 0)
        {
            member.labelName.gameObject.SetActive(false);
            member.sprSearch.gameObject.SetActive(false);
            GzLoadAtlasManager.Instance.SetHeadSprite(member.sprAvator, defaultHeadIcon,"heroHead");
            member.borderSprite.gameObject.SetActive(false);
            // The null checks cover slot 0, whose kick button is null.
            if (member.btnKickoff != null)
            {
                member.btnKickoff.gameObject.transform.parent.gameObject.SetActive(false);
            }
            if (member.sprAvator != null)
            {
                member.sprAvator.gameObject.SetActive(false);
            }
            curPlayerNum--;
        }
        else
        {
            if (member.sprAvator != null)
            {
                member.sprAvator.gameObject.SetActive(true);
            }
            member.labelName.text = memberData.nick;
            member.labelName.gameObject.SetActive(true);

            // A known skin builds the sprite name from the config's skinId field, not from the
            // lookup id, and uses headId for the border. An unknown skin falls back to the default
            // icon and hides the border.
            SkinItemConfig skinCfg = getSkinCfgByID(memberData.skinId);
            if (skinCfg != null)
            {
                GzLoadAtlasManager.Instance.SetHeadSprite( member.sprAvator, "char_" + skinCfg.skinId,"heroHead");
                GzLoadAtlasManager.Instance.SetSpriteByBorderId(member.borderSprite, memberData.headId);
            }
            else
            {
                GzLoadAtlasManager.Instance.SetHeadSprite(member.sprAvator, defaultHeadIcon, "heroHead");
                member.borderSprite.gameObject.SetActive(false);
            }

            // The "me" marker shows only on the slot holding the local user.
            if (memberData.userId == UserDataManager.Instance.UserId)
            {
                if (member.sprMe != null)
                {
                    member.sprMe.gameObject.SetActive(true);
                }
            }
            else
            {
                if (member.sprMe != null)
                {
                    member.sprMe.gameObject.SetActive(false);
                }
            }
            curPlayerNum++;
        }
    }

    SkinItemConfig getSkinCfgByID(int skinID)
    {
        // Linear search by config id. It returns the first match, or null when there is none,
        // which callers handle by using the default icon.
        foreach (SkinItemConfig itemCfg in skinConfigList)
        {
            if (itemCfg.id == skinID)
            {
                return itemCfg;
            }
        }
        return null;
    }

    public void onClickStartGrayBtn()
    {
        AudioManager.Instance.playButton();
        // Opens the tips UI and asks TipsManager for team tip 7.
        UIManager.CreateUI(UIType.UI_TeamEasyTips);
        Singleton<TipsManager>.Instance.showTeamTips(7);
    }

    /*
     * 最近队友
     */
    void sychRecentMate()
    {
        //判断网络状态
        if (!checkNetwork())
        {
            return;
        }

        // Sends a request if the last one was answered, or if more than 60 s of polling time
        // passed without an answer. With the 10 s timer and no reply, the retry happens on the
        // first tick after recentMateTime exceeds 60.
        if (isReponseRecentMate || (!isReponseRecentMate && recentMateTime > 60.0f))
        {
            isReponseRecentMate = false;
            recentMateTime = 0;
            JsonObject jsonData = new JsonObject();
            jsonData.encode("userid", UserDataManager.Instance.UserId);
            //0 获取好友列表
            jsonData.encode("idType", 0);
            // The reply arrives in reponseRecentMate, which clears the pending flag.
            string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_RECENTMATE, jsonData, string.Empty, reponseRecentMate);
            Debugger.Log("update url is " + url);
        }
    }

    void sychInviteMate(string touserid)
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_SEND_MESSAGE);
        // The analytics event is sent before the id check, so it is logged even when no request
        // goes out.
        if (!string.IsNullOrEmpty(touserid))
        {
            JsonObject jsonData = new JsonObject();
            jsonData.encode("toUser", touserid);
            jsonData.encode("fromUser", UserDataManager.Instance.UserId);
            jsonData.encode("fromUserName", UserDataManager.Instance.NickName);
            jsonData.encode("fromTeamId", Team5v5Manager.Instance.TeamId);
            string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_SENDINVITEMATE, jsonData, string.Empty, responseInviteMate);
            Debugger.Log("update url is ==================================" + url);
        }
    }


    /// <summary>
    /// Reports the request time and URL for this key, removes the timing entry and returns the
    /// protocol object. The reply body is not read.
    /// </summary>
    void responseInviteMate(NetData netData)
    {
        //归还协议对象
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_SENDINVITEMATE, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_SENDINVITEMATE, netData._key);
    }

    void reponseRecentMate(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_RECENTMATE, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);

        // Marks the request as answered whatever the outcome, so the next timer tick may ask
        // again.
        isReponseRecentMate = true;
        recentMateTime = 0;

        System.Collections.Generic.List<RecentMateModel> mates = null;
        if (netData != null && netData._isSuccess && !string.IsNullOrEmpty(netData._data) && m_uigridRecentList!=null)
        {
            //归还协议对象
            ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_RECENTMATE, netData._key);
            Debugger.Log("reponseRecentMate------" + netData._data);
            SyncRecentMateList data = LitJson.JsonMapper.ToObject<SyncRecentMateList>(netData._data);
            // If any level of the parsed reply is missing, handling ends and the grid is left
            // unchanged.
            if (data == null || data.data == null || data.data.m_mapMembers == null)
            {
                return;
            }

            int code = data.code;
            // Only code 0 supplies mates. Any other code leaves mates null, so the grid is not
            // touched.
            if (code == 0)
            {
                RecentMateListData datalist = data.data;
                mates = datalist.m_mapMembers;
            }

            if (mates != null && mates.Count > 0)
            {
                // When the count equals the existing children, the items are reused in order and
                // refilled. When it differs, every child is destroyed and the list is rebuilt from
                // the mate prefab.
                if (mates.Count == m_uigridRecentList.transform.childCount)
                {
                    for (int i = 0; i < mates.Count; i++)
                    {
                        GameObject mggamobj = null;

                        mggamobj = m_uigridRecentList.transform.GetChild(i).gameObject;
                            setGridItemData(mggamobj, mates[i]);
                        
                    }
                }
                else
                {
                    while (m_uigridRecentList.transform.childCount > 0)
                    {
                        // DestroyImmediate is required because the loop tests childCount. A
                        // deferred Destroy would leave the count unchanged within this frame, and
                        // the loop would never end.
                        DestroyImmediate(m_uigridRecentList.transform.GetChild(0).gameObject);
                    }

                    for (int i = 0; i < mates.Count; i++)
                    {
                        GameObject mggamobj = null;
                        mggamobj = NGUITools.AddChild(m_uigridRecentList.gameObject, Resources.Load("prefab/UI/mate") as GameObject);
                        setGridItemData(mggamobj, mates[i]);
                    }

                    // Applies the grid layout at once so the new items are placed this frame.
                    m_uigridRecentList.repositionNow = true;
                    m_uigridRecentList.Reposition();


                }
            }
        }
       
    }


    /// <summary>
    /// 状态发送变化，修改最近队友界面
    /// </summary>
    public void notifyMateUpdate(System.Object data)
    {
        // Runs on the 5v5 data-changed event. setGridItemData names each grid item after its
        // mate's uid, so the item name is passed to resetMateState to mark current team members.
        if (m_uigridRecentList != null )
        {
            if (m_uigridRecentList.transform.childCount > 0)
            {
                for (int i = 0; i < m_uigridRecentList.transform.childCount;i++ )
                {
                    if (m_uigridRecentList != null)
                    {
                        GameObject mggamobj = null;
                        mggamobj = m_uigridRecentList.transform.GetChild(i).gameObject;
                        if (mggamobj != null)
                        {
                            string gbName = mggamobj.name;
                            if (!string.IsNullOrEmpty(gbName))
                            {
                                resetMateState(mggamobj, gbName);
                            }
                        }
                    }
                }
            }
           
        }
    }

    /// <summary>
    /// 更新队友状态
    /// </summary>
    private void resetMateState(GameObject gbMate,string uid)
    {
        // Any team member whose userId, as a string, equals the item's uid switches the item to
        // the in-game look. Items with no match keep their current overlays.
        lock (this)
        {
            System.Collections.Generic.List<TeamMemModel> teamMates = Team5v5Manager.Instance.getTeamMembers();
            if (teamMates != null && teamMates.Count > 0)
            {
                for (int i = 0; i < teamMates.Count; i++)
                {
                    TeamMemModel mod = teamMates[i];
                    if (mod != null && mod.userId.ToString().Equals(uid))
                    {
                        //成为队友
                        UISprite spriteMyTeamer = gbMate.transform.FindChild("plus_bg").gameObject.GetComponent<UISprite>();
                        UISprite spriteMateingame = gbMate.transform.FindChild("fight_bg").gameObject.GetComponent<UISprite>();
                        UISprite spriteMateOffline = gbMate.transform.FindChild("offline_bg").gameObject.GetComponent<UISprite>();
                        spriteMyTeamer.gameObject.SetActive(false);
                        spriteMateingame.gameObject.SetActive(true);
                        spriteMateingame.transform.FindChild("duizhan").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("mate_ingame");
                        spriteMateOffline.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置item的内容
    /// </summary>
    void setGridItemData(GameObject gbMate,RecentMateModel model)
    {
        // Items or models that are null are skipped without changes.
        if (gbMate == null || model == null)
        {
            return;
        }
        UILabel txtMateName = gbMate.transform.FindChild("Label_name").gameObject.GetComponent<UILabel>();
        txtMateName.text = model.uname;


        UISprite spriteAvatar = gbMate.transform.FindChild("head").gameObject.GetComponent<UISprite>();
        UISprite spriteSkinBorder = gbMate.transform.FindChild("border").gameObject.GetComponent<UISprite>();
        if (spriteAvatar)
        {
            // model.icon is looked up as a skin config id. An unknown id gets the default icon and
            // a hidden border.
            SkinItemConfig skinCfg = getSkinCfgByID(model.icon);
            if (skinCfg != null)
            {
                    GzLoadAtlasManager.Instance.SetHeadSprite(spriteAvatar, "char_" + skinCfg.skinId, "heroHead");
            }
            else
            {
                GzLoadAtlasManager.Instance.SetHeadSprite(spriteAvatar, defaultHeadIcon, "heroHead");
                spriteSkinBorder.gameObject.SetActive(false);
            }
        }

        UISprite spriteMyTeamer = gbMate.transform.FindChild("plus_bg").gameObject.GetComponent<UISprite>();
        UISprite spriteMateingame = gbMate.transform.FindChild("fight_bg").gameObject.GetComponent<UISprite>();
        UISprite spriteMateOffline = gbMate.transform.FindChild("offline_bg").gameObject.GetComponent<UISprite>();

        // The server state picks one of three overlays: 0 or 2 shows the plus overlay, 1 shows the
        // in-game overlay, and -1 or any other value shows the offline overlay.
        switch (model.state)
        {
            case 0:
                case 2:
                //没有组队 或者 是好友关系
                spriteMyTeamer.gameObject.SetActive(true);
                spriteMateingame.gameObject.SetActive(false);
                spriteMateOffline.gameObject.SetActive(false);
                break;
            case 1:
                //成为队友（恭喜） 没有到竞技场
                spriteMyTeamer.gameObject.SetActive(false);
                spriteMateingame.gameObject.SetActive(true);
                    spriteMateingame.transform.FindChild("duizhan").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("mate_ingame");
                spriteMateOffline.gameObject.SetActive(false);
                break;
            case -1:
            default:
                //不在游戏 离线状态
                spriteMyTeamer.gameObject.SetActive(false);
                spriteMateingame.gameObject.SetActive(false);
                spriteMateOffline.gameObject.SetActive(true);
                spriteMateOffline.transform.FindChild("duizhan").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("mate_off");
                break;
        }
        // Runs after the switch so that current team members are shown with the in-game look,
        // overriding the server state.
        resetMateState(gbMate,model.uid.ToString());
        UIEventListener.Get(gbMate).onClick = selectMateItemCallback;
        // The item's name becomes the uid. notifyMateUpdate and selectMateItemCallback read it
        // back as the mate's id.
        gbMate.name = model.uid.ToString();
    }

    public void selectMateItemCallback(GameObject obj)
    {
        if(obj!=null)
        {
            // The select child's animation component is removed and a new non-looping one is
            // added, so the selection animation plays from the start on every click.
            GameObject gbselect = obj.transform.FindChild("select").gameObject;
            UISpriteAnimation spriteani = gbselect.GetComponent<UISpriteAnimation>();
            if (spriteani)
            {
                Destroy(spriteani);
            }

            spriteani = gbselect.AddComponent<UISpriteAnimation>();
            spriteani.namePrefix = "xuanzhong";
            spriteani.loop = false;
            spriteani.snap = false;
            spriteani.framesPerSecond = 12;

            Debugger.Log(obj.name);

            MateItemUI uisprite = obj.GetComponent<MateItemUI>();
            // The invite is sent only if the item's MateItemUI allows clicking and the network
            // check passes. The animation plays either way.
            if (uisprite != null && uisprite.IsCanClick() && checkNetwork())
            {
                    sychInviteMate(obj.name);

            }
        }

      
    }

    /// <summary>
    /// 通过各种途径邀请好友一起玩5v5
    /// </summary>
    public void onClickInvitateBtn(GameObject button)
    {
        // Used by the empty-slot invite buttons. It opens the system share, and unlike the other
        // share handlers it plays no click sound.
        ShareHelper.inviteFriends5v5(ShareType.SHARE_SYSTEM);
        UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_SYSTEM);
    }

    public void onClickWechatBtn(GameObject obj)
    {
        AudioManager.Instance.playButton();
        ShareHelper.inviteFriends5v5(ShareType.SHARE_WECHAT);
        UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_WECHAT);
    }

    public void onClickQQBtn(GameObject obj)
    {
        AudioManager.Instance.playButton();
        Debugger.Log("onClickQQBtn");
        ShareHelper.inviteFriends5v5(ShareType.SHARE_QQ);
        UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_QQ);
    }

    public void onClickMessagerBtn(GameObject obj)
    {
        AudioManager.Instance.playButton();

        ShareHelper.inviteFriends5v5(ShareType.SHARE_MESSENGER);
        UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_MESSAGER);
    }

    public void onClickSystemShareBtn(GameObject obj)
    {
        AudioManager.Instance.playButton();
        Debugger.Log("onClickSystemShareBtn");
        ShareHelper.inviteFriends5v5(ShareType.SHARE_SYSTEM);
        UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_SYSTEM);
    }

    bool isShowInvite()
    {
        bool isShow = false;
        string sec_data = "section_show_invite";
        // An empty result leaves invites hidden. Otherwise the JSON is parsed and its show_invite
        // value is used, with false when the key is absent.
        string c_data = DeviceHelper.getCloudData(2, sec_data);
        Debugger.Log("show invite: " + c_data);
        if (c_data != string.Empty)
        {
            LitJson.JsonData appdata = LitJson.JsonMapper.ToObject(c_data);
            if (((IDictionary)appdata).Contains("show_invite"))
            {
               isShow = (bool)appdata["show_invite"];
               Debugger.Log("show invite isShow:  " + isShow);
            }
        }

        return isShow;
    }

    void OnDestroy()
    {
        // Undoes the repeating fetch and the listener set up in Start, then clears
        // GzLoadAtlasManager's atlas buffer.
        CancelInvoke("sychRecentMate");
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEvent5v5DataChanged, notifyMateUpdate);
        GzLoadAtlasManager.Instance.ClearAtalasBuffer();
    }
}
