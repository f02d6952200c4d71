/*
 * Runs the end-of-battle gift box panel. Start looks up its child widgets by path, fills the
 * best-score or rank labels for the current mode, and schedules OpenGiftBox half a second later.
 * OpenGiftBox checks the network and the daily chest count, plays the chest animation, works out a
 * coin reward capped by the daily maximum, and then offers either a reward video or a plain
 * get-reward button. A finished video reaches OnVideoAdComplete, which multiplies the reward, caps
 * it again and counts the coin label up frame by frame. Every close path ends in OnCloseClick,
 * which hands finalReward to BattleManager.RealBattleEnd and pops the panel from that call's
 * callback.
 */
using UnityEngine;
using System.Collections;

public class GiftBoxPanelManager : MonoBehaviour
{
    /// <summary>
    /// Two chest models: init5v5 swaps the common one for the MVP one, and PlayGiftBoxAnim plays
    /// "open" on whichever one mIsMvp selects.
    /// </summary>
    private GameObject mCommonBox;
    private GameObject mMvpBox;
    /// <summary>
    /// Public, but Start always replaces it with the "scaleContainer/Button_Play" child, so any
    /// value set in the inspector is overwritten.
    /// </summary>
    public GameObject mVedioBtn;
    private GameObject coin1;
    private GameObject coin2;
    private GameObject gem1;
    private GameObject gem2;
    private GameObject fx_open;
    private GameObject coin_num;
    private GameObject gem_num;
    /// <summary>
    /// Doubles as the running coin total: ScrollCoinOrDiamondNum parses this text back to an int,
    /// so it must hold only digits.
    /// </summary>
    private UILabel coinText;
    private UILabel diamondText;
    private UILabel labelMaxScore;
    private UILabel maxScoreTips1;
    private UILabel maxScoreTips2;
    private UISprite titlebgRight;
    private UISprite titlebgLeft;

    private GameObject closeButton;
    private GameObject boxContainer;
    private GameObject bestScore;

    public UIButton m_btnGetReward;
    private UILabel PlayLabel;
    public UILabel m_labelGetReward;

    /// <summary>
    /// Shown and hidden together with mVedioBtn by ShowAdRewardUi, and it also closes the panel
    /// when clicked.
    /// </summary>
    public GameObject receiveLabel;

    private bool mIsMvp;
    /// <summary>
    /// Chooses between the "jiangli1" and "jiangli2" number animations; only OnVideoAdComplete sets
    /// it to true.
    /// </summary>
    private bool isVideoGift = false;
    /// <summary>
    /// Re-entry guard for OpenGiftBox. The failure paths and the over-panel exits reset it to
    /// false.
    /// </summary>
    private bool isRequestGift = false;

    /// <summary>
    /// Analytics tag sent with the click events: 1 for the unlimited single modes, 2 for 5v5, 9 for
    /// battle royale, and 0 for any other mode.
    /// </summary>
    private int mGameType;

    /// <summary>
    /// Cleared in Start; OnVedioClick uses it to record ad clicks and to decide whether a failed ad
    /// load is reported.
    /// </summary>
    private GzAdEventSta adEvent = GzAdEventSta.Instance();

