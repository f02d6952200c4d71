/*
 * Runs the client side of a networked match. initData parses the pairing JSON into a HerosList,
 * builds the map and monsters, and stores the list in TempNetData; onCreateHeros then reads that
 * list to build the local hero, enemies and foods, so initData must run first. During play,
 * onUpdate sends the player's position each frame, and onEnemysMove drains server frames from
 * NetDataCache and applies them to heroes, spikes, saws and foods. It also turns kill counts into
 * saved arena data and, in qualifying, polls the settlement. At match end it computes a coin
 * reward, uploads the battle result over HTTP and applies the response, then runs one or two
 * stored callbacks once each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System;
using LitJson;

public class BattleManager : Singleton<BattleManager> {

    private const int COUNT_DOWN_TIME = 0;

    /// <summary>
    /// True only after a battle result response with code 0; every failure path and resetReward set
    /// it back to false.
    /// </summary>
    public bool GetReward { get { return m_bGetReward; } set { m_bGetReward = value; } }
    /// <summary>
    /// Coins gained by the last accepted upload: the server's coin total minus the local total
    /// before the update, clamped at 0.
    /// </summary>
    public int RewardCoin { get { return m_nRewardCoin; } }
    public int RoomId { get { return m_nRoomId; } set { m_nRoomId = value; } }

    public RewardType ServerRewardType { get; private set; }

    public int ServerRewardNum { get; private set; }

    public string ServerRewardSession { get; set; }

    /// <summary>
    /// Both server reward values are always set together here, since their setters are private.
    /// </summary>
    public void SetServerReward(RewardType type, int num)
    {
        ServerRewardType = type;
        ServerRewardNum = num;
    }

    /// <summary>
    /// Set to true in responseBattleResult when the server's daily count reaches its daily limit;
    /// resetReward does not clear it.
    /// </summary>
    public bool OverLimit { get { return m_bOverLimit; } set { m_bOverLimit = value; } }
    /// <summary>
    /// Returns the local hero created by onCreateHeros or createPlayerByData; it is null until one
    /// of them finds a live entry for this user.
    /// </summary>
    public GameObject getMainPlay()
    {
        return _player;
    }
    /// <summary>
    /// RewardMax and TodayTotalReward come from the response's dayLimit and dayNum. BattleEnd
    /// compares them to choose the daily-limit path.
    /// </summary>
    public int RewardMax { get { return m_nRewardMax; } set { m_nRewardMax = value; } }
    public int TodayTotalReward { get { return m_nTodayTotalReward; } set { m_nTodayTotalReward = value; } }

    private Vector3 tempVector = new Vector3(0, 0, 0);

    private GameObject _player;
    /// <summary>
    /// A seconds counter used only by the countdown. updateTime decrements it, and onCreateHeros,
    /// createPlayerByData and removeCountDwon reset it to 0.
    /// </summary>
    private float m_nTotalTime;
    /// <summary>
    /// Guards InvokeRepeating, so only one repeating updateTime schedule exists at a time.
    /// </summary>
    private bool m_bCountDown;
    /// <summary>
    /// The last position the server reported for the local hero, with y fixed at 1. While it is
    /// still zero, no server frame has arrived, and onUpdate skips the displacement check.
    /// </summary>
    private Vector3 m_vLastPlayerServerPos = Vector3.zero;
    private bool m_bGetReward;
    private int m_nRewardCoin;
    private bool m_bOverLimit;
    private int m_nRewardMax;
    private int m_nTodayTotalReward;
    private int m_nRoomId;

    private int m_nRliveCount;

    /// <summary>
    /// Once true, uploadBattleResult returns before sending, which limits each match to one upload.
    /// initData and resetReward clear it.
    /// </summary>
    private bool m_bUploadBattleResult;

    /// <summary>
    /// Set just before the third and last settlement request. After that, SettlementHandle accepts
    /// a reply whose score is unchanged.
    /// </summary>
    private bool _isQualifyingSettlementPollingOver;

	 /// <summary>
	 /// Set when a settlement reply is accepted, so any later reply is ignored.
	 /// StartQualifyingSettlementPolling resets it for the next run.
	 /// </summary>
	 private bool _isQualifyingSettlementSuccess;


    /// <summary>
    /// 本地修正分数
    /// </summary>
    public int changeScore;

    /// <summary>
    /// 变量分数上限
    /// </summary>
    public int scoreLimit;
    /// <summary>
    /// 这次获得的总的活动分数
    /// </summary>
    public int finalScore;
    /// <summary>
    /// 活动的类型
    /// </summary>
    public int activityId;
    /// <summary>
    /// 打年兽的分数
    /// </summary>
    public int nianShouScore;

    /// <summary>
    /// 额外激励：是否看过视频
    /// </summary>
    public bool watchTheVideo;

    public int maxCoinNum;
    /// <summary>
    /// The local entity id, captured when the local hero's entry is found. The 5v5 and limited
    /// reward ranks are matched against this value.
    /// </summary>
    private long entityIdRecord;

    private List<SocketHeroData> lastHerosList = new List<SocketHeroData>();
    private List<SocketHeroData> nowHerosList = new List<SocketHeroData>();

    /// <summary>
    /// Frame counter for re-checking the slot machine in onUpdateHerosNew. It starts at 100 and
    /// counts down once per applied frame while no machine is showing; on reaching 0 it restarts at
    /// reduce. The first check comes after 100 frames, then every 10.
    /// </summary>
    private int reduce = 10;
    private int currentReduce = 100;
    /// <summary>
    /// A reused buffer refilled by each onEnemysMove. updateBattleRankingList uses its count to
    /// skip ranking when no frames arrived.
    /// </summary>
    private List<HerosList> netCacheData = new List<HerosList>();

    /// <summary>
    /// x holds world x and y holds world z. When _player is null, these are resent so the server
    /// keeps the last known position in the unlimited and royale modes.
    /// </summary>
    private Vector2 m_oldPosition;

    /// <summary>
    /// Caches scene objects by their server idx, so GameObject.Find runs only on a miss or after
    /// the cached object is destroyed.
    /// </summary>
    private Dictionary<int, GameObject> circularSawList = new Dictionary<int, GameObject>();
    private Dictionary<int, GameObject> spikeList = new Dictionary<int, GameObject>();

    /// <summary>
    /// onUpdateSpikes overwrites this for every spike it handles, so it ends up holding the state
    /// of the last spike in the frame.
    /// </summary>
    public int spikeState = 1;//尖刺状态  1收起  2放下;

    /// <summary>
    /// Builds the local hero and the match scene from the HerosList that initData stored. Once
    /// gameState is In_Game, the method only clears the caches and the timer, then returns.
    /// Otherwise it finds the entry whose userId matches this user and creates the player if that
    /// entry has hp above 0. It then creates enemies and foods and passes the room id to BattleNet.
    /// </summary>
    public void onCreateHeros()
    {
        // The caches are cleared before the state check, so even a repeated call drops the cached
        // spike and saw objects; the next frame finds them again by name.
        circularSawList.Clear();
        spikeList.Clear();
        m_nTotalTime = 0;
        if (Debugger.ifLog)
        {
            Debugger.Log("onCreateHeros");
        }
        if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
        { 
            if (Debugger.ifLog)
            {
                Debugger.Log("isalready in");
            }
            return;
        }
        
        UIManager.showLoading(false);
        // The state is set before anything is built. This lets canSendSocketData start position
        // uploads, and makes a second call return early.
        Singleton<TempNetData>.Instance.gameState = GameState.E_Game_In_Game;
        Singleton<TempNetData>.Instance.closeType = CloseType.E_Type_None;
        if (GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
        {
            Singleton<QualifyingDataManager>.Instance.CurClientStatus = Qualifying.QualifyingClientStatus.GAMING;
        }
        Singleton<BattleStartNet>.Instance.isCanSendMsg = true;
        UIManager.PopAll();
        Singleton<GameValues>.Instance.reset();
        JsonData pairData = Singleton<TempNetData>.Instance.pairJsonData;

        // When initData found no data, herosList is null and nothing is built, although gameState
        // has already been set to In_Game above.
        if (Singleton<TempNetData>.Instance.herosList != null)
        {
            if (Debugger.ifLog)
            {
                Debugger.Log("gggggggggggggggggggggg :  " + Singleton<TempNetData>.Instance.userId + "  userDataUid:  " + Singleton<UserDataManager>.Instance.UserId);
            }
            HerosList pairList = Singleton<TempNetData>.Instance.herosList;
            Singleton<TempNetData>.Instance.enterRoomTime = NetUtil.GetTimeStamp();

            foreach (KeyValuePair<long, SocketHeroData> kv in pairList.heros)
            {
                if (Debugger.ifLog)
                {
                    Debugger.Log("kv.value userid:   " + kv.Value.userId + " hp " + kv.Value.hp);
                }
                // entityId is recorded even when hp is 0, so later frames can still be matched to
                // the local entity. The loop stops at the first match.
                if (Singleton<TempNetData>.Instance.userId == kv.Value.userId)
                {
                    Singleton<TempNetData>.Instance.entityId = kv.Value.entityId;
                    entityIdRecord = kv.Value.entityId;
                    Singleton<BattleOverData>.Instance.SetUseSkinId(kv.Value.skinId);
                    if (kv.Value.hp > 0)
                    {
                        if (Debugger.ifLog)
                        {
                            Debugger.Log("TempNetData.Instance.userId    " + Singleton<TempNetData>.Instance.userId);
                        }
                        QualifyingNetManager.Instance.DebugLog("onCreateHeros skinId = ", kv.Value.skinId + "");
                        _player = Singleton<EnemyManager>.Instance.createPlayer(kv.Value);
                        // The minimap is shown only when online in the unlimited room mode or
                        // battle royale; it is hidden in every other case.
                        if (Singleton<GameValues>.Instance.OnNet && (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew || GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale))
                        {
                            Singleton<MiniMapManager>.Instance.ShowMap();
                            Singleton<MiniMapManager>.Instance.UpdateMePositon(_player.transform);
                        }
                        else
                        {
                            Singleton<MiniMapManager>.Instance.HideMap();
                        }
                        if (Singleton<GameValues>.Instance.OnNet && GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
                        {
                            // In online battle royale, the escape UI prefab is loaded under the UI
                            // root and the fog is started.
                            NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("prefab/Escape/EscapeManager") as GameObject);
                            GameLogic.Escape.StartFog();
                        }
                    }
                    else
                    {
                        // When the local hero enters dead, only 5v5 and qualifying start the death
                        // timer. _player stays null, and handleSocketData recreates it once the
                        // death time has ended.
                        if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited || GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
                        {
                            GameLogic.UITimeController.start5V5DeadTime();
                        }
                    }
                    break;
                }
            }
            // These run whether or not a local entry was found, using the full hero dictionary and
            // object list from the room data.
            Singleton<EnemyManager>.Instance.createHttpEnemys(pairList.heros);
            Singleton<FoodsManager>.Instance.createObjects(pairList.objs);

            Singleton<BattleNet>.Instance.setRoomId(pairList.room.roomId);

            Singleton<GameValues>.Instance.playAgain();
            if (Singleton<EnemyManager>.Instance.getIsShowSlotMachine())
            {
                Singleton<SkillManager>.Instance.showSkill();
            }
        }
    }

    /// <summary>
    /// 复活创建角色
    /// </summary>
    /// <param name="heroList"></param>
    public void createPlayerByData(HerosList heroList)
    {
        // Revives the local hero from a server frame. Only the entry with this userId and hp above
        // 0 is used. If there is none, nothing changes, and the caller sees _player still null.
        if (heroList != null)
        {
            bool findPlayer = false;
            foreach (KeyValuePair<long, SocketHeroData> kv in heroList.heros)
            {
                SocketHeroData data = kv.Value;
                if (Singleton<TempNetData>.Instance.userId == data.userId && data.hp > 0)
                {
                    Singleton<TempNetData>.Instance.entityId = data.entityId;
                    entityIdRecord = data.entityId;
                    _player = Singleton<EnemyManager>.Instance.createPlayer(data);
                    findPlayer = true;
                    break;
                }
            }
            if (findPlayer)
            {
                m_nTotalTime = 0;
                UIManager.showLoading(false);
                // GameValues is reset only when the match is not already running, so a revive in
                // the middle of a match keeps the current values.
                if (Singleton<TempNetData>.Instance.gameState != GameState.E_Game_In_Game)
                {
                    Singleton<GameValues>.Instance.reset();
                }
                Singleton<TempNetData>.Instance.gameState = GameState.E_Game_In_Game;
                Singleton<BattleStartNet>.Instance.isCanSendMsg = true;
                UIManager.PopAll();
                // Uses the revive variant of playAgain rather than the one onCreateHeros calls.
                Singleton<GameValues>.Instance.playAgainByRevive();
                if (Singleton<EnemyManager>.Instance.getIsShowSlotMachine())
                {
                    Singleton<SkillManager>.Instance.showSkill();
                }
            }
        }
    }


   

    /// <summary>
    /// Parses pairJsonData["data"] into a HerosList and stores it and the room id in TempNetData
    /// for onCreateHeros. It returns true only when the "data" key exists. The upload flag is
    /// cleared first, so the new match can upload its result once.
    /// </summary>
    public bool initData()
    {
        m_bUploadBattleResult = false;
        bool result = false;
        JsonData pairData = Singleton<TempNetData>.Instance.pairJsonData;
        // LitJson's JsonData implements IDictionary, so Contains checks for the key before the
        // indexer below reads it.
        if (pairData != null && ((IDictionary)pairData).Contains("data"))
        {
            JsonData dataParams = pairData["data"];
            HerosList pairList = NetClassData.getHerosList(dataParams);
            Singleton<TempNetData>.Instance.herosList = pairList;
            Singleton<TempNetData>.Instance.roomId = pairList.room.roomId;
            if (GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
            {
                Singleton<QualifyingDataManager>.Instance.RoomId = pairList.room.roomId;
            }
            m_nRoomId = Singleton<TempNetData>.Instance.roomId;
            foreach (KeyValuePair<long, SocketHeroData> kv in pairList.heros)
            {
                // Unlike onCreateHeros, only a live entry (hp above 0) sets entityId here.
                if (Singleton<TempNetData>.Instance.userId == kv.Value.userId && kv.Value.hp > 0)
                {
                    Singleton<TempNetData>.Instance.entityId = kv.Value.entityId;
                    entityIdRecord = kv.Value.entityId;
                    break;
                }
            }
            // The smog data, map and monsters are set up here, before any hero is created.
            EscapeConfig.toxicSmogInfos = NetClassData.getToxicSmogInfos(dataParams);
            //生成方块
            Singleton<MapRandomer>.Instance.initMap(pairList.room.roomMap);
            //生成怪物
            Singleton<MonsterManager>.Instance.MonsterInit();


            if (Singleton<GameValues>.Instance.TeamBattle)
            {
                Singleton<UserDataManager>.Instance.setIsFirstGame();
            }

            result = true;
        }
        else
        {
            // Clearing the list makes the next onCreateHeros build nothing.
            Singleton<TempNetData>.Instance.herosList = null;
        }
        // Reset so that no displacement is measured until the first server frame of this match
        // arrives.
        m_vLastPlayerServerPos = Vector3.zero;
        if(Singleton<GameValues>.Instance.screenshadow1)
        {
            // The screen shadow is hidden only in the four limited or qualifying modes listed;
            // other modes leave it as it is.
            if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited || GameLogic.ModeManager.getModeType() == EModeType.eOneLimited || GameLogic.ModeManager.getModeType() == EModeType.eTeamLimited || GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
            {
                Singleton<GameValues>.Instance.screenshadow1.gameObject.SetActive(false);
            }
        }
        return result;
    }

    /// <summary>
    /// Each named mode returns the same test: online, in game and connected. Any other mode also
    /// requires a live _player that is not dead. So in the named modes positions keep being sent
    /// while the hero is dead or missing.
    /// </summary>
    public bool canSendSocketData()
    {
        if (GameLogic.ModeManager == null)
        {
            return false;
        }
        EModeType modeType = GameLogic.ModeManager.getModeType();
        if (modeType == EModeType.eOneLimited)
        {
            return Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && Singleton<NetManager>.Instance.netState == NetState.E_Connent_Success;
        }
        else if (modeType == EModeType.eTeamLimited)
        {
            return Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && Singleton<NetManager>.Instance.netState == NetState.E_Connent_Success;
        }
        else if (modeType == EModeType.e5V5Limited)
        {
            return Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && Singleton<NetManager>.Instance.netState == NetState.E_Connent_Success;
        }
        else if (modeType == EModeType.eOneUnlimitedNew)
        {
            return Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && Singleton<NetManager>.Instance.netState == NetState.E_Connent_Success;
        }
        else if (modeType == EModeType.eOneUnlimitedRoomNew)
        {
            return Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && Singleton<NetManager>.Instance.netState == NetState.E_Connent_Success;
        }
        else if (modeType == EModeType.eBattleRoyale)
        {
            return Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && Singleton<NetManager>.Instance.netState == NetState.E_Connent_Success;
        }
        else if (modeType == EModeType.eQualifying)
        {
            return Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && Singleton<NetManager>.Instance.netState == NetState.E_Connent_Success;
        }
        else
        {
            return Singleton<GameValues>.Instance.OnNet && _player && Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game && !Singleton<EnemyManager>.Instance.getPlayerIsDead() && Singleton<NetManager>.Instance.netState == NetState.E_Connent_Success;
        }
    }
    /// <summary>
    /// Per-frame upload. With a hero, its x and z are sent; in the unlimited-new, room-new and
    /// royale modes they are also saved to m_oldPosition. Without a hero, those three modes resend
    /// the saved position and all other modes send (0, 0).
    /// </summary>
    public void onUpdate()
    {
        if(canSendSocketData())
        {
            if (_player != null)
            {
                if (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew || GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
                {
                    m_oldPosition.x = _player.transform.position.x;
                    // The Vector2's y field stores world z, because movement is on the x–z plane.
                    m_oldPosition.y = _player.transform.position.z;
                }

                Singleton<BattleNet>.Instance.requestUpMove(Singleton<TempNetData>.Instance.entityId, _player.transform.position.x, _player.transform.position.z);
            }
            else
            {
                float playerPositionX = 0;
                float playerPositionZ = 0;
                if (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew || GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
                {
                    playerPositionX = m_oldPosition.x;
                    playerPositionZ = m_oldPosition.y;
                }
                
                // The entityId sent here is the one last set by onCreateHeros, createPlayerByData
                // or initData.
                Singleton<BattleNet>.Instance.requestUpMove(Singleton<TempNetData>.Instance.entityId, playerPositionX, playerPositionZ);
            }
        }
        if (Singleton<GameValues>.Instance.player != null)
        {
            // The check runs only when neither position is exactly the origin. Example: client at
            // (3, 1, 4) and server at (0, 1, 0) gives a distance of 5, which is flagged as too
            // large if the NetManager maximum is below 5.
            if (Singleton<GameValues>.Instance.player.transform.position != Vector3.zero && m_vLastPlayerServerPos != Vector3.zero)
            {
                float dis = Vector3.Distance(Singleton<GameValues>.Instance.player.transform.position, m_vLastPlayerServerPos);
                Singleton<NetManager>.Instance.setDisplacement(dis);

                bool result = dis > Singleton<NetManager>.Instance.getMaxDisplacement();
                Singleton<NetManager>.Instance.setDisplacementOverLarge(result);
            }
        }
    }

    /// <summary>
    /// 怪物移动
    /// </summary>
    public void onEnemysMove()
    {
        // Drains every frame cached in NetDataCache into the reused list and applies them in
        // arrival order. In online battle royale, each frame also refreshes the smog circle and
        // adds its kill broadcasts.
        netCacheData.Clear();
        Singleton<NetDataCache>.Instance.GetNetData(netCacheData);
        for (int i = 0; i < netCacheData.Count; i++)
        {
            handleSocketData(netCacheData[i]);

            if (Singleton<GameValues>.Instance.OnNet && GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
            {
                foreach(ToxicSmog smog in netCacheData[i].toxicSmogs)
                {
                    GameLogic.Escape.circleController.refreshSmogByData(smog);
                }

                GameLogic.Escape.killBoradController.addKillData(netCacheData[i].killBroadCasts);
            }

        }
        //判断是否只剩下自己
        if (Singleton<GameValues>.Instance.OnNet && !GameLogic.ModeManager.getModeLimited() && GameLogic.ModeManager.getModeType() != EModeType.eBattleRoyale)
        {
            // Online unlimited modes other than royale: a rank list of exactly one starts the
            // countdown, unless the quit button is already visible. Any other count cancels a
            // running countdown.
            if (Singleton<NetDataCache>.Instance.getRankList().Count == 1)
            {
                if (!Singleton<GameValues>.Instance.quitGameBtn.gameObject.activeSelf)
                {
                    startCountDown();
                }
            }
            else
            {
                removeCountDwon();
            }
        }
    }

    /// <summary>
    /// 检测是否超时服务器未返回结算数据
    /// </summary>
    public void checkLimitedNetOver()
    {
        // Acts only when the server's time-trial end flag is 1, the match is running and no UI is
        // on the stack. Setting the flag to 2 afterwards makes the per-mode handling run once.
        if (Singleton<GameValues>.Instance.OnNet)
        {
            if (GameLogic.ModeManager.getModeLimited() || GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited || GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
            {
                if (Singleton<TempNetData>.Instance.isInGame && UIManager.GetStackTopUIType() == UIType.UI_Null && Singleton<NetDataCache>.Instance.getTimeTriaEnd() == 1)
                {
                    if (GameLogic.UITimeController != null)
                    {
                        switch (GameLogic.ModeManager.getModeType())
                        {
                            case EModeType.eOneUnlimited:
                                break;
                            case EModeType.eTeamUnlimited:
                                GameLogic.UITimeController.CancelInvoke("endTimeButServerNoFlagdeal");
                                GameConfigs.RoomNetTimeOver(GameConfigs.GameOverType.GameOver);
                                break;
                            case EModeType.eOneLimited:
                                GameConfigs.showSingleLimitedResultView(GameConfigs.GameOverType.GameOver);
                                break;
                            case EModeType.eTeamLimited:
                                break;
                            case EModeType.e5V5Limited:
                                GameLogic.UITimeController.EndTime();   // a death countdown ending before the result would clear the match's rankings
                                // Team5V5Over is scheduled half a second later through Unity's
                                // Invoke.
                                Invoke("Team5V5Over", 0.5f);
                                break;
                            case EModeType.eOneUnlimitedNew:
                                break;
                            case EModeType.eOneUnlimitedRoomNew:
                                break;
                            case EModeType.eBattleRoyale:
                                break;
                            case EModeType.eQualifying:
                                QualifyingNetManager.Instance.DebugLog("checkLimitedNetOver", "QualifyingSettlement");
                                // Qualifying starts polling for the settlement instead of ending
                                // at once; SettlementHandle finishes the match.
                                StartQualifyingSettlementPolling();
                                break;
                        }
                        // The flag is set to 2 only inside the UITimeController check. While the
                        // controller is null, the flag stays 1 and the check repeats on the next
                        // call.
                        Singleton<NetDataCache>.Instance.setTimeTriaEnd(2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Status is set to SETTLEMENT before polling starts, so repeated calls return at the guard.
    /// Stopping by name first means at most one polling coroutine runs, since it is started by name
    /// too.
    /// </summary>
    private void StartQualifyingSettlementPolling()
    {
        if (Singleton<QualifyingDataManager>.Instance.CurClientStatus == Qualifying.QualifyingClientStatus.SETTLEMENT)
            return;
		QualifyingNetManager.Instance.DebugLog("StartQualifyingSettlementPolling", "QualifyingClientStatus.SETTLEMENT");
        Singleton<QualifyingDataManager>.Instance.CurClientStatus = Qualifying.QualifyingClientStatus.SETTLEMENT;
        _isQualifyingSettlementSuccess = false;
        StopCoroutine("QualifyingSettlementPolling");
        StartCoroutine("QualifyingSettlementPolling");
    }

    /// <summary>
    /// Sends three settlement requests, one second apart (at about 1 s, 2 s and 3 s). The over flag
    /// is raised just before the third request, so only replies after it may accept an unchanged
    /// score. The handler is removed only when a reply is accepted.
    /// </summary>
    IEnumerator QualifyingSettlementPolling()
    {
        _isQualifyingSettlementPollingOver = false;
        QualifyingNetManager.Instance.SettlementHandle += SettlementHandle;

        for(int quest_num = 0; quest_num < 3; quest_num ++)
        {
            yield return new WaitForSeconds(1);
            QualifyingNetManager.Instance.DebugLog("QualifyingPollingTime", quest_num.ToString());
            if(quest_num == 2)
            {
                _isQualifyingSettlementPollingOver = true;
            }

            QualifyingNetManager.Instance.C2S_Settlement();
        }
        yield return null;
    }

    /// <summary>
    /// Decides whether a settlement reply ends the match. isKillTop means local kills exceed enemy
    /// kills. If not top and the local score is 1, the reply is accepted at once. If the server
    /// score equals the local score, the reply waits until polling is over. Any other score is
    /// accepted at once. Example: local 5, reply 5 on the first poll returns and waits; a reply of
    /// 7 is accepted and shows +2.
    /// </summary>
    void SettlementHandle(QualifyingNetConfig.QualifyingSettlementBase netData)
    {
        QualifyingNetConfig.QualifyingSettlement settlementData = netData.data;
         
        if (_isQualifyingSettlementSuccess)
        {
            return;
        }

        if (Singleton<QualifyingDataManager>.Instance.CurClientStatus != Qualifying.QualifyingClientStatus.SETTLEMENT)
        {
            return;
        }

        bool isWin = true;
        bool isKillTop = Singleton<TempNetData>.Instance.myAllKills > Singleton<TempNetData>.Instance.enemyAllKills;
        if (!isKillTop && Singleton<UserDataManager>.Instance.QualifyingScore == 1)
        {
            isWin = false;
        }
        else if (Singleton<UserDataManager>.Instance.QualifyingScore == settlementData.score)
        {
            if (_isQualifyingSettlementPollingOver)
            {

            }
            else
            {
                return;
            }
        }
        else
        {
            isWin = false;
        }

        QualifyingNetManager.Instance.DebugLog("isQualifyingSettlementPollingOver = ", _isQualifyingSettlementPollingOver + "");
        // Polling stops and the handler is removed before any UI work, so later replies no longer
        // reach this method.
        StopCoroutine("QualifyingSettlementPolling");
        QualifyingNetManager.Instance.SettlementHandle -= SettlementHandle;

		_isQualifyingSettlementSuccess = true;
        UIClass qsUI = UIManager.CreateUI(UIType.UI_QualifyingSettlement);
        if (qsUI == null)
        {
            // When the panel cannot be created, the method returns here, and the scores, coins and
            // teardown below are not updated.
            return;
        }

        QualifyingNetManager.Instance.DebugLog("QualifyingSettlement score1", settlementData.score + "");
        QualifyingNetManager.Instance.DebugLog("QualifyingSettlement score2", Singleton<UserDataManager>.Instance.QualifyingScore + "");


        QualifyingOverPanelComponent qsComp = qsUI.obj.GetComponent<QualifyingOverPanelComponent>();
        qsComp.RefreshMoreGame();
		qsComp.RefreshSegment(settlementData.score);
		// The score and coin deltas are computed before QualifyingScore and CoinNum are
		// overwritten below, so this order matters. Example: server coin 120 and local 100 show
		// +20.
		qsComp.RefreshPanel(false, isKillTop, Singleton<TempNetData>.Instance.myAllKills, Singleton<TempNetData>.Instance.myKill, settlementData.score- Singleton<UserDataManager>.Instance.QualifyingScore, settlementData.coin - Singleton<UserDataManager>.Instance.CoinNum);
		qsComp.RefreshGlodLimit();
        qsComp.RefreshPlayerIcon(Singleton<TempNetData>.Instance.myScoreData);
        

		Singleton<UserDataManager>.Instance.QualifyingScore = settlementData.score;
		//EndTime之后，战斗数据已经销毁了，需要提前上报数据
        GameLogic.UIRootController.endCommonBattleOnline();
        GameLogic.UITimeController.EndTime();
		// Teardown runs after the panel is built: time end, game values cleared, ads check, pause,
		// then the net cache is cleared.
		Singleton<GameValues>.Instance.clear(true);
        Singleton<GzFightTkManager>.Instance.HandleFightTk();
        Singleton<AdsManager>.Instance.endGameAndCheckInsert(true);
        Singleton<GameValues>.Instance.resetAndPause(true, true);
		Singleton<NetDataCache>.Instance.clearNetData();
        InfocUtils.ReportQualifyingScore(Singleton<QualifyingDataManager>.Instance.RoomId);
        InfocUtils.reportBattleReward(Singleton<TempNetData>.Instance.playerLevel, 2, 1, settlementData.coin, 1, 0, 0);
        // The room id is zeroed only after the qualifying score report has used it.
        Singleton<QualifyingDataManager>.Instance.RoomId = 0;
		Singleton<UserDataManager>.Instance.CoinNum = settlementData.coin;
    }

    /// <summary>
    /// 生成战斗排行榜
    /// </summary>
    public void updateBattleRankingList()
    {
        // Rankings are refreshed only when the last onEnemysMove received at least one frame.
        if (netCacheData.Count <= 0)
        {
            return;
        }
        Singleton<RankManager>.Instance.onUpdate();
    }

    //5V5时间到自动退出游戏
    private void Team5V5Over()
    {
        // CancelInvoke also drops any other pending Team5V5Over call before the match is ended.
        CancelInvoke("Team5V5Over");
        if (Debugger.ifLog)
        {
            Debugger.Log("battleManager  Team5V5Over");
        }
        GameConfigs.Team5V5TimeOver();
    }

    /// <summary>
    /// 剩下自己倒计时
    /// </summary>
    void startCountDown()
    {

        // Unity's InvokeRepeating calls updateTime after 1 second and then every second. The flag
        // keeps a second start from adding another schedule.
        if (!m_bCountDown)
        {
            if (Debugger.ifLog)
            {
                Debugger.Log("startCountDown");
            }
            InvokeRepeating("updateTime", 1, 1);
            m_bCountDown = true;
        }
        
    }
    /// <summary>
    /// 投降倒计时结束
    /// </summary>
    public void removeCountDwon()
    {
        // Stops the repeating call and resets the counter, so a later start begins from 0 again.
        if (m_bCountDown)
        {
            if (Debugger.ifLog)
            {
                Debugger.Log("removeCountDwon");
            }
            CancelInvoke("updateTime");

            m_bCountDown = false;
            m_nTotalTime = 0;
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    private void updateTime()
    {
        // The counter starts from its last reset value of 0, so the first tick gives -1. About one
        // second after the countdown starts, it stops and the quit button is shown.
        m_nTotalTime--;
        if (m_nTotalTime <= 0)
        {
            removeCountDwon();

            // The button is activated only when it exists and is hidden.
            if (Singleton<GameValues>.Instance.quitGameBtn != null && !Singleton<GameValues>.Instance.quitGameBtn.gameObject.activeSelf)
            {
                Singleton<GameValues>.Instance.quitGameBtn.SetActive(true);
            }
        }
    }
    /**  socket数据处理  **/
    void handleSocketData(HerosList herosList)
    {
        // Applies one server frame. Code 0 updates hazards, heroes and foods. Code 11 plays the
        // local death. Any other code is logged, sent as an analytics error and ends with
        // outPlayer. Frames are ignored when the match is not running.
        if (!Singleton<TempNetData>.Instance.isInGame)
        {
            return;
        }

        // A one-time check-process event is sent on the first frame received, then the flag is
        // cleared.
        if (Singleton<TempNetData>.Instance.isSendCheckProcess)
        {
            UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "收到socket数据");
            if (Debugger.ifLog)
            {
                Debugger.Log("ChHECKPROCESS----------  收到socket数据");

            }
            Singleton<TempNetData>.Instance.isSendCheckProcess = false;
            
        }

        int code = herosList.codeData.code;
        if (code == 0)
        {
            //更新场景物体
            Singleton<BattleManager>.Instance.onUpdateSpikes(herosList.spikes);
            Singleton<BattleManager>.Instance.onUpdateCircularSaw(herosList.circularSaws);
            Singleton<BattleManager>.Instance.onUpdateToxicSmog(herosList.toxicSmogs);
            Singleton<BattleManager>.Instance.onUpdateKillBroadCast(herosList.killBroadCasts);
            //更新人物
            Singleton<BattleManager>.Instance.onUpdateHerosNew(herosList.heros);
            //更新食物
            if (Singleton<GameValues>.Instance.isUpdateNetFood)
            {
                // Food updates are applied only while GameValues allows network food.
                Singleton<FoodsManager>.Instance.onUpdateObjs(herosList.objs);
            }
            if (GzLog.TEST_BATTLE_CREATE_ROLE)
            {
                Debug.LogError(string.Format("handleSocketData code = 0"));
            }
        }
        else if (code == 11)
        {
            Singleton<EnemyManager>.Instance.playPlayerDead();
            if (GzLog.TEST_BATTLE_CREATE_ROLE)
            {
                Debug.LogError(string.Format("handleSocketData code = 11"));
            }
        }
        else
        {
            if (GzLog.TEST_BATTLE_CREATE_ROLE)
            {
                Debug.LogError("handleSocketData code = other" + code);
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("Error_Socket_");
            sb.Append(code.ToString());
            sb.Append("     content == ");
            sb.Append(herosList.codeData.content);
            UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, sb.ToString());
            string str = sb.ToString();
            if (Debugger.ifLog)
            {
                Debugger.Log(str);
            }
            Singleton<TestManager>.Instance.showLog(str);
            Singleton<NetManager>.Instance.outPlayer();
        }

        // In the listed modes, a missing hero is recreated from the frame once the death timer has
        // ended. isDeadTimeEnd is cleared only when a live entry was found, so failed attempts
        // repeat on later frames.
        if (GameLogic.ModeManager.getModeType() == EModeType.eOneLimited || GameLogic.ModeManager.getModeType() == EModeType.eTeamLimited || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimited
                              || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew || GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited || GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale
                              || GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
        {
            if (Singleton<BattleManager>.Instance._player == null && GameLogic.UITimeController.isDeadTimeEnd && herosList.heros.Count > 0)
            {
                Singleton<BattleManager>.Instance.createPlayerByData(herosList);
                if (Singleton<BattleManager>.Instance._player != null)
                {
                    GameLogic.UITimeController.isDeadTimeEnd = false;
                }
                else
                {
                    //只加载当前模式处于无尽复活等待状态，考虑到方便切换场景，检测是否超时，暂时先这样追加一份代码。

                    if (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew)
                    {
                        Debugger.Log("等待复活");
                        // DateTime ticks are 100-nanosecond units, so dividing by 10,000,000 gives
                        // whole seconds. Example: revive requested at second 1000 and now at 1005
                        // gives 5, which is 5 or more, so the player is removed.
                        long nowTime = System.DateTime.Now.Ticks;
                        long now = nowTime / 10000000;
                        if (now - Singleton<TempNetData>.Instance.OnlineReliveSecTime >= 5)
                        {
                            //无尽需要判断时间
                            Debugger.Log("tester : 复活超过5秒，复活失败");
                            if (Debugger.ifLog)
                            {
                                Debugger.Log("tester : 复活超过5秒，复活失败");
                            }
                            Singleton<NetManager>.Instance.outPlayer();
                        }
                    }
                }
            }
        }
        else
        {
            if (GzLog.TEST_BATTLE_CREATE_ROLE)
            {
                Debug.LogError("当前战斗模式不在逻辑范围内" + GameLogic.ModeManager.getModeType());
            }
        }
    }

    /// <summary>
    /// Moves each spike's local z by 0.2 per frame toward its target. The target is 0 when the
    /// state is 1 and 0.85 otherwise, clamped at both ends. Example: lowering from 0 goes 0.2, 0.4,
    /// 0.6, 0.8, then 1.0, which is clamped to 0.85.
    /// </summary>
    private void onUpdateSpikes(List<Spike> spikes)
    {
        for (int i = 0; i < spikes.Count; i++)
        {
            GameObject spikeObj = null;
            if (spikeList.ContainsKey(spikes[i].idx))
            {
                spikeObj = spikeList[spikes[i].idx];
            }
            // Missing entries, and entries whose object was destroyed, are looked up again by
            // name. The entry is stored or replaced, because a destroyed object compares
            // equal to null but its key is still present.
            if (spikeObj == null)
            {
                spikeObj = GameObject.Find("spikes" + spikes[i].idx + "/map");
                if (spikeObj != null) spikeList[spikes[i].idx] = spikeObj;
            }
            if (spikeObj != null)
            {
                // Only state 1 counts as raised; any other state value moves the spike toward the
                // lowered position.
                if (spikes[i].state == 1)
                {
                    spikeState = 1;
                    Vector3 newPosition = spikeObj.transform.localPosition;
                    if (newPosition.z > 0)
                    {
                        newPosition.z -= 0.2f;
                    }
                    if (newPosition.z < 0)
                    {
                        newPosition.z = 0;
                    }
                    spikeObj.transform.localPosition = newPosition;
                }
                else
                {
                    spikeState = 2;
                    Vector3 newPosition = spikeObj.transform.localPosition;
                    if (newPosition.z < 0.85f)
                    {
                        newPosition.z += 0.2f;
                    }
                    if (newPosition.z > 0.85f)
                    {
                        newPosition.z = 0.85f;
                    }
                    spikeObj.transform.localPosition = newPosition;
                }
            }
        }
    }

    private void onUpdateToxicSmog(List<ToxicSmog> toxicSmogs)
    {
        foreach (ToxicSmog tx in toxicSmogs)
        {

        }
    }

    private void onUpdateKillBroadCast(List<KillBroadCast> toxicSmogs)
    {
        foreach (KillBroadCast tx in toxicSmogs)
        {
            
        }
    }

    /// <summary>
    /// Places each saw at the server's x, with the server's y used as world z, and keeps the
    /// object's own height. Its yaw comes from the movement vector (mx, my) through Utils.getAngle.
    /// </summary>
    private void onUpdateCircularSaw(List<CircularSaw> circularSaws)
    {
        for (int i = 0; i < circularSaws.Count; i++)
        {
            GameObject circularSawObj = null;
            if (circularSawList.ContainsKey(circularSaws[i].idx))
            {
                circularSawObj = circularSawList[circularSaws[i].idx];
            }
            if (circularSawObj == null)
            {
                circularSawObj = GameObject.Find("circularSaw" + circularSaws[i].idx);
                // If a saw was destroyed while its key stayed in the dictionary, its entry is
                // replaced once the object is found again.
                if (circularSawObj != null) circularSawList[circularSaws[i].idx] = circularSawObj;
            }
            if (circularSawObj != null)
            {
                Vector3 newPosition = circularSawObj.transform.position;
                newPosition.x = circularSaws[i].x;
                newPosition.z = circularSaws[i].y;
                circularSawObj.transform.position = newPosition;

                // Saws with idx 0 and 1 get an extra 180 degrees of yaw compared with the others.
                if (circularSaws[i].idx < 2)
                {
                    float rotZ = Utils.getAngle(circularSaws[i].mx, circularSaws[i].my);
                    circularSawObj.transform.rotation = Quaternion.Euler(0, -rotZ + 180, 0);
                }
                else
                {
                    float rotZ = Utils.getAngle(circularSaws[i].mx, circularSaws[i].my);
                    circularSawObj.transform.rotation = Quaternion.Euler(0, -rotZ, 0);
                }


            }
        }
    }

    /// <summary>
    /// Updates the local hero and kill counts when its entityId is in the frame; a missing entry
    /// plays the death animation. Kill baselines of -1 mean unset, so the first frame only records
    /// them. Later increases are added to the arena counters and saved, then the baseline moves up.
    /// Example: baseline 3 and a frame with 5 add 2.
    /// </summary>
    void onUpdateHerosNew( Dictionary<long, SocketHeroData> nowHerosList)
    {
        if (nowHerosList.ContainsKey(Singleton<TempNetData>.Instance.entityId))
        {
            //更新角色位置
            SocketHeroData myData = nowHerosList[Singleton<TempNetData>.Instance.entityId];
            // y is fixed at 1 and world z takes the server's y. onUpdate measures client drift
            // against this position.
            m_vLastPlayerServerPos = new Vector3(myData.point.x, 1, myData.point.y);
            Singleton<EnemyManager>.Instance.onPlayerUpdate(myData);

            //处理击杀 in
            if (Singleton<TempNetData>.Instance.topFightStartNum == -1)
            {
                if (Debugger.ifLog)
                {
                    Debugger.Log("&&&&test%%%%   online kill top init ~~~ ");
                }

                Singleton<TempNetData>.Instance.topFightStartNum = myData.topFightNum;
                Singleton<TempNetData>.Instance.topFightNum = myData.topFightNum;
            }
            else
            {
                // Only increases are counted; a lower or equal number leaves the counters and
                // baseline unchanged.
                if (myData.topFightNum > Singleton<TempNetData>.Instance.topFightStartNum)
                {
                    int result = myData.topFightNum - Singleton<TempNetData>.Instance.topFightStartNum;
                    if (Debugger.ifLog)
                    {
                        Debugger.Log("&&&&test%%%%   online kill top add kill add ~~~ " + myData.topFightNum + " - " + Singleton<TempNetData>.Instance.topFightStartNum + " = " + result);
                    }

                    // The arena entry is chosen by casting the current arenaType to an int index.
                    // Top-fight kills raise both killonlineover and killonline.
                    Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].killonlineover += result;
                    Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].killonline += result;
                    Singleton<UserDataManager>.Instance.SaveArenaData();
                    Singleton<TempNetData>.Instance.topFightStartNum = myData.topFightNum;


                }
            }

            if (Singleton<TempNetData>.Instance.fightStartNum == -1)
            {
                if (Debugger.ifLog)
                {
                    Debugger.Log("&&&&test%%%%   online kill init ~~~ " + myData.fightNum);
                }
                Singleton<TempNetData>.Instance.fightStartNum = myData.fightNum;
                Singleton<TempNetData>.Instance.fightNum = myData.fightNum;
            }
            else
            {
                if (myData.fightNum > Singleton<TempNetData>.Instance.fightStartNum)
                {
                    if (Debugger.ifLog)
                    {
                        Debugger.Log("&&&&test%%%%   online kill add ~~~ " + myData.fightNum + " - " + Singleton<TempNetData>.Instance.fightStartNum + " = " + (myData.fightNum - Singleton<TempNetData>.Instance.fightStartNum));
                    }


                    // Ordinary kills raise killonline only. The data is saved right away on each
                    // increase.
                    Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].killonline += myData.fightNum - Singleton<TempNetData>.Instance.fightStartNum;
                    Singleton<UserDataManager>.Instance.SaveArenaData();
                    Singleton<TempNetData>.Instance.fightStartNum = myData.fightNum;
                }
            }
            //处理击杀 out
        }
        else
        {
            //被杀死，显示死亡 
            Singleton<EnemyManager>.Instance.playPlayerDead();
        }
        // While a slot machine is showing, the counter is frozen; otherwise every 10th frame
        // (after the first 100) checks whether skills should appear.
        if (Singleton<EnemyManager>.Instance.isShowingMachine == false)
        {
            currentReduce--;
            if (currentReduce == 0)
            {
                currentReduce = reduce;
                if (Singleton<EnemyManager>.Instance.getIsShowSlotMachine())
                {
                    Singleton<SkillManager>.Instance.showSkill();
                }
            }
        }
        //更新敌人位置
        Singleton<EnemyManager>.Instance.onEnemyUpdate(nowHerosList);
    }

    /**  socket数据处理 结束    **/


    /***   结算界面相关   ***/
    public delegate void BattleResultCallback();

    private BattleResultCallback m_callback;
    private BattleResultCallback m_EDCRealEndCallback;

    /// <summary>
    /// Clears the per-battle result state: reward, both callbacks, the upload guard, and a room id
    /// of -1. OverLimit and the daily totals are kept.
    /// </summary>
    public void resetReward()
    {
        m_bGetReward = false;
        m_nRewardCoin = 0;
        m_callback = null;
        m_EDCRealEndCallback = null;
        m_nRoomId = -1;
        m_bUploadBattleResult = false;
    }

    /// <summary>
    /// Builds and sends the battle result request. Online, the coin count is the given reward.
    /// Offline, it is 20 during the fourth guide step, otherwise the level reward times the video
    /// and activity multipliers. The duplicate guard comes after the request is built but before
    /// the login log is consumed, so a skipped call leaves that log intact.
    /// </summary>
    private void uploadBattleResult(int finalCoinReward)
    {
        BattleResultUploadData request = new BattleResultUploadData();
        request.userId = Singleton<UserDataManager>.Instance.UserId;
        request.roomId = m_nRoomId;

        // 皮肤id
        request.skinId = Singleton<BattleOverData>.Instance.GetCurGameUseSkinId();
        // MVP
        request.isMVP = Singleton<BattleOverData>.Instance.GetCurGameIsMvp();
        // 胜利
        request.isWin = Singleton<BattleOverData>.Instance.GetCurGameIsWin();
        // 排名
        request.rank = Singleton<BattleOverData>.Instance.GetCurGameRank();
        // 广告
        request.isRadio = Singleton<BattleOverData>.Instance.GetLookAds();
        //复活次数
        request.reviveNum = Singleton<BattleOverData>.Instance.GetReliveNum();

        if (Singleton<GameValues>.Instance.OnNet)
        {
            request.online = 2;
            request.coinNum = finalCoinReward;
        }
        else
        {
            if (Singleton<GuideManager>.Instance.guideStep == eGuideStep.StepFourth)
            {
                request.coinNum = 20;
            }
            else
            {
                request.coinNum = getPublicLevelReward(Singleton<LevelManager>.Instance.getLevel(), EModeType.eOneUnlimited);
            }
            request.online = 2;//护三期间全部算作联网模式。 0 离线模式 2 联网模式
        }
        if (m_bUploadBattleResult)
        {
            if (Debugger.ifLog)
            {
                Debugger.Log("$$$$$$$$$$$$$$$$$$$$$$m_bUploadBattleResult == true");
            }

            return;
        }

        // 加入log
        request.log = Singleton<TempNetData>.Instance.loginLogStr;
        Singleton<TempNetData>.Instance.loginLogStr = string.Empty;

        // 转圈
        UIManager.showLoading(true);

        // The guard is set before sending, so a second call made before the response arrives
        // returns at the guard.
        m_bUploadBattleResult = true;

        if (!Singleton<GameValues>.Instance.OnNet)
        {
            // The ternary binds as watchTheVideo ? (video × activity) : (1 × activity). Example:
            // 30 coins with a video multiple of 2 and an activity multiple of 1 gives 60; without
            // the video it gives 30.
            request.coinNum *= watchTheVideo ? Singleton<UserDataManager>.Instance.videoGetCoinMultiple * Singleton<UserDataManager>.Instance.getCoinMultipleOfActive() : 1 * Singleton<UserDataManager>.Instance.getCoinMultipleOfActive();
        }

        /** 临时测试新活动 **/
        if (GzDebug.TEST_NEW_HERO_LOGIC_1220)
        {
            // pairType is the mode enum as an int. The three score branches send the gift-box
            // activity score.
            request.pairType = (int)GameLogic.ModeManager.getModeType();
            if (request.pairType == 3)//限时模式
            {
                request.score = GiftBoxPanelManager.getActiveScore();
            }
            else if (request.pairType == 9)//无限房间
            {
                request.score = GiftBoxPanelManager.getActiveScore();
            }
            else if (request.pairType == 5)//限时5v5
            {
                request.score = GiftBoxPanelManager.getActiveScore();
            }
            else if (request.pairType == 8 && Singleton<NianShouDataManager>.Instance.canReporteKillNianShou())
            {
                // The kill count is copied into the request and then zeroed, so the next upload
                // does not report it again.
                nianShouScore = 0;
                request.addProcess = Singleton<NianShouDataManager>.Instance.nianShouKill;
                GzTK.TKEventOfValue("TKE_KILL_NIAN_SHOU", Singleton<NianShouDataManager>.Instance.nianShouKill.ToString());//年兽击杀数
                Singleton<NianShouDataManager>.Instance.nianShouKill = 0;//年兽击杀数归0
            }
        }
        /** 临时测试新活动 **/

        Debug.LogError("当前已经是发送了37的协议 请注意查看========================" + Singleton<BattleOverData>.Instance.GetCurGameUseSkinId() + "你刚刚用的这是排名"+ Singleton<BattleOverData>.Instance.GetCurGameRank() + "这是MVP" +Singleton<BattleOverData>.Instance.GetCurGameIsMvp());
        // The response goes to responseBattleResult. The ad flag is cleared right after sending,
        // so it is reported once.
        String url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_BattleResult, request, responseBattleResult);
        Singleton<BattleOverData>.Instance.SetLookAds(0);
        if (Debugger.ifLog)
        {
            Debugger.LogError(new StringBuilder("离线战斗结算url + ").Append(url).ToString());
        }
    }

    /// <summary>
    /// Picks the mode's base reward and multiplies it by the activity coin multiple. Battle royale
    /// and any mode not listed, qualifying among them, give 0. Example: a 5v5 reward of 45 with a
    /// multiple of 2 gives 90.
    /// </summary>
    public int GetAnyTypeCoinReward()
    {
        EModeType battleType = GameLogic.ModeManager.getModeType();
        int reward = 0;
        switch (battleType)
        {
            case EModeType.eOneUnlimited:
                reward = getPublicLevelReward(Singleton<LevelManager>.Instance.getLevel(), battleType);
                break;
            case EModeType.eOneLimited:
                reward = getLimitReward(battleType);
                break;
            case EModeType.eTeamLimited:
                reward = getPublicLevelReward(Singleton<LevelManager>.Instance.getLevel(), battleType);
                break;
            case EModeType.e5V5Limited:
                reward = get5v5Reward();
                break;
            case EModeType.eOneUnlimitedNew:
            case EModeType.eOneUnlimitedRoomNew:
                reward = getPublicLevelReward(Singleton<LevelManager>.Instance.getLevel(), battleType);
                break;
            case EModeType.eBattleRoyale:
                reward = 0;
                break;
            default:
                break;
        }

        reward *= Singleton<UserDataManager>.Instance.getCoinMultipleOfActive();

        return reward;

    }

    /// <summary>
    /// Base 30, or 60 when the local team's kills are at least the other team's, so a tie counts as
    /// top for both teams. The team list is sorted by kills, highest first, and 5 is taken off for
    /// each place below first. Another 10 is added when the local entry holds the highest kill
    /// count above 0. Example: top team, third place gives 60 − 10 = 50; top killer in first place
    /// gives 70.
    /// </summary>
    private int get5v5Reward()
    {
        int result = 30;
        bool isTop = false;
        // 下方结算界面相关
        if (Singleton<TempNetData>.Instance.redAllKills >= Singleton<TempNetData>.Instance.blueAllKills && Utils.isRed(Singleton<TempNetData>.Instance.entityId))
        {
            isTop = true;
        }
        else if (Singleton<TempNetData>.Instance.blueAllKills >= Singleton<TempNetData>.Instance.redAllKills && Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
        {
            isTop = true;
        }

        if (isTop)
        {
            result = 60;
        }

        List<ScoreData> tempList = null;
        // Any entity that Utils.isBlue does not accept is treated as red.
        if (Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
        {
            tempList = Singleton<NetDataCache>.Instance.getRank5V5BlueList();
        }
        else
        {
            tempList = Singleton<NetDataCache>.Instance.getRank5V5RedList();
        }
        ScoreData myData = new ScoreData();
        myData.killed = 0;

        tempList.Sort((ScoreData x, ScoreData y) =>
        {
            return y.killed.CompareTo(x.killed);
        });
   
        int count = 0;
        for (int i = 0; i < tempList.Count; i++)
        {
            Debugger.Log("5v5  杀人数：    --------》" + tempList[i].killed);
            // Strictly greater means that among tied top killers, the first one in sorted order
            // keeps the bonus.
            if (myData.killed < tempList[i].killed)
            {
                myData = tempList[i];
            }
            if (entityIdRecord == tempList[i].eid)
            {
                count = i + 1;
            }
        }
        // count stays 0 when entityIdRecord is not in the list, so this line adds 5 instead of
        // subtracting.
        result -= (count - 1) * 5;
        if (myData.killed > 0 && entityIdRecord == myData.eid)
        {
            result += 10;
        }

        return result;
    }

    //计算5v5 排行榜的奖励
    private int GetRankBattleReward()
    {
        // Repeats get5v5Reward's computation step for step, apart from its log call.
        int result = 30;
        bool isTop = false;
        // 下方结算界面相关
        if (Singleton<TempNetData>.Instance.redAllKills >= Singleton<TempNetData>.Instance.blueAllKills && Utils.isRed(Singleton<TempNetData>.Instance.entityId))
        {
            isTop = true;
        }
        else if (Singleton<TempNetData>.Instance.blueAllKills >= Singleton<TempNetData>.Instance.redAllKills && Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
        {
            isTop = true;
        }

        if (isTop)
        {
            result = 60;
        }

        List<ScoreData> tempList = null;
        if (Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
        {
            tempList = Singleton<NetDataCache>.Instance.getRank5V5BlueList();
        }
        else
        {
            tempList = Singleton<NetDataCache>.Instance.getRank5V5RedList();
        }
        ScoreData myData = new ScoreData();
        myData.killed = 0;

        tempList.Sort((ScoreData x, ScoreData y) =>
        {
            return y.killed.CompareTo(x.killed);
        });

        int count = 0;
        for (int i = 0; i < tempList.Count; i++)
        {
            GzDebug.Log("5v5  杀人数：    --------》" + tempList[i].killed);
            if (myData.killed < tempList[i].killed)
            {
                myData = tempList[i];
            }
            if (entityIdRecord == tempList[i].eid)
            {
                count = i + 1;
            }
        }
        result -= (count - 1) * 5;
        if (myData.killed > 0 && entityIdRecord == myData.eid)
        {
            result += 10;
        }

        return result;
    }

    /// <summary>
    /// Linear reward by level. Team-limited mode uses 3L − 3 for levels 0–11 and 2L + 8 from 12.
    /// Other modes use 4L − 4 and 3L + 7 online, or 3L − 3 and 2L + 8 offline. A negative level
    /// gives 0. Example: level 5 online gives 16; level 12 online gives 43.
    /// </summary>
    private int getPublicLevelReward(int level, EModeType type)
    {
        if (type == EModeType.eTeamLimited)
        {
            if (level >= 0 && level <= 11)
            {
                return level * 3 - 3;
            }
            else if (level >= 12)
            {
                return level * 2 + 8;
            }
            return 0;
        }
        else
        {
            if (level >= 0 && level <= 11)
            {
                return Singleton<GameValues>.Instance.OnNet ? (level * 4 - 4) : (level * 3 - 3);
            }
            else if (level >= 12)
            {
                return Singleton<GameValues>.Instance.OnNet ? (level * 3 + 7) : (level * 2 + 8);
            }
            return 0;
        }

    }

    /// <summary>
    /// Turns the 1-based escape rank into an array index clamped to 0–11. Rank 1 or below gives 60,
    /// and rank 11 or higher gives 0. Example: rank 3 gives index 2 and 40 coins.
    /// </summary>
    private int getBattleRoyaleReward()
    {
        //跑酷币数量
        int[] coinRank = new int[] { 60, 50, 40, 35, 30, 25, 20, 15, 10, 5, 0, 0 };
        int rank = Singleton<TempNetData>.Instance.EscapeRank;
        rank--;
        rank = rank < 0 ? 0 : rank > 11 ? 11 : rank;
        return coinRank[rank];
    }

    /// <summary>
    /// Default 10. In one-limited mode with a non-empty rank list, the entry matching
    /// entityIdRecord sets the reward by its rank: 80, 60, 40, 30 or 20 for ranks 1–5. Any other
    /// rank keeps 10.
    /// </summary>
    private int getLimitReward(EModeType type)
    {
        int result = 10;
        List<ScoreData> tempList = Singleton<NetDataCache>.Instance.getRankList();
        if (type == EModeType.eOneLimited && tempList != null && tempList.Count >= 1)
        {
            ScoreData myData = new ScoreData();
            for (int i = 0; i < tempList.Count; i++)
            {
                if (entityIdRecord == tempList[i].eid)
                {
                    myData = tempList[i];
                    break;
                }
            }
            switch (myData.rank)
            {
                case 1:
                    result = 80;
                    break;
                case 2:
                    result = 60;
                    break;
                case 3:
                    result = 40;
                    break;
                case 4:
                    result = 30;
                    break;
                case 5:
                    result = 20;
                    break;
            }
        }
        return result;
    }



    /// <summary>
    /// Handles the battle result response. It reports request timing, releases the request
    /// bookkeeping and hides the loading indicator. A failed request only clears GetReward. Every
    /// path ends by running the stored callbacks, so callers are always released.
    /// </summary>
    private void responseBattleResult(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_BattleResult, netData._errorCode,
            Singleton<NetManager>.Instance.httpRequestTime[netData._key],
            Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);

        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);

        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_BattleResult, netData._key);

        UIManager.showLoading(false);

        if (Debugger.ifLog)
        {
            Debugger.Log(new StringBuilder("responseBattleResult + ")
                .Append(netData._data));
        }
        if (netData == null || !netData._isSuccess)
        {
            m_bGetReward = false;
            invokeCallback();
            return;
        }


        // The body is mapped onto BattleResultContent; the code field then decides the branch
        // below.
        BattleResultContent battleResultContent = JsonMapper.ToObject<BattleResultContent>(netData._data);
        EModeType battleType = GameLogic.ModeManager.getModeType();

        StringBuilder sbLog = new StringBuilder("battle_log")
            .Append(battleType)
            .Append(" code is ")
            .Append(battleResultContent.code);

        if (battleResultContent.code == 0)
        {

            sbLog.Append(", user coin is ").Append(Singleton<UserDataManager>.Instance.CoinNum);


            m_bGetReward = true;
            // The server sends a coin total, so the reward is the difference from the local total.
            // Example: local 100 and server 130 give 30. Server 90 gives -10, which is logged and
            // then clamped to 0, while CoinNum still becomes 90.
            m_nRewardCoin = battleResultContent.data.coin - Singleton<UserDataManager>.Instance.CoinNum;
            if (m_nRewardCoin > 0)
            {
                Singleton<UserDataManager>.Instance.addCoin(m_nRewardCoin);
            }
            sbLog.Append(", reward coin is ").Append(m_nRewardCoin);

            m_nRewardCoin = m_nRewardCoin < 0 ? 0 : m_nRewardCoin;
            sbLog.Append(", new user coin is ").Append(battleResultContent.data.coin);

            uploadToUmeng(m_nRewardCoin);

            // The local total is overwritten with the server's value after addCoin, so the
            // server's figure is the final one.
            Singleton<UserDataManager>.Instance.CoinNum = battleResultContent.data.coin;
            m_nTodayTotalReward = battleResultContent.data.dayNum;
            m_nRewardMax = battleResultContent.data.dayLimit;
            // The activity fields are zeroed before the try block. If the activity handling
            // throws, they keep zero or whatever was assigned before the throw; the exception is
            // logged, and the handling continues.
            changeScore = 0;
            scoreLimit = 0;
            finalScore = 0;
            activityId = 0;
            Singleton<BattleOverData>.Instance.SetBattleRewardStarRemaining(battleResultContent.data.battleRewardStarRemaining);

            try
            {
                //打年兽的相关判断
                if (Singleton<NianShouDataManager>.Instance.canReporteKillNianShou())
                {
                    nianShouScore = battleResultContent.data.changeProcess;
                    Singleton<NianShouDataManager>.Instance.nianShouKill = 0;//年兽击杀数置为0
                }
                //活动相关逻辑
                activityId = battleResultContent.data.activityId;
                if (activityId != 0)
                {
                    changeScore = battleResultContent.data.changeScore;
                    scoreLimit = battleResultContent.data.scoreLimit;
                    finalScore = battleResultContent.data.finalScore;
                    //积分打点数据
                    if (activityId == 2)
                    {
                        getValueOfChristmasEvent(Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(activityId).activityGame, changeScore, scoreLimit);
                    }
                    else if (activityId == 1)
                    {
                        getValueOfWeekendEvent(Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(activityId).activityGame, changeScore, scoreLimit);
                    }
                    else if (activityId == 3)
                    {
                        getValueOfNewYearEvent(Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(activityId).activityGame, changeScore, scoreLimit);
                    }
                    else if (activityId == 5)
                    {
                        getValueOfNewYearEvent(Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(activityId).activityGame, changeScore, scoreLimit);
                    }
                    else if (activityId != 0)
                    {
                        //为后续活动提供打点数据
                        getValueOfNewYearEvent(Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(activityId).activityGame, changeScore, scoreLimit);
                    }
                    Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(activityId).score =finalScore;
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
            sbLog.Append(", today total reward is ")
                .Append(m_nTodayTotalReward)
                .Append(", daylimit is ")
                .Append(battleResultContent.data.dayLimit);

            // Reaching the daily limit sets OverLimit; nothing in this method clears it.
            if (battleResultContent.data.dayNum >= battleResultContent.data.dayLimit)
            {
                m_bOverLimit = true;
            }
        }
        else if (battleResultContent.code == 203)
        {
            m_bGetReward = false;
            bool isNetWorkReady = DeviceHelper.isNetworkReady();
            sbLog.Append(", net ready is ").Append(isNetWorkReady);
            if (isNetWorkReady)
            {
                UserSynchroizedType userSync = Singleton<UserDataManager>.Instance.getUserSynchroizedType();
                sbLog.Append(", userSyncType is ").Append(userSync);
                if (userSync == UserSynchroizedType.NoSynchronized)
                {
                    // With code 203 and an unsynchronized account, the user id is cleared to -1
                    // before the account sync starts. The loading indicator is hidden when the
                    // sync calls back.
                    Singleton<UserDataManager>.Instance.UserId = -1;
                    UIManager.showLoading(true);
                    Singleton<UserDataManager>.Instance.checkAccountSync((int state) =>
                    {
                        UIManager.showLoading(false);
                    });
                }
            }
        }
        else if (battleResultContent.code == 201)
        {
            m_bGetReward = false;
            bool isNetWorkReady = DeviceHelper.isNetworkReady();
            sbLog.Append(", net ready is ").Append(isNetWorkReady);
            if (isNetWorkReady)
            {
                UserSynchroizedType userSync = Singleton<UserDataManager>.Instance.getUserSynchroizedType();
                sbLog.Append(", userSyncType is ").Append(userSync);
                // Code 201 takes the same sync path as 203 but keeps the user id.
                if (userSync == UserSynchroizedType.NoSynchronized)
                {
                    UIManager.showLoading(true);
                    Singleton<UserDataManager>.Instance.checkAccountSync((int state) =>
                    {
                        UIManager.showLoading(false);
                    });
                }
            }
        }
        else
        {
            m_bGetReward = false;
        }

        String str = sbLog.ToString();
        Utils.saveLog(str);

        invokeCallback();
    }

    /// <summary>
    /// Online, the event key is chosen by mode, and online modes not listed send nothing. Offline,
    /// a single offline key is used. An empty key means no analytics event is sent.
    /// </summary>
    private void uploadToUmeng(int nReward)
    {
        string keyCode = string.Empty;
        if (Singleton<GameValues>.Instance.OnNet)
        {
            EModeType battleType = GameLogic.ModeManager.getModeType();

            switch (battleType)
            {
                case EModeType.eOneUnlimited:
                    keyCode = GAEventType.BATTLE_ONE_UNLIMIT_ONNET_REWARD;
                    break;
                case EModeType.eOneLimited:
                    keyCode = GAEventType.BATTLE_LIMIT_REWARD;
                    break;
                case EModeType.eTeamLimited:
                    keyCode = GAEventType.BATTLE_TEAM_REWARD;
                    break;
                case EModeType.e5V5Limited:
                    keyCode = GAEventType.BATTLE_5V5_REWARD;
                    break;
                default:
                    break;
            }
        }
        else
        {
            keyCode = GAEventType.BATTLE_OFF_LINE_REWARD;
        }
        if (!keyCode.Equals(string.Empty))
        {
            UmengUtils.m_builder.SendMessageByID(keyCode, nReward.ToString());
        }
    }

    /// <summary>
    /// 获取包含了年兽关卡的新年活动的各个模式下的打点数据
    /// </summary>
    /// <param name="gameActivityType"></param>
    /// <param name="_changeScore">本局游戏增加的积分数目</param>
    /// <param name="_scoreLimit">限制每局游戏袋鼠积分的上限目标</param>
    public void getValueOfNewYearEvent(int gameActivityType, int _changeScore, int _scoreLimit)
    {
        // Sends the game's score change under the event key for gameActivityType 9, 3 or 5; other
        // types send nothing. The value sent is the changeScore field, which matches _changeScore
        // because responseBattleResult passes that field. When nothing changed and the limit is 0,
        // the limit-reached text is sent instead.
        if (_changeScore > 0 || _scoreLimit != 0)
        {
            if (gameActivityType == 9)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW, changeScore.ToString());
            }
            else if (gameActivityType == 3)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW, changeScore.ToString());
            }
            else if (gameActivityType == 5)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_NEW_YEAR_5V5_NEW, changeScore.ToString());
            }
        }
        else
        {
            if (gameActivityType == 9)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW, "积分已达上限");
            }
            else if (gameActivityType == 3)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW, "积分已达上限");
            }
            else if (gameActivityType == 5)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_NEW_YEAR_5V5_NEW, "积分已达上限");
            }
        }
    }

    /// <summary>
    /// 获取包含了年兽关卡的14号的圣诞活动的各个模式下的打点数据
    /// </summary>
    /// <param name="gameActivityType"></param>
    /// <param name="_changeScore">本局游戏增加的积分数目</param>
    /// <param name="_scoreLimit">限制每局游戏袋鼠积分的上限目标</param>
    public void getValueOfChristmasEvent(int gameActivityType, int _changeScore, int _scoreLimit)
    {
        // Same selection as getValueOfNewYearEvent, using the Christmas event keys.
        if (_changeScore > 0 || _scoreLimit != 0)
        {
            if (gameActivityType == 9)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_CRISTMAS_BATTEL_NEW, changeScore.ToString());
            }
            else if (gameActivityType == 3)
            {

                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_CRISTMAS_LIMTED_NEW, changeScore.ToString());
            }
            else if (gameActivityType == 5)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_CRISTMAS_5V5_NEW, changeScore.ToString());
            }
        }
        else
        {
            if (gameActivityType == 9)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_CRISTMAS_BATTEL_NEW, "积分已达上限");
            }
            else if (gameActivityType == 3)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_CRISTMAS_LIMTED_NEW, "积分已达上限");
            }
            else if (gameActivityType == 5)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_CRISTMAS_5V5_NEW, "积分已达上限");
            }
        }
    }

    /// <summary>
    /// 获取包含了年兽关卡的12号的圣诞活动的各个模式下的打点数据
    /// </summary>
    /// <param name="gameActivityType"></param>
    /// <param name="_changeScore">本局游戏增加的积分数目</param>
    /// <param name="_scoreLimit">限制每局游戏袋鼠积分的上限目标</param>
    public void getValueOfWeekendEvent(int gameActivityType, int _changeScore, int _scoreLimit)
    {
        // Same selection as getValueOfNewYearEvent, using the weekend event keys.
        if (_changeScore > 0 || _scoreLimit != 0)
        {
            if (gameActivityType == 9)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_WEKKEND_BATTEL_NEW, changeScore.ToString());
            }
            else if (gameActivityType == 3)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_WEKKEND_LIMTED_NEW, changeScore.ToString());
            }
            else if (gameActivityType == 5)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_WEKKEND_5V5_NEW, changeScore.ToString());
            }
        }
        else
        {
            if (gameActivityType == 9)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_WEKKEND_BATTEL_NEW, "积分已达上限");
            }
            else if (gameActivityType == 3)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_WEKKEND_LIMTED_NEW, "积分已达上限");
            }
            else if (gameActivityType == 5)
            {
                GzTK.TKEventOfValue(GzTK.TKE_1220_SCORE_WEKKEND_5V5_NEW, "积分已达上限");
            }
        }
    }

    /// <summary>
    /// Stores the callback for invokeCallback. Without a network it fails at once and runs the
    /// callbacks. For an unsynchronized account, a marker is added to the login log and the upload
    /// waits for the sync callback, whatever state that callback reports.
    /// </summary>
    public void RealBattleEnd(int finalReward, BattleResultCallback callback)
    {
        m_EDCRealEndCallback = callback;

        // 检测网络是否可用
        if (!DeviceHelper.isNetworkReady())
        {
            m_bGetReward = false;
            invokeCallback();
            return;
        }

        // 检查账号绑定
        UserSynchroizedType userSync = Singleton<UserDataManager>.Instance.getUserSynchroizedType();
        if (userSync == UserSynchroizedType.NoSynchronized)
        {
            Singleton<TempNetData>.Instance.loginLogStr += "0btend";
            Singleton<UserDataManager>.Instance.checkAccountSync((int state) =>
            {
                uploadBattleResult(finalReward);
            });
        }
        else
        {
            uploadBattleResult(finalReward);
        }
    }

    /// <summary>
    /// Entry point at match end. It stores the caller's callback, then chooses between the
    /// daily-limit path, an immediate failure when offline, a direct upload for battle royale and
    /// qualifying, and the gift-box UI for other modes.
    /// </summary>
    public void BattleEnd(BattleResultCallback callback)
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.BATTLE_USE_HERO, Singleton<UserDataManager>.Instance.getSkinId().ToString());
        m_callback = callback;
        // A TodayTotalReward of 0 means no accepted response has filled the daily totals, so this
        // path needs a previous accepted response.
        if (TodayTotalReward != 0 && TodayTotalReward >= RewardMax)
        {
            if (isHasActivity())
            {
                UIManager.showLoading(true);
                // Uploads with a 0 reward. activityId and the loading indicator are reset as soon
                // as this call returns, before the response arrives.
                Singleton<BattleManager>.Instance.RealBattleEnd(0, () =>
                {
                    Singleton<BattleManager>.Instance.watchTheVideo = false;
                    UIManager.showLoading(false);
                    UIManager.PopUI();
                });
                activityId = 0;
                UIManager.showLoading(false);
            }
            else
            {
                invokeCallback();
            }
            return;
        }
        // 检测网络是否可用
        if (!DeviceHelper.isNetworkReady())
        {
            m_bGetReward = false;
            invokeCallback();
        }
        else
        {
            EModeType battleType = GameLogic.ModeManager.getModeType();
            if (battleType == EModeType.eBattleRoyale || battleType == EModeType.eQualifying)
            {
                RealBattleEnd(GetAnyTypeCoinReward(), null);
            }
            else
            {
                UIClass uiClass = UIManager.CreateUI(UIType.UI_GIFT_BOX);
            }
        }

    }

    public bool isHasActivity()
    {
        return true;
    }

    /// <summary>
    /// The real-end callback runs before the battle-end callback. Each is cleared after its call,
    /// so a second invokeCallback with no new callbacks does nothing.
    /// </summary>
    private void invokeCallback()
    {
        if (m_EDCRealEndCallback != null)
        {
            m_EDCRealEndCallback();
            m_EDCRealEndCallback = null;
        }
        if (m_callback != null)
        {
            m_callback();
            m_callback = null;
        }
    }

    /***   结算界面相关   ***/

    public Vector3 GetLastPlayerServerPos()
    {
        return m_vLastPlayerServerPos;
    }

    public string getKillMessage()
    {
        // Returns both kill baselines as one text line; -1 means that baseline has not been set
        // yet.
        string str = "TempNetData.Instance.topFightStartNum" + Singleton<TempNetData>.Instance.topFightStartNum;
        str += "TempNetData.Instance.fightStartNum" + Singleton<TempNetData>.Instance.fightStartNum;
        return str;

    }

    public long getEntityIdRecord()
    {
        return entityIdRecord;
    }

    public void testUploadBattleResult()
    {

        // Sends a minimal battle result request, with 20 coins offline and a score of 20 under the
        // test flag. It skips the upload guard and the loading indicator but still consumes the
        // login log. The response goes through responseBattleResult.
        BattleResultUploadData request = new BattleResultUploadData();
        request.userId = Singleton<UserDataManager>.Instance.UserId;
        request.roomId = m_nRoomId;

        if (Singleton<GameValues>.Instance.OnNet)
        {
            request.online = 2;
        }
        else
        {

            request.coinNum = 20;

            request.online = 2;//护三期间全部算作联网模式。 0 离线模式 2 联网模式
        }
        request.log = Singleton<TempNetData>.Instance.loginLogStr;
        Singleton<TempNetData>.Instance.loginLogStr = string.Empty;

        /** 临时测试新活动 **/
        if (GzDebug.TEST_NEW_HERO_LOGIC_1220)
        {
            request.score = 20;
        }
        /** 临时测试新活动 **/

        String url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_BattleResult, request, responseBattleResult);
    }
}
