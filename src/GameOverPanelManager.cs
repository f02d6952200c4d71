/*
 * Builds the end-of-match results panel and hands control to the next screen. Start reads the
 * final score, divides out the online multiplier and arena count to get a per-round score,
 * increments and saves the arena's game counter, and fills the labels and reward widgets through
 * initUI. It then runs the unlock checks and one-time reports for three arenas, and shows either
 * the tutorial layout or ads. The button handlers reset the revive and reward state, then return
 * to the start screen, replay, or join a 5v5 team, which a one-second countdown can also trigger.
 * The file also drives an optional promo card with two alternating tweened labels, and fetches
 * activity scores from the server.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start has to run before any button handler because it fills initscore, nowscore and every label.
/// The public UI references are assigned in the scene, and most of them are dereferenced without a
/// null check.
/// </summary>
public class GameOverpanelManager : MonoBehaviour
{
	public UILabel title;
	public UILabel Label_score;
	public UILabel score;
	public UILabel onlineLabel;
	public UILabel online;
	public UILabel Label_finalscore;
	public UILabel finalscore;
	public UILabel tips;
	public UIButton button_return;
	public UIButton button_again;
    public UIButton button_skin;
    public UIButton button_match;
	public UILabel Label_return;
	public UILabel Label_again;
    public UILabel rewardLabel;
    public UILabel reward;
    public UILabel label_coundown;
    public UILabel label_time;
    public UISprite rewardBG;
    public UISprite rewardSprite;
    public UILabel m_labelRewardTips;
    public UIButton m_btnInfo;
    public UIButton m_btnMaxInfo;
    public UILabel m_labelInfoGather;
    public UILabel m_labelMaxNum;
    public UILabel m_labelMax;
    public UILabel m_labelInfo;
    public UISprite m_sprGoldIcon;
    public UISprite m_sprGoldIcon100;
    public UISprite m_sprDiamondIcon;
	public UISprite m_sprGoldUpIcon;
    public UILabel m_labelOverLimit;
    public GameObject nianShouBg;
    public UISprite nianShouSprite;
    public UILabel nianShouLabel;

	public GameObject obj_moreGame;
	/// <summary>
	/// Parsed promo-card data, set only by initMoreGameUI. innerPushGameClick reads it, and that
	/// click handler is only attached after parsing has produced a non-null object.
	/// </summary>
	private innerPushGameData _innerPushData;
	/// <summary>
	/// These three stops are 55 units apart on y. With showAnimationPos at y 0, startAnimationPos
	/// sits at y 55 and endAnimationPos at y -55.
	/// </summary>
	private Vector3 showAnimationPos;
	private Vector3 startAnimationPos;
	private Vector3 endAnimationPos;
	private UILabel animationLabel1;
	private UILabel animationLabel2;
    private int rewardMaxNum = 3000;

	/// <summary>
	/// initscore is the per-round score shown in the score label. nowscore is the final total, used
	/// for the beat ratio and the best-score records.
	/// </summary>
	private int initscore;
	private int nowscore;
	public GameObject lihua;
	public UIButton m_btnShare;
    /// <summary>
    /// Seconds left in the 5v5 auto-join countdown. invokeCountDown decrements it before testing,
    /// so the label shows 4, 3, 2, 1 and the join happens on the fifth tick.
    /// </summary>
    private int time = 5;

	/// <summary>
	/// Opens the share panel and sets it to share the score. Nothing happens if the panel can't be
	/// created or has no UISharePanel component.
	/// </summary>
	public void onClickShare()
	{
		UIClass uic = UIManager.CreateUI(UIType.UI_SharePanel);
		if(uic != null)
		{
			UISharePanel sharePanel = uic.obj.GetComponent<UISharePanel>();
			if(sharePanel)
			{
				sharePanel.ShareContentType = SHARE_CONTENT_TYPE.SHARE_CONTENT_TYPE_SCORE;		
			}
		}
	}

	 void Start()
	{
        // The nianShou widgets are shown only when a kill can be reported. The label text is set
        // either way.
        bool haveNianShou = Singleton<NianShouDataManager>.Instance.canReporteKillNianShou();
        nianShouBg.SetActive(haveNianShou);
        nianShouSprite.gameObject.SetActive(haveNianShou);
        nianShouLabel.gameObject.SetActive(haveNianShou);
        nianShouLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("kill_nianshou");

        UmengUtils.m_builder.SendMessageByID(GAEventType.SHOW_BILL_INTERFACE);
        
		if(!Singleton<GameValues>.Instance.OnNet)
		{
			// Offline games only: records the current level as the A/B-test daily maximum.
			Singleton<NativeDataManager>.Instance.setABTestOneDayMaxLevel(Singleton<LevelManager>.Instance.getLevel());
		}

		// The per-round score comes from integer division with truncation. For example, a final
		// score of 1200 online with onNetTimes 2 and arenaTimes 3 gives 1200/2 = 600, then 600/3 =
		// 200. Both divisors must be non-zero.
		nowscore = Singleton<UserDataManager>.Instance.getFinalScore();
		initscore = nowscore;
        if (Singleton<GameValues>.Instance.OnNet)
        {
            initscore /= Singleton<AgeManager>.Instance.onNetTimes;
        }
        initscore /= Singleton<AgeManager>.Instance.getArenaTimes();
		//更新当前场次为上一场次的数据
		Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].gameNumber ++;
		Singleton<UserDataManager>.Instance.SaveArenaData();

		// initUI needs initscore and nowscore set, so it must come after the score calculation
		// above.
		initUI();

			// The fight counts are copied into ConditionManager before the arena unlock checks
			// below run.
			Singleton<ConditionManager>.Instance.onLineBeatNum = Singleton<TempNetData>.Instance.fightNum;
			Singleton<ConditionManager>.Instance.onLineAboveMeBeatNum = Singleton<TempNetData>.Instance.topFightNum;

		// eLow is never checked here. The unlock checks run before the reports, so the reports see
		// any unlock made in this same call.
		checkArena(EArenaType.eHeigh);
		checkArena(EArenaType.eHot);
		checkArena(EArenaType.eDark);

		report(EArenaType.eHeigh);
		report(EArenaType.eHot);
		report(EArenaType.eDark);

        Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Node;
        
        
        // Only the match and skin buttons are wired in code here.
        UIEventListener.Get(button_match.gameObject).onClick = ButtonMatch;
        UIEventListener.Get(button_skin.gameObject).onClick = OnSkinButton;

		// During the tutorial step, the replay and skin buttons are hidden and the return button
		// is moved, leaving return as the way forward.
		if(Singleton<GuideManager>.Instance.guideStep == eGuideStep.StepFourth)	//引导：第五关，这个是第四关结束UI
		{
			//离线引导门
            button_again.gameObject.SetActive(false);
            button_skin.gameObject.SetActive(false);
			button_return.transform.localPosition = new Vector3(340,-160);
            InfocUtils.reportNewUserGuide(6, (byte)Singleton<LevelManager>.Instance.getLevel());
		}
		else //其他关：正常游戏流程，这个是正常游戏结束的UI
		{
            //显示广告在这里，船新品牌直接插屏！
            Singleton<GzFightTkManager>.Instance.HandleFightTk();
			Singleton<AdsManager>.Instance.endGameAndCheckInsert(false);

		}

        GzTK.eventOfGameOver();
	}

	/// <summary>
	/// Sends the new-gamer event for an arena at most once. The event goes out only if the
	/// persistent flag is still unset and the arena is unlocked, and the flag is set right after
	/// sending. The payload is the stored value, then "_", then the arena's enum integer, for
	/// example "&lt;value&gt;_2".
	/// </summary>
	private void report(EArenaType type)
	{
		if(!Singleton<NativeDataManager>.Instance.getArena20161115Report(type) && Singleton<UserDataManager>.Instance.getArenaUnlock(type))
		{
			string reportStr = Singleton<NativeDataManager>.Instance.getArena20161115().ToString() + "_" + ((int)type).ToString();
			UmengUtils.m_builder.SendMessageByID(GAEventType.ARENANEWGAMER,reportStr);
			Singleton<NativeDataManager>.Instance.setArena20161115Report(type);
		}
	}

    private void checkArena(EArenaType type)
    {
        // Arenas that are already unlocked are skipped, so both the analytics event and the save
        // happen only on the transition from locked to unlocked.
        if (!Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)type].unlock)
        {
            bool ureturn = Singleton<ConditionManager>.Instance.checkUnlockTheArena(type);
            if (ureturn)
            {
                if (type == EArenaType.eHeigh)
                {

                    UmengUtils.m_builder.SendMessageByID(GAEventType.Unlock_high_arena);
                }
                else if (type == EArenaType.eHot)
                {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.Unlock_hot_arena);
                }
                else if (type == EArenaType.eDark)
                {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.Unlock_dark_arena);
                }
                // Any type that passes the condition is unlocked and saved, including a type with
                // no matching event branch above.
                Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)type].unlock = true;
                Singleton<UserDataManager>.Instance.SaveArenaData();
            }
        }
    }

    private void initUI()
    {
		if(m_btnShare != null)
		{
			// The share button is shown only for the two channel values tested. It is hidden for
			// every other channel.
			m_btnShare.gameObject.SetActive( (UmengUtils.m_channel == ChannelType.TapTap  || UmengUtils.m_channel == ChannelType.Ios));
		}

        title.text = Singleton<LanguageManager>.Instance.getLanguageByTID("game_over");
        Label_score.text = Singleton<LanguageManager>.Instance.getLanguageByTID("score");
        Label_finalscore.text = Singleton<LanguageManager>.Instance.getLanguageByTID("finalscore");

        score.text = initscore.ToString();
        finalscore.text = nowscore.ToString();

        onlineLabel.text = Singleton<GameValues>.Instance.OnNet ? Singleton<LanguageManager>.Instance.getLanguageByTID("online") : Singleton<LanguageManager>.Instance.getLanguageByTID("offline");
        // Online games show the multiplier as "X" plus onNetTimes, for example "X2". Offline games
        // always show "X1".
        online.text = Singleton<GameValues>.Instance.OnNet ? "X" + Singleton<AgeManager>.Instance.onNetTimes.ToString() : "X1";


        //nianshou
        nianShouLabel.transform.Find("nianShouNum").GetComponent<UILabel>().text = Singleton<BattleManager>.Instance.nianShouScore.ToString();
       
        initRewardUI();

        int beatscore = nowscore * 100 / 100;
        Debugger.Log("beatscore=" + beatscore);

        // m_beatList must be in ascending score order. Each entry covers scores from its own score
        // up to the next entry's score, with both ends inclusive, and the last entry covers
        // everything above. For scores 0, 100, 500, a score of 300 matches entry 1, 600 matches
        // the last entry, and 100 matches entry 0 first. A score below the first entry, or an
        // empty list, keeps "1%".
        string beatRatio = "1%";
        System.Collections.Generic.List<BeatData> beat = Singleton<GameValues>.Instance.m_beatList;
        for (int i = 0; i < beat.Count; i++)
        {
            if (i == beat.Count - 1)
            {
                if (beatscore >= beat[i].score)
                {
                    beatRatio = beat[i].ratio;
                    break;
                }
            }
            else if (beatscore >= beat[i].score && beatscore <= beat[i + 1].score)
            {
                beatRatio = beat[i].ratio;
                break;
            }
        }

        string tip = Singleton<LanguageManager>.Instance.getLanguageByTID("beat_global");
        // The localized text must contain a {0} placeholder for the ratio.
        tip = string.Format(tip, beatRatio);
        
		tips.text = tip;

        Label_return.text = Singleton<LanguageManager>.Instance.getLanguageByTID("home");
        Label_again.text = Singleton<LanguageManager>.Instance.getLanguageByTID("restart");

        // Best scores are kept separately for online and offline games in each arena. They are
        // compared against nowscore, the full total rather than the per-round value, and saved
        // only when beaten.
        if(Singleton<GameValues>.Instance.OnNet)
        {
            if (nowscore > Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxonlineScore)
            {
                Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxonlineScore = nowscore;
                Singleton<UserDataManager>.Instance.SaveArenaData();
            }
        }
        else
        {
            if (nowscore > Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxofflineScore)
            {
                Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxofflineScore = nowscore;
                Singleton<UserDataManager>.Instance.SaveArenaData();
            }
        }

		initMoreGameUI();

    }

	/// <summary>
	/// Has no per-frame work.
	/// </summary>
	void Update(){
	}

    public void OnButtonReturn()
    {
        // The banner ad is removed and the round state is reset first. This happens whichever
        // branch below leaves the panel.
        Singleton<AdsManager>.Instance.DestroyBannerAd();
        Singleton<NianShouDataManager>.Instance.SetNianShouKillUI(false);

        // Leaving the panel ends the tutorial step that Start laid out for.
        if (Singleton<GuideManager>.Instance.guideStep == eGuideStep.StepFourth)
        {
            Singleton<GuideManager>.Instance.guideStep = eGuideStep.None;
            InfocUtils.reportNewUserGuide(7, 0);
        }

        Singleton<TempNetData>.Instance.ReviveTimesInARound = 0;
        Singleton<BattleOverData>.Instance.ClearReliveNum();    //每次战斗结束都需要清零
        Singleton<BattleManager>.Instance.resetReward();
        Singleton<AudioManager>.Instance.playButton();
        // An unlimited online team battle asks for confirmation first. Only button 1 in the dialog
        // tears down the UI and resets the team, while any other button leaves the panel open.
        if (Singleton<GameValues>.Instance.OnNet && Singleton<GameValues>.Instance.TeamBattle && !GameLogic.ModeManager.getModeLimited())
        {//团队对战结束
            UIClass uic = UIManager.CreateUI(UIType.UI_TeamSelectTips);
            if (uic != null)
            {
                TeamTipsSelected sel = uic.obj.GetComponent<TeamTipsSelected>();
                if (sel)
                {
                    sel.setTips(3);
                    sel.setButtonCallback((mode, button) =>
                    {
                        if (button == 1)
                        {//确定
                            //清理对应节点数据
                            UIManager.PopAll();
                            UIManager.CreateUI(UIType.UI_Start);
                            Singleton<GameValues>.Instance.TeamBattle = false;
                            Singleton<TeamManager>.Instance.reset();

                            Singleton<GameValues>.Instance.TeamBattle = false;
                            Singleton<AdsManager>.Instance.showOpenScreenAds(2);
                        }
                    });
                }
            }
        }
        else
        {
            // Every other case goes straight back to the start screen and shows the open-screen
            // ad.
            Singleton<CommonHttpManager>.Instance.isShowWeakNet = false;
            UIManager.PopAll();
            UIManager.CreateUI(UIType.UI_Start);
            Singleton<AdsManager>.Instance.showOpenScreenAds(2);
        }

        //Check if Current User is new player and can accept New User Gift
        UserDataManager user = Singleton<UserDataManager>.Instance;
        // This check runs right away in both branches above, regardless of the team dialog's
        // answer. The new-player gift takes priority, then the activity panel when
        // IsShowActivityPanel returns more than 0, and otherwise the forced-display logic.
        if (user.isCurDayFirstInGame() && user.isNewPlayer && user.CanAcceptGift())
        {
            user.GetSevenLoginActivityData();
            // Marks the day as seen so the gift branch is not taken again that day.
            user.setCurDayFirstInGame();
        }
        else
        {
            //Open Double Egg Activity UI
            int value = user.IsShowActivityPanel();
            if (value > 0)
            {
                user.GetDoubleEggActivityLogic();
            }
            else //Check if show superman force Show
            {
                user.StartForceLogic("FOUI_HERO_LEGEND_FIRST_BACK", 2);
            }
        }
    }
    public void OnSkinButton(GameObject obj)
    {
        // Opens hero selection on top of the panel without popping it.
        Singleton<AdsManager>.Instance.DestroyBannerAd();
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_BILL_HERO_BUTTON);
        Singleton<AudioManager>.Instance.playButton();
        UIClass uic = UIManager.CreateUI(UIType.UI_ChooseHeroPanel);
    }

	public void OnButtonAgain()
	{
        // A replay clears the reward state and both revive counters before the next round starts.
        Singleton<AdsManager>.Instance.DestroyBannerAd();
        Singleton<BattleManager>.Instance.resetReward();
        Singleton<AudioManager>.Instance.playButton();
        Singleton<TempNetData>.Instance.ReliveTimes = 0;
        Singleton<BattleOverData>.Instance.ClearReliveNum();    //再来一局清除复活次数

        Singleton<TempNetData>.Instance.ReviveTimesInARound = 0;

        Debugger.LogError("--离线复活置零-->" + Singleton<TempNetData>.Instance.ReliveTimes);
        // Online replays send a per-arena count event, then re-register solo or restart the team
        // battle. Offline replays pop the UI and rebuild the map and monsters locally in this
        // sequence.
        if (Singleton<GameValues>.Instance.OnNet)
        {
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
            if (!Singleton<GameValues>.Instance.TeamBattle)
            {
                Singleton<BattleStartNet>.Instance.requestRegister(Singleton<TempNetData>.Instance.nickName);
            }
			else
			{
				Singleton<TeamManager>.Instance.startTeamBattle(true);
			}
        }
        else
        {
            if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eLow)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_low_arena_count_key);
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHeigh)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_high_arena_count_key);
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHot)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_hot_arena_count_key);
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eDark)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_dark_arena_count_key);
            }
            UIManager.PopAll();
            Singleton<MapRandomer>.Instance.randomMapId();
            Singleton<GameValues>.Instance.playAgain();
            Singleton<MonsterManager>.Instance.MonsterInit();
            UmengUtils.m_builder.SendMessageByID(GAEventType.GAMENUMBER);
            Singleton<MapRandomer>.Instance.randomMap();
            // The quit button is shown again only if GameValues holds a reference to it.
            if (Singleton<GameValues>.Instance.quitGameBtn != null)
            {
                Singleton<GameValues>.Instance.quitGameBtn.SetActive(true);
            }
        }
        // Runs after both the online and offline branches.
        Singleton<TempNetData>.Instance.clearFightNumLogic(); 
	}
    /// <summary>
    /// 点击查看限制点击按钮
    /// </summary>
    public void onClickLimitInfoBtn()
    {
        // Toggles the daily-limit detail label each time it is clicked.
        if (m_labelInfoGather != null)
        {
            m_labelInfoGather.gameObject.SetActive(!m_labelInfoGather.gameObject.activeSelf);
        }
    }
    /// <summary>
    /// 初始化奖励
    /// </summary>
    private void initRewardUI()
    {
        // GetReward chooses between the reward display and the no-reward tip. When a reward
        // exists, the gift box data decides between gold and diamonds, and otherwise
        // BattleManager's coin reward is shown.
        if (Singleton<BattleManager>.Instance.GetReward)
        {
            if (rewardLabel != null)
            {
                rewardLabel.gameObject.SetActive(true);
                rewardLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Golden");
            }
            // The info button shows below the daily limit and the max-info button shows above it,
            // so at most one of the two is visible.
            if(m_btnInfo != null){ m_btnInfo.gameObject.SetActive(!Singleton<BattleManager>.Instance.OverLimit);}
            

            if (reward != null)
            {
                reward.gameObject.SetActive(true);
                if (Singleton<GameOverGiftManager>.Instance.mGiftBoxData != null)
                {
                    string rewardValue = string.Empty;
                    // A reward value of 1 means gold and 2 means diamonds. Any other value leaves
                    // rewardValue empty, and the label shows just "+".
                    if (Singleton<GameOverGiftManager>.Instance.mGiftBoxData.reward == 1)
                    {
                        refreshRewardUIOfGold();
                        rewardValue = Singleton<GameOverGiftManager>.Instance.mGiftBoxData.coinRewardNum.ToString();

                        // The wallet is set to the gift's total rather than incremented by the
                        // reward.
                        Singleton<UserDataManager>.Instance.CoinNum = Singleton<GameOverGiftManager>.Instance.mGiftBoxData.coinTotal;
                    }
                    else if (Singleton<GameOverGiftManager>.Instance.mGiftBoxData.reward == 2)
                    {
                        m_sprGoldIcon.gameObject.SetActive(false);
                        m_sprDiamondIcon.gameObject.SetActive(true);
                        // The diamond reward hides the gold limit info button.
                        if (m_btnInfo != null) { m_btnInfo.gameObject.SetActive(false); }
                          
                        rewardLabel.text = string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("result_reward_diamond"));
                        rewardValue = Singleton<GameOverGiftManager>.Instance.mGiftBoxData.diamondRewardNum.ToString();

                        Singleton<UserDataManager>.Instance.DiamondNum = Singleton<GameOverGiftManager>.Instance.mGiftBoxData.diamondTotal;

                        Singleton<NativeDataManager>.Instance.SetPurchaseNotEnough(false);
                    }

                    reward.text = "+" + rewardValue;
                    Debugger.Log("cheng giftReward: " + rewardValue + " reward: " + ((Singleton<GameOverGiftManager>.Instance.mGiftBoxData.reward)));
                }
                else
                {
                    refreshRewardUIOfGold();
                    reward.text = "+" + Singleton<BattleManager>.Instance.RewardCoin;
                }
                // The gift box data is cleared after use, so the next results panel falls back to
                // RewardCoin unless new data arrives.
                Singleton<GameOverGiftManager>.Instance.mGiftBoxData = null; 
            }
            if(m_btnMaxInfo != null) { m_btnMaxInfo.gameObject.SetActive(Singleton<BattleManager>.Instance.OverLimit); }

            if(m_labelOverLimit != null)
            {
                m_labelOverLimit.gameObject.SetActive(Singleton<BattleManager>.Instance.OverLimit);
                m_labelOverLimit.text = Singleton<LanguageManager>.Instance.getLanguageByTID("goldcoins_reach_daily_max");
            }

            if (m_labelInfoGather != null)
            {
                // Shows today's collected total. m_labelMaxNum then appends "/ max".
                m_labelInfoGather.text = Singleton<BattleManager>.Instance.TodayTotalReward.ToString();
            }

            if (m_labelMaxNum != null)
            {
                string colorStr = string.Empty;
                string colorStrEnd = string.Empty;
                // With a break-through card, the maximum is wrapped in NGUI color tags. A
                // RewardMax of 500 then renders "/ [6FD240]500[-]" in green, and without the card
                // it renders "/ 500".
                if (Singleton<UserDataManager>.Instance.haveBreakThroughCard())
                {
                    colorStr = "[6FD240]";
                    colorStrEnd = "[-]";
                }
                m_labelMaxNum.text = "/ " + colorStr + Singleton<BattleManager>.Instance.RewardMax.ToString() + colorStrEnd;
            }

            if(m_labelMax != null)
            {
                m_labelMax.text = Singleton<LanguageManager>.Instance.getLanguageByTID("tips_meiri_2_bs");
            }

            if(m_labelInfo)
            {
                Debugger.Log("video_refresh_time----------------------- " + Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time"));
                m_labelInfo.text = Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time");
            }
        }
        else
        {
            // With no reward, every reward widget is hidden and only the no-reward tip is shown.
            if (m_sprGoldIcon != null) { m_sprGoldIcon.gameObject.SetActive(false); }
            
            if(reward != null) { reward.gameObject.SetActive(false); }

            if (rewardLabel != null) { rewardLabel.gameObject.SetActive(false); }

            if (m_btnInfo != null) { m_btnInfo.gameObject.SetActive(false); }

            if (m_btnMaxInfo != null) { m_btnMaxInfo.gameObject.SetActive(false); }

            if (m_labelRewardTips != null)
            {
                m_labelRewardTips.gameObject.SetActive(true);
                m_labelRewardTips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("tips_noreward");
            }
        }

        if (m_labelInfo)
        {
            Debugger.Log("video_refresh_time----------------------- " + Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time"));
            m_labelInfo.text = Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time");
        }

        if (Singleton<DataPool>.Instance.battleData != null)
        {
            // The theLastOne flag is cleared so it is handled only once per battle.
            if (Singleton<DataPool>.Instance.battleData.theLastOne)
            {
                if(lihua != null)
                {
                }
                Singleton<DataPool>.Instance.battleData.theLastOne = false;
                Debugger.Log("======================REM 500 REM==========================");
            }
        }
    }

    void reopenButton()
    {
        // Cancels any pending invoke of itself before re-enabling both buttons.
        CancelInvoke("reopenButton");
        button_again.enabled = true;
        button_return.enabled = true;
    }

    /// <summary>
    /// Sets up the button layout for the end type. GameOver shows return and replay.
    /// GameOver_5v5Match hides them, shows the match button and countdown, and starts
    /// invokeCountDown at once, then every second.
    /// </summary>
    public void switchType(GameConfigs.GameOverType type)
    {
        switch(type)
        {
            case GameConfigs.GameOverType.GameOver:
                button_return.gameObject.SetActive(true);
                button_again.gameObject.SetActive(true);
                button_match.gameObject.SetActive(false);
                label_coundown.gameObject.SetActive(false);
                label_time.gameObject.SetActive(false);
                break;
            case GameConfigs.GameOverType.GameOver_5v5Match:
                button_return.gameObject.SetActive(false);
                button_again.gameObject.SetActive(false);
                button_skin.gameObject.SetActive(false);
                button_match.gameObject.SetActive(true);
                button_match.transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("enter_invitation_tips");
                label_coundown.gameObject.SetActive(true);
                label_coundown.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_5v5_quit_countdown");
                label_time.gameObject.SetActive(true);
                InvokeRepeating("invokeCountDown", 0f, 1f);
                break;
        }
        
    }

    /// <summary>
    /// Each tick decrements time and refreshes the label. When time reaches 0, the player is joined
    /// automatically and the label is left unchanged.
    /// </summary>
    void invokeCountDown()
    {
        time--;
        if (time == 0)
        {
            Join5v5Team();    
            return;
        }
        label_time.text = time.ToString();
    }

    private void ButtonMatch(GameObject obj)
    {
        Join5v5Team();
    }

    /// <summary>
    /// The countdown is cancelled first so a click and a timer tick can't both trigger a join. The
    /// panel is then replaced by the start screen before the async join, so the error tips appear
    /// over that screen.
    /// </summary>
    private void Join5v5Team()
    {
        CancelInvoke("invokeCountDown");
        Singleton<BattleManager>.Instance.resetReward();
        UIManager.PopAll();
        UIManager.CreateUI(UIType.UI_Start);
        Singleton<Team5v5Manager>.Instance.joinTeam(Singleton<Team5v5Manager>.Instance.m_strFromTeamId, Singleton<Team5v5Manager>.Instance.m_strFromUserId, (bSuccess, code) =>
        {
            if (!bSuccess)
            {
                // Each known failure code shows one localized tip at a fixed height, a fifth of
                // the screen height. Any other code is only logged.
                switch (code)
                {
                    case Team5v5Manager.ERROR_CODE.ERROR_CODE_TeamID_error:
                    case Team5v5Manager.ERROR_CODE.ERROR_CODE_USER_ERROR:
                        Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("join_team_error"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
                        break;
                    case Team5v5Manager.ERROR_CODE.ERROR_CODE_Team_full:
                        Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("join_team_full"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
                        break;
                    case Team5v5Manager.ERROR_CODE.ERROR_CODE_IN_GAME:
                        Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("join_team_start_game_tips"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
                        break;

                    case Team5v5Manager.ERROR_CODE.ERROR_CODE_TEAM_PAIRING:
                        Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("join_team_matching_tips"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
                        break;
                    default:
                        break;
                }
                Debugger.Log("jointeam fail, code is " + code);
            }
        });
    }

	/// <summary>
	/// Shows the promo card only when every condition holds: the channel allows it, the device and
	/// InnerPushManager allow it, the JSON parses, and the promoted app is not already installed.
	/// Otherwise the method returns early without touching the card.
	/// </summary>
	private void initMoreGameUI()
	{
        //check 分享渠道
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            // The CN channel hides the card and skips all other checks.
            obj_moreGame.SetActive(false);
            return;
        }

		if (!DeviceHelper.canShowResultInnerCard() || obj_moreGame == null || !Singleton<InnerPushManager>.Instance.isCanShowResultInnerPush())
		{
			return;
		}
		string pushJsonString = DeviceHelper.getResultInnerCardData();
		_innerPushData = LitJson.JsonMapper.ToObject<innerPushGameData>(pushJsonString);
		if (_innerPushData == null)
		{
			return;
		}

		//检查游戏是否存在，如果存在 不显示
		if (DeviceHelper.isAppExsit(_innerPushData.pkg_name) || DeviceHelper.isApplicationExsit(_innerPushData.getJsonString()))
		{
			return;
		}

		obj_moreGame.SetActive(true);

		UITexture ui_texture = null;
		UIScrollView ui_scrollView = null;
		UIButton ui_button = null;

		// Each child (icon, bg, Scroll View and its two labels) is optional. Missing ones are
		// skipped.
		if (obj_moreGame.transform.FindChild("icon"))
		{
			ui_texture = obj_moreGame.transform.FindChild("icon").GetComponent<UITexture>();
		}
		if (obj_moreGame.transform.FindChild("bg"))
		{
			ui_button = obj_moreGame.transform.FindChild("bg").GetComponent<UIButton>();
		}
		if (obj_moreGame.transform.FindChild("Scroll View"))
		{
			ui_scrollView = obj_moreGame.transform.FindChild("Scroll View").GetComponent<UIScrollView>();
		}

		if (ui_scrollView)
		{
			if (ui_scrollView.transform.FindChild("Label_info"))
			{
				animationLabel1 = ui_scrollView.transform.FindChild("Label_info").GetComponent<UILabel>();
			}
			if (ui_scrollView.transform.FindChild("Label_info2"))
			{
				animationLabel2 = ui_scrollView.transform.FindChild("Label_info2").GetComponent<UILabel>();
			}
		}

		if (ui_texture)
		{
			StartCoroutine(loadImage(ui_texture, _innerPushData.icon_image_path));
		}
		if (ui_button)
		{
			UIEventListener.Get(ui_button.gameObject).onClick = innerPushGameClick;
			ui_button.isEnabled = true;
		}

		if (animationLabel1)
		{
			animationLabel1.text = _innerPushData.title;
		}
		if (animationLabel2)
		{
			animationLabel2.text = _innerPushData.subtitle;
		}

		// The alternating animation needs both labels. The object names "1" and "2" act as state:
		// "1" is the label moving out of view and "2" is the one moving in.
		if (animationLabel1 && animationLabel2)
		{
			//展示内推的广告数据
			animationLabel1.gameObject.name = "1";
			animationLabel2.gameObject.name = "2";
			
			showAnimationPos = animationLabel1.transform.localPosition;
			startAnimationPos = new Vector3(showAnimationPos.x, showAnimationPos.y + 55, showAnimationPos.z);
			endAnimationPos = new Vector3(showAnimationPos.x, showAnimationPos.y - 55, showAnimationPos.z);

			// Label 1 starts visible and tweens from show up to start. Label 2 tweens from end,
			// below, up to show.
			animationLabel1.transform.localPosition = showAnimationPos;
			animationLabel2.transform.localPosition = startAnimationPos;

			//准备动画
			resetLabelAnimation(animationLabel1, showAnimationPos, startAnimationPos);
			resetLabelAnimation(animationLabel2, endAnimationPos, showAnimationPos);
		}
	}
	
	///动画播放完
	private void onAnimationFinish1()
	{
		// When a tween finishes, the label swaps its name state and queues the opposite move. A
		// label that moved out as "1" re-enters from below as "2", and one that entered as "2"
		// next moves out upward as "1".
		Vector3 beganPos = Vector3.zero;
		Vector3 endPos = Vector3.zero;
		switch(animationLabel1.gameObject.name)
		{
			case "1":
				animationLabel1.gameObject.name = "2";
				beganPos = endAnimationPos;
				endPos = showAnimationPos;
				break;
			case "2":
				animationLabel1.gameObject.name = "1";
				beganPos = showAnimationPos;
				endPos = startAnimationPos;
				break;
		}

		resetLabelAnimation(animationLabel1,beganPos,endPos);
	}

	/// <summary>
	/// This mirrors onAnimationFinish1 for the second label, so the two labels keep taking turns.
	/// </summary>
	private void onAnimationFinish2()
	{
		Vector3 beganPos = Vector3.zero;
		Vector3 endPos = Vector3.zero;
		switch(animationLabel2.gameObject.name)
		{
			case "1":
				animationLabel2.gameObject.name = "2";
				beganPos = endAnimationPos;
				endPos = showAnimationPos;
				break;
			case "2":
				animationLabel2.gameObject.name = "1";
				beganPos = showAnimationPos;
				endPos = startAnimationPos;
				break;
		}

		resetLabelAnimation(animationLabel2,beganPos,endPos);
	}

	private void resetLabelAnimation(UILabel aniLabel,Vector3 begainPos,Vector3 endPos)
	{
		// Destroys any existing tween first so each label has only one TweenPosition and one
		// finish callback.
		TweenPosition tween = aniLabel.GetComponent<TweenPosition>();
		if(tween)
		{
			GameObject.Destroy(tween);
		}
		
		tween = aniLabel.gameObject.AddComponent<TweenPosition>();
		tween.from = begainPos;
		tween.to = endPos;
		tween.duration = 0.5f;
		// Each move lasts 0.5 seconds after a 2-second delay, so a text stays on screen for about
		// 2 seconds per swap. The callback is chosen by comparing the label with animationLabel1
		// by reference.
		tween.delay = 2f;
		if(animationLabel1 == aniLabel)
		{
			EventDelegate.Add(tween.onFinished,onAnimationFinish1);
		}
		else
		{
			EventDelegate.Add(tween.onFinished,onAnimationFinish2);
		}
		
		tween.style = UITweener.Style.Once;
		tween.PlayForward();
	}
	
	/// <summary>
	/// Loads the image into the texture.
	/// </summary>
	/// <param name="ui_texture">Target texture.</param>
	/// <param name="imagePath">Image path.</param>
	private IEnumerator loadImage(UITexture ui_texture, string imagePath)
	{
		// Loads the image from a local file path. The texture is assigned only when the request
		// reports no error, and otherwise the texture is left as it was.
		WWW www = new WWW("file://" + imagePath);
		yield return www;
		if (www != null && string.IsNullOrEmpty(www.error))
		{
			ui_texture.mainTexture = www.texture;
		}
	}
	
	/// <summary>
	/// Passes the stored promo JSON back to DeviceHelper when the card is tapped.
	/// </summary>
	private void innerPushGameClick(GameObject obj)
	{
		DeviceHelper.clickResultInnerCard(_innerPushData.getJsonString());
	}

    /// <summary>
    /// 根据双倍卡 刷新金币数量 图标数值 1、无卡 2、活动双倍 3、双倍卡 4、活动双倍叠加双倍卡
    /// </summary>
    private void refreshRewardUIOfGold()
    {
        // Exactly one of the three gold icons ends up visible. An activity multiplier above 1
        // shows the 100 icon, otherwise a gold-increase card shows the up icon, and otherwise the
        // plain icon is shown.
        if (Singleton<UserDataManager>.Instance.getCoinMultipleOfActive() > 1)
        {
            m_sprGoldIcon100.gameObject.SetActive(true);
            m_sprGoldUpIcon.gameObject.SetActive(false);
            m_sprGoldIcon.gameObject.SetActive(false);
        }
        else
        {
            bool have = Singleton<UserDataManager>.Instance.haveIncreaseGoldencoinsCard();
            m_sprGoldUpIcon.gameObject.SetActive(have);
            m_sprGoldIcon.gameObject.SetActive(!have);
            m_sprGoldIcon100.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// 拉取服务器数据
	/// </summary>
	public void GetActivityData()
	{
		// Shows the loading indicator and requests activity data for the user. The indicator stays
		// up until GetActivityDataLogic hides it.
		UIManager.showLoading(true,true);
		JsonObject jsonObject1 = new JsonObject();
		jsonObject1.encode("user", Singleton<UserDataManager>.Instance.UserId);
		string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data, jsonObject1, string.Empty, GetActivityDataLogic);
	}

	/// <summary>
	/// The same payload is parsed twice. First it updates per-activity scores from activityList,
	/// then it processes achMap entries by their clazz string.
	/// </summary>
	public void GetActivityDataLogic(NetData netData)
	{
		// Hides the loading indicator before any check, so even a null response clears it.
		UIManager.showLoading(false,true);
		if (netData != null && netData._data != null)
		{
			var requestResult = LitJson.JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
			if (requestResult.data != null && requestResult.data.activityList != null )
			{
				for(int index = 0; index < requestResult.data.activityList.Length; index ++)
				{
					// Each activityId is expected to resolve to an existing item, because the
					// returned item is dereferenced without a check.
					Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(requestResult.data.activityList[index].activityId).score = requestResult.data.activityList[index].score;
				}
			}
		}
		if (netData == null || netData._data == null)
		{
			return;
		}
		var activtyData = LitJson.JsonMapper.ToObject<SyncActivityDataBase>(netData._data);
		if (activtyData.data == null)
		{
			return;
		}
		for (int i = 0; i < activtyData.data.achMap.Length; i++)
		{
			if (activtyData.data.achMap[i].clazz == "achievementVarient")
			{
				UserDataManager user = Singleton<UserDataManager>.Instance;
				DoubleActivityAchievementContent achievementContent = user.DoubleEggActivityContent;
				// An entry is processed only when the user already has content of that kind. Its
				// xmlData is parsed into a local object.
				if (achievementContent != null)
				{
					achievementContent = LitJson.JsonMapper.ToObject<DoubleActivityAchievementContent>(activtyData.data.achMap[i].xmlData);
					achievementContent.ResetStatus();
					int num = achievementContent.VarMapList.Count;
					for (int var = 0; var < num; var ++)
					{
						int itemID = achievementContent.VarMapList[var].refData.varItem.itemId;
						
						// For each item, the old Score rolls into LastScore and the new score
						// replaces it, so Score 10 then 15 leaves LastScore 10 and Score 15. New
						// items are created with the incoming score.
						if (user.DoubleEggActivityVarData.ContainsKey(itemID))
						{
							user.DoubleEggActivityVarData[itemID].LastScore = user.DoubleEggActivityVarData[itemID].Score;
							user.DoubleEggActivityVarData[itemID].Score = achievementContent.VarMapList[var].score;
						}
						else
						{
							DoubleEggAchievementVarDataItem newData = new DoubleEggAchievementVarDataItem(achievementContent.VarMapList[var].score);
							user.DoubleEggActivityVarData.Add(itemID, newData);
						}
						// A LastScore of -1 is replaced with the current score, so an item seen
						// for the first time shows no change.
						if (user.DoubleEggActivityVarData[itemID].LastScore == -1)
						{
							user.DoubleEggActivityVarData[itemID].LastScore = achievementContent.VarMapList[var].score;
						}
					}
					
					int numofGift = achievementContent.RewardMapList.Count;
					for (int up = 0; up < numofGift; up ++)
					{
						int itemID = achievementContent.RewardMapList[up].data.Item.itemId;
						
						// Reward items follow the same roll-over rule as the variables above.
						if (user.DoubleEggActivityRewardData.ContainsKey(itemID))
						{
							user.DoubleEggActivityRewardData[itemID].LastScore = user.DoubleEggActivityRewardData[itemID].Score;
							user.DoubleEggActivityRewardData[itemID].Score = achievementContent.RewardMapList[up].score;
						}
						else
						{
							DoubleEggAchievementVarDataItem newData = new DoubleEggAchievementVarDataItem(achievementContent.RewardMapList[up].score);
							user.DoubleEggActivityRewardData.Add(itemID, newData);
						}
						if (user.DoubleEggActivityRewardData[itemID].LastScore == -1)
						{
							user.DoubleEggActivityRewardData[itemID].LastScore = achievementContent.RewardMapList[up].score;
						}
					}
				}
			}
			
			// SuperMan entries use the same update rules, applied to the SuperMan dictionaries.
			if (activtyData.data.achMap[i].clazz == "SuperManAchievementVar")
			{
				UserDataManager user = Singleton<UserDataManager>.Instance;
				DoubleActivityAchievementContent achievementContent = user.SuperManActivityContent;
				if (achievementContent != null)
				{ 
					achievementContent = LitJson.JsonMapper.ToObject<DoubleActivityAchievementContent>(activtyData.data.achMap[i].xmlData);
					achievementContent.ResetStatus();
					int num = achievementContent.VarMapList.Count;
					for (int varType = 0; varType < num; varType ++)
					{
						int itemType = achievementContent.VarMapList[varType].refData.varItem.itemId;

						if (user.SuperManActivityVarData.ContainsKey(itemType))
						{
							user.SuperManActivityVarData[itemType].LastScore = user.SuperManActivityVarData[itemType].Score;
							user.SuperManActivityVarData[itemType].Score = achievementContent.VarMapList[varType].score;
						}
						else
						{
							DoubleEggAchievementVarDataItem newData = new DoubleEggAchievementVarDataItem(achievementContent.VarMapList[varType].score);
							user.SuperManActivityVarData.Add(itemType, newData);
						}
						if (user.SuperManActivityVarData[itemType].LastScore == -1)
						{
							user.SuperManActivityVarData[itemType].LastScore = achievementContent.VarMapList[varType].score;
						}
					}
					
					int numofGift = achievementContent.RewardMapList.Count;
					for (int giftType = 0; giftType < numofGift; giftType ++)
					{
						int itemType = achievementContent.RewardMapList[giftType].data.Item.itemId;

						// Reward items roll Score into LastScore the same way, and -1 is replaced
						// by the current score below.
						if (user.SuperManActivityRewardData.ContainsKey(itemType))
						{
							user.SuperManActivityRewardData[itemType].LastScore = user.SuperManActivityRewardData[itemType].Score;
							user.SuperManActivityRewardData[itemType].Score = achievementContent.RewardMapList[giftType].score;
						}
						else
						{
							DoubleEggAchievementVarDataItem newData = new DoubleEggAchievementVarDataItem(achievementContent.RewardMapList[giftType].score);
							user.SuperManActivityRewardData.Add(itemType, newData);
						}
						if (user.SuperManActivityRewardData[itemType].LastScore == -1)
						{
							user.SuperManActivityRewardData[itemType].LastScore = achievementContent.RewardMapList[giftType].score;
						}
					}
				}
			}
		}
	}
}