    /////////////////////////// life cycle  /////////////////////////////
    void Start()
    {
        // The banner shown here is destroyed in OnCloseClick before the battle ends.
        Singleton<AdsManager>.Instance.ShowBannerAd();
        adEvent.clearFail();
        isRequestGift = false;

        // Every widget is found by its child name or path, so renaming a child in the prefab makes
        // the matching lookup in Start fail at run time.
        boxContainer = transform.FindChild("boxContainer").gameObject;
        closeButton = transform.FindChild("returnContainer").FindChild("Return").gameObject;
        // The close button, the get-reward button and the receive label all call OnCloseClick, so
        // each of them ends the battle with whatever finalReward holds at that moment.
        UIEventListener.Get(closeButton).onClick = OnCloseClick;
        if(m_btnGetReward != null)
        {
            UIEventListener.Get(m_btnGetReward.gameObject).onClick = OnCloseClick;
        }

        mCommonBox = boxContainer.transform.FindChild("box").FindChild("box1").gameObject;
        mMvpBox = boxContainer.transform.FindChild("box").FindChild("box2").gameObject;
        mVedioBtn = boxContainer.transform.FindChild("scaleContainer/Button_Play").gameObject;

        receiveLabel = boxContainer.transform.FindChild("scaleContainer/receiveLabel").gameObject;
        receiveLabel.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("normal_receive");
        UIEventListener.Get(receiveLabel).onClick = OnCloseClick;

        
        if (mVedioBtn != null)
        {
            PlayLabel = mVedioBtn.transform.FindChild("PlayLabel").GetComponent<UILabel>();
        }
        PlayLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("get_tripel_reward");

        if(mVedioBtn != null)
        {
            // Platforms that cannot play video ads lose the video button and receive label before
            // the chest even opens.
            if (!GzAdManager.IsSupportVedioAd())
            {
                 ShowAdRewardUi(false);
            }
        }
        


        coin1 = boxContainer.transform.FindChild("coin1").gameObject;
        coin2 = boxContainer.transform.FindChild("coin2").gameObject;
        gem1 = boxContainer.transform.FindChild("gem1").gameObject;
        gem2 = boxContainer.transform.FindChild("gem2").gameObject;
        fx_open = boxContainer.transform.FindChild("fx_open").gameObject;
        coin_num = boxContainer.transform.FindChild("coin_num").gameObject;
        coinText = coin_num.transform.FindChild("Number").GetComponent<UILabel>();
        gem_num = boxContainer.transform.FindChild("gem_num").gameObject;
        diamondText = gem_num.transform.FindChild("Number").GetComponent<UILabel>();
        bestScore = boxContainer.transform.Find("scaleContainer/BestScore").gameObject;
        labelMaxScore = boxContainer.transform.Find("scaleContainer/BestScore/score_Label").GetComponent<UILabel>();
        // The shown score is the final score divided down with integer division. For example, a
        // final score of 1200, online with onNetTimes 2 and getArenaTimes 3, gives 1200 / 2 = 600
        // and then 600 / 3 = 200.
        int score = Singleton<UserDataManager>.Instance.getFinalScore();
        if (Singleton<GameValues>.Instance.OnNet)
            score = score / Singleton<AgeManager>.Instance.onNetTimes;
        score = score / Singleton<AgeManager>.Instance.getArenaTimes();
        labelMaxScore.text = score.ToString();
        maxScoreTips1 = boxContainer.transform.Find("scaleContainer/BestScore/title_Label").GetComponent<UILabel>();
        maxScoreTips2 = boxContainer.transform.Find("scaleContainer/BestScore/info_Label").GetComponent<UILabel>();

        titlebgRight = bestScore.transform.FindChild("title_bg").GetComponent<UISprite>();
        titlebgLeft = bestScore.transform.FindChild("title_bg (1)").GetComponent<UISprite>();

        // In the lucky-chest case the title backgrounds turn green and the title label grows and
        // moves 67 units right. The score number is hidden and the super-luck text is shown
        // instead.
        if (Singleton<GameOverGiftManager>.Instance.isRandomProbability == true)
        {
            if (bestScore)
            {
                if (titlebgRight)
                    titlebgRight.color = new Color(97f/255f,169f/255f,81f/255f,1);
                if(titlebgLeft)
                    titlebgLeft.color = new Color(97f/255f,169f/255f,81f/255f,1);
            }

            if (maxScoreTips1)
            {
                maxScoreTips1.fontSize = 40;
                maxScoreTips1.transform.localPosition = 
                    new Vector3(maxScoreTips1.transform.localPosition.x+67,
                                maxScoreTips1.transform.localPosition.y,
                                maxScoreTips1.transform.localPosition.z);
                maxScoreTips1.width = 280;
                maxScoreTips1.height = 60;
                
                string txt = Singleton<LanguageManager>.Instance.getLanguageByTID("open_chest_super_luck");
                Debugger.Log("---------------------------->txt:    " + txt);
                maxScoreTips1.text = txt;
            }
            if (labelMaxScore)
            {
                labelMaxScore.gameObject.SetActive(false);
            }
            // The flag is cleared here, so the lucky layout applies only to this one panel.
            Singleton<GameOverGiftManager>.Instance.isRandomProbability = false;
            maxScoreTips2.text = Singleton<LanguageManager>.Instance.getLanguageByTID("best_score_chest_desc");
        }
        else
        {
            maxScoreTips1.text = Singleton<LanguageManager>.Instance.getLanguageByTID("best_score_today");
            maxScoreTips2.text = Singleton<LanguageManager>.Instance.getLanguageByTID("best_score_chest_desc");
        }
        

        // Runs before the mode checks below, so mIsMvp is set before OpenGiftBox plays the chest
        // animation.
        init5v5();

        // Battle royale overrides whichever title the branch above set and shows the rank in place
        // of the score. Ranks 1 to 3 get blue title backgrounds and every other rank gets green.
        if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
        {
            maxScoreTips1.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Top");
            labelMaxScore.text = Singleton<TempNetData>.Instance.EscapeRank.ToString();
            if (titlebgRight)
                titlebgRight.color = (Singleton<TempNetData>.Instance.EscapeRank <= 3) ? new Color(56f / 255f, 173f / 255f, 1, 1) : new Color(97f / 255f, 169f / 255f, 81f / 255f, 1);
            if (titlebgLeft)
                titlebgLeft.color = (Singleton<TempNetData>.Instance.EscapeRank <= 3) ? new Color(56f / 255f, 173f / 255f, 1, 1) : new Color(97f / 255f, 169f / 255f, 81f / 255f, 1);
        }
        if (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimited ||
            GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew ||
            GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew)
        {
            mGameType = 1;
        }
        else if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
        {
            mGameType = 2;
        }
        else if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
        {
            mGameType = 9;
        }  
        // Cleared on entry; only OnVideoAdComplete sets it back to true.
        Singleton<BattleManager>.Instance.watchTheVideo = false;
        // The delay lets the panel appear before the chest opens; OpenGiftBox depends on every
        // field found above.
        Invoke("OpenGiftBox", 0.5f);
        Singleton<SkillManager>.Instance.clear();
        UILabel battleRewardStarDesc = gameObject.transform.Find("boxContainer/scaleContainer/battleRewardStar/desc").GetComponent<UILabel>();
        battleRewardStarDesc.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Battle_Reward_Star");
    }

