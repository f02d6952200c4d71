/*
 * Starts a battle and routes every way it can end to the right result flow. StartGame clears the
 * shared GameValues state, records the nickname, then either prepares an offline map and monsters
 * or starts an online battle (server registration or a team battle), and sends one analytics event
 * per arena tier. GameOver hides the battle overlays and, depending on online state, time limit
 * and GameOverType, goes to the battle royale request, a gift-box limit check, or goBattleEnd.
 * goBattleEnd reports the reward before it creates the result panel. The room, one-on-one limited
 * and 5v5 endings each stop the timer and open their own result panel, most of them after
 * BattleManager.BattleEnd calls back.
 */
using System;
using UnityEngine;

/// <summary>
/// All members are static, so the fields below are shared by every caller in the process.
/// </summary>
public class GameConfigs
{
    /// <summary>
    /// GameOver routes on this value, and the result panels receive it through switchType.
    /// </summary>
    public enum GameOverType
    {
        GameOver = 0,
        GameOver_5v5Match = 1,
        GameOver_BattleRoyale = 2,
    }

    public static int ArenaHeighScore = 2500;
    public static int ArenaShowNumber = 1;         //默认竞技场只有一个
    /// <summary>
    /// Static initialisers run once, when the type is first used, so these keep that moment's
    /// screen size and do not follow later resolution or orientation changes.
    /// </summary>
    public static int width = Screen.width;
    public static int height = Screen.height;
    public static int TeamNumber = 5;                //组队队伍人数
	/// <summary>
	/// BattleRoyaleOver writes these four fields when a successful reply arrives; when the reply's
	/// activityId is 0, only activityId changes and the other three keep their earlier values.
	/// </summary>
	public static int changeScore = 0;               //本次获得积分
    public static int scoreLimit = 0;                //平分数额是否到上限
    public static int finalScore = 0;               //总积分
    public static int activityId = 0;                //活动排行榜ID
    /// <summary>
    /// clear runs before any other step, so the online flag, nickname and skill weights set after
    /// it are the values the rest of this method works with.
    /// </summary>
    public static void StartGame(bool onnet, string name)
    {
        Singleton<GameValues>.Instance.clear(true);
        Singleton<GameValues>.Instance.OnNet = onnet;
        Singleton<NativeDataManager>.Instance.setOnline(onnet);
        Singleton<SkillManager>.Instance.updateWeightCSV();
        Singleton<TempNetData>.Instance.nickName = name;
        Singleton<UserDataManager>.Instance.NickName = name;
        if (onnet == true)
        {
        }
        else
        {
            // Offline, a map id is picked for every game, but randomMap further down runs only
            // when this is not the player's first game.
            Singleton<MapRandomer>.Instance.randomMapId();
        }

        if (onnet)
        {
            if (Singleton<GameValues>.Instance.isTestPlayer)
            {
                // Test players get a random, trimmed name for the network session, while
                // UserDataManager keeps the passed name unless it is blank.
                Singleton<TempNetData>.Instance.nickName = Singleton<GameValues>.Instance.getRandomName().Trim();
            }
            else
            {
                Singleton<TempNetData>.Instance.nickName = name;
            }
            string nickName = Singleton<UserDataManager>.Instance.NickName;
            // Example: a name of "  " trims to length 0, so the stored nickname becomes the
            // session nickname, which is the random name for a test player and otherwise the same
            // blank name.
            if (nickName.Trim().Length == 0)
            {
                Singleton<UserDataManager>.Instance.NickName = Singleton<TempNetData>.Instance.nickName;
            }
            UmengUtils.m_builder.SendMessageByID(GAEventType.NETGAMENUMBER); //进入联机竞技场
            // A solo online battle asks for registration only after the first game, and test
            // players are flagged as testing first; team battles go through TeamManager instead.
            if (!Singleton<GameValues>.Instance.TeamBattle)
            {
                if (!Singleton<UserDataManager>.Instance.getIsFirstGame())
                {
                    if (Singleton<GameValues>.Instance.isTestPlayer)
                    {
                        Singleton<GameValues>.Instance.isTesting = true;
                    }
                    Singleton<BattleStartNet>.Instance.requestRegister(Singleton<TempNetData>.Instance.nickName);                  
                }
            }
            else
            {
                Singleton<TeamManager>.Instance.startTeamBattle(true);
            }
			// One event per arena tier; a tier other than these four sends none.
			if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eLow)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Online_low_arena_count_key); //进入初级联机竞技场
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHeigh)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Online_high_arena_count_key); //进入中级联机竞技场
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHot)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Online_hot_arena_count_key); //进入高级联机竞技场
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eDark)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Online_dark_arena_count_key); //进入终级联机竞技场
            }
        }
        else
        {
            // The offline path sets up monsters before the map is randomised and the tier event is
            // sent.
            Singleton<MonsterManager>.Instance.MonsterInit();
            UmengUtils.m_builder.SendMessageByID(GAEventType.GAMENUMBER);  //进入单击竞技场
            if (!Singleton<UserDataManager>.Instance.getIsFirstGame())
            {
                Singleton<MapRandomer>.Instance.randomMap();
            }
            if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eLow)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_low_arena_count_key); //进入初级单机竞技场
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHeigh)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_high_arena_count_key); //进入中级单机竞技场
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHot)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_hot_arena_count_key); //进入高级单机竞技场
            }
            else if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eDark)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.Offline_dark_arena_count_key); //进入终级单机竞技场
            }
        }
    }

    /// <summary>
    /// The overlay cleanup and the used-hero report run for every type and mode before any
    /// branching.
    /// </summary>
    public static void GameOver(GameOverType type)
    {
        Singleton<GameValues>.Instance.skyPanel.SetActive(false);
        Singleton<MiniMapManager>.Instance.IsShowBox = false;
        Singleton<MiniMapManager>.Instance.HideBoxes();
        Singleton<MiniMapManager>.Instance.HideMap();
        GameLogic.UIRootController.endCommonBattleOnline();

        InfocUtils.ReportUsedHero();

        if (Singleton<GameValues>.Instance.OnNet)
        {
            Debugger.Log("marek BattleEnd 1");
            // Online in a time-limited mode, nothing else happens here after the shared cleanup.
            if (!GameLogic.ModeManager.getModeLimited())  // 非限时模式
            {
                Debugger.Log("非计时模式在线结束");
                if (type == GameOverType.GameOver_BattleRoyale)
                {
                    BattleRoyaleOver();
                }
                else if (type == GameOverType.GameOver_5v5Match)
                {
                    Debugger.Log("marek BattleEnd 2");
                    createGameOverPanel(type);
                }
                else
                {
                    // For the three unlimited single modes with a gift box to show, the end waits
                    // for the server's limit answer. When the limit is not reached, the game is
                    // paused and reset before goBattleEnd. The return keeps goBattleEnd from also
                    // running at the end of this branch.
                    if ((GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimited || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew) &&
                        Singleton<GameOverGiftManager>.Instance.ifShowGiftBox())
                    {
                        Singleton<GameOverGiftManager>.Instance.requestIfOverLimit((bool isOverLimit) =>
                            {
                                if (!isOverLimit)
                                {
                                    Singleton<GameValues>.Instance.resetAndPause(true, true);
                                }

                                goBattleEnd(type);
                            });
                        return;
                    }
                    Debugger.Log("marek BattleEnd 4");
                    goBattleEnd(type);
                }
            }
        }
        else
        {
            Debugger.Log("&&RoomTest&& GameOver");
            // Offline, the timer stops before branching, while the online path above leaves it
            // running.
            GameLogic.UITimeController.EndTime();
            if (type == GameOverType.GameOver_BattleRoyale)
            {
                BattleRoyaleOver();
            }
            else if (type == GameOverType.GameOver_5v5Match)
            {
                Debugger.Log("marek BattleEnd 5");
                createGameOverPanel(type);
            }
            else if (Singleton<GameOverGiftManager>.Instance.ifShowGiftBox() && Singleton<GuideManager>.Instance.guideStep != eGuideStep.StepFourth)
            {
                // Offline, this check is skipped while the guide is at StepFourth; otherwise the
                // flow matches the online one, and no return is needed because nothing follows in
                // this branch.
                Singleton<GameOverGiftManager>.Instance.requestIfOverLimit((bool isOverLimit) =>
                    {
                        if (!isOverLimit)
                        {
                            Singleton<GameValues>.Instance.resetAndPause(true, true);
                        }

                        goBattleEnd(type);
                    });
            }
            else
            {
                Debugger.Log("marek BattleEnd  6");
                goBattleEnd(type);
            }
        }
    }


    /// <summary>
    /// Waits for BattleEnd, then computes a score and a rank for the reward report: 1 when the
    /// score beats the stored daily maximum, else 2. Only after the report does it open the
    /// game-over panel.
    /// </summary>
    private static void goBattleEnd(GameOverType type)
    {
        Singleton<BattleManager>.Instance.BattleEnd(() =>
            {
                int score = 0;
                int rank = 0;
                if (Singleton<GameValues>.Instance.OnNet)
                {
                    // Integer division by both factors, e.g. 900 / 3 / 2 = 150. The comparison is
                    // strict, so a score equal to the day's online maximum gives rank 2.
                    score = Singleton<UserDataManager>.Instance.getFinalScore() / Singleton<AgeManager>.Instance.onNetTimes / Singleton<AgeManager>.Instance.getArenaTimes();

                    if(score > Singleton<NativeDataManager>.Instance.getOnLineMaxScoreDay())
                    {
                        rank = 1;
                    }else{
                        rank = 2;    
                    } 

                    InfocUtils.reportBattleReward(Singleton<TempNetData>.Instance.playerLevel, 2, 1, Singleton<BattleManager>.Instance.RewardCoin, 1, score, rank);
                }
                else
                {
                    // Offline score is multiplied instead, e.g. totalCount 40 with arena times 2
                    // gives 80, checked against the offline daily maximum.
                    score = Singleton<LevelManager>.Instance.totalCount * Singleton<AgeManager>.Instance.getArenaTimes();
                    if (score > Singleton<NativeDataManager>.Instance.getOffLineMaxScoreDay())
                    {
                        rank = 1;
                    }else{
                        rank = 2;
                    }
                    InfocUtils.reportBattleReward(Singleton<LevelManager>.Instance.getLevel(), 2, 1, Singleton<BattleManager>.Instance.RewardCoin, 1, score, rank);
                }

                createGameOverPanel(type);
            });


    }
   

    /// <summary>
    /// Pauses and resets the game, clears skills and sets GetReward before creating the panel. If
    /// the UI or its GameOverpanelManager is not found, the panel is shown or skipped without
    /// receiving the type.
    /// </summary>
    private static void createGameOverPanel(GameOverType type)
    {
        Singleton<GameValues>.Instance.resetAndPause(true, true);
        Singleton<SkillManager>.Instance.clear();
		Singleton<BattleManager>.Instance.GetReward = true;
        UIClass uiClass = UIManager.CreateUI(UIType.UI_GameOver);
        if (uiClass != null)
        {
            GameOverpanelManager mg = uiClass.obj.GetComponent<GameOverpanelManager>();
            if (mg != null)
            {
                mg.switchType(type);
            }
        }
    }

    /// <summary>
    /// The coin reward and session are zeroed before the request, so a failed reply ends with a
    /// zero reward. The royale layer and skill UI are torn down, loading is shown, and the rank,
    /// room, skin and MVP flag are posted.
    /// </summary>
    public static void BattleRoyaleOver()
    {
        Singleton<BattleManager>.Instance.SetServerReward(RewardType.Coin, 0);
        Singleton<BattleManager>.Instance.ServerRewardSession = "0";
        GameLogic.UITimeController.EndTime();
        if (GameLogic.Escape != null) UnityEngine.Object.Destroy(GameLogic.Escape.gameObject);   // the royale's layer (BattleManager.onCreateHeros)
        Singleton<SkillManager>.Instance.SkillObject.SetActive(false);
        Singleton<GuideManager>.Instance.removeChooseSkillLabel();
        UIManager.showLoading(true, true);
        JsonObject json = new JsonObject();
        json.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        json.encode("teamId", 0);
        json.encode("roomId", Singleton<TempNetData>.Instance.roomId);
        json.encode("rank", Singleton<TempNetData>.Instance.EscapeRank);
        json.encode("skinId", Singleton<BattleOverData>.Instance.GetCurGameUseSkinId());
        json.encode("isMVP", Singleton<BattleOverData>.Instance.GetCurGameIsMvp());
		int score = GiftBoxPanelManager.getActiveScore();
		// pairType and score go into the request only when this flag is set.
		if (GzDebug.TEST_NEW_HERO_LOGIC_1220 )
		{
			json.encode("pairType", (int)GameLogic.ModeManager.getModeType());
			json.encode("score", GiftBoxPanelManager.getActiveScore());
			Debug.LogError("大逃杀积分" + GiftBoxPanelManager.getActiveScore());
		}
        // The callback always hides loading and always ends in GoBattleRoyaleOverPanel; the
        // session, scores and gold are applied only when the reply succeeds.
        string session = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_BattleRoyaleGiftInfo, json, string.Empty,
            (NetData netData) =>
            {
                UIManager.showLoading(false, true);
                if (netData._isSuccess)
                {
                    // The same reply text is mapped twice: this object supplies session and gold,
                    // and BattleResultContent below supplies the activity score fields.
                    BattleRoyaleOverGiftData jsonData = LitJson.JsonMapper.ToObject<BattleRoyaleOverGiftData>(netData._data);
                    Singleton<BattleManager>.Instance.ServerRewardSession = jsonData.data.session;

                    Debugger.LogError("data.data.changeScore" + jsonData.data.changeScore+"data.data.scoreLimit"+jsonData.data.scoreLimit+"data.data.finalScore"
				                  + jsonData.data.finalScore+"data.data.activityId"+ jsonData.data.activityId);

                    BattleResultContent battleResult = LitJson.JsonMapper.ToObject<BattleResultContent>(netData._data);

                    // With TEST_BATTALE_SCORE set, the four static fields take the constants below
                    // instead of the reply's values.
                    if (GzDebug.TEST_BATTALE_SCORE)
                    {
						activityId = 1;
						changeScore = 666;
						scoreLimit = 0;
						finalScore = 444;
                    }
                    else
                    {
						activityId = battleResult.data.activityId;

						// For ids 2, 1 and 9 an event carries changeScore, or a fixed text when
						// changeScore is not positive and scoreLimit is 0. Example: changeScore 0
						// and scoreLimit 0 send the text, while changeScore 0 and scoreLimit 1
						// send "0".
						if (activityId != 0)
						{
							changeScore = battleResult.data.changeScore;
							scoreLimit = battleResult.data.scoreLimit;
							finalScore = battleResult.data.finalScore;
							if (activityId == 2) {
								if(changeScore > 0 || scoreLimit != 0)
								{
									GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_CRISTMAS_BATTEL_NEW, changeScore.ToString());
								}
								else
								{
									GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_CRISTMAS_BATTEL_NEW, "积分已达上限");
								}
							} else if (activityId == 1) {
								if(changeScore > 0 || scoreLimit != 0)
								{
									GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_WEKKEND_BATTEL_NEW, changeScore.ToString());
								}
								else
								{
									GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_WEKKEND_BATTEL_NEW, "积分已达上限");
								}
							} else if (activityId == 9) {
								if (changeScore > 0 || scoreLimit != 0) {
									GzTK.TKEventOfValue (GzTK.TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW, changeScore.ToString ());
								} else {
									GzTK.TKEventOfValue (GzTK.TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW, "积分已达上限");
								}
							} 
							// Any non-zero id, including ids with no event above, sets that
							// activity's stored score to the server's total.
							Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(activityId).score = finalScore;
						}
                    }

                    if (GzDebug.TEST_BATTALE_SCORE)
                    {   
						Debug.LogError("----------------------------------------------------------------");
						Debug.LogError("activityId:"+ battleResult.data.activityId);
						Debug.LogError("changeScore:" + battleResult.data.changeScore);
						Debug.LogError("scoreLimit:" + battleResult.data.scoreLimit);
						Debug.LogError("finalScore:" + battleResult.data.finalScore);
						Debug.LogError("----------------------------------------------------------------");
                    }


                    // Gold is added to today's total and the player's coins and shown as the
                    // server reward; this report passes the royale rank in the position where
                    // goBattleEnd passes a score.
                    Singleton<BattleManager>.Instance.TodayTotalReward += jsonData.data.gold;
                    Singleton<UserDataManager>.Instance.addCoin(jsonData.data.gold);
                    Singleton<BattleManager>.Instance.SetServerReward(RewardType.Coin, jsonData.data.gold);
                    InfocUtils.reportBattleReward(Singleton<TempNetData>.Instance.playerLevel, 2, 1, jsonData.data.gold, 1, Singleton<TempNetData>.Instance.EscapeRank, 1);
                }
                GoBattleRoyaleOverPanel();
            });
    }

    /// <summary>
    /// After BattleEnd calls back, it pops the top UI, sets GetReward and opens the royale end
    /// panel, and only then pauses and resets, unlike createGameOverPanel, which pauses first.
    /// </summary>
    public static void GoBattleRoyaleOverPanel()
    {
        Singleton<BattleManager>.Instance.BattleEnd(() =>
        {
            UIManager.PopUI();
            Singleton<BattleManager>.Instance.GetReward = true;
            UIManager.CreateUI(UIType.UI_BattleRoyaleEndPanel);
            Singleton<GameValues>.Instance.resetAndPause(true, true);
        });
    }

    /// <summary>
    /// 房间模式下的，一局结束
    /// </summary>
    /// <param name="type"></param>
    public static void RoomNetTimeOver(GameOverType type)
    {
        // Example: a room score of 120 with arena times 3 gives 360, stored as the final, best and
        // battle-best score. The per-arena online maximum, indexed by the arena type's integer
        // value, is saved only when strictly exceeded.
        int score = Singleton<TempNetData>.Instance.score;
        score *= Singleton<AgeManager>.Instance.getArenaTimes();
        Singleton<UserDataManager>.Instance.setFinalScore(score);
        Singleton<UserDataManager>.Instance.setBestScore(score);
        Singleton<UserDataManager>.Instance.setBattleBestScore(score);
        if (Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxonlineScore < score)
        {
            Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxonlineScore = score;
            Singleton<UserDataManager>.Instance.SaveArenaData();
        }

        GameLogic.UITimeController.EndTime();

        // Only GameOver waits for BattleEnd; other types open the room result panel at once.
        if (type == GameOverType.GameOver)
        {
            Singleton<BattleManager>.Instance.BattleEnd(() =>
                {
                    Singleton<BattleManager>.Instance.GetReward = true;
                    Singleton<SkillManager>.Instance.clear();
                    UIClass uic = UIManager.CreateUI(UIType.UI_RoomOver);
                    if (uic != null)
                    {
                        UIRoomOverController mg = uic.obj.GetComponent<UIRoomOverController>();
                        if (mg != null)
                        {
                            mg.switchType(type);
                        }
                    }
                    Singleton<GameValues>.Instance.resetAndPause(true, true);
                });
        }
        else
        {
            Singleton<BattleManager>.Instance.GetReward = true;
            Singleton<SkillManager>.Instance.clear();
            UIClass uiClass = UIManager.CreateUI(UIType.UI_RoomOver);
            if (uiClass != null)
            {
                UIRoomOverController mg = uiClass.obj.GetComponent<UIRoomOverController>();
                if (mg != null)
                {
                    mg.switchType(type);
                }
            }
            Singleton<GameValues>.Instance.resetAndPause(true, true);
        }
    }

    /// <summary>
    /// 秒杀单挑模式结束
    /// </summary>
    /// <param name="type"></param>
    public static void showSingleLimitedResultView(GameOverType type)
    {
        Debugger.Log("showSingleLimitedResultView");
        GameLogic.UITimeController.EndTime();
        // For GameOver, the game is paused and reset before BattleEnd and again after the panel
        // opens; other types open the panel at once. Both branches look up UIRoomOverController on
        // this panel.
        if (type == GameOverType.GameOver)
        {
            Singleton<GameValues>.Instance.resetAndPause(true, true);
            Singleton<BattleManager>.Instance.BattleEnd(() =>
                {
                    Singleton<BattleManager>.Instance.GetReward = true;
                    Singleton<SkillManager>.Instance.clear();
                    UIClass uic = UIManager.CreateUI(UIType.UI_SingleLimitedResultView);
                    if (uic != null)
                    {
                        UIRoomOverController mg = uic.obj.GetComponent<UIRoomOverController>();
                        if (mg != null)
                        {
                            mg.switchType(type);
                        }
                    }
                    Singleton<GameValues>.Instance.resetAndPause(true, true);
                });
        }
        else
        {
            Singleton<BattleManager>.Instance.GetReward = true;
            Singleton<SkillManager>.Instance.clear();
            UIClass uiClass = UIManager.CreateUI(UIType.UI_SingleLimitedResultView);
            if (uiClass != null)
            {
                UIRoomOverController mg = uiClass.obj.GetComponent<UIRoomOverController>();
                if (mg != null)
                {
                    mg.switchType(type);
                }
            }
            Singleton<GameValues>.Instance.resetAndPause(true, true);
        }

    }

    public static void Team5V5TimeOver()
    {
        Debugger.Log("marek entityId 1 : " + Singleton<TempNetData>.Instance.entityId + " userid : " + Singleton<TempNetData>.Instance.userId);
        Debugger.Log("Team5V5TimeOver:   Team5V5TimeOver");
        GameLogic.UIRootController.endCommonBattleOnline();
        GameLogic.UITimeController.EndTime();   // a running death countdown would clear the match's rankings before the result

        // The limit answer is not used: the reply only delays the 5v5 pause and BattleEnd. Without
        // a gift box, no pause is made here.
        if (Singleton<GameOverGiftManager>.Instance.ifShowGiftBox())
        {
            Singleton<GameOverGiftManager>.Instance.requestIfOverLimit((bool isOverLimit)=>{
                Singleton<GameValues>.Instance.goGiftBox5v5Pause();
                Singleton<BattleManager>.Instance.BattleEnd(() =>
                    {
                        Singleton<BattleManager>.Instance.GetReward = true;
                        Singleton<SkillManager>.Instance.clear();
                        // Score and rank are reported as 0 here, and the timer is stopped again
                        // once BattleEnd has called back.
                        InfocUtils.reportBattleReward(Singleton<TempNetData>.Instance.playerLevel, 2, 1, Singleton<BattleManager>.Instance.RewardCoin, 1, 0, 0);
                        GameLogic.UITimeController.EndTime();
                        UIManager.CreateUI(UIType.UI_Team5V5Over);
                    });
            });
        }
        else
        {
            Singleton<BattleManager>.Instance.BattleEnd(() =>
                {
                    Singleton<BattleManager>.Instance.GetReward = true;
                    Singleton<SkillManager>.Instance.clear();
                    InfocUtils.reportBattleReward(Singleton<TempNetData>.Instance.playerLevel, 2, 1, Singleton<BattleManager>.Instance.RewardCoin, 1, 0, 0);
                    GameLogic.UITimeController.EndTime();
                    UIManager.CreateUI(UIType.UI_Team5V5Over);
                });
        }
    }
 
}
