/*
 * Each public method sends one infoc report: it lists alternating keys and values, and report
 * joins them into a query-style string before DeviceHelper.reportInfoc gets it with an arrow_*
 * table name. The enums supply the numeric codes. For example, GuideManager.startGuide calls
 * reportNewUserGuide(3, 1), which sends "step=3&level=1" to arrow_new_user_guide.
 */
using System.Text;

/// <summary>
/// infoc 数据上报: 每个上报拼成 "key=value&..." 交给 DeviceHelper.reportInfoc (表名 arrow_*)。
/// </summary>
public class InfocUtils
{
    //广告上报的动作 (reportAdsArchive 第二个参数)
    public enum AD_TYPE
    {
        /// <summary>
        /// These numbers are the action values of the ad report; callers pass them as ints to
        /// reportAdsArchive.
        /// </summary>
        ARCHIVE_AD = 1,
        ARCHIVE_AD_READY = 2,
        ARCHIVE_AD_ERRORCODE = 3,
        ARCHIVE_AD_PLAY = 4,
        ARCHIVE_AD_FINISH = 5,
    }

    //视频剧场的广告动作
    public enum AD_ARCH
    {
        AD_CAN_SHOW = 1,
        AD_NO_READY = 2,
        AD_VIDEOPLAYING = 3,
        AD_LOOK_VALID = 4,
    }

    /// <summary>
    /// Sent as the type of arrow_relive, so giving up is reported as 0.
    /// </summary>
    public enum RELIVE_TYPE
    {
        RELIVE_TYPE_GIVE_UP = 0,
        RELIVE_TYPE_VIDEO = 1,
        RELIVE_TYPE_DIAMOND = 2,
        RELIVE_TYPE_COIN = 3,
    }

    public enum DIAMOND_GET_TYPE
    {
        DIAMOND_GET_TYPE_BUY = 1,
        DIAMOND_GET_TYPE_FIRST_CHARGE = 2,
        DIAMOND_GET_TYPE_ONE_DOLLAR = 3,
        DIAMOND_GET_TYPE_DOUBLE = 4,
        DIAMOND_GET_TYPE_WEEKCARD_REWARD_NORMAL = 5,
        DIAMOND_GET_TYPE_WEEKCARD_REWARD_HIGH = 6,
        DIAMOND_GET_TYPE_VIDEO_REWARD_TOTAL_REWARD = 7,
        DIAMOND_GET_TYPE_QUALIFYING_SEASON_REWARD = 8,
    }

    public enum DIAMOND_USE_TYPE
    {
        DIAMOND_USE_TYPE_RELIVE = 1,
        DIAMOND_USE_TYPE_BUY_HERO = 2,
        DIAMOND_USE_TYPE_BUY_COIN = 3,
    }

    /// <summary>
    /// Sent as the click value of arrow_battleroyale_enter.
    /// </summary>
    public enum BattleRoyaleEnterClickType
    {
        BattleRoyaleEnterClickType_Enter = 1,
        BattleRoyaleEnterClickType_Cancel = 2,
        BattleRoyaleEnterClickType_InBattle = 3,
    }

    public enum BuyHeroActivitiesAction
    {
        Show = 1,
        ClickShowButton = 2,
        ClickBuyButton = 3,
    }

    // 把成对的 key, value 拼成 "k1=v1&k2=v2"
    private static void report(string table, params object[] pairs)
    {
        StringBuilder sb = new StringBuilder();
        // The loop reads two entries at a time and stops when no value is left. With an odd count
        // the last key is dropped: ("a", 1, "b") gives "a=1". With no pairs the result is an empty
        // string.
        for (int i = 0; i + 1 < pairs.Length; i += 2)
        {
            // Puts the separator only between pairs, so there is never a leading or trailing '&'.
            if (sb.Length > 0)
                sb.Append('&');
            // Values are written through their ToString without escaping, and a null value writes
            // nothing after '='.
            sb.Append(pairs[i]).Append('=').Append(pairs[i + 1]);
        }
        DeviceHelper.reportInfoc(table, sb.ToString());
    }

    public static void reportAdsArchive(AdsManager.AD_SENCE scene, int action)
    {
        // The enum is cast to int because appending an enum object would write its name instead of
        // its number.
        report("arrow_ads", "scene", (int)scene, "action", action);
    }

    public static void ReportDiamondGet(DIAMOND_GET_TYPE type, int count, string productId = "", string orderId = "")
    {
        // The default empty ids still send the keys, as in "type=1&count=100&productid=&orderid=".
        report("arrow_diamond_get", "type", (int)type, "count", count, "productid", productId, "orderid", orderId);
    }

    public static void ReportDiamondUse(DIAMOND_USE_TYPE type, int count)
    {
        report("arrow_diamond_use", "type", (int)type, "count", count);
    }

    public static void ReportRelive(RELIVE_TYPE type)
    {
        report("arrow_relive", "type", (int)type);
    }

    public static void reportBattleRoyaleEnter(BattleRoyaleEnterClickType type)
    {
        report("arrow_battleroyale_enter", "click", (int)type);
    }

    public static void reportBattleRoyaleFinish(int type)
    {
        report("arrow_battleroyale_finish", "type", type);
    }

    public static void reportBattleReward(int level, int mode, int net, int coin, int times, int score, int rank)
    {
        report("arrow_battle_reward", "level", level, "mode", mode, "net", net, "coin", coin, "times", times, "score", score, "rank", rank);
    }

    public static void reportBattleInfo(int passTime)
    {
        report("arrow_battle_info", "passtime", passTime);
    }

    public static void reportSkillOp(int skillId, int op)
    {
        report("arrow_skill_op", "skillid", skillId, "op", op);
    }

    public static void reportTabShow(TAB_SENCE scene, int action)
    {
        report("arrow_tab_show", "scene", (int)scene, "action", action);
    }

    public static void reportNewUserGuide(int step, byte level)
    {
        // A byte is appended as its decimal number, for example level 5 gives "level=5".
        report("arrow_new_user_guide", "step", step, "level", level);
    }

    public static void ReportBuyHeroActivities(BuyHeroActivitiesAction action)
    {
        report("arrow_buy_hero_activities", "action", (int)action);
    }

    public static void ReportAnnouncementPanel(int show, int click)
    {
        report("arrow_announcement", "show", show, "click", click);
    }

    public static void ReportNoticePanel(int show, int click, int close)
    {
        report("arrow_notice", "show", show, "click", click, "close", close);
    }

    public static void ReportClickSummerActivity(int action)
    {
        report("arrow_summer_activity", "action", action);
    }

    public static void ReportHaveHeroNew(int skinId, int source)
    {
        report("arrow_have_hero", "skinid", skinId, "source", source);
    }

    public static void ReportQualifyingScore(int roomId)
    {
        report("arrow_qualifying_score", "roomid", roomId);
    }

    public static void ReportQualifyingMatchTime()
    {
        // Called with no pairs, so the table gets an empty parameter string.
        report("arrow_qualifying_match_time");
    }

    public static void ReportSetGDPRSetting()
    {
        report("arrow_gdpr_setting");
    }

    public static void ReportTwoConfirm(byte button)
    {
        report("arrow_two_confirm", "button", button);
    }

    public static void ReportUsedHero()
    {
        report("arrow_used_hero");
    }
}
