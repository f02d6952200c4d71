/*
 * Gathers the integer codes shared by activity, achievement, reward and egg code: activity types
 * and IDs, achievement states, prop IDs and types, egg box and egg prop IDs, draw counts and
 * methods, reward levels and match IDs. All are plain ints, so values from different groups can be
 * mixed without a compile error; 3 is at once NEW_YEAR_ACTIVITY_TYPE, ACHIEVEMENT_IS_GOT,
 * SKIN_PROP_TYPE and MATCH_TIME_ID. Two static fields are writable and hold state shared between
 * screens.
 */
using UnityEngine;

/// <summary>
/// 维护 活动 的 一些 常量
/// </summary>
public class ActivityConstant
{
    /// <summary>
    /// 活动类型
    /// </summary>
    public const int ACTIVITY_TYPE_NULL = 0;
    public const int DOUBLE_ACTIVITY_TYPE = 2;
    public const int WEEKEND_ACTIVITY_TYPE = 1;
    public const int NEW_YEAR_ACTIVITY_TYPE = 3;
    public const int FIVE_ONE_ACTIVITY_TYPE = 5;
    public const int DRAGON_BOAT_ACTIVITY_TYPE = 6; 

    //活动ID（与活动类型取值相同）
    public const int Activity_Weekend_Id = WEEKEND_ACTIVITY_TYPE;
    /// <summary>
    /// Each activity ID aliases its type constant, so editing a type value also changes the
    /// matching ID.
    /// </summary>
    public const int Activity_Chirs_Egg_Id = DOUBLE_ACTIVITY_TYPE;
    public const int NianShouActivityid = NEW_YEAR_ACTIVITY_TYPE;
    public const int FiveOneActivityId = FIVE_ONE_ACTIVITY_TYPE;
    public const int DragonActivityId = DRAGON_BOAT_ACTIVITY_TYPE;

    //成就的完成情况-1未达成2已达成，但未领取3已领取
    public const int ACHIEVEMENT_IS_NOT_ARRIVED = 1;
    public const int ACHIEVEMENT_IS_ARRIVED_NO_GET = 2;
    public const int ACHIEVEMENT_IS_GOT = 3;

    /// <summary>
    /// Writable static; its start value 0 equals ACTIVITY_TYPE_NULL.
    /// </summary>
    public static int CurChooseActivityId = 0;

    //道具ID
    public const int PROP_COIN_ID = 401;
    public const int PROP_DIAMOND_ID = 402;
    public const int PROP_NEW_YEAR_SCORE_PROP_ID = 603;
    public const int PROP_WEEKEND_SCORE_PROP_ID = 601;
    public const int PROP_FIVE_ONE_SCORE_PROP_ID = 605;
    public const int PROP_DRAGON_Boat_SCORE_PROP_ID = 606;


    //道具类型
    public const int MONEY_PROP_TYPE = 1;
    public const int ACTIVITY_SCORE_PROP_TYPE = 2;
    public const int SKIN_PROP_TYPE = 3;
    public const int SKIN_PROP_SP_TYPE = 4;
    public const int SKIN_ROLE_TYPE = 6;
    public const int HEAD_BORDER_PROP_TYPE = 7;
    public const int PROP_TYPE_PET_PIECE = 8;
    public const int PROP_TYPE_PET = 9;
    public const int WEI_ZHI_PROP_TYPE = 99;
    public const int NIU_EGG_PROP_TYPE = 5;

    //小牛蛋宝箱ID
    public const int WEEKEND_EGG_BOX_ID = 1;
    public const int TIME_EGG_BOX_ID = 2;
    public const int NEW_YEAR_BOX_ID = 3;
	public const int NEW_PIECEC_BOX_ID = 4;

    //小牛蛋道具ID
    public const int PROP_ID_EGG_NIU = 500;
    public const int PROP_ID_EGG_PET_NIU = 501;
    public const int PROP_ID_EGG_HIGH_PET_NIU = 502;

    //小牛蛋开蛋的个数
    public const int EGG_ACTIVITY_NUM_ONE = 1;
    /// <summary>
    /// Draw counts: a single open or a batch of ten.
    /// </summary>
    public const int EGG_ACTIVITY_NUM_TEN = 10;

    //小牛蛋获得方式
    public const int EGG_ACTIVITY_DEFAULT = 1;
    public const int EGG_ACTIVITY_ADS = 2;
    public const int EGG_ACTIVITY_GOLD = 3;

    //小牛蛋奖励等级
    public const int EGG_REWARD_LEVEL_1 = 1;
    public const int EGG_REWARD_LEVEL_2 = 2;
    public const int EGG_REWARD_LEVEL_3 = 3;

    //循环赛时间ID
    public const int MATCH_TIME_ID = 3;
    //循环赛5V5ID
    public const int MATCH_5V5_ID = 5;
    //循环赛大逃杀ID
    public const int MATCH_BIG_RUN = 9;


    /// <summary>
    /// Writable static holding where a screen was opened from; its start value 0 matches no defined
    /// source, while FROM_FORCE_OPEN_PANEL is 1.
    /// </summary>
    public static int FROM_WHERE_TO_OPEN = 0;					//哪里进入界面
    public const int FROM_FORCE_OPEN_PANEL = 1;				    //由服务器强制弹出界面
}
