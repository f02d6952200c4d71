/*
 * A singleton that reads and writes single values in Unity's PlayerPrefs, each under its own fixed
 * string key. Bools are stored as ints through GetBool and read back by comparing with 1. Getters
 * either take a default from the caller or use a fixed one (0, -1, an empty string or an ads
 * maximum), so an unset key is indistinguishable from a stored value equal to that default. A few
 * keys are prefixes with a number appended per arena, type or report. A few methods do more than
 * one get or set: the new-user check inverts its flag, the first-activation date writes itself on
 * first read, the arena hint also asks UserDataManager, and opening a gift box also decrements a
 * counter.
 */
using System;
using UnityEngine;

/// <summary>
/// Data kept on the device, in PlayerPrefs: the user's saved values, counters of ads and gift
/// boxes, week cards, game config and notice, and flags of screens already shown.
/// </summary>
public class NativeDataManager : Singleton<NativeDataManager>
{
    /// <summary>
    /// The string value, not the constant's name, is what gets stored: KEY_IS_NEW_USER lives under
    /// "guide" and KEY_TWO_NEW_HEROS_145_PANEL_SHOW under a name with 146_147. Changing any of
    /// these strings makes values already saved on a device read back as their defaults.
    /// </summary>
    private const string KEY_USERID = "userId";
    private const string KEY_NICK_NAME = "nickname";
    private const string KEY_COIN_NUM = "goldCoinCount";
    private const string KEY_DIAMOND_NUM = "diamondCount";
    private const string KEY_CUR_SKIN_ID = "skinId";
    private const string KEY_CUR_SKIN_RES_ID = "skinResId";
    private const string KEY_IS_NEW_USER = "guide";
    private const string KEY_BEST_SCORE = "bestScore";
    private const string KEY_FINAL_SCORE = "finalScore";
    private const string KEY_ARENA_TYPE = "arenatype";
    private const string KEY_OFFLINE_BEST_SCORE = "AIBestScore";
    private const string KEY_ONLINE_BEST_SCORE = "BattleBestScore";
    private const string KEY_NEW_GAMER = "arenanewgamer";
    /// <summary>
    /// Used as a prefix: the EArenaType value is appended with no separator, so type 2 is stored
    /// under "arenanewgamerReport2".
    /// </summary>
    private const string KEY_NEW_GAMER_REPORT = "arenanewgamerReport";
    private const string KEY_ON_LINE = "online";
    private const string KEY_FIRST_ACTIVE_DATA = "FistActivateDate";
    private const string KEY_TEST = "test";
    private const string KEY_LANGUAGE = "LANGUAGE";
    private const string KEY_TMP_NICK_NAME = "tempNickName";
    private const string KEY_HOME_VIDEO_COUNT = "LoginVideoCount";
    private const string KEY_INSERTSCREEN_AD = "insertScreenValidNum_AD";
    private const string KEY_INSERTSCREEN_AD_NUM = "insertScreenValidNum_AD_NUM";
    /// <summary>
    /// Used as a prefix: the arena number is appended, so arena 3 is stored under
    /// "arenaunlockright_3".
    /// </summary>
    private const string KEY_ARENA_UNLOCK_RIGHT = "arenaunlockright_";
    private const string KEY_SIX_VEDIO_UTCTIME = "six_vedio_utctime";
    private const string KEY_NET_CHECK_OUT = "net_check_out";
    private const string KEY_NEW_MONEY_SYSTEM = "newMoneySystem";
    private const string KEY_UMENG_TIME_BAR_TOUCH = "umeng_timebartouch";
    private const string KEY_5V5_PAIR_DATA = "5V5PairData";
    private const string KEY_5V5_START_TIME = "5v5StartTime";
    private const string KEY_INNERPUSH_GAMEOVER_COUNT = "InnerPushGameOverCount";
    private const string KEY_INNERPUSH_RESULT_SHOW_COUNT = "InnerPushResultShowCount";
    private const string KEY_ACCEPT_AWARD = "ACCEPT_AWARD";
    private const string KEY_SYNC_DATA_SUCCEED = "sync_data_succeed";
    /// <summary>
    /// Used as a prefix with the tab type appended, e.g. type 1 is stored under
    /// "is_show_new_skin_tab1".
    /// </summary>
    private const string KEY_IS_SHOW_NEW_SKIN_TAB = "is_show_new_skin_tab";
    private const string KEY_IS_OLD_USER_ACCEPT_AWARD = "is_old_user_accept_award";
    private const string KEY_GOLD_MARQUEE_COUNT = "gold_marquee_count";
    private const string KEY_OLD_USER_GAME_NUM = "old_user_game_num";
    private const string KEY_REGISTER_FLAG = "register_flag";
    private const string KEY_AI_ABTEST_DATE_LEVEL = "KEY_AI_ABTEST_DATE_LEVEL";
    private const string KEY_GET_GIFT_BOX_COUNTS_DAY = "key_get_gift_box_counts_day";
    private const string KEY_GET_GIFT_BOX_VIDEO_DAY = "key_get_gift_box_video_day";
    private const string KEY_HAS_CLICK_GIFT_BOX = "key_has_click_gift_box";
    private const string KEY_GET_GIFT_BOX_LEVEL = "key_get_gift_box_level";
    private const string KEY_PURCHASE_NOT_ENOUGH = "key_purchase_not_enough";
    private const string KEY_GAME_CONFIG_VERSION = "key_game_config_version";
    private const string KEY_GAME_CONFIG = "key_game_config";
    private const string KEY_ONLINE_MAXSCORE_DAY = "KEY_ONLINE_MAXSCORE_DAY";
    private const string KEY_OFFLINE_MAXSCORE_DAY = "KEY_OFFLINE_MAXSCORE_DAY";
    private const string KEY_MAXSCORE_DATE = "KEY_MAXSCORE_DATE";
    private const string KEY_LATEST_UPDATETIP_VERSION = "key_latest_updatetip_version";
    private const string KEY_TWO_NEW_HEROS_145_PANEL_SHOW = "KEY_TWO_NEW_HEROS_146_147_PANEL_SHOW";
    private const string KEY_FIRST_AD_RELIVE = "KEY_FIRST_AD_RELIVE";
    private const string KEY_WEEK_CARD_PERPETUAL = "KEY_WEEK_CARD_PERPETUAL";
    private const string KEY_WEEK_CARD_COMMON = "KEY_WEEK_CARD_COMMON";
    private const string KEY_WEEK_CARD_COMMONREMAIN = "KEY_WEEK_CARD_COMMONREMAIN";
    private const string KEY_WEEK_CARD_ADVANCE = "KEY_WEEK_CARD_ADVANCE";
    private const string KEY_WEEK_CARD_ADVANCEREMAIN = "KEY_WEEK_CARD_ADVANCEREMAIN";
    private const string KEY_NOTICE_VERSION = "KEY_NOTICE_VERSION";
    private const string KEY_NOTICE_JSONDATA = "KEY_NOTICE_JSONDATA";
    private const string KEY_WEEKEND_CUR_DAY_ACTIVE_SCORE = "KEY_WEEKEND_CUR_DAY_ACTIVE_SCORE";
    private const string KEY_DOUBLE_EGG_CUR_DAY_ACTIVE_SCORE = "KEY_DOUBLE_EGG_CUR_DAY_ACTIVE_SCORE";

