/*
 * Holds the player's profile in one singleton: currency, skins, arena stats, best scores and
 * server-driven activity flags, each written to local storage through NativeDataManager or
 * PlayerPrefs as it changes. Start-up runs init, which loads the local values and then calls
 * register when no registered id exists, followed by a config fetch and the user-data sync. The
 * sync response overwrites or merges the local values with the server's. The sync state, the
 * loading flag localSyncDataIng and the one-shot syncCallbacks handler are shared across these
 * asynchronous responses, and every response path resets them. After a successful sync, a chain of
 * checks picks one of several start-screen pop-ups: the seven-day login gift, the activity panel,
 * a forced first-pay or new-player-card panel, or the double recharge panel.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserDataManager : Singleton<UserDataManager>
{
    /// <summary>
    /// Panel codes that WhichPanel returns and ForcePanel switches on; WhichPanel only ever returns
    /// the first two.
    /// </summary>
    const int FORCE_FIRST_PAY_PANEL = 1;
    const int FORCE_NEW_PLAYER_CARD_PANEL = 2;
    const int FORCE_NOTHING = 0;
    /// <summary>
    /// PlayerPrefs keys. The FOUI_*_BACK and FOUI_FIRST_LOAD_GAME keys hold a day string from
    /// GzOptimization.getCurDayStrig, so a check against today's string lets an action run once per
    /// day.
    /// </summary>
    public const string FOUI_DIAMOND_SHOP_FIRST_BACK = "FOUI_DIAMOND_SHOP_FIRST_BACK";
    public const string FOUI_HERO_CHOICE_FIRST_BACK = "FOUI_HERO_CHOICE_FIRST_BACK";
    public const string FOUI_HERO_LEGEND_FIRST_BACK = "FOUI_HERO_LEGEND_FIRST_BACK";
    public const string FOUI_FIRST_LOAD_GAME = "FOUI_FIRST_LOAD_GAME";
    /// <summary>
    /// Holds the day on which the qualifying rank was last reported, so responseSyncUserData sends
    /// that report at most once per day.
    /// </summary>
    public const string TK_QUALIFY_SEND_DAY_SCORE = "TK_QUALIFY_SEND_DAY_SCORE";

    /// <summary>
    /// Day-string keys read by offlineShowInsert and luandouShowInsert. Each method allows a show
    /// whenever the stored string differs from today's.
    /// </summary>
    public const string OFFLINE_SHOW_INTERSTITIAL_PER_DAY = "TIMMER_SHOW_INTERSTITIAL_PER_DAY";
    public const string LUADOU_SHOW_INTERSTITIAL_PER_DAY = "LUADOU_SHOW_INTERSTITIAL_PER_DAY";

    /// <summary>
    /// Values for the openType argument of StartForceLogic and ForcePanel. A value of 1 opens the
    /// new-player-card panel at once, and a value of 2 first fetches the card status from the
    /// server.
    /// </summary>
    public const int LOGIN_GAME_TYPE = 1;
    public const int NEED_POP_TYPE = 2;

    /// <summary>
    /// PlayerPrefs counters of how many times each panel has been force-shown. ForcePanelSucces
    /// raises them, and once a counter reaches FOUI_FORCE_LIMIT that panel is no longer forced.
    /// </summary>
    public const string FOUI_FIRST_PAY_NUM = "FOUI_FIRST_PAY_NUM";
    public const string FOUI_NEW_PLAYER_NUM = "FOUI_NEW_PLAYER_NUM";

    public const int FOUI_FORCE_LIMIT = 5;
    /// <summary>
    /// Coin multiplier copied from the server's settlementCoinMultiple in syncDataToLoacl. It stays
    /// 0 until the first successful sync.
    /// </summary>
    public int videoGetCoinMultiple { get; protected set; }

    /// <summary>
    /// Returns 2 while the player owns an active new-player card (GetNewCardIsOpen), otherwise 1.
    /// </summary>
    public int getCoinMultipleOfActive()
    {
        if (Singleton<UserDataManager>.Instance.GetNewCardIsOpen())
        {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// Server-supplied diamond amount, set only in syncDataToLoacl.
    /// </summary>
    public int adDiamondNum { get; protected set; }

    /// <summary>
    /// Sync handlers receive 1 on success, -1 when the server answered with an error code or
    /// unreadable data, and -2 on a network failure. Each response path clears the handler after
    /// calling it, so a handler fires at most once.
    /// </summary>
    public delegate void SyncDataEventHandler(int syncDataState);
    public SyncDataEventHandler syncCallbacks;
    private SyncDataEventHandler syncCallback_2;

    /// <summary>
    /// The setter persists every assignment at once, so a new id survives a restart even if later
    /// start-up steps fail.
    /// </summary>
    public int UserId
    {
        get
        {
            return m_nUserId;
        }
        set
        {
            m_nUserId = value;
            LocalData.saveUserId(m_nUserId);
        }
    }
    public string NickName
    {
        get
        {
            return m_strNickName;
        }
        set
        {
            m_strNickName = value;
            LocalData.saveNickName(m_strNickName);
        }
    }
    /// <summary>
    /// The setter persists the value and also mirrors it into prop 401 in PropVarDataManger. It
    /// creates that prop item when it is missing, so the prop table shows the last value set
    /// through this property.
    /// </summary>
    public int CoinNum
    {
        get
        {
            return m_nCoinNum;
        }
        set
        {
            m_nCoinNum = value;
            m_localData.saveCoinNum(m_nCoinNum);
            PropVarDataItem tmpItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(401);
            if (tmpItem != null)
            {
                tmpItem.propNum = m_nCoinNum;
            }
            else
            {
                tmpItem = new PropVarDataItem();
                tmpItem.propId = 401;
                tmpItem.propNum = m_nCoinNum;
                Singleton<PropVarDataManger>.Instance.PutPropItemData(tmpItem);
            }

        }
    }

    /// <summary>
    /// A negative amount counts as zero. Unlike the CoinNum setter, this path saves the new total
    /// but leaves the prop 401 mirror unchanged. For example, 120 coins plus 30 gives 150, and 120
    /// coins plus -10 stays at 120.
    /// </summary>
    public void addCoin(int nAdd)
    {
        nAdd = nAdd < 0 ? 0 : nAdd;
        m_nCoinNum += nAdd;
        m_localData.saveCoinNum(m_nCoinNum);

    }

    /// <summary>
    /// A negative cost counts as zero, and the balance is floored at zero rather than going
    /// negative. For example, a balance of 30 with a cost of 50 ends at 0. The prop 401 mirror is
    /// not touched here either.
    /// </summary>
    public void costCoin(int nCost)
    {
        nCost = nCost < 0 ? 0 : nCost;
        m_nCoinNum -= nCost;
        m_nCoinNum = m_nCoinNum < 0 ? 0 : m_nCoinNum;
        m_localData.saveCoinNum(m_nCoinNum);
    }

    /// <summary>
    /// Same pattern as CoinNum, with prop 402 as the mirror for diamonds.
    /// </summary>
    public int DiamondNum
    {
        get
        {
            return m_nDiamondNum;
        }
        set
        {
            m_nDiamondNum = value;

            LocalData.saveDiamondNum(m_nDiamondNum);

            PropVarDataItem tmpItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(402);

            if (tmpItem != null)
            {
                tmpItem.propNum = value;
            }
            else
            {
                tmpItem = new PropVarDataItem();
                tmpItem.propId = 402;
                tmpItem.propNum = value;
                Singleton<PropVarDataManger>.Instance.PutPropItemData(tmpItem);
            }
        }
    }
    public int SkinId
    {
        get
        {
            return m_nCurSkinId;
        }
        set
        {
            m_nCurSkinId = value;
            LocalData.saveSkinId(m_nCurSkinId);
        }
    }
    /// <summary>
    /// The debug flag GzDebug.FORCE_NEW_PLAYER_GUIDE overrides the stored new-user state, so the
    /// guide runs while the flag is on.
    /// </summary>
    public bool getIsFirstGame()
    {
        if (GzDebug.FORCE_NEW_PLAYER_GUIDE)
        {
            return true;
        }
        return m_bIsNewUser;
    }
    /// <summary>
    /// Clears the debug override as well. After this call, getIsFirstGame returns false until the
    /// stored state is reset.
    /// </summary>
    public void setIsFirstGame()
    {
        GzDebug.FORCE_NEW_PLAYER_GUIDE = false;
        m_bIsNewUser = false;
        LocalData.saveNewUser(!m_bIsNewUser);
    }
    public EArenaType ArenaType
    {
        get
        {
            return m_emArenaType;
        }
        set
        {
            m_emArenaType = value;
            LocalData.saveArenaType((int)m_emArenaType);
        }
    }
    /// <summary>
    /// The setter only ever raises the value. Anything equal to or below the current best is
    /// ignored, so a stored best of 80 stays 80 when 70 is assigned. The same rule applies to
    /// OnlineBestScore and BestScore.
    /// </summary>
    public int OfflineBestScore
    {
        get
        {
            return m_nOffLineBestScore;
        }
        set
        {
            if (value <= m_nOffLineBestScore)
            {
                return;
            }
            m_nOffLineBestScore = value;
            LocalData.saveOfflineBestScore(m_nOffLineBestScore);
        }
    }
    public int OnlineBestScore
    {
        get
        {
            return m_nOnLineBestScore;
        }
        set
        {
            if (value <= m_nOnLineBestScore)
            {
                return;
            }
            m_nOnLineBestScore = value;
            LocalData.saveOnlineBestScore(m_nOnLineBestScore);
        }
    }
    public int BestScore
    {
        get
        {
            return m_nBestScore;
        }
        set
        {
            if (value <= m_nBestScore)
            {
                return;
            }
            m_nBestScore = value;
            LocalData.saveBestScore(m_nBestScore);
        }
    }

    public int FinalScore
    {
        get
        {
            return m_nFinalScore;
        }
        set
        {
            m_nFinalScore = value;
            LocalData.setFinalScore(m_nFinalScore);
        }
    }
    public UserArenaData arenaData
    {
        get
        {
            return m_arenaData;
        }
    }

    /// <summary>
    /// Writes to local storage only when the id actually changes.
    /// </summary>
    public int ResSkinId
    {
        get
        {
            return m_nResSkinId;
        }
        set
        {
            if (m_nResSkinId != value)
            {
                m_nResSkinId = value;
                LocalData.saveResSkinId(m_nResSkinId);
            }
        }
    }

    /// <summary>
    /// Asks the Lua side for the current head border id and parses the first returned value. Any
    /// exception, such as a null or empty result or non-numeric text, falls back to 2000.
    /// </summary>
    public int GetCurSelectBorder()
    {
        int tmpIndex = 2000;
        try
        {
            string strId = LuaFramework.Util.CallMethod("HeadBorderDataManager", "GetCurBorderId")[0].ToString();
            tmpIndex = int.Parse(strId);
        }
        catch (Exception e)
        {
            if (Debugger.ifLog)
                Debugger.LogError("获取当前选择头像框id失败，可能是lua那边返回来的id有问题");
        }
        return tmpIndex;
    }

    /// <summary>
    /// The setter raises eEventUpdateBattleRoyaleState. Elsewhere in this class most state changes
    /// assign the backing field directly and raise no event; only SetSyncFinished goes through this
    /// setter.
    /// </summary>
    public UserSynchroizedType UserSynchroizedType
    {
        get
        {
            return m_emUserSynchroizedType;
        }
        set
        {
            m_emUserSynchroizedType = value;
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventUpdateBattleRoyaleState);
        }
    }
    UserSynchroizedType m_emUserSynchroizedType;

    long m_globalRank = 0L;
    public long GlobalRank
    {
        get { return m_globalRank; }
        set { m_globalRank = value; }
    }

    int m_qualifyingScroe = 0;
    /// <summary>
    /// Scores below 1 are stored as 1, so 0 or -5 both become 1.
    /// </summary>
    public int QualifyingScore
    {
        get { return m_qualifyingScroe; }
        set
        {
            if (value < 1)
            {
                value = 1;
            }
            m_qualifyingScroe = value;
        }
    }

    public List<QualifyingRewardCfg> mQualifyingRewardCfgList { get; private set; }
    #region 圣诞，周年庆
    public bool mSaleActiveOpen { get; set; }

    public string mChristmasActivityStartTime { get; set; }
    public string mChristmasActivityEndTime { get; set; }

    public List<ChristmasDayAwardConfig> mEveryDayLoginAwardConfig { get; private set; }
    public List<ChristmasTotleAwardConfig> mTotalLoginAwardConfig { get; private set; }

    #endregion
    #region 双倍充值
    public DoubleRechargeData doubleRechargeDataConfig { get; set; }
    /// <summary>
    /// True only when a double recharge config has arrived from the sync and its rechargeIsActive
    /// field is 1.
    /// </summary>
    public bool IsDoubleRechargeOpen()
    {
        if (doubleRechargeDataConfig != null)
        {
            return doubleRechargeDataConfig.rechargeIsActive == 1;
        }
        return false;
    }
    /// <summary>
    /// 只是面板显示服务器控制策略
    /// </summary>
    /// <returns></returns>
    public bool IsDoubleRechagePanelOpen()
    {
        if (doubleRechargeDataConfig != null)
        {
            return doubleRechargeDataConfig.panelIsActive == 1;
        }
        return false;
    }
    #endregion

    public NewPlayerCardDataBase newPlayerCardDataConfig { get; set; }
    /// <summary>
    /// 是否购买了新玩家卡
    /// </summary>
    /// <returns></returns>
    public bool GetNewCardIsOpen()
    {
        if (!ActivityNewPlayerCardIsOpen()) return false;
        if (newPlayerCardDataConfig == null)
        {
            return false;
        }
        if (newPlayerCardDataConfig.data == null)
        {
            return false;
        }
        return newPlayerCardDataConfig.data.cardStatus == 1;
    }

    /// <summary>
    /// Returns false only while the card activity is open, the card is owned, and the current time
    /// is still below endtime. Every other case returns true. The comparison uses
    /// GetCurrentTimeUnix, which is in milliseconds, so endtime is compared on that scale.
    /// </summary>
    public bool NewPlayerCardIsOverTime()
    {
        if (ActivityNewPlayerCardIsOpen() && GetNewCardIsOpen())
        {
            if (GetCurrentTimeUnix() >= long.Parse(newPlayerCardDataConfig.data.endtime))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Measures the time elapsed from 1970-01-01 (converted by the system time zone) to
    /// DateTime.Now and returns it in milliseconds, not seconds.
    /// </summary>
    public long GetCurrentTimeUnix()
    {
        TimeSpan cha = (DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)));
        long t = (long)cha.TotalMilliseconds;
        return t; 
    }
    /// <summary>
    /// Counts the card as bought when activityStatus is 1 and cardStatus is 1 or more. Missing
    /// config or data returns false.
    /// </summary>
    public bool NewPlayerCardIsBuy()
    {
        if (newPlayerCardDataConfig == null)
        {
            return false;
        }
        if (newPlayerCardDataConfig.data == null)
        {
            return false;
        }
        if (newPlayerCardDataConfig.data.activityStatus == 1)
        {
            if (newPlayerCardDataConfig.data.cardStatus >= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// Missing config or data returns false. When activityStatus is 1, the result is true only for
    /// a cardStatus of 0 or 1. Any other activityStatus returns true.
    /// </summary>
    public bool ActivityNewPlayerCardIsOpen()
    {
        if (newPlayerCardDataConfig == null)
        {
            return false;
        }
        if (newPlayerCardDataConfig.data == null)
        {
            return false;
        }
        if (newPlayerCardDataConfig.data.activityStatus == 1)
        {
            if (newPlayerCardDataConfig.data.cardStatus <= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// The setter raises eEventUpdateFirstChargeState on every assignment, even when the value is
    /// unchanged.
    /// </summary>
    public bool HasFirstCharge
    {
        get { return m_bHasFirstCharge; }
        set
        {
            m_bHasFirstCharge = value;
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventUpdateFirstChargeState);
        }
    }

    /// <summary>
    /// Fetches NativeDataManager lazily on first access and caches it in m_localData.
    /// </summary>
    private NativeDataManager LocalData
    {
        get
        {
            if (null == m_localData)
            {
                m_localData = Singleton<NativeDataManager>.Instance;
            }
            return m_localData;
        }
    }
    /// <summary>
    /// Several members use this field directly instead of LocalData: the CoinNum setter, addCoin,
    /// costCoin, initArenaData, SaveArenaData and the skin-unlock methods. They depend on LocalData
    /// having been read once before; init does this at its first LocalData call.
    /// </summary>
    private NativeDataManager m_localData = null;

    /// <summary>
    /// A value of -1 means no id has been assigned; normalRegister then calls register.
    /// </summary>
    private int m_nUserId = -1;
    private string m_strNickName = string.Empty;

    private string m_strDeviceId = string.Empty;

    private int m_nCurSkinId = 1;

    private bool m_bIsNewUser = true;

    /// <summary>
    /// Set true when a sync response starts the new-player guide. GetNewPlayerCardData then skips
    /// every start-screen pop-up, and the seven-day gift branch in responseSyncUserData checks it
    /// as well.
    /// </summary>
    public bool isNewPlayer = false;

    private EArenaType m_emArenaType = EArenaType.eLow;

    private string m_strCheckOut = string.Empty;

    private List<int> m_listUnlockedSkins = new List<int>();

    public List<ActivityVarItem> allActivityItem = new List<ActivityVarItem>();

    private int m_nCoinNum;
    private int m_nDiamondNum;
    private int m_nResSkinId;
    /// <summary>
    /// Set when the config request goes out. responseSyncUserData uses it to choose between the +63
    /// and -63 start-time tracking events.
    /// </summary>
    public bool send63 = false;
    private int m_nOffLineBestScore;
    private int m_nOnLineBestScore;
    private int m_nBestScore;
    private int m_nFinalScore;
    private UserArenaData m_arenaData;
    /// <summary>
    /// Starts true, which WhichPanel and BothNoNeedForce read as the first-pay panel being out,
    /// until syncDataToLoacl stores the server's value.
    /// </summary>
    private bool m_bHasFirstCharge = true;

    /// <summary>
    /// A 5v5 team invite saved by set5V5InviteFlagAndRquestPar. It is consumed and cleared at the
    /// end of the next sync response, whether that sync succeeded or not.
    /// </summary>
    private bool inviteFlag = false;
    private string invite5V5strTeamId = string.Empty;
    private string invite5V5StrInvitaterId = string.Empty;
    private Team5v5Manager.EventHandler invite5V5handler = null;

    /// <summary>
    /// True from the end of init until a register or sync response fails, or until the sync
    /// response finishes.
    /// </summary>
    public bool localSyncDataIng = false;

    public ChristmasRecvContent ChristmasRecvData { get; private set; }

    //活动成就：玩家的成就任务、组队成就任务（存本地）
    public List<DoubleEggAchievementVarDataItem> DoubleEggAchevement = new List<DoubleEggAchievementVarDataItem>();
    const string TEAM_ACHIEVE_DATA_KEY = "TEAM_ACHIEVE_DATA_KEY";
    /// <summary>
    /// Loaded lazily from PlayerPrefs by TeamConfigData. An empty or missing string gives an empty
    /// array rather than null.
    /// </summary>
    TeamAchieveData[] m_teamConfigData;
    public TeamAchieveData[] TeamConfigData
    {
        get
        {
            if (m_teamConfigData == null)
            {
                string str = PlayerPrefs.GetString(TEAM_ACHIEVE_DATA_KEY);
                m_teamConfigData = string.IsNullOrEmpty(str) ? new TeamAchieveData[0] : JsonMapper.ToObject<TeamAchieveData[]>(str);
            }
            return m_teamConfigData;
        }
    }
    /// <summary>
    /// Reading TeamConfigData here loads the cached array first if it was never read, so saving
    /// before any read writes back what was stored, or an empty array.
    /// </summary>
    public void SaveTeamAchieveData()
    {
        PlayerPrefs.SetString(TEAM_ACHIEVE_DATA_KEY, JsonMapper.ToJson(TeamConfigData));
    }
    //成就变量/奖励积分，key 为道具id
    public DoubleActivityAchievementContent DoubleEggActivityContent;
    public DoubleActivityAchievementContent SuperManActivityContent;
    public Dictionary<int, DoubleEggAchievementVarDataItem> DoubleEggActivityVarData = new Dictionary<int, DoubleEggAchievementVarDataItem>();
    public Dictionary<int, DoubleEggAchievementVarDataItem> DoubleEggActivityRewardData = new Dictionary<int, DoubleEggAchievementVarDataItem>();
    public Dictionary<int, DoubleEggAchievementVarDataItem> SuperManActivityVarData = new Dictionary<int, DoubleEggAchievementVarDataItem>();
    public Dictionary<int, DoubleEggAchievementVarDataItem> SuperManActivityRewardData = new Dictionary<int, DoubleEggAchievementVarDataItem>();
    public bool IsAutoOpen { get; set; }

    #region UserDataManager

    /// <summary>
    /// Restores the profile from local storage and then starts the account sync. The appended
    /// loginLogStr markers ("-1," to "0init,") record how far start-up got. A UserId is copied into
    /// TempNetData only when it is neither 0 nor -1.
    /// </summary>
    private void init()
    {
        Singleton<TempNetData>.Instance.loginLogStr += "-1,";
        if (m_nUserId != 0 && m_nUserId != -1)
        {
            Singleton<TempNetData>.Instance.userId = m_nUserId;
        }
        m_strNickName = LocalData.getNickName(string.Empty);
        m_nCurSkinId = LocalData.getSkinId(1);
        m_nResSkinId = LocalData.getResSkinId(1);
        Singleton<TempNetData>.Instance.loginLogStr += "-2,";
        m_nCoinNum = LocalData.getCoinNum(0);
        if (Debugger.ifLog)
        {
            Debugger.Log(" ----------------------m_nCoinNum:  " + m_nCoinNum);
        }
        m_nDiamondNum = LocalData.getDiamondNum(0);
        m_bIsNewUser = LocalData.getIsNewUser(true);
        // 暂时设置为默认低级
        m_emArenaType = (EArenaType)LocalData.getArenaType(EArenaType.eLow);
        m_nOffLineBestScore = LocalData.getOnlineBestScore();
        m_nOnLineBestScore = LocalData.getOnlineBestScore();
        m_nBestScore = LocalData.getBestScore(0);
        m_nFinalScore = LocalData.getFinalScore();
        m_strCheckOut = LocalData.getCheckOutString();
        // Skin 1 is marked unlocked on every start, so the default skin is always available.
        Singleton<UserDataManager>.Instance.setUnlockSkinId(1, true);
        Singleton<TempNetData>.Instance.loginLogStr += "-3,";
        initArenaData();
        if (Debugger.ifLog)
        {
            Debugger.Log("----------------UserDataManager.Instance.getIsFirstGame() :   " + UserDataManager.Instance.getIsFirstGame() + "  award: " + NativeDataManager.Instance.getOldUserAcceptAward());
        }
        // The old-user award flag is set once: -1 means unset, and it becomes 1 for a player who
        // is not on a first game or 0 for a first-game player. Later launches skip this block.
        if (NativeDataManager.Instance.getOldUserAcceptAward() == -1)
        {
            if (!UserDataManager.Instance.getIsFirstGame())
            {
                NativeDataManager.Instance.setOldUserAcceptAward(1);
            }
            else
            {
                NativeDataManager.Instance.setOldUserAcceptAward(0);
            }
        }
        Singleton<TempNetData>.Instance.loginLogStr += "-4,";
        // For old users, counts one more launch in the old-user game number.
        if (NativeDataManager.Instance.getOldUserAcceptAward() == 1)
        {
            int tmpLoginNum =  LocalData.getOldUserGameNum() + 1;
            LocalData.setOldUserGameNum(tmpLoginNum);
        }
        Singleton<TempNetData>.Instance.loginLogStr += "-5,";
        if (NativeDataManager.Instance.getOldUserAcceptAward() == 1)
        {
            int tmpgoldmarqueecount = NativeDataManager.Instance.getGoldMarqueeCount();
            if (Debugger.ifLog)
            {
                Debugger.Log("----------------NativeDataManager.Instance.getGoldMarqueeCount() : " + tmpgoldmarqueecount);
            }
            // The marquee count grows by one per old-user launch while it is at most 10, so it
            // stops at 11. A count of 10 becomes 11, and 11 stays 11.
            if (tmpgoldmarqueecount <= 10)
            {
                tmpgoldmarqueecount++;
                NativeDataManager.Instance.setGoldMarqueeCount(tmpgoldmarqueecount);
            }
        }

        Singleton<TempNetData>.Instance.loginLogStr += "-6,";
        // One-time currency migration for old users: the coin balance is divided by 100, rounded
        // and capped at 2500. For example, 123456 becomes 1235, and 300000 gives 3000, which is
        // capped to 2500. Setting the new-money flag to 1 keeps this block from running again.
        if(NativeDataManager.Instance.getNewMoneySystem() == -1 && NativeDataManager.Instance.getOldUserAcceptAward() == 1)
        {
            int tmpTransform =  Mathf.RoundToInt(float.Parse(m_nCoinNum.ToString()) / 100);
            if (tmpTransform > 2500)
                tmpTransform = 2500;
            string tmpString = "fist transform:  new gold " + tmpTransform + " old gold: " + m_nCoinNum + " diamond: " + m_nDiamondNum;
            Utils.saveLog(tmpString);
            m_nCoinNum = tmpTransform;
            LocalData.saveCoinNum(tmpTransform);
            NativeDataManager.Instance.setNewMoneySystem(1);
        }

        // Marks the sync as in progress. The register and sync responses clear it.
        localSyncDataIng = true;

        Singleton<TempNetData>.Instance.loginLogStr += "0init,";
        string tmpString1 = "init:   gold: " + m_nCoinNum + " diamond: " + m_nDiamondNum;
        Utils.saveLog(tmpString1);
        checkAccountSync(null);
    }

    /// <summary>
    /// A null handler leaves any previously registered syncCallbacks in place; only a non-null
    /// handler replaces it.
    /// </summary>
    public void checkAccountSync(SyncDataEventHandler handler)
    {
        m_emUserSynchroizedType = UserSynchroizedType.SynchronizedIng;
        if (handler != null)
        {
            syncCallbacks = handler;
        }
        Singleton<TempNetData>.Instance.loginLogStr += "1checkAccountSync,";

        normalRegister();

    }

    /// <summary>
    /// Registers when no id exists or when the local register flag was never set. Otherwise it goes
    /// straight to the config and sync chain through loadConfigLogic.
    /// </summary>
    private void normalRegister()
    {
        if (m_nUserId == -1 || !LocalData.getRegisterFlag())
        {
            register();
        }
        else
        {
            Debug.LogError("UserDataManager.normalRegister()" + Time.time);
            loadConfigLogic();
        }
    }

    /// <summary>
    /// Sends the current id, which may be -1, the device id, the system's unique identifier and the
    /// stored nickname. The START_GAME_CONSUME_TIME timer begins here and ends in
    /// responseSyncUserData, so it measures the whole register-to-sync start-up.
    /// </summary>
    public void register()
    {
        JsonObject jsonObject = new JsonObject();
        jsonObject.encode("userId", m_nUserId);
        string deviceId = DeviceHelper.getDeviceId();
        jsonObject.encode("hardid", deviceId);
        jsonObject.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
        jsonObject.encode("nickName", Singleton<NativeDataManager>.Instance.getNickName(string.Empty));
        Singleton<TempNetData>.Instance.loginLogStr += "2register,";
        GzTimeManage.Instance.addStartTime("START_GAME_CONSUME_TIME");
        GzTimeManage.Instance.addStartTime(NetConfig.HttpTaskType.HttpTaskType_REGISTER.ToString());
        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, jsonObject, string.Empty, responseRegister);
        if (Debugger.ifLog)
        {
            Debugger.Log("register url is " + url);
        }
    }

    private void responseRegister(NetData netData)
    {
        GzTimeManage.Instance.LogDiffTimeStr("注册回调", NetConfig.HttpTaskType.HttpTaskType_REGISTER.ToString(), true);
        // The report reads this request's entries from httpRequestTime and m_dicHttpUrls, so it
        // has to run before RemoveRegisterHttpTime deletes them for this key.
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_REGISTER, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, netData._key);
        // A failed request or empty body reports -2 to the handler, resets the sync state and
        // still starts the guide for a first game, so a new player is not left waiting offline.
        if (!netData._isSuccess || netData._data.Length <= 0)
        {
            Singleton<TempNetData>.Instance.loginLogStr += "3registerfalse,";
            if (Debugger.ifLog)
            {
                Debugger.Log("responseRegister 连接失败 1");
            }
            UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + 101 + "errorcode= " + netData._errorCode + "msg: " + netData._data);
            if (syncCallbacks != null)
            {
                syncCallbacks(-2);
                syncCallbacks = null;
            }
            m_emUserSynchroizedType = UserSynchroizedType.NoSynchronized;
            localSyncDataIng = false;
            if (Singleton<UserDataManager>.Instance.getIsFirstGame())
            {
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventStartGuide, null);
            }
            return;
        }
        if (Debugger.ifLog)
        {
            Debugger.Log("== register json ===" + netData._data);
        }
        JsonData jsonData = null;
        // Only a body starting with "{" is parsed; anything else is treated like a response with
        // no "data" field and goes to the error branch.
        if (netData._data.Substring(0, 1) != "{")
        {
            jsonData = null;
        }
        else
        {
            jsonData = JsonMapper.ToObject(netData._data);
        }
        if (jsonData != null && ((System.Collections.IDictionary)jsonData).Contains("data"))
        {
            // The "data" field is the assigned user id. The UserId setter persists it, and
            // setRegisterFlag keeps later launches from registering again.
            int newUserId = (int)jsonData["data"];
            Singleton<UserDataManager>.Instance.UserId = newUserId;
            Singleton<TempNetData>.Instance.userId = newUserId;
            LocalData.setRegisterFlag();
            if (Debugger.ifLog)
            {
                Debugger.Log("注册回调数据 ===" + netData._data);
            }
            Singleton<TempNetData>.Instance.loginLogStr += "3.1registerOK,";
            DeviceHelper.CMPInitPurchase();
            GzTimeManage.Instance.setEndTime(NetConfig.HttpTaskType.HttpTaskType_REGISTER.ToString());
            int tmpSeconds = GzTimeManage.Instance.getDiffSeconds(NetConfig.HttpTaskType.HttpTaskType_REGISTER.ToString());
            if (Debugger.ifLog)
            {
                Debugger.LogError("<color=#FF0000FF>10协议消耗时间为=======================" + tmpSeconds + "</color>");
            }
            GzTK.TKEventOfValue("TK_TIME_CONSUME_PROTOCOL10", tmpSeconds.ToString());
            // On success, registration continues into the config and user-data sync.
            loadConfigLogic();
        }
        else
        {
            // A body without a usable "data" field reports -1, resets the sync state and starts
            // the guide for a first game, the same as a network failure apart from the code.
            Singleton<TempNetData>.Instance.loginLogStr += "4registerdataerror,";
            if (Debugger.ifLog)
            {
                Debugger.Log("responseRegister 连接失败 2 code==" + netData._data);
            }
            if (syncCallbacks != null)
            {
                syncCallbacks(-1);
                syncCallbacks = null;
            }
            m_emUserSynchroizedType = UserSynchroizedType.NoSynchronized;
            localSyncDataIng = false;
            if (Singleton<UserDataManager>.Instance.getIsFirstGame())
            {
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventStartGuide, null);
            }
        }
    }

    /// <summary>
    /// Requests the game config, named 63 in the flags here, and applies it.
    /// canProtocol63OverSend40 decides who sends the user-data sync: when it is true, the sync is
    /// sent from here (the skip branch or the response callback); when it is false,
    /// loadConfigOfCdnEnd sends it right after this method returns.
    /// </summary>
    public void loadConfig()
    {
        // Debug path that starts the sync immediately. It does not return, so the checks below
        // still run.
        if (GzDebug.LOGIC_NOT_SEND_63)
        {
            Debug.LogError("不发63");
            Debug.LogError("直接发40");
            LuaFramework.Util.CallMethod("InitDataProtocalManager", "SyncUserDataBefore40Pro");
            syncUserData();
        }
        if (!GzOptimization.IsSendProtocol63())
        {
            Debug.LogError("不发送63协议");
            return;
        }
        try
        {
            if (!GzDebug.gz_test_loadConfig)
            {
                return;
            }
            // When CDN logic is on, the CDN's protocol_63_read_type can skip the request. Type 1
            // skips it if a config was already fetched today. Type 2 skips it if the local config
            // version is at least the CDN's protocol_63_version, so a local 7 against a CDN 5
            // skips it.
            if (Singleton<GzCdnManager>.Instance.canCdnLofic())
            {
                bool needSend63 = true;
                if (Singleton<GzCdnManager>.Instance.getCdnData().protocol_63_read_type == 1)
                {
                    if (GzOptimization.isCurDayLogic())
                    {
                        needSend63 = false;
                    }
                }
                else if (Singleton<GzCdnManager>.Instance.getCdnData().protocol_63_read_type == 2)
                {
                    if (Singleton<NativeDataManager>.Instance.getGameConfigVersion() >= Singleton<GzCdnManager>.Instance.getCdnData().protocol_63_version)
                    {
                        needSend63 = false;
                    }
                }
                // When skipped, the stored config is applied through reloadConfigOfLocal, and the
                // sync starts here only if this path owns it.
                if (!needSend63)
                {
                    if (GzCdnConfig.canProtocol63OverSend40())
                    {
                        GzTK.TKEvent("TK_CDN_NOT_SEND_63");
                        LuaFramework.Util.CallMethod("InitDataProtocalManager", "SyncUserDataBefore40Pro");
                        syncUserData();
                        reloadConfigOfLocal();
                    }
                    return;
                }
            }
            GzTimeManage.Instance.addStartTime(ReportHttpTaskType.HttpTaskType_Config.ToString());
            string localConfig = Singleton<NativeDataManager>.Instance.getGameConfig();
            // An empty or non-JSON stored config is wiped and its version reset to 0, so the
            // response below is stored as new.
            if (localConfig == string.Empty || !JsonCheck.IsJson(localConfig))
            {
                Singleton<NativeDataManager>.Instance.saveGameConfigVersion(0);
                Singleton<NativeDataManager>.Instance.saveGameConfig(string.Empty);
                Debug.LogError("拉取配置时 清除所有内容");
            }
            GameConfigUploadData uploadData = new GameConfigUploadData();
            uploadData.userId = m_nUserId;
            uploadData.version = Singleton<NativeDataManager>.Instance.getGameConfigVersion();
            uploadData.version = 25;
            uploadData.isDomestic = UmengUtils.m_channel == ChannelType.CN ? 1 : 0;
            GzTimeManage.Instance.addStartTime(NetConfig.HttpTaskType.HttpTaskType_Config.ToString());
            send63 = true;
            Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Config, uploadData, (NetData netData) =>
            {
                GzTimeManage.Instance.setEndTime(NetConfig.HttpTaskType.HttpTaskType_Config.ToString());
                if (Debugger.ifLog)
                {
                    Debugger.LogError("<color=#FF0000FF>收到63协议 耗时为===============</color>" + GzTimeManage.Instance.getDiffSeconds(NetConfig.HttpTaskType.HttpTaskType_Config.ToString()));
                }
                // The sync is started before the success check, so it goes out even when the
                // config request failed.
                if (GzCdnConfig.canProtocol63OverSend40())
                {
                    LuaFramework.Util.CallMethod("InitDataProtocalManager", "SyncUserDataBefore40Pro");
                    syncUserData();
                }
                Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_Config, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
                Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
                ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Config, netData._key);
                GzTimeManage.Instance.LogDiffTimeStr("接收拉取配置时间", ReportHttpTaskType.HttpTaskType_Config.ToString(), true);
                // Stamps the config day before the success check, so a failed response still
                // records today.
                GzOptimization.setGameConfigDay();
                if (!netData._isSuccess)
                {
                    Debug.LogError("拉取配置失败 与服务器版本不一样 客户端版本号为" + Singleton<NativeDataManager>.Instance.getGameConfig());
                    if (Debugger.ifLog)
                    {
                        Debugger.Log("拉取配置失败");
                    }
                    return;
                }
                if (Debugger.ifLog)
                {
                    Debugger.Log("== gameconfig json ===" + netData._data);
                }
                JsonData jsonData = JsonMapper.ToObject(netData._data);
                if (((System.Collections.IDictionary)jsonData).Contains("code"))
                {
                    int code = (int)jsonData["code"];
                    if (code == 0)
                    {
                        JsonData configData = jsonData["data"];
                        int version = (int)configData["version"];
                        GameConfigRecvContent recvContent = JsonMapper.ToObject<GameConfigRecvContent>(netData._data);
                        // A new version replaces the stored config. An equal version reuses the
                        // stored skill data instead of the received data.
                        if (version != Singleton<NativeDataManager>.Instance.getGameConfigVersion())
                        {
                            Singleton<NativeDataManager>.Instance.saveGameConfigVersion(version);
                            Singleton<NativeDataManager>.Instance.saveGameConfig(netData._data);
                        }
                        else
                        {
                            GameConfigRecvContent localContent = JsonMapper.ToObject<GameConfigRecvContent>(Singleton<NativeDataManager>.Instance.getGameConfig());
                            recvContent.data.skillDatas = localContent.data.skillDatas;
                            Debug.LogError("63配置版本号一样 从本地获取 " + version);
                        }
                        // Only skills that LoadSkill.getCanUse accepts are kept, keyed by skill
                        // type, and they replace the whole SkillManager list.
                        Dictionary<int, SkillData> skillDic = new Dictionary<int, SkillData>();
                        foreach (SkillData2 skillData2 in recvContent.data.skillDatas)
                        {
                            SkillData skillData = SkillData.create(skillData2);
                            if (!LoadSkill.getCanUse((int)skillData.type))
                            {
                                continue;
                            }
                            skillDic.Add((int)skillData.type, skillData);
                        }
                        Singleton<SkillManager>.Instance.m_SkillList.Clear();
                        Singleton<SkillManager>.Instance.setM_SkillList(skillDic);
                        // A zero in any ad timing field keeps the current AdsManager value rather
                        // than setting it to zero.
                        if (recvContent.data.insertScreenInterval != 0)
                        {
                            AdsManager.insertScreenInterval = recvContent.data.insertScreenInterval;
                        }
                        if (recvContent.data.insertScreenValidTime != 0)
                        {
                            AdsManager.insertScreenValidTime = recvContent.data.insertScreenValidTime;
                        }
                        if (recvContent.data.insertScreenAdOverTime != 0)
                        {
                            AdsManager.insertScreenAdOverTime = recvContent.data.insertScreenAdOverTime;
                        }
                        if (Debugger.ifLog)
                        {
                            Debugger.Log("gameconfig homemode is " + recvContent.data.homeModeRun);
                        }
                        Singleton<TempNetData>.Instance.OneUnlimitedMode = recvContent.data.homeModeRun;
                        Singleton<TempNetData>.Instance.ReliveLevel = recvContent.data.reliveLevel;
                        Singleton<TempNetData>.Instance.ReliveByAdVideoIndex = recvContent.data.reliveByAdVideoIndex;
                        Singleton<TempNetData>.Instance.ReliveTimesInOneRound = recvContent.data.reliveTimesInOneRound;
                        Singleton<TempNetData>.Instance.ReviveTimeout = recvContent.data.reviveTimeout;
                        recvContent = JsonMapper.ToObject<GameConfigRecvContent>(netData._data);
                        Singleton<TempNetData>.Instance.BattleRoyaleCDTime = recvContent.data.battleRoyaleCDTime;
                    }
                }
            });
        }
        catch (Exception e)
        {
            Debug.LogError("63协议异常 导致卡死");
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Applies the stored config the same way a config response does, skipping the version step. It
    /// expects getGameConfig to hold valid JSON with skill data.
    /// </summary>
    public void reloadConfigOfLocal()
    {
        GameConfigRecvContent localContent = JsonMapper.ToObject<GameConfigRecvContent>(Singleton<NativeDataManager>.Instance.getGameConfig());
        Dictionary<int, SkillData> skillDic = new Dictionary<int, SkillData>();
        foreach (SkillData2 skillData2 in localContent.data.skillDatas)
        {
            SkillData skillData = SkillData.create(skillData2);
            if (!LoadSkill.getCanUse((int)skillData.type))
            {
                continue;
            }
            skillDic.Add((int)skillData.type, skillData);
        }
        Singleton<SkillManager>.Instance.m_SkillList.Clear();
        Singleton<SkillManager>.Instance.setM_SkillList(skillDic);
        if (localContent.data.insertScreenInterval != 0)
        {
            AdsManager.insertScreenInterval = localContent.data.insertScreenInterval;
        }
        if (localContent.data.insertScreenValidTime != 0)
        {
            AdsManager.insertScreenValidTime = localContent.data.insertScreenValidTime;
        }
        if (localContent.data.insertScreenAdOverTime != 0)
        {
            AdsManager.insertScreenAdOverTime = localContent.data.insertScreenAdOverTime;
        }
        if (Debugger.ifLog)
        {
            Debugger.Log("gameconfig homemode is " + localContent.data.homeModeRun);
        }
        Singleton<TempNetData>.Instance.OneUnlimitedMode = localContent.data.homeModeRun;
        Singleton<TempNetData>.Instance.ReliveLevel = localContent.data.reliveLevel;
        Singleton<TempNetData>.Instance.ReliveByAdVideoIndex = localContent.data.reliveByAdVideoIndex;
        Singleton<TempNetData>.Instance.ReliveTimesInOneRound = localContent.data.reliveTimesInOneRound;
        Singleton<TempNetData>.Instance.ReviveTimeout = localContent.data.reviveTimeout;
        Singleton<TempNetData>.Instance.BattleRoyaleCDTime = localContent.data.battleRoyaleCDTime;
    }

    /// <summary>
    /// Builds the full local profile and sends it as the user-data sync, named 40 in the logs. The
    /// server's answer goes to responseSyncUserData. When the gz_test_protocol_SyncData flag is
    /// off, nothing is sent and no response will clear localSyncDataIng.
    /// </summary>
    public void syncUserData()
    {
        string deviceId = DeviceHelper.getDeviceId();
        if (deviceId.Length == 0 && Debugger.ifLog)
        {
            Debugger.Log("获取device id失败");
        }
        SendUserDataContent sendContent = createUserData();
        if (!GzDebug.gz_test_protocol_SyncData)
        {
            return;
        }
        string tmpString = "syncDataBefore:   gold: " + m_nCoinNum + " diamond: " + m_nDiamondNum;
        Utils.saveLog(tmpString);
        string json = sendContent.encode();
        if (Debugger.ifLog)
        {
            Debugger.Log("json is " + json);
        }
        Singleton<TempNetData>.Instance.loginLogStr += "5syncUserData,";
        GzTimeManage.Instance.addStartTime(NetConfig.HttpTaskType.HttpTaskType_SyncData.ToString());
        GzTimeManage.Instance.addStartTime(NetConfig.HttpTaskType.HttpTaskType_SyncData.ToString());
        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_SyncData, sendContent, responseSyncUserData);
        if (Debugger.ifLog)
        {
            Debugger.Log("同步数据接口 : " + url);
        }
    }

    /// <summary>
    /// Handles the sync answer in three cases: network failure (-2), server error code (-1) and
    /// success (1). In each case it clears the handlers and resets the sync state. The shared tail
    /// after the branches always logs, clears localSyncDataIng, runs a pending 5v5 invite and
    /// notifies the Lua side.
    /// </summary>
    private void responseSyncUserData(NetData netData)
    {
        GzTimeManage.Instance.setEndTime(NetConfig.HttpTaskType.HttpTaskType_SyncData.ToString());
        GzTimeManage.Instance.setEndTime("START_GAME_CONSUME_TIME");
        int totalSeconds = GzTimeManage.Instance.getDiffSeconds("START_GAME_CONSUME_TIME");
        if (Debugger.ifLog)
        {
            Debugger.LogError("<color=#FF0000FF>收到了40协议的回调 耗时为====================</color>" + GzTimeManage.Instance.getDiffSeconds(NetConfig.HttpTaskType.HttpTaskType_SyncData.ToString()));
            Debugger.LogError("<color=#FF0000FF>收到了40协议的回调 总耗时为====================" + totalSeconds + "</color>");
        }
        if (send63)
        {
            GzTK.TKEventOfValue("TK_TIME_CONSUME_START_GAME_+63", totalSeconds.ToString());
        }
        else
        {
            GzTK.TKEventOfValue("TK_TIME_CONSUME_START_GAME_-63", totalSeconds.ToString());
        }
        QualifyingNetManager.Instance.DebugLog("SyncData", netData._data);
        // Reported before RemoveRegisterHttpTime for the same reason as in responseRegister.
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_SyncData, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_SyncData, netData._key);
        string logString = "syncData:   serverResponse ";
        UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "同步数据回调");
        if (Debugger.ifLog)
        {
            Debugger.Log("ChHECKPROCESS----------  同步数据回调");
        }
        if (!netData._isSuccess)
        {
            if (Debugger.ifLog)
            {
                Debugger.Log("responseSyncUserData 连接失败 1");
            }
            UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + 126 + "errorcode= " + netData._errorCode + "msg: " + netData._data);
            if (syncCallback_2 != null)
            {
                syncCallback_2(-2);
                syncCallback_2 = null;
            }
            if (syncCallbacks != null)
            {
                syncCallbacks(-2);
                syncCallbacks = null;
            }
            Singleton<TempNetData>.Instance.loginLogStr += "6syncUserDatafail,";
            logString += "net fail";
            m_emUserSynchroizedType = UserSynchroizedType.NoSynchronized;
            localSyncDataIng = false;
            if (Debugger.ifLog)
            {
                Debugger.Log(" fail this.localSyncDataIng:  " + localSyncDataIng);
            }
            // The loading request code passed to UIManager is "4" for a network failure,
            // "5-<code>" for success and "6-<code>" for a server error.
            UIManager.setLoadingResquestErrorCode("4");
            UIManager.setLoadingResquestResult(netData._data);
            if (Singleton<UserDataManager>.Instance.getIsFirstGame())
            {
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventStartGuide, null);
            }
        }
        else
        {
            if (Debugger.ifLog)
            {
                Debugger.Log("同步数据返回 " + netData._data);
            }
            GzDebug.getJsonMessage(netData._data);
            SyncUserDataContent content = JsonMapper.ToObject<SyncUserDataContent>(netData._data);
            if (content.code == 0)
            {
                logString += "  serverResponseOK ";
                // Server values are merged into the local profile before the handlers run, so any
                // handler sees the synced coins, diamonds and arena data.
                syncDataToLoacl(content);
                if (syncCallback_2 != null)
                {
                    syncCallback_2(1);
                    syncCallback_2 = null;
                }
                if (syncCallbacks != null)
                {
                    syncCallbacks(1);
                    syncCallbacks = null;
                }
                // The finished state is set here only while the hot update is not over.
                if (!HotUpdateSta.IsHotUpdateOver)
                {
                    SetSyncFinished();
                }
                Singleton<TempNetData>.Instance.loginLogStr += "7syncUserDataOK,";
                UIManager.setLoadingResquestErrorCode("5-" + content.code);
                UIManager.setLoadingResquestResult(netData._data);
                LocalData.SetGiftBoxCountsDay(content.data.boxTimeOver);
                LocalData.SetGiftBoxCountsVideoDay(content.data.videoTimeOver);
                LocalData.SetGiftBoxLevel(content.data.levelLimit);
                Singleton<TempNetData>.Instance.battleReviveType = content.data.battleReviveType;
                Singleton<TempNetData>.Instance.reviveBaseCoin = content.data.reviveBaseCoin;
                Singleton<TempNetData>.Instance.revieviveBaseDiamoud = content.data.reviveBaseDiamond;
                Singleton<TempNetData>.Instance.revivePow = content.data.revivePow;
                Singleton<TempNetData>.Instance.summerOpen = 0;
                Singleton<TempNetData>.Instance.userSevenLoginCount = content.data.userSevenLoginCount;
                Singleton<TempNetData>.Instance.userSevenDrawLoginCount = content.data.userSevenDrawLoginCount;
                // The draw record becomes a bit string with the lowest bit first, padded with '0'
                // to at least 7 characters, so index i holds the bit for 2^i. For example, 5
                // becomes "101", reversed gives "101", and padded gives "1010000"; 6 gives
                // "0110000". CanAcceptGift and SevenDaysOver index into this string.
                Singleton<TempNetData>.Instance.userSevenDrawRecord = Convert.ToString(content.data.userSevenDrawLoginRecord, 2);
                Singleton<TempNetData>.Instance.userSevenDrawRecord = ReverseStr(Singleton<TempNetData>.Instance.userSevenDrawRecord);
                while (Singleton<TempNetData>.Instance.userSevenDrawRecord.Length < 7)
                {
                    Singleton<TempNetData>.Instance.userSevenDrawRecord += "0";
                }
                Singleton<TempNetData>.Instance.sevenloginAwardConfig = JsonMapper.ToObject<List<GetSevenActivityRewardReturn>>(content.data.sevenLoginConfigs);
                GameObject loginPanel = UIManager.GetUI(UIType.UI_Start);
                if (loginPanel)
                {
                    LoginPanelManager loginPanelComponent = loginPanel.GetComponent<LoginPanelManager>();
                    if (loginPanelComponent)
                    {
                        loginPanelComponent.RefreshSevenDayRecord();
                        loginPanelComponent.RefreshSummer();
                    }
                }
                LocalData.setWeekCardPerpetual(content.data.perpetual);
                LocalData.setWeekCardCommon(content.data.common);
                LocalData.setWeekCardCommonRemain(content.data.commonRemain);
                LocalData.setWeekCardAdvance(content.data.advance);
                LocalData.setWeekCardAdvanceRemain(content.data.advanceRemain);
                // A server isNewUser of 0 (or the debug flag) starts the guide only if the local
                // state still says first game. Any other value clears the local first-game state
                // and may open the seven-day gift once per day.
                if (content.data.isNewUser == 0 || GzDebug.FORCE_NEW_PLAYER_GUIDE)
                {
                    if (Singleton<UserDataManager>.Instance.getIsFirstGame())
                    {
                        isNewPlayer = true;
                        EventDispatcher.instance.InvokeEvent(EventNameList.eEventStartGuide, null);
                    }
                }
                else
                {
                    Singleton<UserDataManager>.Instance.setIsFirstGame();
                    if (CanAcceptGift() && !isNewPlayer)
                    {
                        if (isCurDayFirstInGame())
                        {
                            GetSevenLoginActivityData();
                            GzProcessFlag.IS_SHOW_SEVEN_LOGIN_ACTIVITY_DATA = true;
                            setCurDayFirstInGame();
                        }
                    }
                }
                try
                {
                    // A malformed season reward list is logged and leaves the previous list in
                    // place, so the rest of the sync still applies.
                    mQualifyingRewardCfgList = JsonMapper.ToObject<List<QualifyingRewardCfg>>(content.data.qualifyingGameSeasonReward);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                GlobalRank = long.Parse(content.data.qualifyingScoreRank);
                QualifyingScore = content.data.qualifyingScore;
                // The match timeout arrives in milliseconds and is stored in seconds, so 15000
                // becomes 15.
                Qualifying.QualifyingConfig.ShowCloseButtonCountDown = content.data.qualifyingGameMatchTimeOut / 1000;
                Singleton<QualifyingDataManager>.Instance.ParseQualifyingRankData(content.data.qualifyingGameScoreDan);
                Singleton<QualifyingDataManager>.Instance.IsSeasonReward = content.data.canReceiveSeasonReward == 1;
                Singleton<QualifyingDataManager>.Instance.WinKilledNumber = content.data.qualifyingKilledNum;
                Singleton<QualifyingDataManager>.Instance.OpenTime = long.Parse(content.data.qualifyingOpenTime);
                Qualifying.QualifyingConfig.TeamNumber = content.data.qualifyingUserCount;
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingGameSeasonReward = {0},", content.data.qualifyingGameSeasonReward));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingScoreRank = {0},", content.data.qualifyingScoreRank));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingScore = {0},", content.data.qualifyingScore));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingGameMatchTimeOut = {0},", content.data.qualifyingGameMatchTimeOut));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingGameScoreDan = {0},", content.data.qualifyingGameScoreDan));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("canReceiveSeasonReward = {0},", content.data.canReceiveSeasonReward));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingKilledNum = {0},", content.data.qualifyingKilledNum));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingOpenTime = {0},", content.data.qualifyingOpenTime));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingUserCount = {0},", content.data.qualifyingUserCount));
                QualifyingNetManager.Instance.DebugLog("QualifyingStartData", string.Format("qualifyingSettleSecond = {0},", content.data.qualifyingSettleSecond));
                // Reports the current qualifying segment and index once per day, then stores
                // today's string under TK_QUALIFY_SEND_DAY_SCORE so the next check fails until the
                // day changes.
                if (sendQualifyScore())
                {
                    Qualifying.QualifyingRankData rankData = Singleton<QualifyingDataManager>.Instance.GetSegment(content.data.qualifyingScore);
                    GzTK.TKEventOfValue("TKE_QUALIFYING_RANK_PER_DAY", "排位赛段位:" + Qualifying.QualifyingConfig.getSegmentChinese(rankData.segment) + rankData.index.ToString());
                    PlayerPrefs.SetString(TK_QUALIFY_SEND_DAY_SCORE, GzOptimization.getCurDayStrig());
                }
                mSaleActiveOpen = false;
                InfocUtils.ReportQualifyingScore(0);
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshQualifyingOpenTime, null);
                // When a season reward is waiting, the settlement UI opens instead of starting
                // status polling.
                if (Singleton<QualifyingDataManager>.Instance.IsSeasonReward)
                {
                    UIManager.CreateUI(UIType.UI_QualifyingSeasonSettlement);
                    Singleton<QualifyingDataManager>.Instance.IsReceiveNet = true;
                }
                else
                {
                    Singleton<QualifyingPollingStatusProxy>.Instance.OnStartCheckStatus();
                }
                Singleton<BuyHeroActivitiesDataManager>.Instance.AnalysisNetData(content.data);
                // A missing rechargeDouble keeps the previous double recharge config.
                if (content.data.rechargeDouble != null)
                {
                    doubleRechargeDataConfig = content.data.rechargeDouble;
                }
                // Each non-null activity is copied into an AllActivityVarItem with its exchange
                // entries and registered in AllActivityVarSystem. A short ActivityVarItem is also
                // added through PutActivityVarItem, which ignores ids already present.
                if (content.data.activityList != null)
                {
                    for (int i = 0; i < content.data.activityList.Length; i++)
                    {
                        AllActivityData activityData = content.data.activityList[i];
                        if (activityData != null)
                        {
                            AllActivityVarItem tmpVarItem = new AllActivityVarItem();
                            tmpVarItem.activityId = activityData.activityId;
                            tmpVarItem.activityType = activityData.activityType;
                            tmpVarItem.activityIsActive = activityData.activityIsActive;
                            tmpVarItem.startDate = activityData.startDate;
                            tmpVarItem.endDate = activityData.endDate;
                            tmpVarItem.score = activityData.score;
                            tmpVarItem.exchangeIsActive = activityData.exchangeIsActive;
                            tmpVarItem.exchangeStartDate = activityData.exchangeStartDate;
                            tmpVarItem.exchangeEndDate = activityData.exchangeEndDate;
                            tmpVarItem.scoreLimit = activityData.scoreLimit;
                            tmpVarItem.activityGame = activityData.activityGame;
                            // An inactive activity gets a synthetic activityGame of its list index
                            // plus 1000, so the second entry in the list becomes 1001.
                            if (tmpVarItem.activityIsActive == 0)
                            {
                                tmpVarItem.activityGame = i + 1000;
                            }
                            ActivityVarItem tmpItem = new ActivityVarItem();
                            tmpItem.ActivityId = activityData.activityId;
                            tmpItem.IsActive = Singleton<BoxEggActivityVarSystem>.Instance.boxIsActive;
                            tmpItem.exchangeIsActive = activityData.exchangeIsActive;
                            PutActivityVarItem(tmpItem);
                            if (activityData.exchangeContent != null)
                            {
                                for (int j = 0; j < activityData.exchangeContent.Length; j++)
                                {
                                    ActivityExchangeData exchangeData = activityData.exchangeContent[j];
                                    if (exchangeData != null)
                                    {
                                        AllActivityExchangeItem exchangeItem = new AllActivityExchangeItem();
                                        exchangeItem.exchangeId = exchangeData.exchangeId;
                                        exchangeItem.exchangePropId = exchangeData.exchangePropId;
                                        exchangeItem.exchangePropNum = exchangeData.exchangePropNum;
                                        exchangeItem.propId = exchangeData.propId;
                                        exchangeItem.propNum = exchangeData.propNum;
                                        exchangeItem.limitType = exchangeData.limitType;
                                        exchangeItem.limitNum = exchangeData.limitNum;
                                        exchangeItem.exchangeNum = exchangeData.exchangeNum;
                                        exchangeItem.exchangeStatus = exchangeData.exchangeStatus;
                                        tmpVarItem.PutExchangeData(exchangeItem);
                                    }
                                }
                            }
                            Singleton<AllActivityVarSystem>.Instance.PutAllActivityData(tmpVarItem);
                        }
                    }
                }
                else
                {
                    // Without an activity list, the older weekend activity block is registered as
                    // activity id 1. Any exception while reading it is ignored so the rest of the
                    // sync still applies.
                    try
                    {
                        if (content.data.acitivityOfWeekend != null)
                        {
                            ActivityVarItem weekendItem = new ActivityVarItem();
                            weekendItem.ActivityId = 1;
                            weekendItem.IsActive = content.data.acitivityOfWeekend.weekendActivityIsActive;
                            weekendItem.exchangeIsActive = content.data.acitivityOfWeekend.weekendExchangeIsActive;
                            PutActivityVarItem(weekendItem);
                            AllActivityVarItem weekendVarItem = new AllActivityVarItem();
                            weekendVarItem.activityId = 1;
                            weekendVarItem.activityType = 1;
                            weekendVarItem.activityIsActive = content.data.acitivityOfWeekend.weekendActivityIsActive;
                            weekendVarItem.startDate = content.data.acitivityOfWeekend.weekendStartDate;
                            weekendVarItem.endDate = content.data.acitivityOfWeekend.weekendEndDate;
                            weekendVarItem.score = content.data.acitivityOfWeekend.weekendScore;
                            weekendVarItem.exchangeIsActive = content.data.acitivityOfWeekend.weekendExchangeIsActive;
                            weekendVarItem.exchangeStartDate = content.data.acitivityOfWeekend.weekendExchangeStartDate;
                            weekendVarItem.exchangeEndDate = content.data.acitivityOfWeekend.weekendExchangeEndDate;
                            weekendVarItem.scoreLimit = content.data.acitivityOfWeekend.scoreLimit;
                            weekendVarItem.activityGame = content.data.acitivityOfWeekend.activityGame;
                            for (int k = 0; k < content.data.acitivityOfWeekend.weekendExchangeContent.Length; k++)
                            {
                                AllActivityExchangeItem weekendExchangeItem = new AllActivityExchangeItem();
                                DoubleActivityExchangeContent weekendExchange = content.data.acitivityOfWeekend.weekendExchangeContent[k];
                                weekendExchangeItem.exchangeId = weekendExchange.exchangeId;
                                weekendExchangeItem.exchangeStatus = weekendExchange.exchangeStatus;
                                weekendExchangeItem.exchangeNum = weekendExchange.exchangeNum;
                                weekendVarItem.PutExchangeData(weekendExchangeItem);
                            }
                            Singleton<AllActivityVarSystem>.Instance.PutAllActivityData(weekendVarItem);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(content.data.propAllStr);
                Singleton<BoxEggActivityVarSystem>.Instance.boxIsActive = content.data.boxIsActive;
                // Boxes are stored with eggType 1 only when BoxLimitDicManager knows the id;
                // unknown ones are logged and dropped. Pet boxes below use eggType 2 and are
                // stored without that check.
                if (content.data.boxContent != null)
                {
                    for (int boxIndex = 0; boxIndex < content.data.boxContent.Length; boxIndex++)
                    {
                        BoxEggActivityContent boxContent = content.data.boxContent[boxIndex];
                        BoxEggActivityVarItem boxItem = new BoxEggActivityVarItem();
                        boxItem.boxId = boxContent.boxId;
                        boxItem.isActive = boxContent.isActive;
                        boxItem.startDate = boxContent.startDate;
                        boxItem.endDate = boxContent.endDate;
                        boxItem.coinNum = boxContent.coinLimit;
                        boxItem.advNum = boxContent.advLimit;
                        boxItem.cost = boxContent.cost;
                        boxItem.eggType = 1;
                        if (Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(boxItem.boxId, boxItem.eggType) != null)
                        {
                            Singleton<BoxEggActivityVarSystem>.Instance.PutItemData(boxItem);
                        }
                        else
                        {
                            Debug.LogError("接收了不存在的数据" + boxItem.boxId + ":" + boxItem.eggType);
                        }
                    }
                }
                if (content.data.petBoxContent != null)
                {
                    for (int petIndex = 0; petIndex < content.data.petBoxContent.Length; petIndex++)
                    {
                        BoxEggActivityContent petContent = content.data.petBoxContent[petIndex];
                        BoxEggActivityVarItem petItem = new BoxEggActivityVarItem();
                        petItem.boxId = petContent.boxId;
                        petItem.isActive = petContent.isActive;
                        petItem.startDate = petContent.startDate;
                        petItem.endDate = petContent.endDate;
                        petItem.coinNum = petContent.coinLimit;
                        petItem.advNum = petContent.advLimit;
                        petItem.cost = petContent.cost;
                        petItem.eggType = 2;
                        Singleton<BoxEggActivityVarSystem>.Instance.PutItemData(petItem);
                    }
                }
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventChirsBtn, null);
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventWeekendActivityBtnRefresh, null);
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityEggBtnRefresh, null);
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityMatchTitleRefresh, null);
                // Fetches the new-player card status; its response starts the chain that picks a
                // start-screen pop-up.
                GetNewPlayerCardDataLogic();
                Singleton<BattleOverData>.Instance.SendServerLookAdsFirst();
                Singleton<BattleOverData>.Instance.SetBattleRewardStarRemaining(content.data.battleRewardStarRemaining);
                Singleton<NianShouDataManager>.Instance.activityData = content.data.dragonActivity;
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventNianShouBtn, null);
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshNianShouMark, null);
                SyncNewEamil();
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventShowDoubleRechargeRedDot, null);
                Singleton<AvoidAdActivity>.Instance.SetCdnData();
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshAvoidAdIcon, null);
                if (GzAdManager.isJinliChannel())
                {
                    EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshUiTheatre, null);
                    GzAdManager.init();
                }
                if (Debugger.ifLog)
                {
                    Debugger.Log("alex gift box 条件 boxTimeOver : " + content.data.boxTimeOver + " videoTimeOver :  " + content.data.videoTimeOver + " levelLimit:  " + content.data.levelLimit);
                }
            }
            else
            {
                // The server answered with a non-zero code: -1 goes to the handlers, the state
                // resets, and a first-game player still gets the guide. localSyncDataIng is
                // cleared in the tail below.
                logString = logString + " errorCode " + content.code;
                if (Debugger.ifLog)
                {
                    Debugger.Log("responseSyncUserData 连接失败 1");
                }
                UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + 126 + "errorcode= " + netData._errorCode + "msg: " + netData._data);
                if (syncCallback_2 != null)
                {
                    syncCallback_2(-1);
                    syncCallback_2 = null;
                }
                if (syncCallbacks != null)
                {
                    syncCallbacks(-1);
                    syncCallbacks = null;
                }
                m_emUserSynchroizedType = UserSynchroizedType.NoSynchronized;
                Singleton<TempNetData>.Instance.loginLogStr = Singleton<TempNetData>.Instance.loginLogStr + "8syncUserDatadataerror," + content.code;
                UIManager.setLoadingResquestErrorCode("6-" + content.code);
                UIManager.setLoadingResquestResult(netData._data);
                if (Singleton<UserDataManager>.Instance.getIsFirstGame())
                {
                    EventDispatcher.instance.InvokeEvent(EventNameList.eEventStartGuide, null);
                }
            }
        }
        Utils.saveLog(logString);
        localSyncDataIng = false;
        if (Debugger.ifLog)
        {
            Debugger.Log(" OK this.localSyncDataIng:  " + localSyncDataIng);
        }
        // Joins the team saved from an invite that arrived during sync, then clears the saved
        // values so the join runs once.
        if (inviteFlag)
        {
            Singleton<Team5v5Manager>.Instance.joinTeam(invite5V5strTeamId, invite5V5StrInvitaterId, invite5V5handler);
            inviteFlag = false;
            invite5V5strTeamId = string.Empty;
            invite5V5StrInvitaterId = string.Empty;
            invite5V5handler = null;
        }
        if (mSaleActiveOpen)
        {
            GetChristmasActivityData(true);
        }
        // Tells the Lua side that the sync finished, passing 40 as the protocol number.
        LuaFramework.Util.CallMethod("InitDataProtocalManager", "GetSyncCallBackSuccess", 40);
        LuaFramework.Util.CallMethod("InitDataProtocalManager", "SyncUserDataEnd40Pro");
    }

    /// <summary>
    /// 尝试强制显示内容 先随机看显示面板 然后进行判定
    /// </summary>
    /// <returns></returns>
    /// 
    private bool WhetherForceOtherPanel()
    {
        int tmpType = UnityEngine.Random.Range(1, 3);
        if (tmpType == 1)
            return true;
        else
            return false;
    }
    /// <summary>
    /// 如果没有更新卡牌数据 卡牌还没有过期 那么可针对性的随机检查四个条件
    /// </summary>
    /// <returns></returns>

    private int WhichPanel()
    {
        // The new-player-card panel is forced when first pay is no longer offered (HasFirstCharge)
        // or its count has reached the limit. The first-pay panel is forced when the card config
        // is missing, cardStatus is not 0, or the card count has reached the limit. Otherwise the
        // choice is a coin flip.
        int tmpType = UnityEngine.Random.Range(1, 3);
        if (Singleton<UserDataManager>.Instance.HasFirstCharge|| PlayerPrefs.GetInt(UserDataManager.FOUI_FIRST_PAY_NUM) >= UserDataManager.FOUI_FORCE_LIMIT)
            return FORCE_NEW_PLAYER_CARD_PANEL;
        else if (newPlayerCardDataConfig == null || newPlayerCardDataConfig.data == null || newPlayerCardDataConfig.data.cardStatus != 0 || PlayerPrefs.GetInt(UserDataManager.FOUI_NEW_PLAYER_NUM) >= UserDataManager.FOUI_FORCE_LIMIT)
            return FORCE_FIRST_PAY_PANEL;
        //以上条件都不满足，则随机选几率展示
        else
        {
            return tmpType == 1 ? FORCE_FIRST_PAY_PANEL : FORCE_NEW_PLAYER_CARD_PANEL;
        }

    }
    /// <summary>
    /// The first-pay panel always goes through a server fetch. The card panel opens directly for
    /// openType 1 and after a status fetch for openType 2; any other openType shows nothing.
    /// </summary>
    private void ForcePanel(int panelType,int openType,string key)
    {
        switch (panelType)
        {
            case FORCE_FIRST_PAY_PANEL:
                OpenFirstPanelLogic(key);
                break;
            case FORCE_NEW_PLAYER_CARD_PANEL:
                if (openType == 1)
                {
                    UIManager.CreateUI(UIType.UI_NewPlayerPanel);
                    ForcePanelSucces(UserDataManager.FOUI_NEW_PLAYER_NUM, key);
                }
                else if (openType == 2)
                {
                    NewCardOpenLogic(key);
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Returns true once a panel was chosen to be forced, even though the panels that need a server
    /// fetch may still not appear. An empty key skips the once-per-day check. A non-empty key
    /// allows the pop-up only when its stored day string is not today's.
    /// </summary>
    public bool StartForceLogic(string key, int openType)
    {
        bool isShow = false;
        if (BothNoNeedForce())
        {
            return false;
        }
        // 如果是单开的显示 则key = string.empty openType=1 ，防止与防弹窗key冲突 标识一键完成强制按钮
        // 如果是 防弹窗 则key  传入有效值 openType = 2
        if (key == string.Empty || PlayerPrefs.GetString(key) != GzOptimization.getCurDayStrig() || PlayerPrefs.GetString(key) == string.Empty)
        {
            GzTK.TKEvent(GzTK.TKE_START_FORCE_LOGIC);
            if (WhetherForceOtherPanel())
            {
                Debugger.LogError("Hxxxxxx=====执行了强行弹出的逻辑 WhetherForceOtherPanel=============");
                ForcePanel(WhichPanel(), openType, key);
                isShow = true;
            }
            else
            {
                //do noting
            }
        }
        else
        {
            //noting 当天已经弹过一次了 不允许做重复
        }
        return isShow;
    }

    /// <summary>
    /// 客户端要求的条件
    /// </summary>
    /// <returns></returns>
    /// 强行弹出的两个面板的次数都到达指定次数，则都不进行强制弹出
    public bool BothNoNeedForce()
    {
        // True when both panels are out of reach. The first-pay panel is out when HasFirstCharge
        // is true or its count is at the limit; the card panel is out when cardStatus is not 0 or
        // its count is at the limit. If the card config or data is missing and gets read, the
        // exception is logged and the method returns false.
        try
        {
            if ((Singleton<UserDataManager>.Instance.HasFirstCharge && (newPlayerCardDataConfig.data.cardStatus != 0)) ||
                (Singleton<UserDataManager>.Instance.HasFirstCharge && PlayerPrefs.GetInt(FOUI_NEW_PLAYER_NUM) >= FOUI_FORCE_LIMIT) ||
                (newPlayerCardDataConfig.data.cardStatus != 0 && PlayerPrefs.GetInt(FOUI_FIRST_PAY_NUM) >= FOUI_FORCE_LIMIT) ||
                PlayerPrefs.GetInt(FOUI_NEW_PLAYER_NUM) >= FOUI_FORCE_LIMIT && PlayerPrefs.GetInt(FOUI_FIRST_PAY_NUM) >= FOUI_FORCE_LIMIT)
                return true;
            else
                return false;
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return false;
        }

    }

    /// <summary>
    /// Fetches the card status, stores it and refreshes the card button. The panel opens only if
    /// the start screen is still on top, which is checked both before parsing and again before
    /// creating the UI, because the answer arrives asynchronously. A successful show counts toward
    /// FOUI_NEW_PLAYER_NUM and stamps the key's day.
    /// </summary>
    public void NewCardOpenLogic(string key)
    {
        JsonObject jsonObject = new JsonObject();
        //发送拉取状态协议
        jsonObject.encode("userId", UserDataManager.Instance.UserId);
        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_New_Player_Card, jsonObject, string.Empty, (NetData netData) =>
        {
            if (UIManager.GetStackTopUIType() != UIType.UI_Start)
            {
                return;
            }
            NewPlayerCardDataBase recvContent = JsonMapper.ToObject<NewPlayerCardDataBase>(netData._data);
            Singleton<UserDataManager>.Instance.newPlayerCardDataConfig = recvContent;
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventNewPlayerCardBtnUpdate, null);
            if (Singleton<UserDataManager>.Instance.ActivityNewPlayerCardIsOpen())
            {
                if (UIManager.GetStackTopUIType() != UIType.UI_Start)
                {
                    return;
                }
                UIManager.CreateUI(UIType.UI_NewPlayerPanel);
                ForcePanelSucces(UserDataManager.FOUI_NEW_PLAYER_NUM, key);
            }
            else
            {
                Debugger.LogError("传送了 错误的活动状态详细请看上面的红色日志打印==========================");
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("xmas_login_finish_tips"), new UnityEngine.Vector3(0, GameConfigs.height / 10f * 2f, 0));
            }


        });


    }


    /// <summary>
    /// Fetches first-charge reward data and opens the first-charge panel with it only if the start
    /// screen is still on top and the server code is 0. Only a shown panel counts toward
    /// FOUI_FIRST_PAY_NUM and stamps the key's day.
    /// </summary>
    public void OpenFirstPanelLogic(string key)
    {
        FirstChargeRewardUpLoadData tmpData = new FirstChargeRewardUpLoadData();
        tmpData.userId = UserDataManager.Instance.UserId;
        Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_FirstCharge, tmpData, (NetData netData) =>
        {
            if (UIManager.GetStackTopUIType() != UIType.UI_Start)
            {
                return;
            }
            #region 统计响应那边
            Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_FirstCharge, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
            Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
            #endregion

            if (netData._isSuccess)
            {
                FirstChargeRewardRecvContent tmpRecvContent = JsonMapper.ToObject<FirstChargeRewardRecvContent>(netData._data);
                //code=0-返回数据正确
                if (tmpRecvContent.code == 0)
                {
                    if (UIManager.GetStackTopUIType() != UIType.UI_Start)
                    {
                        return;
                    }
                    UIClass ui = UIManager.CreateUI(UIType.UI_FirstCharge);
                    if (ui != null && ui.obj != null)
                    {
                        UIFirstChargePanel tmpPanel = ui.obj.GetComponent<UIFirstChargePanel>();
                        if (tmpPanel != null)
                            tmpPanel.setDataToPanel(tmpRecvContent.data);
                    }
                    ForcePanelSucces(UserDataManager.FOUI_FIRST_PAY_NUM, key);

                }
            }
        });

    }
    /// <summary>
    /// Does nothing when GzOptimization.NEW_CARD_ACTIVITY is off, so the pop-up chain in
    /// GetNewPlayerCardData does not run either.
    /// </summary>
    public void GetNewPlayerCardDataLogic()
    {
        if (!GzOptimization.NEW_CARD_ACTIVITY)
            return;
        JsonObject jsonObject = new JsonObject();
        //发送拉取状态协议
        jsonObject.encode("userId", UserDataManager.Instance.UserId);

        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_New_Player_Card, jsonObject, string.Empty, GetNewPlayerCardData);


    }
    /// <summary>
    /// Stores the card status and then picks the start-screen pop-up, but only for players who are
    /// not in the new-player guide. If the seven-day gift was already shown this launch, nothing
    /// more opens.
    /// </summary>
    public void GetNewPlayerCardData(NetData netData)
    {
        NewPlayerCardDataBase recvContent = JsonMapper.ToObject<NewPlayerCardDataBase>(netData._data);
        Singleton<UserDataManager>.Instance.newPlayerCardDataConfig = recvContent;
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventNewPlayerCardBtnUpdate, null);
        if (isNewPlayer == false)
        {
            if (GzProcessFlag.IS_SHOW_SEVEN_LOGIN_ACTIVITY_DATA)
            {
                //什么都不做
            }
            else if (BothNoNeedForce())
            {
                if (CanAcceptGift())
                {
                    GetSevenLoginActivityData();
                }
                else if (IsShowActivityPanel() > 0)
                {
                    GetDoubleEggActivityLogic();
                }
                else
                {
                    // The double recharge panel opens at most once per local date: the
                    // "rechargeActivityKey" value is compared with today's short date. The panel
                    // also needs both the recharge and panel flags of the server config.
                    string tmpDayStr = PlayerPrefs.GetString("rechargeActivityKey");
                    if (tmpDayStr != System.DateTime.Now.ToString("d"))
                    {
                        if (UserDataManager.Instance.IsDoubleRechargeOpen() && UserDataManager.Instance.IsDoubleRechagePanelOpen())
                        {
                            UIManager.CreateUI(UIType.UI_RechargeActivityPanel);
                            GzTK.TKEvent("TK_OPEN_DOUBLE_RECHARGE_PANEL");
                        }
                    }
                }
            }
            else
            {
                // With a panel still forceable, the activity panel takes priority; otherwise a
                // forced panel is tried, and the double recharge panel opens only if none was
                // shown.
                if (IsShowActivityPanel() > 0)
                {
                    GetDoubleEggActivityLogic();
                    return;
                }
                bool tmpIsShow = StartForceLogic(string.Empty, LOGIN_GAME_TYPE);
                // 该情况满足
                if (!tmpIsShow)
                {
                    string tmpDayStr = PlayerPrefs.GetString("rechargeActivityKey");
                    if (tmpDayStr != System.DateTime.Now.ToString("d"))
                    {
                        if (UserDataManager.Instance.IsDoubleRechargeOpen() && UserDataManager.Instance.IsDoubleRechagePanelOpen())
                        {
                            UIManager.CreateUI(UIType.UI_RechargeActivityPanel);
                            GzTK.TKEvent("TK_OPEN_DOUBLE_RECHARGE_PANEL");
                        }
                    }
                }
            }
        }
        else
        {
            //新手会弹新手七登大礼包 但不会显示双蛋活动
        }
    }

    /// <summary>
    /// Returns 1 when the activity panel has not opened today and at least one registered activity
    /// has its exchange open; otherwise it returns 0. The date uses the culture's short date
    /// format, matching the value ShowActivityPanelLogic stores.
    /// </summary>
    public int IsShowActivityPanel()
    {
        string TmpDayStr = PlayerPrefs.GetString("activity_time_date");
        if (TmpDayStr != System.DateTime.Now.ToString("d"))
        {
            for (int i = 0; i < Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItem().Count; i++)
            {
                if (Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItem()[i].IsExchangeIsOpen())
                {
                    return 1;
                }

            }

        }
        return 0;
    }
    /// <summary>
    /// 获取活动数据信息
    /// </summary>
    public void GetDoubleEggActivityLogic()
    {
        JsonObject jsonObject = new JsonObject();
        //发送拉取状态协议
        jsonObject.encode("user", UserDataManager.Instance.UserId);
        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data, jsonObject, string.Empty, ShowActivityPanelLogic);
    }
    /// <summary>
    /// Runs only while the start screen is on top. Only scores are updated from the response, and
    /// the first activity returned by GetActivityVarItems becomes the selected one. Opening the
    /// panel stores today's date, so IsShowActivityPanel returns 0 for the rest of the day.
    /// </summary>
    public void ShowActivityPanelLogic(NetData netData)
    {
        if (UIManager.GetStackTopUIType() != UIType.UI_Start)
        {
            return;
        }
        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase recvContent = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            if (recvContent.data != null)
            {
                if (recvContent.data.activityList != null)
                {
                    // 只更新成就数据
                    for (int i = 0; i < recvContent.data.activityList.Length; i++)
                    {
                        Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(recvContent.data.activityList[i].activityId).score = recvContent.data.activityList[i].score;
                    }
                    ActivityConstant.CurChooseActivityId = GetActivityVarItems()[0].ActivityId;
                }
                ActivityConstant.FROM_WHERE_TO_OPEN = 1;
                if (UIManager.GetStackTopUIType() != UIType.UI_Start)
                {
                    return;
                }
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
                GzTK.TKEvent("TKE_1220_ACTIVITY_PANEL_OPEN");
                PlayerPrefs.SetString("activity_time_date", System.DateTime.Now.ToString("d"));

            }
        }
    }

    /// <summary>
    /// 开服后 6s执行
    /// </summary>
    public void TrySyncNewEamil()
    {
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshEmailRedot, null);
        if (Singleton<LocalEmailManager>.Instance.LastRequestStatusTime == string.Empty)
        {
            SyncNewEamil();
        }
        else
        {
            long tmpLastTime = long.Parse(Singleton<LocalEmailManager>.Instance.LastRequestStatusTime);
            long utcTime = Singleton<LocalEmailManager>.Instance.DateTimeToMilliseconds(DateTime.UtcNow);
            long deltaTime = utcTime - tmpLastTime;
            if (deltaTime >= Singleton<LocalEmailManager>.Instance.RequestDeltaTime)
            {
                SyncNewEamil();
            }
        }
    }
    public void SyncNewEamil()
    {
        JsonObject jsonObj = new JsonObject();
        jsonObj.encode("channelID", Singleton<LocalEmailManager>.Instance.GetCurChanneliD());
        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_New_Email, jsonObj, string.Empty, GetNewEmailData);
    }
    /// <summary>
    /// Flags new email when there is no stored update time and the server reports at least one
    /// email, or when the stored time is older than the server's recivetime. The server time and
    /// the request time are then stored. A non-zero code changes nothing.
    /// </summary>
    public void GetNewEmailData(NetData netData)
    {
        if (netData != null && netData._data != null)
        {
            NewEmailDataBase recvContent = JsonMapper.ToObject<NewEmailDataBase>(netData._data);
            if (recvContent.code == 0)
            {
                string LocalNewEmailUpdateTime = Singleton<LocalEmailManager>.Instance.NewEmailUpdateTime;
                if (LocalNewEmailUpdateTime == string.Empty)
                {
                    if (recvContent.data.num > 0)//本地为空 但是服务器有数据
                    {
                        Singleton<LocalEmailManager>.Instance.HaveNewEmail = true;
                    }
                }
                else
                {
                    long tmpLocalUpdateTime = long.Parse(LocalNewEmailUpdateTime);
                    long serverUpdateTime = recvContent.data.recivetime;
                    if (tmpLocalUpdateTime < serverUpdateTime)//本地的时间小于服务器的时间   那么表明服务器存在新邮件
                    {
                        Singleton<LocalEmailManager>.Instance.HaveNewEmail = true;
                    }
                }
                Singleton<LocalEmailManager>.Instance.NewEmailUpdateTime = recvContent.data.recivetime.ToString();
                EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshEmailRedot, null);
                Singleton<LocalEmailManager>.Instance.LastRequestStatusTime = Singleton<LocalEmailManager>.Instance.DateTimeToMilliseconds(DateTime.UtcNow).ToString();
            }
        }
    }
    /// <summary>
    /// Saves an invite to be joined at the end of the next sync response.
    /// </summary>
    public void set5V5InviteFlagAndRquestPar(string strTeamId, string strInvitaterId, Team5v5Manager.EventHandler handler)
    {
        inviteFlag = true;
        invite5V5strTeamId = strTeamId;
        invite5V5StrInvitaterId = strInvitaterId;
        invite5V5handler = handler;
    }
    /// <summary>
    /// Merges the server profile into local state. Coins, diamonds and the first-charge flag take
    /// the server's values. Offline arena stats keep the larger of the local and server values.
    /// Best scores can only rise, and unlocked skins are added but never locked again. Login panel
    /// and UI events are refreshed afterwards.
    /// </summary>
    private void syncDataToLoacl(SyncUserDataContent content)
    {

        RecvUserDataContent recvData = content.data;

        string tmpString = "syncData:   server gold: " + recvData.gamedata.coin + "server diamond: " + recvData.gamedata.diamond + " heroSkin: " + recvData.gamedata.skinList + " arenaList: " + recvData.gamedata.arenaList;

        Utils.saveLog(tmpString);

        HasFirstCharge = content.data.firstCharge == 0 ? false : true;
        CoinNum = recvData.gamedata.coin;
        LocalData.saveCoinNum(m_nCoinNum);
        DiamondNum = recvData.gamedata.diamond;
        this.adDiamondNum = content.data.adDiamondNum;
        LocalData.saveDiamondNum(m_nDiamondNum);
        videoGetCoinMultiple = content.data.settlementCoinMultiple;
        string tmpString1 = "syncDataAfter:    gold: " + CoinNum + " diamond: " + DiamondNum;
        Utils.saveLog(tmpString1);
        int tmpMaxOfflineScore = 0;
        int tmpMaxOnlineScore = 0;
        int tmpMaxScore = 0;
        // Only indices that exist locally are merged; extra server entries are skipped. The
        // running maxima collect the highest offline and online scores, and the overall best is
        // the larger of the two.
        if (recvData.arenaData != null && recvData.arenaData.Length > 0)
        {
            for (int i = 0; i < recvData.arenaData.Length; ++i)
            {
                if (i >= m_arenaData.arenaList.Length)
                    continue;
                UserArenaOne tmpOneArena = createArenaData(i, recvData.arenaData[i]);
                tmpMaxOfflineScore = tmpOneArena.maxofflineScore > tmpMaxOfflineScore ? tmpOneArena.maxofflineScore : tmpMaxOfflineScore;
                tmpMaxOnlineScore = tmpOneArena.maxonlineScore > tmpMaxOnlineScore ? tmpOneArena.maxonlineScore : tmpMaxOnlineScore;
                tmpMaxScore = tmpMaxScore > tmpMaxOfflineScore ? tmpMaxScore : tmpMaxOfflineScore;
                tmpMaxScore = tmpMaxScore > tmpMaxOnlineScore ? tmpMaxScore : tmpMaxOnlineScore;
            }
        }
        // These setters ignore lower values, so a local offline best of 150 survives a server
        // maximum of 120.
        OfflineBestScore = tmpMaxOfflineScore;
        OnlineBestScore = tmpMaxOnlineScore;
        BestScore = tmpMaxScore;
        SaveArenaData();
        List<int> tmpUnlockList = content.data.gamedata.getUnlockSkinList();
        foreach (int skinId in tmpUnlockList)
        {
            setUnlockSkinId(skinId, true);
        }
        UnityEngine.GameObject loginPanel = UIManager.GetUI(UIType.UI_Start);
        if (loginPanel)
        {
            LoginPanelManager loginPanelComponent = loginPanel.GetComponent<LoginPanelManager>();
            if (loginPanelComponent)
            {
                loginPanelComponent.updateChangeAreanLeftRightButton();
                loginPanelComponent.updateUILockState();
                loginPanelComponent.Check5V5();
            }
        }


        EventDispatcher.instance.InvokeEvent(EventNameList.eEventUpdateIdUI, null);

        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshSkinShopRedDot, null);


    }

    #endregion
    public UserSynchroizedType getUserSynchroizedType()
    {
        return m_emUserSynchroizedType;
    }

    /// <summary>
    /// Updates the stored arena entry in place, since tmpArena refers to the same object as the
    /// list slot. Online fields and unlock take the server's value. Offline scores, kills,
    /// kill-over counts, max HP and gameNumber keep the larger of the two, so a local
    /// maxofflineScore of 120 beats a server value of 90. Each comparison reads a field before it
    /// is overwritten.
    /// </summary>
    private UserArenaOne createArenaData(int index, ServerUserArenaItemData item)
    {
        UserArenaOne tmpArena = m_arenaData.arenaList[index];
        tmpArena.unlock = item.unlock == 0 ? false : true;
        tmpArena.maxonlineScore = item.maxonlineScore;
        tmpArena.maxofflineScore = item.maxofflineScore > m_arenaData.arenaList[index].maxofflineScore ? item.maxofflineScore : m_arenaData.arenaList[index].maxofflineScore;
        tmpArena.killonline = item.killonline;
        tmpArena.killoffline = item.killoffline > m_arenaData.arenaList[index].killoffline ? item.killoffline : m_arenaData.arenaList[index].killoffline;
        tmpArena.killonlineover = item.killonlineover;
        tmpArena.killofflineover = item.killofflineover > m_arenaData.arenaList[index].killofflineover ? item.killofflineover : m_arenaData.arenaList[index].killofflineover;
        tmpArena.maxHPonline = item.maxHPonline;
        tmpArena.maxHPoffline = item.maxHPoffline > m_arenaData.arenaList[index].maxHPoffline ? item.maxHPoffline : m_arenaData.arenaList[index].maxHPoffline;
        tmpArena.gameNumber = item.gameNumber > m_arenaData.arenaList[index].gameNumber ? item.gameNumber : m_arenaData.arenaList[index].gameNumber;
        m_arenaData.arenaList[index].gameNumber = tmpArena.gameNumber;
        if (index == 1)
        {
            Debugger.Log("(((((((((((((((((())))))))))))item.gameNumber = " + item.gameNumber);
        }
        return tmpArena;
    }

    /// <summary>
    /// Builds the upload from local state. The arena entries cover the first five slots, with
    /// 1-based ids, and null slots are skipped. The skin list holds skin 1 plus every skin
    /// getIsUnlockSkinId reports as unlocked.
    /// </summary>
    private SendUserDataContent createUserData()
    {
        SendUserDataContent tmpContent = new SendUserDataContent();
        tmpContent.userId = m_nUserId;
        // NetConfig.platform must be a numeric string, or int.Parse throws.
        tmpContent.idType = int.Parse(NetConfig.platform);  //  0->360 ; 1-> pp 助手; 2-> 其他
        string deviceId = DeviceHelper.getDeviceId();
        tmpContent.deviceId = deviceId;
        tmpContent.isDomestic = UmengUtils.m_channel == ChannelType.CN ? 1 : 0;
        tmpContent.channelId = NetForNotice.Instance.GetChannel();

        BuyHeroActivitiesDataManager.DebugLog("channelId", tmpContent.channelId.ToString());
        List<SkinData> tmpSkinList = new List<SkinData>();
        if (Debugger.ifLog)
        {
            Debugger.Log("deviceid add devicePlatform is " + tmpContent.deviceId);
        }
        tmpContent.currentSkinId = m_nCurSkinId;
        tmpContent.currentResSkinId = m_nResSkinId;
        tmpContent.coin = m_nCoinNum;
        tmpContent.diamond = m_nDiamondNum;
        // Sent as 0 for a new user and 1 otherwise; responseSyncUserData reads the server's
        // isNewUser the same way.
        tmpContent.isNewUser = m_bIsNewUser ? 0 : 1;
        tmpContent.finalScore = m_nFinalScore;
        tmpContent.arenaData = new ServerUserArenaData();
        tmpContent.arenaData.highFirstUnlock = m_arenaData.heighFirstUnlock;
        // Sends the whole-hour UTC offset shifted by 12, so UTC+8 sends 20 and UTC-5 sends 7. A
        // +5:30 zone sends 17, because the minutes are dropped.
        tmpContent.timeZone = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours + 12;

        List<ServerUserArenaItemData> tmpArenaList = new List<ServerUserArenaItemData>();
        for (int i = 0; i < 5; i++)
        {
            UserArenaOne tmpOne = m_arenaData.arenaList[i];
            if (tmpOne == null)
                continue;
            ServerUserArenaItemData tmpItemData = new ServerUserArenaItemData();
            tmpItemData.arenaId = i + 1;
            tmpItemData.unlock = tmpOne.unlock ? 1 : 0;
            tmpItemData.maxonlineScore = tmpOne.maxonlineScore;
            tmpItemData.maxofflineScore = tmpOne.maxofflineScore;
            tmpItemData.killonline = tmpOne.killonline;
            tmpItemData.killoffline = tmpOne.killoffline;
            tmpItemData.killonlineover = tmpOne.killonlineover;
            tmpItemData.killofflineover = tmpOne.killofflineover;
            tmpItemData.maxHPonline = tmpOne.maxHPonline;
            tmpItemData.maxHPoffline = tmpOne.maxHPoffline;
            tmpItemData.gameNumber = tmpOne.gameNumber;
            tmpArenaList.Add(tmpItemData);
        }

        tmpContent.arenaData.list = tmpArenaList.ToArray();

        List<SkinItemConfig> tmpSkinIdList = LoadSkill.getSkinConfigList();

        // Skin 1 is always listed. Other skins appear only when unlocked, so every entry's unlock
        // value is 1; skins granted through an owned new-player card count as unlocked here.
        for (int i = 0; i < tmpSkinIdList.Count; ++i)
        {
            if (tmpSkinIdList[i].id == 1)
            {
                SkinData tmpSkinData = new SkinData();
                tmpSkinData.id = 1;
                tmpSkinData.unlock = 1;
                tmpSkinList.Add(tmpSkinData);
            }
            else if (getIsUnlockSkinId(tmpSkinIdList[i].id))
            {
                SkinItemConfig item = tmpSkinIdList[i];
                SkinData tmpSkinData = new SkinData();
                tmpSkinData.id = item.id;
                tmpSkinData.unlock = getIsUnlockSkinId(item.id) ? 1 : 0;
                tmpSkinList.Add(tmpSkinData);
            }
        }
        tmpContent.skinData = tmpSkinList.ToArray();
        return tmpContent;
    }

    /// <summary>
    /// Zeroes and locks every arena entry in memory and stores an empty string as the arena data.
    /// </summary>
    private void clearArenaData()
    {
        for (int i = 0; i < m_arenaData.arenaList.Length; ++i)
        {
            m_arenaData.arenaList[i].maxonlineScore = 0;
            m_arenaData.arenaList[i].maxofflineScore = 0;
            m_arenaData.arenaList[i].killonline = 0;
            m_arenaData.arenaList[i].killoffline = 0;
            m_arenaData.arenaList[i].killonlineover = 0;
            m_arenaData.arenaList[i].killofflineover = 0;
            m_arenaData.arenaList[i].maxHPonline = 0;
            m_arenaData.arenaList[i].maxHPoffline = 0;
            m_arenaData.arenaList[i].gameNumber = 0;
            m_arenaData.arenaList[i].unlock = false;
        }
        LocalData.saveArenaData(string.Empty);
    }
    /// <summary>
    /// Resets the selected skin to 1 and marks every configured skin locked, including skin 1.
    /// </summary>
    private void clearSkinData()
    {
        setSkinId(1);
        List<SkinItemConfig> tmpSkinIdList = Singleton<ConditionManager>.Instance.getSkinConfigItem();
        foreach (SkinItemConfig skinItem in tmpSkinIdList)
        {
            setUnlockSkinId(skinItem.id, false);
        }
    }
    /// <summary>
    /// With no stored arena data, a fresh set of MAXARENANUMBER entries is created with only the
    /// low arena unlocked and saved at once. Otherwise the stored JSON is parsed as-is.
    /// </summary>
    private void initArenaData()
    {
        string strArenaData = m_localData.getArenaData(string.Empty);
        if (strArenaData == string.Empty)
        {
            //游戏初始化一低级场解锁
            UserArenaData data = new UserArenaData();
            data.arenaList = new UserArenaOne[ConstData.MAXARENANUMBER];
            for (int i = 0; i < ConstData.MAXARENANUMBER; ++i)
            {
                data.arenaList[i] = new UserArenaOne();
            }
            data.arenaList[(int)EArenaType.eLow].unlock = true;
            data.heighFirstUnlock = 0;
            m_arenaData = data;
            SaveArenaData();
        }
        else
        {
            m_arenaData = JsonMapper.ToObject<UserArenaData>(strArenaData);
            if (Debugger.ifLog)
            {
                Debugger.Log("init local data(((((((((((((((((())))))))))))UserDataManager.Instance.arenaData.arenaList[(int)EArenaType.eLow].gameNumber = " + UserDataManager.Instance.arenaData.arenaList[(int)EArenaType.eLow].gameNumber);
            }
        }
    }

    /// <summary>
    /// Serializes the whole arena data. It does nothing before init has created or loaded it.
    /// </summary>
    public void SaveArenaData()
    {
        if (m_arenaData == null)
        {
            return;
        }
        string json = JsonMapper.ToJson(m_arenaData);
        m_localData.saveArenaData(json);
    }
    /// <summary>
    /// Entry point for start-up: runs init and makes sure skin 1 is unlocked.
    /// </summary>
    public void OnStart()
    {
        init();
        Singleton<UserDataManager>.Instance.setUnlockSkinId(1, true);
    }

    // internal section
    public void setAIBestScore(int aiBestScore)
    {
        OfflineBestScore = aiBestScore;
    }
    public int getAIBestScore()
    {
        return OfflineBestScore;
    }
    public void setBattleBestScore(int battleBestScore)
    {
        OnlineBestScore = battleBestScore;
    }
    public int getBattleBestScore()
    {
        return PlayerPrefs.GetInt("BattleBestScore", 0);
    }
    public void setBestScore(int score)
    {
        BestScore = score
        ;
    }
    public int getBestScore()
    {
        return BestScore
        ;
    }
    public void setFinalScore(int score)
    {
        FinalScore = score;
    }
    public int getFinalScore()
    {
        return FinalScore;
    }
    /// <summary>
    /// Collected state lives in PlayerPrefs under "pokedex" plus the index, with 1 meaning
    /// collected.
    /// </summary>
    public bool getIsCollect(int index)
    {
        string strKey = "pokedex" + index.ToString();
        return PlayerPrefs.GetInt(strKey, 0) == 1;
    }
    /// <summary>
    /// The collected counter rises only the first time an index is marked.
    /// </summary>
    public void setNewCollect(int index)
    {
        string strKey = "pokedex" + index.ToString();
        bool bCollect = getIsCollect(index);
        if (!bCollect)
        {
            PlayerPrefs.SetInt(strKey, 1);
            addCollectNumber();
        }
    }
    private void addCollectNumber()
    {
        int number = getCollectNumber();
        number++;
        PlayerPrefs.SetInt("collectNumber", number);
    }
    private int getCollectNumber()
    {
        return PlayerPrefs.GetInt("collectNumber", 0);
    }
    /// <summary>
    /// Checks indices 1 to the skill count and returns the whole-number percentage, rounded down.
    /// For example, 7 of 30 gives 700 / 30 = 23.
    /// </summary>
    public int getCollectPercent()
    {
        int maxNumber = Singleton<SkillManager>.Instance.m_skillContent.Count;
        int collectCount = 0;
        for (int i = 1; i <= maxNumber; i++)
        {
            if (getIsCollect(i))
            {
                collectCount++;
            }
        }
        return collectCount * 100 / maxNumber;
    }
    /// <summary>
    /// Persists the skin and asks the Lua login panel to refresh its head sprite.
    /// </summary>
    public void setSkinId(int skinId)
    {
        SkinId = skinId;
        LuaFramework.Util.CallMethod("ViewLoginPanel", "RefreshCurHeadSprite");
    }
    public int getSkinId()
    {
        return SkinId;
    }
    public void setUnlockSkinId(int skinId, bool isUnlock)
    {
        m_localData.saveSkinState("skinIdlock" + skinId, isUnlock);
    }
    /// <summary>
    /// While an owned new-player card is active, any skin whose config has buy equal to 1 counts as
    /// unlocked even if local storage says otherwise. getIsUnlockSkinIdNeedLogic reads only local
    /// storage.
    /// </summary>
    public bool getIsUnlockSkinId(int skinId)
    {
        if (Singleton<UserDataManager>.Instance.ActivityNewPlayerCardIsOpen() && Singleton<UserDataManager>.Instance.GetNewCardIsOpen())
        {
            SkinItemConfig tmpConfig = LoadSkill.getSkinItemConfigOfKey(skinId);
            if (tmpConfig != null)
            {
                if (tmpConfig.buy == 1)
                {
                    return true;
                }
            }

        }

        return m_localData.getSkinUnlock("skinIdlock" + skinId, false);
    }

    public bool getIsUnlockSkinIdNeedLogic(int skinId)
    {
        return m_localData.getSkinUnlock("skinIdlock" + skinId, false);
    }

    public EArenaType getArenaType()
    {
        return ArenaType;
    }
    public void setArenaType(EArenaType type)
    {
        ArenaType = type;
    }
    public bool getArenaUnlock(EArenaType type)
    {
        return m_arenaData.arenaList[(int)type].unlock;
    }

    /// <summary>
    /// Unlocking the high arena for the first time sets heighFirstUnlock to 1, which
    /// getShowHeighGuide reads as "show the guide". Unlocking it again leaves the flag as is.
    /// </summary>
    public void setArenaUnlock(EArenaType type)
    {
        if (type == EArenaType.eHeigh && !m_arenaData.arenaList[(int)type].unlock)
        {
            m_arenaData.heighFirstUnlock = 1;
        }
        m_arenaData.arenaList[(int)type].unlock = true;
        SaveArenaData();
    }
    /// <summary>
    /// True only when the value is exactly 1. setArenaHeighFirstUnlock raises it to 2, so the
    /// high-arena guide shows once.
    /// </summary>
    public bool getArenaHeighFirstUnlock()
    {
        return m_arenaData.heighFirstUnlock == 1 ? true : false;
    }
    public void setArenaHeighFirstUnlock()
    {
        m_arenaData.heighFirstUnlock++;
        SaveArenaData();
    }
    public bool getShowHeighGuide()
    {
        return getArenaUnlock(EArenaType.eHeigh) && getArenaHeighFirstUnlock();
    }
    /// <summary>
    /// Reads ConstData.ARENADATA from PlayerPrefs. When it is empty, default arena data is built,
    /// installed as the live data and saved. When it is present, a freshly parsed copy is returned
    /// and the live data is left unchanged.
    /// </summary>
    public UserArenaData GetArenaData()
    {
        string strArenaData = PlayerPrefs.GetString(ConstData.ARENADATA, string.Empty);
        if (strArenaData == string.Empty)
        {
            //游戏初始化一低级场解锁
            UserArenaData data = new UserArenaData();
            data.arenaList = new UserArenaOne[ConstData.MAXARENANUMBER];
            for (int i = 0; i < ConstData.MAXARENANUMBER; ++i)
            {
                data.arenaList[i] = new UserArenaOne();
            }
            data.arenaList[(int)EArenaType.eLow].unlock = true;
            data.heighFirstUnlock = 0;
            m_arenaData = data;
            SaveArenaData();
            return data;
        }
        UserArenaData tmpData = JsonMapper.ToObject<UserArenaData>(strArenaData);
        return tmpData;
    }

    public void SetSkinResID(int skinResId)
    {
        ResSkinId = skinResId;
    }
    public int GetSkinResID()
    {
        return ResSkinId;
    }

    /// <summary>
    /// The perpetual card value is written in binary and reparsed as decimal, so each decimal digit
    /// is one bit. For example, 5 becomes "101" and then 101: the last digit (bit 0) is 1, the
    /// middle digit (bit 1) is 0, and 101 / 100 = 1. The three methods test bit 0, bit 1 and any
    /// bit from 2 up.
    /// </summary>
    public bool haveBreakThroughCard()
    {
        int cardLink = NativeDataManager.Instance.getWeekCardPerpetual();
        string tmpstr = System.Convert.ToString(cardLink, 2);
        cardLink = int.Parse(tmpstr);
        return ((cardLink % 100) % 10 > 0) ? true : false;
    }
    public bool haveIncreaseGoldencoinsCard()
    {
        int cardLink = NativeDataManager.Instance.getWeekCardPerpetual();
        string tmpstr = System.Convert.ToString(cardLink, 2);
        cardLink = int.Parse(tmpstr);
        return ((cardLink % 100) / 10 > 0) ? true : false;
    }
    public bool haveIncreaseLuckyboxCard()
    {
        int cardLink = NativeDataManager.Instance.getWeekCardPerpetual();
        string tmpstr = System.Convert.ToString(cardLink, 2);
        cardLink = int.Parse(tmpstr);
        return ((cardLink / 100) > 0) ? true : false;
    }



    /// <summary>
    /// 七天登录活动 数据弄
    /// </summary>
    public void GetSevenLoginActivityData()
    {
        if (!DeviceHelper.isNetworkReady()|| GzDebug.gz_test_SHOW_SevenLogic)
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new UnityEngine.Vector3(0, Screen.height / 10f * 2f, 0));
            return;
        }
        if (Singleton<TempNetData>.Instance.sevenloginAwardConfig == null)
        {
            Singleton<TipsManager>.Instance.showTipOnce("正在请求，请稍后再试", new UnityEngine.Vector3(0, Screen.height / 10f * 2f, 0));
            return;

        }
        UIManager.CreateUI(UIType.UI_SevenLoginActivity);


    }

    /// <summary>
    /// 协议11  平台活动获取数据
    /// </summary>
    /// <param name="isAutoOpen"></param>
    public void GetChristmasActivityData(bool isAutoOpen = false)
    {
        if (!DeviceHelper.isNetworkReady())
        {
            Debugger.Log("wwss 当前没有网络，无法解锁皮肤");
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
            return;
        }
        IsAutoOpen = isAutoOpen;
        JsonObject param = new JsonObject();
        param.encode("userId", UserId);
        param.encode("clientVersion", Debugger.cv);
        param.encode("systemType", Debugger.systemType);
        param.encode("channelId", NetForNotice.Instance.GetChannel());
        param.encode("hardId", DeviceHelper.getDeviceId());

        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_ChristmasActivityData, param, string.Empty, RecvChristmasActivityData);
    }
    /// <summary>
    /// 协议11  平台活动获取数据
    /// </summary>
    /// <param name="netData"></param>
    private void RecvChristmasActivityData(NetData netData)
    {

        if (netData._isSuccess && netData._data.Length > 0)
        {
            ChristmasRecvData = JsonMapper.ToObject<ChristmasRecvContent>(netData._data);
            if (ChristmasRecvData.code == 0)
            {
                if (IsAutoOpen)
                {
                    ChristmasPanel.CheckDataAndOpenUI();
                }
                else
                {
                    UIManager.CreateUI(UIType.UI_ChristmasPanel);
                }
            }
            else if (ChristmasRecvData.code == -101)
            {
                Singleton<UserDataManager>.Instance.mSaleActiveOpen = false;
                //发送公告 提醒用户
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("xmas_login_finish_tips"), new Vector3(0, UnityEngine.Screen.height / 10f * 2f, 0));
                Debug.LogError("code : " + ChristmasRecvData.code + " message : " + ChristmasRecvData.message);
                

            }
            else
            {
                Debug.LogError("code : " + ChristmasRecvData.code + " message : " + ChristmasRecvData.message);
            }
        }

        EventDispatcher.instance.InvokeEvent(EventNameList.eEventChristmasUpdate, null);
        IsAutoOpen = false;
    }
    /// <summary>
    /// A gift is claimable while fewer than 7 draws are made and logins exceed draws. With 5 draws,
    /// it is blocked when record positions 1 and 6 are both '0' and skins 15 and 16 are both
    /// unlocked. With 6 draws, it is blocked when position 1 is '0' with skin 15 unlocked, or
    /// position 6 is '0' with skin 16 unlocked.
    /// </summary>
    public bool CanAcceptGift()
    {
        bool tmpRes = Singleton<TempNetData>.Instance.userSevenDrawLoginCount < 7 &&
              Singleton<TempNetData>.Instance.userSevenLoginCount > Singleton<TempNetData>.Instance.userSevenDrawLoginCount;
        if (tmpRes)
        {
            if (Singleton<TempNetData>.Instance.userSevenDrawLoginCount == 5)
            {
                if (Singleton<TempNetData>.Instance.userSevenDrawRecord[1] == '0' &&
                    Singleton<TempNetData>.Instance.userSevenDrawRecord[6] == '0' &&
                   Singleton<UserDataManager>.Instance.getIsUnlockSkinId(15) && Singleton<UserDataManager>.Instance.getIsUnlockSkinId(16))
                {
                    return false;
                }
            }
            else if (Singleton<TempNetData>.Instance.userSevenDrawLoginCount == 6)
            {
                if (Singleton<TempNetData>.Instance.userSevenDrawRecord[1] == '0' &&
                    Singleton<UserDataManager>.Instance.getIsUnlockSkinId(15))
                {
                    return false;
                }
                if (Singleton<TempNetData>.Instance.userSevenDrawRecord[6] == '0' &&
                   Singleton<UserDataManager>.Instance.getIsUnlockSkinId(16))
                {
                    return false;
                }
            }
        }

        return tmpRes;
    }
    /// <summary>
    /// Uses the same 5- and 6-draw skin rules as CanAcceptGift, plus 7 or more draws, but ignores
    /// the login count.
    /// </summary>
    public bool SevenDaysOver()
    {
        if (Singleton<TempNetData>.Instance.userSevenDrawLoginCount >= 7)
        {
            return true;
        }
        else if (Singleton<TempNetData>.Instance.userSevenDrawLoginCount == 5)
        {
            if (Singleton<TempNetData>.Instance.userSevenDrawRecord[1] == '0' &&
                    Singleton<TempNetData>.Instance.userSevenDrawRecord[6] == '0' &&
                   Singleton<UserDataManager>.Instance.getIsUnlockSkinId(15) && Singleton<UserDataManager>.Instance.getIsUnlockSkinId(16))
            {
                return true;
            }
        }
        else if (Singleton<TempNetData>.Instance.userSevenDrawLoginCount == 6)
        {
            if (Singleton<TempNetData>.Instance.userSevenDrawRecord[1] == '0' &&
                    Singleton<UserDataManager>.Instance.getIsUnlockSkinId(15))
            {
                return true;
            }
            if (Singleton<TempNetData>.Instance.userSevenDrawRecord[6] == '0' &&
                   Singleton<UserDataManager>.Instance.getIsUnlockSkinId(16))
            {
                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// Used to put the lowest bit of the seven-day draw record first.
    /// </summary>
    public string ReverseStr(string text)
    {
        char[] charArray = text.ToCharArray();
        System.Array.Reverse(charArray);
        return new string(charArray);
    }
    /// <summary>
    /// True until TK_QUALIFY_SEND_DAY_SCORE holds today's string.
    /// </summary>
    public bool sendQualifyScore()
    {
        if (PlayerPrefs.GetString(TK_QUALIFY_SEND_DAY_SCORE) != GzOptimization.getCurDayStrig())
        {
            return true;
        }
        return false;
    }

    public static bool offlineShowInsert()
    {
        if (PlayerPrefs.GetString(OFFLINE_SHOW_INTERSTITIAL_PER_DAY) != GzOptimization.getCurDayStrig())
        {
            return true;
        }
        return false;
    }

    public static bool luandouShowInsert()
    {
        if (PlayerPrefs.GetString(LUADOU_SHOW_INTERSTITIAL_PER_DAY) != GzOptimization.getCurDayStrig())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断是否是当天第一次 进入游戏 在LoginPanelManager中进行的初始化
    /// 在被调用进行判断 防止一次性判断
    /// </summary>
    /// <returns></returns>
    public bool isCurDayFirstInGame()
    {
        if (PlayerPrefs.GetString(FOUI_FIRST_LOAD_GAME) != GzOptimization.getCurDayStrig())
        {
            return true;
        }
        return false;
    }

    public void setCurDayFirstInGame()
    {
        PlayerPrefs.SetString(FOUI_FIRST_LOAD_GAME, GzOptimization.getCurDayStrig());
    }

    /// <summary>
    /// 获取周六周日活动数据
    /// </summary>
    /// <returns></returns>
    public List<ActivityVarItem> GetActivityVarItems()
    {
        List<ActivityVarItem> tmpItesm = new List<ActivityVarItem>();
        for (int i = 0; i < allActivityItem.Count; i++)
        {
            if (allActivityItem[i].ActivityId != 1)
            {
                tmpItesm.Add(allActivityItem[i]);
            }
        }
        for (int i = 0; i < allActivityItem.Count; i++)
        {
            if (allActivityItem[i].ActivityId == 1)
            {
                tmpItesm.Add(allActivityItem[i]);
            }
        }
        return tmpItesm;
    }
    /// <summary>
    /// 向集合长传递项目 并管理该列内容 添加过重复的 或者不需要展示的
    /// </summary>
    /// <param name="varItem"></param>
    public void PutActivityVarItem(ActivityVarItem varItem)
    {

        if (!HasHaveCurActivity(varItem))
        {
            if (Debugger.ifLog)
            {
                Debugger.LogError("id:" + varItem.ActivityId);
                Debugger.LogError("IsActive:" + varItem.IsActive);
                Debugger.LogError("exchangeIsActive:" + varItem.exchangeIsActive);
            }
            allActivityItem.Add(varItem);
        }
    }

    public bool HasHaveCurActivity(ActivityVarItem vatrItem)
    {
        for (int i = 0; i < allActivityItem.Count; i++)
        {
            if (vatrItem.ActivityId == allActivityItem[i].ActivityId)
            {
                return true;
            }
        }
        return false;

    }
    /// <summary>
    /// 判断是否有开启的活动
    /// </summary>
    public bool HaveHasOpenActivity()
    {

        for (int i = 0; i < allActivityItem.Count; i++)
        {
            if (allActivityItem[i].exchangeIsActive == 1)
            {
                return true;
            }
        }
        return false;
    }

    public void loadConfigLogic()
    {
        loadConfigLogicNew();
    }


    /// <summary>
    /// With CDN logic on, the CDN data is fetched first; otherwise the chain continues at once with
    /// loadConfigOfCdnEnd.
    /// </summary>
    public void loadConfigLogicNew()
    {
        if (Singleton<GzCdnManager>.Instance.canCdnLofic())
            Singleton<GzCdnManager>.Instance.GetCdnOfWWW();
        else
            Singleton<UserDataManager>.Instance.loadConfigOfCdnEnd();
    }

    /// <summary>
    /// Sends the config request and then the user-data sync unconditionally.
    /// </summary>
    public void loadConfigLogicOld()
    {
        loadConfig();
        LuaFramework.Util.CallMethod("InitDataProtocalManager", "SyncUserDataBefore40Pro");
        syncUserData();
    }

    /// <summary>
    /// When canProtocol63OverSend40 is true, loadConfig sends the sync itself, so this returns
    /// early to avoid a second sync; otherwise it sends the sync here.
    /// </summary>
    public void loadConfigOfCdnEnd()
    {
        loadConfig();
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshUiTheatre, null);

        if (GzCdnConfig.canProtocol63OverSend40())
            return;
        LuaFramework.Util.CallMethod("InitDataProtocalManager", "SyncUserDataBefore40Pro");
        syncUserData();
    }
    /// <summary>
    /// 抽象单抽方法
    /// </summary>
    /// <param name="key"></param>

    public void ForcePanelSucces(string type, string key)
    {
        PlayerPrefs.SetInt(type, PlayerPrefs.GetInt(type) + 1);
        if (PlayerPrefs.GetInt(type) >= FOUI_FORCE_LIMIT)
        {
            //上传成功次数已满测试事件
            GzTK.TKEvent(GzTK.TKE_FORCE_TO_LIMIT);
        }
        if (type == FOUI_NEW_PLAYER_NUM)
        {
            GzTK.TKEvent(GzTK.TKE_Force_New_Player_Panel);
        }
        else
        {
            GzTK.TKEvent(GzTK.TKE_Force_First_Pay_Panel);
        }
        if (key != string.Empty)
        {
            PlayerPrefs.SetString(key, GzOptimization.getCurDayStrig());
        }
    }

    public static bool IsChannelHasAd()
    {
        return GzAdManager.IsSupportVedioAd();
    }

#region 推广

    /// <summary>
    /// Goes through the property setter so the battle royale state event fires, persists the
    /// finished state and refreshes the login indicator.
    /// </summary>
    public void SetSyncFinished()
    {
        this.UserSynchroizedType = UserSynchroizedType.SynchronizedFinish;

        LocalData.saveSyncDataSucceed((int)UserSynchroizedType.SynchronizedFinish);

        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshLoginCircle, null);
    }

    public bool IsSyncFinished()
    {
        return this.UserSynchroizedType == UserSynchroizedType.SynchronizedFinish;
    }

#endregion

}