    private void Update()
    {

    }
    /////////////////////////// inner  /////////////////////////////
    private void init5v5()
    {
        // Only 5v5 asks for MVP status. In other modes mIsMvp stays false and the common chest is
        // animated.
        if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
        {
            mIsMvp = Singleton<GameOverGiftManager>.Instance.is5V5Mvp();
            if (mIsMvp == true)
            {
                mCommonBox.SetActive(false);
                mMvpBox.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Decides whether the reward video button and the battle reward stars appear, wires the button
    /// to OnVedioClick, and reports ad-archive status codes 4 and 1 for the scene chosen by OnNet
    /// and the mode. If video ads are unsupported it hides the ad UI and the stars and returns
    /// early. The button also stays hidden when the daily video count is zero or below.
    /// </summary>
    private void ShowVideoButton()
    {
        {
            if (!GzAdManager.IsSupportVedioAd())
            {
                ShowAdRewardUi(false);
                ShowBattleRewardStar(false,false);
                return;
            }
            if (mVedioBtn == null)
            {
                mVedioBtn = transform.FindChild("boxContainer/scaleContainer/Button_Play").gameObject;
            }
        }

        ShowBattleRewardStar(true,false);
        UIEventListener.Get(mVedioBtn).onClick = OnVedioClick;

        // Code 4 is reported only when the daily video count still allows a video.
        if (Singleton<NativeDataManager>.Instance.GetGiftBoxCountsVideoDay() <= 0)
        {
            ShowAdRewardUi(false);
        }
        else
        {
            ShowAdRewardUi(true);

            // The scene is chosen the same way here, in OnVedioClick and in OnVideoAdComplete:
            // offline uses the offline scene, and online splits into 5v5, battle royale and every
            // other mode.
            if (Singleton<GameValues>.Instance.OnNet)
            {
                if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_5V5_VIDEO, 4);
                }
                else if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ROYALE_RESULT_DOUBLE, 4);
                }
                else
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_ONLINE_VIDEO, 4);
                }
            }
            else
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_OFFLINE_VIDEO, 4);
            }
        }

        // In 5v5 the best-score block is hidden once the video button logic has run.
        if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
        {
            bestScore.SetActive(false);
        }

        // Code 1 depends only on whether a video can be shown now, not on the daily video count
        // checked above.
        if (Singleton<AdsManager>.Instance.loginVideoIsCanShow())
        {
            if (Singleton<GameValues>.Instance.OnNet)
            {
                if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_5V5_VIDEO, 1);
                }
                else if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ROYALE_RESULT_DOUBLE, 1);
                }
                else
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_ONLINE_VIDEO, 1);
                }
            }
            else
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_OFFLINE_VIDEO, 1);
            }
        }

        if (mVedioBtn != null)
        {
            // Writes the coin multiplier onto the button, for example "X3" when
            // videoGetCoinMultiple is 3.
            Transform tempShuang = mVedioBtn.transform.Find("PlayLabel/shuangbei");
            if (tempShuang != null)
            {
                if(tempShuang.GetComponent<UILabel>() != null)
                {
                    tempShuang.GetComponent<UILabel>().text = "X" + (Singleton<UserDataManager>.Instance.videoGetCoinMultiple);
                }
            }
        }
    }

    /// <summary>
    /// Ends the battle with the current finalReward: it shows a blocking loading view, drops the
    /// banner and calls RealBattleEnd. The callback clears watchTheVideo, hides the loading view
    /// and pops this panel. The clicked object is ignored, which is why internal callers pass null.
    /// </summary>
    void OnCloseClick(GameObject obj)
    {
        UIManager.showLoading(true,true);
        Singleton<AdsManager>.Instance.DestroyBannerAd();
	    Singleton<BattleManager>.Instance.RealBattleEnd(finalReward,() =>
	    {
	        Singleton<BattleManager>.Instance.watchTheVideo = false;
	        UIManager.showLoading(false, true);
	        UIManager.PopUI();
	    });
    }

    /// <summary>
    /// The coin amount shown and passed to RealBattleEnd. OpenGiftBox sets it, and
    /// OnVideoAdComplete can raise it.
    /// </summary>
    private int finalReward;
    private bool isVideoCurrent = false;
    private static BattleManager.BattleResultCallback oa;

    /// <summary>
    /// Opens the chest once. It returns early when a request is already running, when there is no
    /// network, when no chests are left today, or when the reward comes out as zero. Otherwise it
    /// plays the animation, shows the capped coin reward, and sets up the video and close buttons.
    /// </summary>
    void OpenGiftBox()
    {
        Singleton<SkillManager>.Instance.clear();
        if (isRequestGift == true)
        {
            return;
        }
        isRequestGift = true;
   
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_CHEST_REWARD_SINGLE,mGameType.ToString());

        // With no network the panel shows a tip and closes at once through OnCloseClick, while
        // finalReward is still 0.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debugger.Log("alex  OnGiftBoxClick  NotReachable");
            isRequestGift = false;
            closeButton.SetActive(true);
            ShowAdRewardUi(false);
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
            OnCloseClick(null);
            return;
        }

        // With no chests left today the panel stays open and only the close button is usable.
        // isRequestGift remains true, so the chest is not requested again.
        if (Singleton<NativeDataManager>.Instance.GetGiftBoxCountsDay() <= 0)
        {
            string tipChestLimitTime = Singleton<LanguageManager>.Instance.getLanguageByTID("open_chest_limit_time");
            Singleton<TipsManager>.Instance.showTipOnce(tipChestLimitTime, new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
            closeButton.SetActive(true);
            ShowAdRewardUi(false);
            return;
        }

        ShowAdRewardUi(false);
        bestScore.SetActive(false);
        // The open is recorded before the reward is computed, so it counts even when the reward
        // later turns out to be zero.
        Singleton<NativeDataManager>.Instance.SetGiftBoxClick();
        PlayGiftBoxAnim();
        coin1.SetActive(true);
        bool isReachMax = false;

        finalReward = Singleton<BattleManager>.Instance.GetAnyTypeCoinReward();
        // The cap applies only when some coins were already earned today. For example,
        // TodayTotalReward 900, a reward of 150 and RewardMax 1000 gives 900 + 150 >= 1000, so the
        // reward is cut to 1000 - 900 = 100.
        if (Singleton<BattleManager>.Instance.TodayTotalReward != 0 && Singleton<BattleManager>.Instance.TodayTotalReward + finalReward >= Singleton<BattleManager>.Instance.RewardMax)
        {
            finalReward = Singleton<BattleManager>.Instance.RewardMax - Singleton<BattleManager>.Instance.TodayTotalReward;
            isReachMax = true;
        }

        if (!Singleton<GameValues>.Instance.OnNet)
        {
            // Offline, at the fourth guide step, the reward is a fixed 20, replacing any capped
            // value.
            if (Singleton<GuideManager>.Instance.guideStep == eGuideStep.StepFourth)
            {
                finalReward = 20;
            }
        }

        // A zero or negative reward, such as when the daily maximum is already reached, closes the
        // panel without showing a number.
        if (finalReward <= 0)
        {
            finalReward = 0;
            isRequestGift = false;
            closeButton.SetActive(false);
            ShowAdRewardUi(false);
            OnCloseClick(null);
            return;
        }

        showCoinGiftNum(finalReward);

        showGetRewardBtn();

        // ShowVideoButton may hide mVedioBtn, and the next lines read its state afterwards: the
        // get-reward button is shown only when the video button is hidden.
        ShowVideoButton();
        if (mVedioBtn == null)
        {
            mVedioBtn = transform.FindChild("boxContainer/scaleContainer/Button_Play").gameObject;
        }
        if (mVedioBtn != null)
        {
            m_btnGetReward.gameObject.SetActive(!mVedioBtn.activeSelf);
        }
        // With the video offer visible, the close button appears only after 10 seconds; otherwise
        // it appears at once.
        if (mVedioBtn.activeSelf == true)
        {
            Invoke("ShowCloseButtonLogic", 10f);
        }
        else
        {
            ShowCloseButtonLogic();
        }
    }

    /// <summary>
    /// Plays "open" on the MVP or the common chest, as chosen by mIsMvp, and turns on the opening
    /// effect.
    /// </summary>
    void PlayGiftBoxAnim()
    {
        if (mIsMvp == true)
        {
            mMvpBox.GetComponent<Animation>().Play("open");
        }
        else
        {
            mCommonBox.GetComponent<Animation>().Play("open");
        }

        fx_open.SetActive(true);
    }

    /// <summary>
    /// Sets the get-reward button's label from the language table and shows the button. Both steps
    /// are skipped when no button is assigned.
    /// </summary>
    void showGetRewardBtn()
    {
        if (m_btnGetReward != null)
        {
            m_labelGetReward.text = Singleton<LanguageManager>.Instance.getLanguageByTID("firstpay_get_reward");
            m_btnGetReward.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Leaves for the over panel that matches the mode: game over for the unlimited single modes,
    /// team over for 5v5, battle royale over for battle royale. Any other mode does nothing.
    /// </summary>
    public void onClickRecvReward()
    {
        EModeType modeType = GameLogic.ModeManager.getModeType();
        if (modeType == EModeType.eOneUnlimited ||
            modeType == EModeType.eOneUnlimitedNew ||
            modeType == EModeType.eOneUnlimitedRoomNew)
        {
            GoGameOverPanel();
        }
        else if (modeType == EModeType.e5V5Limited)
        {
            GoTeam5v5OverPanel();
        }
        else if (modeType == EModeType.eBattleRoyale)
        {
            GameConfigs.GoBattleRoyaleOverPanel();
        }
    }

    /// <summary>
    /// Shows the coin amount and plays "jiangli1" for the plain reward or "jiangli2" once a video
    /// reward was granted.
    /// </summary>
    void showCoinGiftNum(int count)
    {
        coin_num.SetActive(true);
        coinText.text = count.ToString() + string.Empty;
        if (isVideoGift == false)
        {
            coin_num.GetComponent<Animation>().Play("jiangli1");
        }
        else
        {
            coin_num.GetComponent<Animation>().Play("jiangli2");
        }
    }

    /// <summary>
    /// Works like showCoinGiftNum for gems, and also schedules ShowVideoButton half a second later.
    /// </summary>
    void showDiamondGiftNum(int count)
    {
        gem_num.SetActive(true);
        diamondText.text = count.ToString() + string.Empty;

        if (isVideoGift == false)
        {
            gem_num.GetComponent<Animation>().Play("jiangli1");
        }
        else
        {
            gem_num.GetComponent<Animation>().Play("jiangli2");
        }

        Invoke("ShowVideoButton", 0.5f);
    }

    /// <summary>
    /// Clears the request guard, pops this panel, then creates the game-over UI and switches it to
    /// the GameOver type when it and its manager exist.
    /// </summary>
    void GoGameOverPanel()
    {
        isRequestGift = false;
        UIManager.PopUI();
        UIClass uiclass = UIManager.CreateUI(UIType.UI_GameOver);
        if (uiclass != null)
        {
            GameOverpanelManager content = uiclass.obj.GetComponent<GameOverpanelManager>();
            if (content != null)
            {
                content.switchType(GameConfigs.GameOverType.GameOver);
            }
        }
    }

    /// <summary>
    /// Clears the request guard, pops this panel, ends the UI timer and creates the 5v5 over UI.
    /// </summary>
    void GoTeam5v5OverPanel()
    {
        isRequestGift = false;
        UIManager.PopUI();
        GameLogic.UITimeController.EndTime();
        UIClass uiclass = UIManager.CreateUI(UIType.UI_Team5V5Over);
    }

    void ShowCloseButtonLogic()
    {
        closeButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Handles a click on the video button. With no network it only shows a tip and the close
    /// button. With the ad-free privilege it calls showLoginVideoComplete(true) and hides the ad UI
    /// without loading an ad. Otherwise it checks whether a video can play: on failure it shows a
    /// tip and the close button and reports code 7; on success it shows the video and reports code
    /// 2.
    /// </summary>
    void OnVedioClick(GameObject obj)
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_CHEST_REWARD_DOUBLE,mGameType.ToString());
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            closeButton.SetActive(true);
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
            return;
        }
        // The click is recorded before the network-independent checks below, so it is counted even
        // when no ad ends up playing.
        Singleton<NativeDataManager>.Instance.SetGiftBoxClick();
        Debugger.Log("alex OnVedioClick");
        Debug.LogError("点击翻倍");

        if (Singleton<AvoidAdActivity>.Instance.CanAvoidAd())//有免广告特权，直接获得翻倍
        {
            if (GzLog.AD_LOG) { Debugger.LogError("有免广告特权 直接获得三倍奖励"); }
            Singleton<AdsManager>.Instance.showLoginVideoComplete(true);
            ShowAdRewardUi(false);
            bestScore.SetActive(false);
            return;
        }

        adEvent.setClickAdVideo(GetType().ToString());
        // The error event is sent only when adEvent.setIsFail returns true for this panel's type
        // name.
        ReturnData rd = Singleton<AdsManager>.Instance.loginVideoIsCanShowOfRD();
        bool isShow = rd.isSuccess();
        if (isShow == false)
        {
            if (adEvent.setIsFail(GetType().ToString()))
                GzTK.TKEventOfADError(rd.getAdErrorCode(), "GIFT");

            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("ads_free_goldencoins_tips2"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);

            ShowCloseButtonLogic();

            if (Singleton<GameValues>.Instance.OnNet)
            {
                if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_5V5_VIDEO, 7);
                }
                else if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ROYALE_RESULT_DOUBLE, 7);
                }
                else
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_ONLINE_VIDEO, 7);
                }
            }
            else
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_OFFLINE_VIDEO, 7);
            }
            return;
        }

        // The ad UI is hidden only if the video actually started, but code 2 is reported either
        // way.
        bool isAdShowed = Singleton<AdsManager>.Instance.showLoginVideo(true);
        if (isAdShowed == true)
        {
            ShowAdRewardUi(false);
            bestScore.SetActive(false);
        }
        Debugger.Log("alex showLoginVideo : " + isAdShowed);
        if (Singleton<GameValues>.Instance.OnNet)
        {
            if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_5V5_VIDEO, 2);
            }
            else if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ROYALE_RESULT_DOUBLE, 2);
            }
            else
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_ONLINE_VIDEO, 2);
            }
        }
        else
        {
            InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_OFFLINE_VIDEO, 2);
        }
    }

    /// <summary>
    /// Grants the video bonus. It records the ad view, lights all battle reward stars, and, with a
    /// network, multiplies finalReward, caps it against the daily maximum, counts the label up by
    /// the difference and shows the close button. Offline it shows a tip and returns before any
    /// reward change.
    /// </summary>
    public void OnVideoAdComplete()
    {
        Singleton<BattleOverData>.Instance.SetLookAds(1);
	    Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction();

        ShowBattleRewardStar(true, true);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
            return;
        }

        Debugger.Log("alex gift box OnVideoAdComplete");
        isVideoGift = true;

        isRequestGift = true;
        UIManager.showLoading(false,true);
        Singleton<BattleManager>.Instance.watchTheVideo = true;

        // For example, with finalReward 100 and multiplier 3 the total is 300. With
        // TodayTotalReward 800 and RewardMax 1000, 800 + 300 > 1000, so the total becomes 200 and
        // the label counts up by 100.
        int temp_finalReward = finalReward * Singleton<UserDataManager>.Instance.videoGetCoinMultiple;
        // This check uses a strict greater-than, so a total that lands exactly on RewardMax is
        // kept in full.
        if (Singleton<BattleManager>.Instance.TodayTotalReward != 0 && Singleton<BattleManager>.Instance.TodayTotalReward + temp_finalReward > Singleton<BattleManager>.Instance.RewardMax)
        {
            temp_finalReward = Singleton<BattleManager>.Instance.RewardMax - Singleton<BattleManager>.Instance.TodayTotalReward;
        }
        // A zero or negative difference leaves the label unchanged, but finalReward still takes
        // the new total on the next line.
        StartCoroutine(ScrollCoinOrDiamondNum(temp_finalReward - finalReward, true));
        finalReward = temp_finalReward;

        if (Singleton<GameValues>.Instance.OnNet)
        {
            if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_5V5_VIDEO, 3);
            }
            else if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ROYALE_RESULT_DOUBLE, 3);
            }
            else
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_ONLINE_VIDEO, 3);
            }
        }
        else
        {
            InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_OFFLINE_VIDEO, 3);
        }

        closeButton.SetActive(true);
    }

    /// <summary>
    /// Adds count to the coin or gem label in steps of 3, one step per frame, with a smaller last
    /// step. For example, count 7 leaves 4, then 1, then -2; the last step becomes -2 + 3 = 1, so
    /// the label grows by 3, 3 and 1 over three frames. Each step parses the label, so it must hold
    /// digits only.
    /// </summary>
    IEnumerator ScrollCoinOrDiamondNum(int count, bool isCoin)
    {
        while (count > 0)
        {
            int stepNum = 3;

            count = count - stepNum;
            if (count < 0)
            {
                stepNum = count + stepNum;
            }

            if (isCoin)
            {
                int currentNum = int.Parse(coinText.text);
                coinText.text = (currentNum + stepNum).ToString();
            }
            else
            {
                int currentNum = int.Parse(diamondText.text);
                diamondText.text = (currentNum + stepNum).ToString();
            }

            yield return 0;
        }
    }

    /// <summary>
    /// Returns the score the current mode's over panel reports as collectable, for the single
    /// limited, battle royale and 5v5 modes. Every other mode returns 0.
    /// </summary>
    public static int getActiveScore()
    {
        int score = 0;

        EModeType modeType = GameLogic.ModeManager.getModeType();
        if (modeType == EModeType.eOneLimited)
        {
            score = UIRoomOverController.getCanGetScore();
        }
        else if (modeType == EModeType.eBattleRoyale)
        {
            score = UIBattleRoyaleOverPanel.getCanGetScore();
        }
        else if (modeType == EModeType.e5V5Limited)
        {
            score = UITeam5V5OverController.getCanGetScore();
        }

        return score;
    }

    /// <summary>
    /// The video button and the receive label are always shown or hidden together.
    /// </summary>
    public void ShowAdRewardUi(bool isShow)
    {
        mVedioBtn.SetActive(isShow);
        receiveLabel.SetActive(isShow);
    }

    /// <summary>
    /// Updates the battle reward star block, which is found by path on every call. It hides the
    /// block when no uses remain. Otherwise it writes the remaining-uses text and lights stars
    /// according to the ad channel, isShow and isDouble.
    /// </summary>
    public void ShowBattleRewardStar(bool isShow,bool isDouble)
    {
        GameObject battleRewardStarGo = gameObject.transform.Find("boxContainer/scaleContainer/battleRewardStar").gameObject;

        UILabel lastTimeBgLabel = battleRewardStarGo.transform.Find("lastTimeBg/Label").GetComponent<UILabel>();

        int lastTime = Singleton<BattleOverData>.Instance.GetBattleRewardStarRemaining();

        if (lastTime > 0)
        {
            battleRewardStarGo.gameObject.SetActive(true);

            if (isShow)
            {
                if (isDouble)
                {
                    // With isDouble the label shows one less than the remaining count; for
                    // example, 3 remaining shows 2.
                    lastTimeBgLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("One_Dat_least_time") + (Singleton<BattleOverData>.Instance.GetBattleRewardStarRemaining() - 1);
                }
                else
                {
                    lastTimeBgLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("One_Dat_least_time") + Singleton<BattleOverData>.Instance.GetBattleRewardStarRemaining();
                }
                // Channels with ads show all three stars with their hint text. After a video all
                // three are lit; before one, only the first is lit.
                if (UserDataManager.IsChannelHasAd())
                {
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject starLightGo = battleRewardStarGo.transform.Find("star" + i + "/starLight").gameObject;

                        UILabel desc = battleRewardStarGo.transform.Find("star" + i + "/desc").GetComponent<UILabel>();
                        desc.gameObject.SetActive(true);
                        desc.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Look_Ads_To_Get_Star");

                        if (isDouble)
                        {
                            starLightGo.SetActive(true);
                        }
                        else
                        {
                            if (i == 0)
                            {
                                starLightGo.SetActive(true);
                            }
                            else
                            {
                                starLightGo.SetActive(false);
                            }
                        }
                    }
                }
                else
                {
                    // Channels without ads keep only the first star, lit and moved to (0, -97, 0);
                    // the other two are hidden.
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject starGo = battleRewardStarGo.transform.Find("star" + i).gameObject;

                        if (i == 0)
                        {
                            GameObject starLightGo = battleRewardStarGo.transform.Find("star" + 0 + "/starLight").gameObject;
                            starGo.SetActive(true);
                            starLightGo.SetActive(true);
                            starGo.transform.localPosition = new Vector3(0, -97, 0);
                        }
                        else
                        {
                            starGo.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                // When the offer is not shown, ad channels hide the star hints and light only the
                // first star, and other channels show the same single centred star.
                lastTimeBgLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("One_Dat_least_time") + Singleton<BattleOverData>.Instance.GetBattleRewardStarRemaining();

                if (UserDataManager.IsChannelHasAd())
                {
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject starLightGo = battleRewardStarGo.transform.Find("star" + i + "/starLight").gameObject;

                        GameObject desc = battleRewardStarGo.transform.Find("star" + i + "/desc").gameObject;
                        desc.SetActive(false);

                        if (i == 0)
                        {
                            starLightGo.SetActive(true);
                        }
                        else
                        {
                            starLightGo.SetActive(false);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 3; i++)
                    {
                        GameObject starGo = battleRewardStarGo.transform.Find("star" + i).gameObject;

                        if (i == 0)
                        {
                            GameObject starLightGo = battleRewardStarGo.transform.Find("star" + 0 + "/starLight").gameObject;
                            starGo.SetActive(true);
                            starLightGo.SetActive(true);
                            starGo.transform.localPosition = new Vector3(0, -97, 0);
                        }
                        else
                        {
                            starGo.SetActive(false);
                        }
                    }
                }    
            }
        }else{
            battleRewardStarGo.gameObject.SetActive(false);   
        }
    }
}
