/*
 * Singleton holding the session and match state that screens and network code read and write
 * directly through public fields. The three methods only reset or bump groups of fields. clear
 * wipes the room and pairing data, clearFightNumLogic resets the kill counters, and addReviveTime
 * advances the revive counters. isInGame is not stored; it is derived from gameState on every
 * read.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Data of the current session and match that the screens and the network code share: ids, the
/// pairing reply, kill counts, revive prices and counters, seven-day login state.
/// </summary>
public class TempNetData : Singleton<TempNetData>
{
    public GameState gameState = GameState.E_Game_Node;
    public CloseType closeType;
    // 在对局中（BattleManager 开局时置 E_Game_In_Game）
    public bool isInGame
    {
        // True only while gameState is exactly E_Game_In_Game; any other state, including the
        // E_Game_Node default, reads as not in game.
        get { return gameState == GameState.E_Game_In_Game; }
    }
    public bool isInitFood;
    public bool isSendCheckProcess;
    public bool bQuitByAverageQualityBad;

    // 玩家
    public int userId;
    public string nickName = string.Empty;
    public int playerLevel;
    /// <summary>
    /// Screen.width and Screen.height are read once, when the singleton is constructed, so these
    /// keep the start-up size unless something assigns them later.
    /// </summary>
    public int width = Screen.width;
    public int height = Screen.height;
    public string loginLogStr = string.Empty;
    // 首充赠送的皮肤 (皮肤表里 buy 为 3 的那一行)
    public int m_nFirstChargeRewardSkinId = LoadSkill.getFirstChargeSkinId();

    // 配桌/房间
    public JsonData pairJsonData;
    public HerosList herosList;
    public int roomId;
    public long entityId;
    public long roomCreateTime;
    public long roomEnterTime;
    public long enterRoomTime;
    public long serverTime;
    public long receiveNetDataTime;
    /// <summary>
    /// Fixed 100-byte scratch buffer allocated once and reused, not sized to any particular name.
    /// </summary>
    public byte[] tempNameBuffer = new byte[100];

    // 战斗
    public int score;
    public int EscapeRank;
    public int EscapeAlivePlayer;
    public int fightNum;
    /// <summary>
    /// Starts at -1, and clearFightNumLogic puts it back to -1, while fightNum is zeroed;
    /// topFightStartNum follows the same pattern.
    /// </summary>
    public int fightStartNum = -1;
    public int topFightNum;
    public int topFightStartNum = -1;
    public int redAllKills;
    public int blueAllKills;
    public int myAllKills;
    public int enemyAllKills;
    public int myKill;
    public List<ScoreData> myScoreData = new List<ScoreData>();
    public int learnSkillId;
    public int learnSkillType;

    // 离线复活时恢复的玩家状态
    public Vector3 m_offLinePlayerPos;
    public List<int> m_listLearnedSkills = new List<int>();
    public int m_nOffLineScore;
    public float m_fPlayerScale = 1f;

    // 复活
    public int ReliveTimes;
    public int ReviveTimesInARound;
    public int ShowRevivePanelTimes;
    public double ReliveDiamondCost;
    public int ReliveCoinCost;
    public double revieviveBaseDiamoud;
    public double reviveBaseCoin;
    /// <summary>
    /// Defaults to 1 rather than 0, the neutral value for a multiplier or exponent.
    /// </summary>
    public double revivePow = 1;
    public int battleReviveType;
    public int ReliveLevel;
    public int ReliveByAdVideoIndex;
    public int ReliveTimesInOneRound;
    public long ReviveTimeout;
    public long OnlineReliveSecTime;

    // 模式/活动
    public int OneUnlimitedMode;
    public long BattleRoyaleCDTime;
    public long BattleRoyaleStartTime;
    public int summerOpen;
    public SummerActivityContent summerActivity = new SummerActivityContent();
    public int userSevenLoginCount;
    public int userSevenDrawLoginCount;
    public string userSevenDrawRecord = string.Empty;
    public List<GetSevenActivityRewardReturn> sevenloginAwardConfig;

    // 复活一次
    public void addReviveTime()
    {
        // Bumps three counters together; ReliveTimesInOneRound is not touched here.
        ReliveTimes++;
        ReviveTimesInARound++;
        ShowRevivePanelTimes++;
    }

    // 一局开始前重置击杀起点
    public void clearFightNumLogic()
    {
        // Run before a match starts so the previous match's start markers and counts do not leak
        // into the new one.
        fightStartNum = -1;
        topFightStartNum = -1;
        fightNum = 0;
        topFightNum = 0;
    }

    // 清空房间数据
    public void clear()
    {
        // Resets only the room and pairing fields; serverTime, enterRoomTime, kill counts and
        // revive counters keep their values.
        pairJsonData = null;
        herosList = null;
        roomId = 0;
        entityId = 0;
        roomCreateTime = 0;
        roomEnterTime = 0;
    }
}