    /// <summary>
    /// Encodes a bool as 1 or 0. Every bool reader here tests the stored int with == 1, so a stored
    /// 2 or -1 reads as false.
    /// </summary>
    private static int GetBool(bool value)
    {
        return value ? 1 : 0;
    }

    #region 用户
    public void saveUserId(int userId) { PlayerPrefs.SetInt(KEY_USERID, userId); }
    public void saveNickName(string nickName) { PlayerPrefs.SetString(KEY_NICK_NAME, nickName); }
    public string getNickName(string defaultValue) { return PlayerPrefs.GetString(KEY_NICK_NAME, defaultValue); }
    public void SetTempNickName(string nickName) { PlayerPrefs.SetString(KEY_TMP_NICK_NAME, nickName); }
    public string GetTempNickName() { return PlayerPrefs.GetString(KEY_TMP_NICK_NAME, string.Empty); }
    public void saveCoinNum(int num) { PlayerPrefs.SetInt(KEY_COIN_NUM, num); }
    public int getCoinNum(int defaultValue) { return PlayerPrefs.GetInt(KEY_COIN_NUM, defaultValue); }
    public void saveDiamondNum(int num) { PlayerPrefs.SetInt(KEY_DIAMOND_NUM, num); }
    public int getDiamondNum(int defaultValue) { return PlayerPrefs.GetInt(KEY_DIAMOND_NUM, defaultValue); }
    public void saveSkinId(int skinId) { PlayerPrefs.SetInt(KEY_CUR_SKIN_ID, skinId); }
    public int getSkinId(int defaultValue) { return PlayerPrefs.GetInt(KEY_CUR_SKIN_ID, defaultValue); }
    public void saveResSkinId(int skinId) { PlayerPrefs.SetInt(KEY_CUR_SKIN_RES_ID, skinId); }
    public int getResSkinId(int defaultValue) { return PlayerPrefs.GetInt(KEY_CUR_SKIN_RES_ID, defaultValue); }
    /// <summary>
    /// The key comes from the caller with no prefix, so a caller string that equals one of the
    /// constants above would overwrite that value.
    /// </summary>
    public void saveSkinState(string key, bool isUnlock) { PlayerPrefs.SetInt(key, GetBool(isUnlock)); }
    /// <summary>
    /// The default is encoded too, so a missing key returns defaultValue unchanged: true gives 1,
    /// which == 1 maps back to true.
    /// </summary>
    public bool getSkinUnlock(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, GetBool(defaultValue)) == 1; }

    // 保存的是“已经玩过”，所以新用户 = 没有保存过或保存的是 0
    public void saveNewUser(bool played) { PlayerPrefs.SetInt(KEY_IS_NEW_USER, GetBool(played)); }
    public bool getIsNewUser(bool defaultValue)
    {
        // With nothing saved the caller's defaultValue decides the answer, so the result for a
        // fresh install depends on what the caller passes.
        if (!PlayerPrefs.HasKey(KEY_IS_NEW_USER))
        {
            return defaultValue;
        }
        // Stored 0 (not played) returns true and stored 1 returns false, the reverse of what
        // saveNewUser was given.
        return PlayerPrefs.GetInt(KEY_IS_NEW_USER) == 0;
    }

    public void setRegisterFlag() { PlayerPrefs.SetInt(KEY_REGISTER_FLAG, 1); }
    public bool getRegisterFlag() { return PlayerPrefs.GetInt(KEY_REGISTER_FLAG, 0) == 1; }
    public void saveSyncDataSucceed(int type) { PlayerPrefs.SetInt(KEY_SYNC_DATA_SUCCEED, type); }
    /// <summary>
    /// The -1 default separates "never synced" from a stored type of 0.
    /// </summary>
    public int getSyncDataSucceed() { return PlayerPrefs.GetInt(KEY_SYNC_DATA_SUCCEED, -1); }
    public string getCheckOutString() { return PlayerPrefs.GetString(KEY_NET_CHECK_OUT, string.Empty); }
    public void setOldUserGameNum(int num) { PlayerPrefs.SetInt(KEY_OLD_USER_GAME_NUM, num); }
    public int getOldUserGameNum() { return PlayerPrefs.GetInt(KEY_OLD_USER_GAME_NUM, 0); }
    public void setTesting(bool testing) { PlayerPrefs.SetInt(KEY_TEST, GetBool(testing)); }
    public bool getTesting() { return PlayerPrefs.GetInt(KEY_TEST, 0) == 1; }
    public void setOnline(bool online) { PlayerPrefs.SetInt(KEY_ON_LINE, GetBool(online)); }
    public bool getOnline() { return PlayerPrefs.GetInt(KEY_ON_LINE, 0) == 1; }
    public void SetLanguage(SystemLanguage language) { PlayerPrefs.SetInt(KEY_LANGUAGE, (int)language); }
    /// <summary>
    /// The raw int is returned and the caller casts it back to SystemLanguage. An unset key also
    /// yields 0, so it reads the same as a saved enum value of 0.
    /// </summary>
    public int GetLanguage() { return PlayerPrefs.GetInt(KEY_LANGUAGE, 0); }

    // 第一次读取时记下当天 (yyyyMMdd)
    public int getFistActivateDate()
    {
        if (!PlayerPrefs.HasKey(KEY_FIRST_ACTIVE_DATA))
        {
            // Uses local time. yyyyMMdd parses to an eight-digit int, which fits in int. The write
            // happens only while the key is absent, so later reads keep the first day.
            PlayerPrefs.SetInt(KEY_FIRST_ACTIVE_DATA, int.Parse(DateTime.Now.ToString("yyyyMMdd")));
        }
        return PlayerPrefs.GetInt(KEY_FIRST_ACTIVE_DATA);
    }
    /// <summary>
    /// Overwrites the stored day. Because the key then exists, getFistActivateDate returns this
    /// value and never replaces it with today.
    /// </summary>
    public void setFistActivateDate(int date) { PlayerPrefs.SetInt(KEY_FIRST_ACTIVE_DATA, date); }
    #endregion

    #region 分数/竞技场
    public void saveBestScore(int score) { PlayerPrefs.SetInt(KEY_BEST_SCORE, score); }
    public int getBestScore(int defaultValue) { return PlayerPrefs.GetInt(KEY_BEST_SCORE, defaultValue); }
    public void saveOnlineBestScore(int score) { PlayerPrefs.SetInt(KEY_ONLINE_BEST_SCORE, score); }
    public int getOnlineBestScore() { return PlayerPrefs.GetInt(KEY_ONLINE_BEST_SCORE, 0); }
    public void saveOfflineBestScore(int score) { PlayerPrefs.SetInt(KEY_OFFLINE_BEST_SCORE, score); }
    public void setFinalScore(int score) { PlayerPrefs.SetInt(KEY_FINAL_SCORE, score); }
    public int getFinalScore() { return PlayerPrefs.GetInt(KEY_FINAL_SCORE, 0); }
    public void SetOnLineMaxScoreDay(int score) { PlayerPrefs.SetInt(KEY_ONLINE_MAXSCORE_DAY, score); }
    public int getOnLineMaxScoreDay() { return PlayerPrefs.GetInt(KEY_ONLINE_MAXSCORE_DAY, 0); }
    public void SetOffLineMaxScoreDay(int score) { PlayerPrefs.SetInt(KEY_OFFLINE_MAXSCORE_DAY, score); }
    public int getOffLineMaxScoreDay() { return PlayerPrefs.GetInt(KEY_OFFLINE_MAXSCORE_DAY, 0); }
    public void setMaxScoreDate(int date) { PlayerPrefs.SetInt(KEY_MAXSCORE_DATE, date); }
    public int gettMaxScoreDate() { return PlayerPrefs.GetInt(KEY_MAXSCORE_DATE, 0); }
    public void setABTestOneDayMaxLevel(int level) { PlayerPrefs.SetInt(KEY_AI_ABTEST_DATE_LEVEL, level); }

    public void saveArenaType(int type) { PlayerPrefs.SetInt(KEY_ARENA_TYPE, type); }
    /// <summary>
    /// The enum default is stored and returned as its int value, so callers get an int back, not an
    /// EArenaType.
    /// </summary>
    public int getArenaType(EArenaType defaultValue) { return PlayerPrefs.GetInt(KEY_ARENA_TYPE, (int)defaultValue); }
    /// <summary>
    /// The key is ConstData.ARENADATA rather than one of this class's constants.
    /// </summary>
    public void saveArenaData(string data) { PlayerPrefs.SetString(ConstData.ARENADATA, data); }
    public string getArenaData(string defaultValue) { return PlayerPrefs.GetString(ConstData.ARENADATA, defaultValue); }

    // 该竞技场已解锁、还没看过时显示提示
    public bool getArenaUnlockRight(int arena)
    {
        // Only arenas strictly above eALL and up to eDark, compared as ints, can show the hint.
        // Anything outside that range returns false before any lookup.
        if (arena <= (int)EArenaType.eALL || arena > (int)EArenaType.eDark)
        {
            return false;
        }
        // The unlock check runs first; the "seen" flag is read only for unlocked arenas. The hint
        // stays true until setNewArenaUnlock writes 1 for that arena number.
        return Singleton<UserDataManager>.Instance.getArenaUnlock((EArenaType)arena) && PlayerPrefs.GetInt(KEY_ARENA_UNLOCK_RIGHT + arena, 0) == 0;
    }
    /// <summary>
    /// No range check here: any int gets its own key, including arenas that getArenaUnlockRight
    /// would reject.
    /// </summary>
    public void setNewArenaUnlock(int arena) { PlayerPrefs.SetInt(KEY_ARENA_UNLOCK_RIGHT + arena, 1); }

    public int getArena20161115() { return PlayerPrefs.GetInt(KEY_NEW_GAMER, 0); }
    /// <summary>
    /// Each arena type has its own flag, so reporting one type leaves the others false.
    /// </summary>
    public bool getArena20161115Report(EArenaType type) { return PlayerPrefs.GetInt(KEY_NEW_GAMER_REPORT + (int)type, 0) == 1; }
    public void setArena20161115Report(EArenaType type) { PlayerPrefs.SetInt(KEY_NEW_GAMER_REPORT + (int)type, 1); }
    #endregion

    #region 奖励/活动
    public void setAcceptAward(int value) { PlayerPrefs.SetInt(KEY_ACCEPT_AWARD, value); }
    /// <summary>
    /// -1 means nothing was stored yet, which differs from a stored 0.
    /// </summary>
    public int getAcceptAward() { return PlayerPrefs.GetInt(KEY_ACCEPT_AWARD, -1); }
    public void setOldUserAcceptAward(int value) { PlayerPrefs.SetInt(KEY_IS_OLD_USER_ACCEPT_AWARD, value); }
    public int getOldUserAcceptAward() { return PlayerPrefs.GetInt(KEY_IS_OLD_USER_ACCEPT_AWARD, -1); }
    public void setNewMoneySystem(int value) { PlayerPrefs.SetInt(KEY_NEW_MONEY_SYSTEM, value); }
    public int getNewMoneySystem() { return PlayerPrefs.GetInt(KEY_NEW_MONEY_SYSTEM, -1); }
    public void setGoldMarqueeCount(int count) { PlayerPrefs.SetInt(KEY_GOLD_MARQUEE_COUNT, count); }
    public int getGoldMarqueeCount() { return PlayerPrefs.GetInt(KEY_GOLD_MARQUEE_COUNT, 0); }
    public void SetPurchaseNotEnough(bool value) { PlayerPrefs.SetInt(KEY_PURCHASE_NOT_ENOUGH, GetBool(value)); }
    public bool GetPurchaseNotEnough() { return PlayerPrefs.GetInt(KEY_PURCHASE_NOT_ENOUGH, 0) == 1; }
    public void saveWeekEndCurDayActiveScore(int score) { PlayerPrefs.SetInt(KEY_WEEKEND_CUR_DAY_ACTIVE_SCORE, score); }
    public int getWeekEndCurDayActiveScore() { return PlayerPrefs.GetInt(KEY_WEEKEND_CUR_DAY_ACTIVE_SCORE, 0); }
    public void saveDoubleEggCurDayActiveScore(int score) { PlayerPrefs.SetInt(KEY_DOUBLE_EGG_CUR_DAY_ACTIVE_SCORE, score); }
    public int getDoubleEggCurDayActiveScore() { return PlayerPrefs.GetInt(KEY_DOUBLE_EGG_CUR_DAY_ACTIVE_SCORE, 0); }

    // 新皮肤页签：看过之前一直提示
    public bool isShowNewSkinTab(int type) { return PlayerPrefs.GetInt(KEY_IS_SHOW_NEW_SKIN_TAB + type, 1) == 1; }
    /// <summary>
    /// Writes 0 for this type only. isShowNewSkinTab defaults to 1, so a type stays true until this
    /// is called for it.
    /// </summary>
    public void showNewSkinTabOver(int type) { PlayerPrefs.SetInt(KEY_IS_SHOW_NEW_SKIN_TAB + type, 0); }
    public int getTwoNewHeros145PanelShow() { return PlayerPrefs.GetInt(KEY_TWO_NEW_HEROS_145_PANEL_SHOW, 0); }
    public void SaveLatestUpdateTipVersion(int version) { PlayerPrefs.SetInt(KEY_LATEST_UPDATETIP_VERSION, version); }
    public int GetLatestUpdateTipVersion() { return PlayerPrefs.GetInt(KEY_LATEST_UPDATETIP_VERSION, 0); }
    public void setUmengBarTouchUpload() { PlayerPrefs.SetInt(KEY_UMENG_TIME_BAR_TOUCH, 1); }
    #endregion

    #region 宝箱
    public void SetGiftBoxCountsDay(int count) { PlayerPrefs.SetInt(KEY_GET_GIFT_BOX_COUNTS_DAY, count); }
    public int GetGiftBoxCountsDay() { return PlayerPrefs.GetInt(KEY_GET_GIFT_BOX_COUNTS_DAY, 0); }
    public void SetGiftBoxCountsVideoDay(int count) { PlayerPrefs.SetInt(KEY_GET_GIFT_BOX_VIDEO_DAY, count); }
    public int GetGiftBoxCountsVideoDay() { return PlayerPrefs.GetInt(KEY_GET_GIFT_BOX_VIDEO_DAY, 0); }
    public void SetGiftBoxLevel(int level) { PlayerPrefs.SetInt(KEY_GET_GIFT_BOX_LEVEL, level); }
    public int GetGiftBoxLevel() { return PlayerPrefs.GetInt(KEY_GET_GIFT_BOX_LEVEL, 0); }

    // 开了一次宝箱：记下点击，当天剩余次数减一
    public void SetGiftBoxClick()
    {
        // Marks that a box was clicked. This flag has no getter here, so it is only ever written.
        PlayerPrefs.SetInt(KEY_HAS_CLICK_GIFT_BOX, 1);
        // Reads and writes back the daily count with no lower bound: 3 becomes 2, but 0 becomes
        // -1.
        PlayerPrefs.SetInt(KEY_GET_GIFT_BOX_COUNTS_DAY, GetGiftBoxCountsDay() - 1);
    }
    #endregion

    #region 广告
    public void SetLoginVideoCount(int count) { PlayerPrefs.SetInt(KEY_HOME_VIDEO_COUNT, count); }
    /// <summary>
    /// Until the first save, the counter reads as the full AdsManager.loginVideoMaxNum allowance,
    /// not 0.
    /// </summary>
    public int GetLoginVideoCount() { return PlayerPrefs.GetInt(KEY_HOME_VIDEO_COUNT, AdsManager.loginVideoMaxNum); }
    public void SetInsertScreenValidNum(int num) { PlayerPrefs.SetInt(KEY_INSERTSCREEN_AD, num); }
    public int GetInsertScreenValidNum() { return PlayerPrefs.GetInt(KEY_INSERTSCREEN_AD, 0); }
    public void SetInsertScreenCount(int num) { PlayerPrefs.SetInt(KEY_INSERTSCREEN_AD_NUM, num); }
    /// <summary>
    /// Same pattern as the login-video count: an unset key reads as AdsManager.insertScreenMax.
    /// </summary>
    public int GetInsertScreenCount() { return PlayerPrefs.GetInt(KEY_INSERTSCREEN_AD_NUM, AdsManager.insertScreenMax); }
    public void setInnerPushGameOverCount(int count) { PlayerPrefs.SetInt(KEY_INNERPUSH_GAMEOVER_COUNT, count); }
    public int getInnerPushGameOverCount() { return PlayerPrefs.GetInt(KEY_INNERPUSH_GAMEOVER_COUNT, 0); }
    public void setInnerPushResultShowCount(int count) { PlayerPrefs.SetInt(KEY_INNERPUSH_RESULT_SHOW_COUNT, count); }
    public int getInnerPushResultShowCount() { return PlayerPrefs.GetInt(KEY_INNERPUSH_RESULT_SHOW_COUNT, 0); }
    public int getFirstReliveByAd() { return PlayerPrefs.GetInt(KEY_FIRST_AD_RELIVE, 0); }
    public string getSixVedioUtctime() { return PlayerPrefs.GetString(KEY_SIX_VEDIO_UTCTIME, string.Empty); }
    #endregion

    #region 周卡
    public void setWeekCardPerpetual(int value) { PlayerPrefs.SetInt(KEY_WEEK_CARD_PERPETUAL, value); }
    public int getWeekCardPerpetual() { return PlayerPrefs.GetInt(KEY_WEEK_CARD_PERPETUAL, 0); }
    public void setWeekCardCommon(int value) { PlayerPrefs.SetInt(KEY_WEEK_CARD_COMMON, value); }
    public int getWeekCardCommon() { return PlayerPrefs.GetInt(KEY_WEEK_CARD_COMMON, 0); }
    public void setWeekCardCommonRemain(int value) { PlayerPrefs.SetInt(KEY_WEEK_CARD_COMMONREMAIN, value); }
    /// <summary>
    /// -1 is returned when no remainder was ever saved, so it can be told apart from a stored 0
    /// days.
    /// </summary>
    public int getWeekCardCommonRemain() { return PlayerPrefs.GetInt(KEY_WEEK_CARD_COMMONREMAIN, -1); }
    public void setWeekCardAdvance(int value) { PlayerPrefs.SetInt(KEY_WEEK_CARD_ADVANCE, value); }
    public int getWeekCardAdvance() { return PlayerPrefs.GetInt(KEY_WEEK_CARD_ADVANCE, 0); }
    public void setWeekCardAdvanceRemain(int value) { PlayerPrefs.SetInt(KEY_WEEK_CARD_ADVANCEREMAIN, value); }
    /// <summary>
    /// Same -1 convention as the common card's remainder.
    /// </summary>
    public int getWeekCardAdvanceRemain() { return PlayerPrefs.GetInt(KEY_WEEK_CARD_ADVANCEREMAIN, -1); }
    #endregion

    #region 配置/公告/5v5
    public void saveGameConfigVersion(int version) { PlayerPrefs.SetInt(KEY_GAME_CONFIG_VERSION, version); }
    public int getGameConfigVersion() { return PlayerPrefs.GetInt(KEY_GAME_CONFIG_VERSION, 0); }
    public void saveGameConfig(string config) { PlayerPrefs.SetString(KEY_GAME_CONFIG, config); }
    public string getGameConfig() { return PlayerPrefs.GetString(KEY_GAME_CONFIG, string.Empty); }
    public void SetNoticeVersion(string version) { PlayerPrefs.SetString(KEY_NOTICE_VERSION, version); }
    public string GetNoticeVersion() { return PlayerPrefs.GetString(KEY_NOTICE_VERSION, string.Empty); }
    public void SetNoticeJsonData(string data) { PlayerPrefs.SetString(KEY_NOTICE_JSONDATA, data); }
    public string GetNoticeJsonData() { return PlayerPrefs.GetString(KEY_NOTICE_JSONDATA, string.Empty); }
    public void set5V5PairData(string data) { PlayerPrefs.SetString(KEY_5V5_PAIR_DATA, data); }
    public string get5V5PairData() { return PlayerPrefs.GetString(KEY_5V5_PAIR_DATA, string.Empty); }
    /// <summary>
    /// PlayerPrefs has no long setter, so the value is saved as its decimal string, e.g. 12345
    /// becomes "12345".
    /// </summary>
    public void set5V5StartGameTime(long time) { PlayerPrefs.SetString(KEY_5V5_START_TIME, time.ToString()); }
    /// <summary>
    /// Reverses set5V5StartGameTime with long.Parse. A missing key parses the "0" default to 0, and
    /// a stored string that is not a number makes long.Parse throw a FormatException.
    /// </summary>
    public long get5V5StartGameTime() { return long.Parse(PlayerPrefs.GetString(KEY_5V5_START_TIME, "0")); }
    #endregion
}
