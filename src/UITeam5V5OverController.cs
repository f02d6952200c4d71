/*
 * Shows the end-of-match results screen for a 5v5 team battle and does the bookkeeping that goes
 * with it. Start launches a coroutine that polls NetDataCache for the player's own team list. It
 * then calls showUI, which updates arena counters and records, checks and reports arena unlocks,
 * and fills the scoreboard through initUI. showUI then clears the cached net data and sends a
 * match-duration event. initMoreGameUI can show a more-game card built from DeviceHelper JSON,
 * whose two title labels take turns through TweenPosition callbacks. Static helpers compute an
 * activity score of 0 to 20 from the team result and the player's kills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITeam5V5OverController : MonoBehaviour
{
	public UILabel title;
	public List<UISprite> iconList = new List<UISprite>();
	public UILabel Label_kill;
	public UILabel Label_kill_number;

	public UILabel Label_allkills;
	public UILabel Label_allkills_number;

	public UILabel Label_coin;
	public UILabel Label_coin_number;
	public UIButton button_return;
	public UIButton button_again;

	public UILabel Label_return;
	public UILabel Label_again;
	
	public GameObject obj_moreGame;
	
	/// <summary>
	/// Stays -1 until showUI copies the entity id from TempNetData; initUI compares list entries
	/// and team colour against it.
	/// </summary>
	private long myEntityId = -1;
	private List<SkinItemConfig> skinConfigList = new List<SkinItemConfig>();
	/// <summary>
	/// Score rows for the player's own team only, red or blue. Empty until showResult5V5 reads a
	/// non-empty list, and Update does nothing while it is empty.
	/// </summary>
	List<ScoreData> mList5V5Data = new List<ScoreData>();
	/// <summary>
	/// Border data per scoreboard slot, loaded once in initUI. Entry i styles the icon at slot i.
	/// </summary>
	private List<FightPlayerBuffer> playerBuffer;

	//innerPush
	private innerPushGameData _innerPushData;
	/// <summary>
	/// Together with the next two fields, this is filled in initMoreGameUI from the first label's
	/// local position. onAnimationFinish1 and onAnimationFinish2 read all three to choose each
	/// tween's endpoints.
	/// </summary>
	private Vector3 showAnimationPos;//下滚UILable 显示位置
	private Vector3 startAnimationPos;//下滚UILable 开始位置
	private Vector3 endAnimationPos;//下滚UILable 结束位置
	private UILabel animationLabel1;//下滚动字体1
	private UILabel animationLabel2;//下滚动字体2

	public GameObject gold_node;
	public GameObject diamond_node;
	public UILabel m_labelRewardTips;
	public UIButton m_btnInfo;
	public UIButton m_btnMaxInfo;

	public UILabel m_labelInfoGather;
	public UILabel m_labelMaxNum;
	public UILabel m_labelMax;
	public UILabel m_labelInfo;
	public UILabel m_labelOverLimit;

	public UISprite m_activeReward;
	public UILabel  m_active_Name;
	public UILabel  m_active_Reward_Num;
	/// <summary>
	/// Written only by init5v5ActivityOld: 10 for a win plus the player's kills, capped at 10.
	/// </summary>
	private int finalScore;
	/// <summary>
	/// Set in initUI from the player's own row; init5v5ActivityOld reads it later, so initUI must
	/// run first.
	/// </summary>
	private int m_nKills;

	//双倍鸡蛋活动
	public GameObject doubleDainerActivityObg;
	public UILabel tipOfFull;

	/// <summary>
	/// 通过ID获取对应皮肤对象
	/// </summary>
	/// <returns></returns>
	private SkinItemConfig getSkinItemOne(int id)
	{
		// Linear search that returns the first config whose id matches, or null when none does or
		// the list is empty.
		for (int j = 0; j < skinConfigList.Count; j++) {
			SkinItemConfig skinitem = skinConfigList[j];
			if (id == skinitem.id) {
				return skinitem;
			}
		}
		return null;
	}

	void Start()
	{
		// The results UI is not built here; showUI runs only when the coroutine below finishes
		// polling.
		mList5V5Data.Clear();
		StartCoroutine(showResult5V5());
		GzTK.eventOfGameOver();
	}

	IEnumerator showResult5V5()
	{
		int waitCount = 0;
		// Polls for this player's team list, at most one attempt per frame. The loop ends once the
		// list is non-empty or after 61 passes; showUI runs with whatever list was read then,
		// possibly empty.
		while(waitCount <= 60)
		{
			// A player whose id is not blue is treated as red, so the list always comes from one
			// of the two team getters.
			if(Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
			{
				mList5V5Data = Singleton<NetDataCache>.Instance.getRank5V5BlueList();
			}
			else 
			{
				mList5V5Data = Singleton<NetDataCache>.Instance.getRank5V5RedList();
			}
			
			waitCount ++;
			if(Debugger.ifLog){
				Debug.Log("QQQ=================================================");
				Debug.Log("QQQ=========================================" + waitCount);
				Debug.Log("QQQ=================================================");
			}
			

			if (mList5V5Data.Count == 0)
			{
				yield return 0;
				continue;
			}
			// Reached only when the list is non-empty.
			break;
		}

		StopCoroutine("showResult5V5");
		showUI();
	}

	int nowscore;
	int initscore;
	private void showUI()
	{
		// Clears the stored 5v5 pairing data and the battle flag before any results are shown.
		Singleton<NativeDataManager>.Instance.set5V5PairData( string.Empty );
		Singleton<GameValues>.Instance.Team5V5Battle = false;

		skinConfigList = LoadSkill.getSkinConfigList();
		myEntityId = Singleton<TempNetData>.Instance.entityId;

		// initscore starts from the same final score. It is divided by onNetTimes when online,
		// then by getArenaTimes. For example, 600 with onNetTimes 2 and arena times 3 gives 100.
		nowscore = Singleton<UserDataManager>.Instance.getFinalScore();
		initscore = nowscore;

		if (Singleton<GameValues>.Instance.OnNet)
		{
			initscore /= Singleton<AgeManager>.Instance.onNetTimes;
		}
		initscore /= Singleton<AgeManager>.Instance.getArenaTimes();

		// Counts this match against the current arena type and saves at once.
		Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].gameNumber++;
		Singleton<UserDataManager>.Instance.SaveArenaData();
		initMoreGameUI();
		initUI();

		// These two values are assigned before checkUnlockTheArena is called on the same
		// ConditionManager below.
		Singleton<ConditionManager>.Instance.onLineBeatNum = Singleton<TempNetData>.Instance.fightNum;
		Singleton<ConditionManager>.Instance.onLineAboveMeBeatNum = Singleton<TempNetData>.Instance.topFightNum;

		//check final ui unlock what!!
		checkArena(EArenaType.eHeigh);
		checkArena(EArenaType.eHot);
		checkArena(EArenaType.eDark);
		//ga report
		report(EArenaType.eHeigh);
		report(EArenaType.eHot);
		report(EArenaType.eDark);
		//增加排位战胜利判断
		Singleton<GzFightTkManager>.Instance.HandleFightTk();
        // resetAndPause and clearNetData come after initUI and the arena checks, which read this
        // match's data from TempNetData and the team list.
        Singleton<AdsManager>.Instance.endGameAndCheckInsert(true);
		Singleton<GameValues>.Instance.resetAndPause(true, true);

		//本次对战已结算，销毁各种数据
		Singleton<NetDataCache>.Instance.clearNetData();

		//给字段埋点 。
		if (Singleton<NativeDataManager>.Instance.get5V5StartGameTime() != 0 ) 
		{  
			// Builds whole seconds since 1970 in local time. Ticks are 100 ns, so cutting the last
			// 7 digits of the tick string is integer division by 10,000,000.
			System.DateTime dt1970 = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
			System.DateTime dtNow = System.DateTime.Parse(System.DateTime.Now.ToString());
			System.TimeSpan toNow = dtNow.Subtract(dt1970);
			string localTickets = toNow.Ticks.ToString();
			localTickets = localTickets.Substring(0,localTickets.Length - 7);
			Debugger.Log("当前局时间： " + localTickets);
			
			// Match length in seconds, measured from the stored start time. For example, 3725
			// gives "1:2:5" from hours, minutes and seconds, with no zero padding.
			long time = (long.Parse(localTickets) - Singleton<NativeDataManager>.Instance.get5V5StartGameTime());
			
			string timeString = time/3600+":"+time%3600/60+":"+ time%60;
			UmengUtils.m_builder.SendMessageByID(GAEventType.game_time_5v5, timeString);
		}
    }
	
	private void report(EArenaType type)
	{
		if (Singleton<NativeDataManager>.Instance.getArena20161115Report(type)) { return; }
		if (!Singleton<UserDataManager>.Instance.getArenaUnlock(type)) { return; }
		
		string report = Singleton<NativeDataManager>.Instance.getArena20161115().ToString() + "_" + ((int)type).ToString();
		UmengUtils.m_builder.SendMessageByID(GAEventType.ARENANEWGAMER, report);
		Singleton<NativeDataManager>.Instance.setArena20161115Report(type);
	}

	private void checkArena(EArenaType type)
	{
		// An arena that is already unlocked is never checked or reported again here. A new unlock
		// sends one analytics event matching its type, then is stored and saved.
		if (Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)type].unlock) { return; }
		
		bool unlock = Singleton<ConditionManager>.Instance.checkUnlockTheArena(type);
		if (!unlock) { return; }
		
		if (type == EArenaType.eHeigh)
		{
			UmengUtils.m_builder.SendMessageByID(GAEventType.Unlock_high_arena);
		}
		if (type == EArenaType.eHot)
		{
			UmengUtils.m_builder.SendMessageByID(GAEventType.Unlock_hot_arena);
		}
		if (type == EArenaType.eDark)
		{
			UmengUtils.m_builder.SendMessageByID(GAEventType.Unlock_dark_arena);
		}
		Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)type].unlock = true;
		Singleton<UserDataManager>.Instance.SaveArenaData();
	}

	private void initUI()
	{
		List<ScoreData> list = mList5V5Data;

		// A fresh ScoreData with killed 0 is the starting point for finding the top killer. The
		// strict < comparison keeps the first row among equal maximums.
		ScoreData scoreData = new ScoreData();
		int nowKill = 0;
		scoreData.killed = 0;
		for ( int i = 0; i < list.Count; i++ )
		{
			if (Singleton<TempNetData>.Instance.entityId == list[i].eid)
			{
				nowKill = list[i].killed;
				m_nKills = list[i].killed;
			}
			if (scoreData.killed < list[i].killed)
				scoreData = list[i];
		}

		// The result counts only in e5V5Limited mode; in any other mode winb stays false and the
		// title reads LOSE. A tie in total kills counts as a win for both teams, because both
		// comparisons use >=.
		bool winb = false;
		if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
		{
			if (Singleton<TempNetData>.Instance.redAllKills >= Singleton<TempNetData>.Instance.blueAllKills
				&& Utils.isRed(myEntityId))
			{
				winb = true;
			}
			else if (Singleton<TempNetData>.Instance.blueAllKills >= Singleton<TempNetData>.Instance.redAllKills
				&& Utils.isBlue(myEntityId))
			{
				winb = true;
			}
		}

		// Loaded with a fixed key only when the field is null, so later calls reuse the cached
		// list.
		if(playerBuffer == null)
		{
			playerBuffer = FightPlayerBufferManager.Instance.LoadBuffer("TEAM5v5_BUFFER_KEY");
		}

		// Slot i shows row i. Slots beyond the list length are hidden, and rows beyond the slot
		// count are not shown.
		for ( int i = 0; i < iconList.Count; i++ )
		{
			if ( i >= list.Count )
			{
				iconList[i].gameObject.SetActive(false);
			}
			else
			{
				UISprite tSprite = iconList[i];
				if (tSprite != null)
				{
					SkinItemConfig skinitem = getSkinItemOne(list[i].icon);
					GzLoadAtlasManager.Instance.SetHeadSprite(tSprite, "char_" + skinitem.skinId, "heroHead");

					// A border is applied only when the buffer has an entry at this index; other
					// slots keep their current border.
					if(playerBuffer.Count > i)
					{
						UISprite tmpborder = tSprite.transform.Find("border").GetComponent<UISprite>();
						GzLoadAtlasManager.Instance.SetSpriteByBorderId(tmpborder, playerBuffer[i].borderId);
					}

					Debug.Log("[5V5] skin id is " + skinitem.skinId);

					Transform tMvpBg = tSprite.transform.Find( "mvp_bg" );
					tMvpBg.gameObject.SetActive( false );
					// Every row whose kills equal the maximum gets the MVP badge, so kills 3, 5, 5
					// mark two players. No badge appears when the top count is 0.
					if ((list[i].killed == scoreData.killed) && (scoreData.killed != 0))
					{
						tMvpBg.gameObject.SetActive( true );
					}

					UILabel killNum = tSprite.transform.Find( "Label_kill" ).GetComponent<UILabel>();
					killNum.text = list[i].killed.ToString();
					
					UILabel nickName = tSprite.transform.Find( "Label_name" ).GetComponent<UILabel>();
					nickName.text = list[i].name;

					GameObject me = tSprite.transform.Find( "me" ).gameObject;
					me.SetActive( false );
					// The local player's row shows the "me" marker and a red nickname.
					if (list[i].eid == myEntityId)
					{
						me.SetActive(true);
						nickName.color = Color.red;
					}
				}
			}
		}

		init5v5Activity();

		title.text = winb ? "WIN" : "LOSE";
		// Shows the total kills of the player's team, red or blue, chosen with isRed.
		Label_allkills_number.text = string.Empty + (Utils.isRed(myEntityId) ? Singleton<TempNetData>.Instance.redAllKills : Singleton<TempNetData>.Instance.blueAllKills);
		Label_allkills.text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_score_tips");
		Label_kill_number.text = nowKill.ToString();
		Label_kill.text = Singleton<LanguageManager>.Instance.getLanguageByTID("myslfy_score_tips");
			
		Label_coin.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Golden");
		Label_return.text = Singleton<LanguageManager>.Instance.getLanguageByTID("home");

		UmengUtils.m_builder.SendMessageByID(GAEventType.KILL_THE_NUMBER_5V5, nowKill.ToString() );

		// The best score is kept per arena type, with separate online and offline records, and is
		// saved only when beaten.
		if (Singleton<GameValues>.Instance.OnNet)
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
		// The reward panel is filled only when BattleManager reports a reward. OverLimit chooses
		// between the info button and the max-info button and shows the daily-limit label.
		if (Singleton<BattleManager>.Instance.GetReward)
		{	
			if (m_btnInfo != null)
			{
				m_btnInfo.gameObject.SetActive(!Singleton<BattleManager>.Instance.OverLimit);
			}

			if (m_btnMaxInfo != null)
			{
				m_btnMaxInfo.gameObject.SetActive(Singleton<BattleManager>.Instance.OverLimit);
			}

			if (m_labelOverLimit != null)
			{
				m_labelOverLimit.gameObject.SetActive(Singleton<BattleManager>.Instance.OverLimit);
				m_labelOverLimit.text = Singleton<LanguageManager>.Instance.getLanguageByTID("goldcoins_reach_daily_max");
			}

			if (m_labelInfoGather != null)
			{
				m_labelInfoGather.text = Singleton<BattleManager>.Instance.TodayTotalReward.ToString();
			}

			if (m_labelMaxNum != null)
			{
				// With a break-through card, the max number is wrapped in an NGUI colour tag and
				// closed with [-]. Without one, both strings stay empty and the text is plain.
				string cGreen = "";
				string cWhite = "";
				if (Singleton<UserDataManager>.Instance.haveBreakThroughCard())
				{
					cGreen = "[6FD240]";	// 巅峰
					cWhite = "[-]";
				}
				m_labelMaxNum.text = "/ " + cGreen + Singleton<BattleManager>.Instance.RewardMax.ToString() + cWhite;
			}

			if (m_labelMax != null)
			{
				m_labelMax.text = Singleton<LanguageManager>.Instance.getLanguageByTID("tips_meiri_2_bs");
			}
            // Gift box data overrides the normal coin display. Reward 1 shows coins and reward 2
            // swaps the gold node for the diamond node. The totals are written into
            // UserDataManager.
            if (Singleton<GameOverGiftManager>.Instance.mGiftBoxData != null)
            {
                string giftReward = string.Empty;
                if (Singleton<GameOverGiftManager>.Instance.mGiftBoxData.reward == 1)
                {
                    if (Label_coin_number != null)
                    {
                        giftReward = Singleton<GameOverGiftManager>.Instance.mGiftBoxData.coinRewardNum.ToString();
                        Label_coin_number.text = giftReward;
                        Singleton<UserDataManager>.Instance.CoinNum = Singleton<GameOverGiftManager>.Instance.mGiftBoxData.coinTotal;

                        // The normal coin sprite and the boosted sprite are toggled against each
                        // other, so only one shows, depending on the golden-coins card.
                        GameObject img_normal = gold_node.transform.FindChild("sprite").gameObject;
                        GameObject img_goldCard = gold_node.transform.FindChild("sprite_up").gameObject;
                        bool isHaveGoldCard = Singleton<UserDataManager>.Instance.haveIncreaseGoldencoinsCard();
                        img_normal.SetActive(!isHaveGoldCard);
                        img_goldCard.SetActive(isHaveGoldCard);
                    }
                }
                else if (Singleton<GameOverGiftManager>.Instance.mGiftBoxData.reward == 2)
                {
                    gold_node.SetActive(false);
                    diamond_node.SetActive(true);

                    if (m_btnInfo != null)
                    {
                        m_btnInfo.gameObject.SetActive(false);
                    }

                    UILabel labelRewardTips = diamond_node.transform.FindChild("Label_reward1").GetComponent<UILabel>();
                    labelRewardTips.text = string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("result_reward_diamond"));//奖励钻石:

                    UILabel labelInfo = diamond_node.transform.FindChild("Label_reward").GetComponent<UILabel>();
                    giftReward = Singleton<GameOverGiftManager>.Instance.mGiftBoxData.diamondRewardNum.ToString();//钻石：
                    labelInfo.text = giftReward;
                    Singleton<UserDataManager>.Instance.DiamondNum = Singleton<GameOverGiftManager>.Instance.mGiftBoxData.diamondTotal;

                    //自然进入的大厅，无需强制逻辑
                    Singleton<NativeDataManager>.Instance.SetPurchaseNotEnough(false);
                }
                Debugger.Log("dev 5v5 giftReward: " + giftReward + " reward: " + Singleton<GameOverGiftManager>.Instance.mGiftBoxData.reward);
                // Set to null once it has been shown, so the same gift is not applied again.
                Singleton<GameOverGiftManager>.Instance.mGiftBoxData = null;
            }
            else
            {
                // Without gift data, the coin count comes from BattleManager.RewardCoin.
                if (Label_coin_number != null)
                {
                    GameObject img_normal = gold_node.transform.FindChild("sprite").gameObject;
                    GameObject img_goldCard = gold_node.transform.FindChild("sprite_up").gameObject;
                    bool isHaveGoldCard = Singleton<UserDataManager>.Instance.haveIncreaseGoldencoinsCard();
                    img_normal.SetActive(!isHaveGoldCard);
                    img_goldCard.SetActive(isHaveGoldCard);

                    Label_coin_number.text = Singleton<BattleManager>.Instance.RewardCoin.ToString();
                }
            }
		}
		else
		{
			// With no reward, the gold node and both info buttons are hidden and the no-reward tip
			// is shown.
			if (gold_node != null)
			{
				gold_node.SetActive(false);
			}

			if (m_labelRewardTips != null)
			{
				m_labelRewardTips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("tips_noreward");
			}

			if (m_btnInfo != null)
			{
				m_btnInfo.gameObject.SetActive(false);
			}

			if (m_btnMaxInfo != null)
			{
				m_btnMaxInfo.gameObject.SetActive(false);
			}
		}

		if (m_labelInfo)
		{
			Debugger.Log("video_refresh_time----------------------- " + Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time"));
			m_labelInfo.text = Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time");
		}
	}

	void Update( )
	{
		// Runs only once the team list is loaded. Each frame while the team state is HasBegin, it
		// calls onConnectSocket.
		if (mList5V5Data.Count == 0) { return; }
		if (Singleton<TeamManager>.Instance.Team_State == TeamManager.TEAM_STATE.TEAM_STATE_HasBegin)
		{
			Singleton<NetManager>.Instance.onConnectSocket();
		}
	}

	/// <summary>
	/// Resets the reward and rank views, clears every UI layer, opens the start screen and asks
	/// AdsManager for an open-screen ad.
	/// </summary>
	public void OnButtonReturn( )
	{
		Singleton<BattleManager>.Instance.resetReward();
				
		Rank5V5Manager aRank5V5Manager = Singleton<RankManager>.Instance.getRank5V5Manager();
		if (aRank5V5Manager != null)
		{
			aRank5V5Manager.clearLabelDifValue();
		}
		Singleton<RankManager>.Instance.clearAllView();
		Singleton<AudioManager>.Instance.playButton();
		UIManager.PopAll();
		UIManager.CreateUI( UIType.UI_Start );
        Singleton<AdsManager>.Instance.showOpenScreenAds(2);

	}

	/// <summary>
	/// Starts another match with the same online flag and nickname used for this one.
	/// </summary>
	public void OnButtonAgain( )
	{
		Singleton<BattleManager>.Instance.resetReward();
		Singleton<RankManager>.Instance.clearAllView();
		Singleton<AudioManager>.Instance.playButton();
		GameConfigs.StartGame( Singleton<GameValues>.Instance.OnNet,
		                      Singleton<TempNetData>.Instance.nickName);
	}
	
	public void OnButtonChest( )
	{
		Singleton<AudioManager>.Instance.playButton();
	}

	private void initMoreGameUI()
	{		
		// On the CN channel the card is always hidden. On other channels it stays in its current
		// state unless the device, the object and InnerPushManager all allow it.
		if(UmengUtils.m_channel == ChannelType.CN)
		{
			obj_moreGame.SetActive(false);
			return;
		}
		
		if(!DeviceHelper.canShowResultInnerCard() || 
		   obj_moreGame == null ||
		   !Singleton<InnerPushManager>.Instance.isCanShowResultInnerPush())
		{
			return;
		}
		
		string resultjson = DeviceHelper.getResultInnerCardData();
		// The card is skipped when the JSON maps to null or when the pushed app is already
		// installed by either check.
		_innerPushData = LitJson.JsonMapper.ToObject<innerPushGameData>(resultjson);
		if(_innerPushData == null)
		{
			return;
		}
		
		if(DeviceHelper.isAppExsit(_innerPushData.pkg_name) || DeviceHelper.isApplicationExsit(_innerPushData.getJsonString()))
		{
			return;
		}
		
		obj_moreGame.SetActive(true);
		
		UITexture _texture = null;
		UIScrollView m_scrollView = null;
		UIButton m_button = null;
		
		// Each child is optional. A missing icon, button, scroll view or label just skips that
		// part of the setup.
		if(obj_moreGame.transform.FindChild("icon") != null)
		{
			_texture = obj_moreGame.transform.FindChild("icon").GetComponent<UITexture>();
		}
		
		if(obj_moreGame.transform.FindChild("bg") != null)
		{
			m_button = obj_moreGame.transform.FindChild("bg").GetComponent<UIButton>();
		}
		if(obj_moreGame.transform.FindChild("Scroll View") != null)
		{
			m_scrollView = obj_moreGame.transform.FindChild("Scroll View").GetComponent<UIScrollView>();
		}
		
		if(m_scrollView!=null)
		{
			if(m_scrollView.transform.FindChild("Label_info") != null)
			{
				animationLabel1 = m_scrollView.transform.FindChild("Label_info").GetComponent<UILabel>();
			}
			if(m_scrollView.transform.FindChild("Label_info2")!= null)
			{
				animationLabel2 = m_scrollView.transform.FindChild("Label_info2").GetComponent<UILabel>();
			}
		}
		
		if(_texture)
		{
			StartCoroutine(loadImage(_texture,_innerPushData.icon_image_path));
		}
		
		if(m_button)
		{
			UIEventListener.Get(m_button.gameObject).onClick = innerPushGameClick;
			m_button.isEnabled = true;
		}

		if(animationLabel1)animationLabel1.text = _innerPushData.title;
		if(animationLabel2)animationLabel2.text = _innerPushData.subtitle;

		// The cycle starts only when both labels exist. The names "1" and "2" track each label's
		// phase: "1" means it is leaving upward from show to start, and "2" means it is entering
		// from end to show.
		if(animationLabel1 && animationLabel2)
		{
			animationLabel1.gameObject.name = "1";
			animationLabel2.gameObject.name = "2";
			// Positions are 55 units apart. With the show y of 15, start is 70 and end is -40.
			showAnimationPos = animationLabel1.transform.localPosition;//y=15
			startAnimationPos = new Vector3(showAnimationPos.x,showAnimationPos.y+55f,showAnimationPos.z);
			endAnimationPos = new Vector3(showAnimationPos.x,showAnimationPos.y-55f,showAnimationPos.z);
			// Label 1 begins visible and leaves; label 2 enters from below, so the two titles swap
			// places on each tween.
			animationLabel1.transform.localPosition = showAnimationPos;//初始化位置
			animationLabel2.transform.localPosition = startAnimationPos;//初始化位置
			resetLabelAnimation(animationLabel1,showAnimationPos,startAnimationPos);
			resetLabelAnimation(animationLabel2,endAnimationPos,showAnimationPos);
		}         
	}
	
	private void onAnimationFinish1()
	{	
		Vector3 sPos = Vector3.zero;
		Vector3 ePos = Vector3.zero;
		
		// On finish, a leaving label ("1") is renamed "2" and replayed from end to show. An
		// entering label ("2") is renamed "1" and replayed from show to start, so the cycle
		// continues without end.
		switch(animationLabel1.gameObject.name)
		{
		case "1":
			animationLabel1.gameObject.name = "2";
			sPos = endAnimationPos;
			ePos = showAnimationPos;
			break;
		case "2":
			animationLabel1.gameObject.name = "1";
			sPos = showAnimationPos;
			ePos = startAnimationPos;
			break;
		}
		
		resetLabelAnimation(animationLabel1,sPos,ePos);
	}
	
	private void onAnimationFinish2()
	{	
		Vector3 sPos = Vector3.zero;
		Vector3 ePos = Vector3.zero;
		
		switch(animationLabel2.gameObject.name)
		{
		case "1":
			animationLabel2.gameObject.name = "2";
			sPos = endAnimationPos;
			ePos = showAnimationPos;
			break;
		case "2":
			animationLabel2.gameObject.name = "1";
			sPos = showAnimationPos;
			ePos = startAnimationPos;
			break;
		}
		
		resetLabelAnimation(animationLabel2,sPos,ePos);
	}
	/// <summary>
	/// 轮播
	/// </summary>
	/// <param name="aniLabel">动画显示的标题栏.</param>
	/// <param name="begainPos">在屏幕末位置.</param>
	/// <param name="endPos">在屏幕头位置.</param>
	private void resetLabelAnimation(UILabel aniLabel,Vector3 begainPos,Vector3 endPos)
	{
		// Any existing tween is destroyed and a new one added, so onFinished holds only the
		// callback added here. Each move waits 2 s, then runs for 0.5 s.
		TweenPosition t_tp = aniLabel.GetComponent<TweenPosition>();
		if(t_tp)
		{
			Destroy(t_tp);
		}
		t_tp = aniLabel.gameObject.AddComponent<TweenPosition>();

		t_tp.from = begainPos;
		t_tp.to = endPos;
		t_tp.duration = 0.5f;
		t_tp.delay = 2.0f;
		///注册tween结束回调
		if(aniLabel == animationLabel1)
		{
			EventDelegate.Add(t_tp.onFinished, new EventDelegate.Callback(onAnimationFinish1));
		}
		else
		{
			EventDelegate.Add(t_tp.onFinished, new EventDelegate.Callback(onAnimationFinish2));
		}
		
		t_tp.style = UITweener.Style.Once;
		t_tp.PlayForward();
	}
	
	private IEnumerator loadImage(UITexture ui_texture,string imagePath)
	{
		WWW www = new WWW("file://"+imagePath);
		yield return www;
		if(www != null && string.IsNullOrEmpty(www.error))
		{
			ui_texture.mainTexture = www.texture;
		}
	}

	private void innerPushGameClick(GameObject obj)
	{
		DeviceHelper.clickResultInnerCard(_innerPushData.getJsonString());		
	}

	public void onClickLimitInfoBtn()
	{
		if (m_labelInfoGather != null)
		{
			// Toggles the daily total label each time the info button is clicked.
			m_labelInfoGather.gameObject.SetActive(!m_labelInfoGather.gameObject.activeSelf);
		}
	}

	public void init5v5Activity()
	{
		init5v5ActivityNew();
	}

	/// <summary>
	/// The activity badge stays hidden unless activityId is non-zero. Ids 1 and 2 choose the sprite
	/// and the title text.
	/// </summary>
	public void  init5v5ActivityNew()
	{
		if (m_activeReward == null)
		{
			return;
		}
		
		m_activeReward.gameObject.SetActive(false);
		
		if ( Singleton<BattleManager>.Instance.activityId != 0)
		{
			m_active_Reward_Num.text = Singleton<BattleManager>.Instance.changeScore.ToString();
			m_active_Reward_Num.fontSize = 40;
			m_activeReward.gameObject.SetActive(true);
			if (Singleton<BattleManager>.Instance.activityId == 1)
			{
				GzLoadAtlasManager.Instance.SetAtlasAndSprite(m_activeReward ,"heroHead" ,"601" ,string.Empty);
				m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekend_activity_score");
			}
			else if (Singleton<BattleManager>.Instance.activityId == 2)
			{
				GzLoadAtlasManager.Instance.SetAtlasAndSprite(m_activeReward ,"heroHead" ,"602" ,string.Empty);
				m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("double_egg_score");
			}
			// When no score is left under the limit, the number is hidden and the title switches
			// to the full-of-score text.
			if (Singleton<BattleManager>.Instance.scoreLimit <= 0)
			{
				m_active_Reward_Num.gameObject.SetActive(false);
				m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("full_of_score");
			}
		}
	}

	public void init5v5ActivityOld()
	{
		if (Singleton<BattleManager>.Instance.activityId == 1)
		{
			GzLoadAtlasManager.Instance.SetAtlasAndSprite(m_activeReward ,"heroHead" ,"601" ,string.Empty);
			
			m_activeReward.gameObject.SetActive(true);
			m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("活动积分");
			
			bool winb = false;
			if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
			{
				if (Singleton<TempNetData>.Instance.redAllKills >= Singleton<TempNetData>.Instance.blueAllKills
				    && Utils.isRed(myEntityId))
				{
					winb = true;
				}
				else if (Singleton<TempNetData>.Instance.blueAllKills >= Singleton<TempNetData>.Instance.redAllKills
				         && Utils.isBlue(myEntityId))
				{
					winb = true;
				}
			}
			
			if (winb)
			{
				finalScore = 10;
			}
			else
			{
				finalScore = 0;
			}
			
			// Kills add at most 10, so the total runs from 0 to 20. For example, a win with 7
			// kills gives 17.
			if (m_nKills < 10) 
			{
				finalScore += m_nKills;
			} 
			else
			{
				finalScore += 10;
			}
			
			m_active_Reward_Num.text = finalScore.ToString();
		}
		else
		{
			m_activeReward.gameObject.SetActive(false);
		}
	}

	private static bool isActiveOpen()
	{
		return isDoubleEggActive() || isWeekEndActive();
	}
	
	private static bool isDoubleEggActive()
	{
		// An activity counts as active only when its activityIsActive flag equals 1. Key 2 is read
		// here and key 1 in isWeekEndActive.
		int isActive = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(2).activityIsActive;
		return isActive == 1 ;
	}	
	
	private static bool isWeekEndActive()
	{
		int isActive = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(1).activityIsActive;
		return isActive == 1 ;
	}
	
	public static void changeCurActiveCurDayUpLimitValue( int changeValue)
	{		
		// Saves to the double-egg store when that activity is active, and otherwise to the weekend
		// store, even when neither is active.
		if (isDoubleEggActive())
		{
			Singleton<NativeDataManager>.Instance.saveDoubleEggCurDayActiveScore(changeValue);
		}
		else
		{
			Singleton<NativeDataManager>.Instance.saveWeekEndCurDayActiveScore(changeValue);
		}
	}
	
	private static int getCurActiveCurDayUpLimitValue()
	{
		if (isDoubleEggActive())
		{
			return Singleton<NativeDataManager>.Instance.getDoubleEggCurDayActiveScore();
		}
		return Singleton<NativeDataManager>.Instance.getWeekEndCurDayActiveScore();
	}
	
	/// <summary>
	/// Can be called without an instance. It reads the same cached lists that showUI clears, so it
	/// returns kill points only before clearNetData runs.
	/// </summary>
	public static int getCanGetScore()
	{
		List<ScoreData> list = Singleton<NetDataCache>.Instance.getRankList();
		ScoreData scoreData = new ScoreData();
		for ( int i = 0; i < list.Count; i++ )
		{
			if (Singleton<TempNetData>.Instance.entityId == list[i].eid)
				scoreData = list[i];
		}
		
		int killed = 0;
		bool winb = false;
		long myEntityId = Singleton<TempNetData>.Instance.entityId;
		if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
		{
			if (Singleton<TempNetData>.Instance.redAllKills >= Singleton<TempNetData>.Instance.blueAllKills
			    && Utils.isRed(myEntityId))
			{
				winb = true;
			}
			else if (Singleton<TempNetData>.Instance.blueAllKills >= Singleton<TempNetData>.Instance.redAllKills
			         && Utils.isBlue(myEntityId))
			{
				winb = true;
			}
		}
		
		// Same rule as the old activity display: 10 for a win plus kills capped at 10. For
		// example, a loss with 14 kills gives 10.
		int result = 0;
		if (winb)
		{
			result = 10;
		}
		else
		{
			result = 0;
		}

		List<ScoreData> mList5V5Data = new List<ScoreData>();
		if(Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
		{
			mList5V5Data = Singleton<NetDataCache>.Instance.getRank5V5BlueList();
		}
		else 
		{
			mList5V5Data = Singleton<NetDataCache>.Instance.getRank5V5RedList();
		}
		
		List<ScoreData> list5V5 = mList5V5Data;
		// The player's kill count comes from the own-team list. If the player is not found there,
		// killed stays 0.
		for ( int i = 0; i < list5V5.Count; i++ )
		{
			if (Singleton<TempNetData>.Instance.entityId == list5V5[i].eid)
			{
				killed = list5V5[i].killed;
			}
		}

		if (killed < 10)
		{
			result += killed;
		}
		else
		{
			result += 10;
		}
		
		return result;
	}
	
	void OnDestroy()
	{
		// Releases the atlas buffer that GzLoadAtlasManager used for the head and border sprites
		// when this screen is destroyed.
		GzLoadAtlasManager.Instance.ClearAtalasBuffer();
	}
}
