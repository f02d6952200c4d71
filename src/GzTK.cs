using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GzTK : MonoBehaviour
{
	/// <summary>
	/// Set in Start and read only by payBuyOfProductId, which needs a live component to run its
	/// delayed charge-success coroutine; until some GzTK's Start has run it stays null. Each GzTK
	/// whose Start runs overwrites it, so the last one started is the one used.
	/// </summary>
	public static GzTK instance;
	public const bool USE_TALKING_DATA = true;
	/// <summary>
	/// talkingdate key
	/// </summary>
	public static string TK_KEY = TK_KEY_ZW;
	public const bool SERVER_IS_EDITION = true;
	public static string channel = "android";
	public const string TK_KEY_GZ = "YOUR_TALKINGDATA_TEST_APP_ID";
	/// <summary>
	/// TK_KEY starts out equal to this constant, and TKInitTK compares the two only to pick which
	/// log line to write. TK_KEY is a static field rather than a const, so it can be switched to
	/// TK_KEY_GZ, but only before TKInitTK first runs; later changes never reach the already
	/// started session.
	/// </summary>
	public const string TK_KEY_ZW = "YOUR_TALKINGDATA_APP_ID";
	/// <summary>
	/// Event names declared as static string can be reassigned at runtime and are read when used.
	/// Names declared as const are copied into each calling assembly when it is compiled, so
	/// changing one needs those callers rebuilt.
	/// </summary>
	public static string TKE_BUY_NEW_CARD = "buy_new_card";
	public static string TKE_GAME_BUY = "TKE_GAME_BUY";
	public static string TKE_GAME_BUY_COUNT = "TKE_GAME_BUY_COUNT";
	public static string TKE_GAME_BUY_TEST = "TEST_TKE_GAME_BUY";
	public static string TKE_FIRST_BUY = "TKE_FIRST_BUY";
	public static string TKE_CLICK_6_BUY = "TKE_CLICK_6_BUY";
	public static string TKE_CLICK_3_BUY = "TKE_CLICK_3_BUY";
	public static string TKE_CLICK_6_BUY_FIRSE = "TKE_CLICK_6_BUY_FIRSE";
	public static string TKE_CLICK_PLAY_AD_VIDEO = "TKE_CLICK_PLAY_AD_VIDEO";
	public static string TKE_VALID_CLICK_PLAY_AD_VIDEO = "TKE_VALID_CLICK_PLAY_AD_VIDEO";
	public static string TKE_PLAY_AD_VIDEO_FAIL = "TKE_PLAY_AD_VIDEO_FAIL";
	public static string TKE_ADVERTISE_COMPLETE = "TKE_ADVERTISE_COMPLETE";
	public static string TKE_ADVERTISE_COMPLETE_OVER_ = "TKE_ADVERTISE_COMPLETE_OVER_";
	public static string TKE_START_FORCE_LOGIC = "TKE_START_FORCE_LOGIC";
	public static string TKE_Force_First_Pay_Panel = "TKE_Force_First_Pay_Panel";
	public static string TKE_Force_New_Player_Panel = "TKE_Force_New_Player_Panel";
	public static string TKE_FORCE_TO_LIMIT = "TKE_FORCE_TO_LIMIT";
	public static string TKE_FIRST_BUY_PRICE = "TKE_FIRST_BUY_PRICE";
	public static string TKE_START_GAME_NUM = "TKE_START_GAME_NUM";
	/// <summary>
	/// From here on most names are const. Each string is passed unchanged as the event ID, so the
	/// analytics back end groups by the exact text, including case and any trailing characters.
	/// </summary>
	public const string TKE_CLICK_RELIVE_AD_VIDEO = "TKE_CLICK_RELIVE_AD_VIDEO";
	public const string TKE_VALID_CLICK_RELIVE_AD_VIDEO = "TKE_VALID_CLICK_RELIVE_AD_VIDEO";//TALK007 　复活点击广告(有效）－10人次－埋点编号
	public const string TKE_CLICK_RELIVE_AD_VIDEO_FAILED = "TKE_CLICK_RELIVE_AD_VIDEO_FAILED";//TALK008　复活点击广告(未拉起）－10人次－埋点编号
	public const string TKE_ADVERTISE_COMPLETE_BETWEEN_LAST = "TKE_ADVERTISE_COMPLETE_BETWEEN_LAST";
	public const string TKE_EMAIL_ICON_CLICK = "TKE_EMAIL_ICON_CLICK";
	public const string TKE_LIEBAO_GAME_CLICK = "TKE_LIEBAO_GAME_CLICK";
	public const string TKE_NOTICE_BOARD_CLICK = "TKE_NOTICE_BOARD_CLICK";
	public const string TKE_NIAN_SHOU_ICON_CLICK = "TKE_NIAN_SHOU_ICON_CLICK";

	public const string TKE_NIAN_SHOU_GLOBAL_REWARD = "TKE_NIAN_SHOU_GLOBAL_REWARD";
	public const string TKE_NIAN_SHOU_PERSONAL_REWARD = "TKE_NIAN_SHOU_PERSONAL_REWARD";
	public const string TKE_KILL_NIAN_SHOU = "TKE_KILL_NIAN_SHOU";

	public const string TKE_EMAIL_REWARD_RECEIVED = "TKE_EMAIL_REWARD_RECEIVED";//TALK012 一键领取奖励人次－10人次－埋点编号
	public const string TKE_RECEIVE_EMAIL = "TKE_RECEIVE_EMAIL";//TALK015 收到邮件人数－10人次－埋点编号
	public const string TKE_FIRST_READ_EMAIL = "TKE_FIRST_READ_EMAIL";//TALK016　首次查看邮件人数－10人次－埋点编号

	public const string TKE_1220_SYNTHESIS_SKIN = "TKE_1220_SYNTHESIS_SKIN";//TALK025　整合皮肤事件－10人次－埋点编号
	public const string TKE_1220_ACTIVITY_PANEL_OPEN = "TKE_1220_ACTIVITY_PANEL_OPEN";//TALK025　新活动页面打开率－10人次－埋点编号
	public const string TKE_1220_AD_EGG_COUNT = "TKE_1220_AD_EGG_COUNT";//TALK028　广告砸钻石　2018.12.20－10人次－埋点编号
	public const string TKE_1220_BUY_EGG_DIAMONDS_COUNT = "TKE_1220_BUY_EGG_DIAMONDS_COUNT";//TALK029　5钻石砸金蛋事件－10人次－埋点编号

	public const string TKE_1220_NIU_WEEKEND_TEN_NEW = "TKE_1220_NIU_WEEKEND_TEN_NEW";//牛点击十连抽周年纪念
	public const string TKE_1220_NIU_CHRISTMAS_TEN_NEW = "TKE_1220_NIU_CHRISTMAS_TEN_NEW";//story 745周年庆10连抽
	public const string TKE_1220_NIU_WEEKEND_ONCE_NEW = "TKE_1220_NIU_WEEKEND_ONCE_NEW";//story 745周年庆一次抽点击广告
	public const string TKE_1220_NIU_CHRISTMAS_ONCE_NEW = "TKE_1220_NIU_CHRISTMAS_ONCE_NEW";//story 745周年庆一次抽点击钻石

	public const string TKE_AD_VIDEO_OVER_RELIVE = "TKE_AD_VIDEO_OVER_RELIVE";//story 747 2019.1.20
	public const string TKE_AD_VIDEO_OVER_EGG = "TKE_AD_VIDEO_OVER_EGG";//story 747 2019.1.20
	public const string TKE_AD_VIDEO_OVER_GIFT_BOX = "TKE_AD_VIDEO_OVER_GIFT_BOX";//story 747 2019.1.20
	public const string TKE_AD_VIDEO_OVER_THEATE = "TKE_AD_VIDEO_OVER_THEATE";//story 747 2019.1.20
	public const string TKE_AD_AUTO_PLAY_AD = "TKE_AD_AUTO_PLAY_AD";//story 747 2019.1.20
	public const string TKE_GAME_OVER_COUNT_OFF_LINE = "TKE_GAME_OVER_COUNT_OFF_LINE";//story 748 2019.1.48
	public const string TKE_GAME_OVER_COUNT_LIMIT_TIME = "TKE_GAME_OVER_COUNT_LIMIT_TIME";//story 748 2019.1.48
	public const string TKE_GAME_OVER_COUNT_UNLIMITED = "TKE_GAME_OVER_COUNT_UNLIMITED";//story 748 2019.1.48
	public const string TKE_GAME_OVER_COUNT_5V5 = "TKE_GAME_OVER_COUNT_5V5";//story 748 2019.1.48
	public const string TKE_GAME_OVER_COUNT_ROYALE = "TKE_GAME_OVER_COUNT_ROYALE";//story 748 2019.1.48
	public const string TKE_GAME_OVER_COUNT_QUALIFYING = "TKE_GAME_OVER_COUNT_QUALIFYING";//story 748 2019.1.48
	public const string TKE_GAME_OVER_COUNT_ROOM = "TKE_GAME_OVER_COUNT_ROOM";//story 748 2019.1.48
	public const string TKE_GAME_OVER_EVENT = "TKE_GAME_OVER_EVENT";//story 748 2019.1.48

	public const string TKE_INNER_ADVERTISE_TODAY_EVERY_TIMES = "TKE_INNER_ADVERTISE_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES = "TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_INNER_ADVERTISE_LAST_TIME_TIMES = "TKE_INNER_ADVERTISE_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_VEDIO_ADVERTISE_LAST_TIME_TIMES = "TKE_VEDIO_ADVERTISE_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_5v5_TODAY_EVERY_TIMES = "TKE_FIGHT_5v5_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_5v5_LAST_TIME_TIMES = "TKE_FIGHT_5v5_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_LIMITED_TODAY_EVERY_TIMES = "TKE_FIGHT_LIMITED_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_LIMITED_LAST_TIME_TIMES = "TKE_FIGHT_LIMITED_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_UNLIMITED_TODAY_EVERY_TIMES = "TKE_FIGHT_UNLIMITED_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_UNLIMITED_LAST_TIME_TIMES = "TKE_FIGHT_UNLIMITED_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_QUALIFY_TODAY_EVERY_TIMES = "TKE_FIGHT_QUALIFY_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_QUALIFY_LAST_TIME_TIMES = "TKE_FIGHT_QUALIFY_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_TEAM_LIMITED_TODAY_EVERY_TIMES = "TKE_FIGHT_TEAM_LIMITED_TODAY_EVERY_TIMES ";//story 752 2019.1.22
	public const string TKE_FIGHT_TEAM_LIMITED_LAST_TIME_TIMES = "TKE_FIGHT_TEAM_LIMITED_LAST_TIME_TIMES ";//story 752 2019.1.22
	public const string TKE_FIGHT_BATTLE_ROYALE_TODAY_EVERY_TIMES = "TKE_FIGHT_BATTLE_ROYALE_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_BATTLE_ROYALE_LAST_TIME_TIMES = "TKE_FIGHT_BATTLE_ROYALE_LAST_TIME_TIMES ";//story 752 2019.1.22
	public const string TKE_FIGHT_ROOM_ELOW_TODAY_EVERY_TIMES = "TKE_FIGHT_ROOM_ELOW_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_ROOM_ELOW_LAST_TIME_TIMES = "TKE_FIGHT_ROOM_ELOW_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_ROOM_EHIGH_TODAY_EVERY_TIMES = "TKE_FIGHT_ROOM_EHIGH_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_ROOM_EHIGH_LAST_TIME_TIMES = "TKE_FIGHT_ROOM_EHIGH_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_ROOM_EHOT_TODAY_EVERY_TIMES = "TKE_FIGHT_ROOM_EHOT_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_ROOM_EHOT_LAST_TIME_TIMES = "TKE_FIGHT_ROOM_EHOT_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_ROOM_EDARK_TODAY_EVERY_TIMES = "TKE_FIGHT_ROOM_EDARK_TODAY_EVERY_TIMES";//story 752 2019.1.22
	public const string TKE_FIGHT_ROOM_EDARK_LAST_TIME_TIMES = "TKE_FIGHT_ROOM_EDARK_LAST_TIME_TIMES";//story 752 2019.1.22
	public const string TKE_INSERT_ADVERTISE_START = "TKE_INSERT_ADVERTISE_START";//story 752 2019.1.22
	public const string TKE_INSERT_ADVERTISE_START_FROM = "TKE_INSERT_ADVERTISE_START_FROM";//story 752 2019.1.22

	public const string TK_CDN_ERROR = "TK_CDN_ERROR";//story 756 2019.1.23
	public const string TK_CDN_SUCCESS = "TK_CDN_SUCCESS";//story 756 2019.1.23
	public const string TK_CDN_PARSE_EXCEPTION = "TK_CDN_PARSE_EXCEPTION";//story 756 2019.1.23
	public const string TK_CDN_SUCCESS_USE_TIME = "TK_CDN_SUCCESS_USE_TIME";//story 756 2019.1.23
	public const string TK_CDN_ERROR_TIME = "TK_CDN_ERROR_TIME";//story 756 2019.1.23
	public const string TK_CDN_NOT_SEND_63 = "TK_CDN_NOT_SEND_63";//story 756 2019.1.23

	public const string TK_TIME_CONSUME_PROTOCOL10 = "TK_TIME_CONSUME_PROTOCOL10";//story 757 2019.1.24
	public const string TK_TIME_CONSUME_PROTOCOL40 = "TK_TIME_CONSUME_PROTOCOL40";//story 757 2019.1.24
	public const string TK_TIME_CONSUME_PROTOCOL63 = "TK_TIME_CONSUME_PROTOCOL63";//story 757 2019.1.24
	public const string TK_TIME_CONSUME_UNLIMITED = "TK_TIME_CONSUME_UNLIMITED";//story 757 2019.1.24
	public const string TK_TIME_CONSUME_START_GAME = "TK_TIME_CONSUME_START_GAME";//story 757 2019.1.24
	public const string TK_TIME_CONSUME_GET_CDN = "TK_TIME_CONSUME_GET_CDN";//story 757 2019.1.24
	public const string TK_DOUBLE_RECHARGE_ACTIVITY = "TK_DOUBLE_RECHARGE_ACTIVITY";//story 758 2019.1.25
	public const string TK_OPEN_DOUBLE_RECHARGE_PANEL = "TK_OPEN_DOUBLE_RECHARGE_PANEL";//story 758 2019.1.25

	public const string TKE_1220_NEW_YEAR_ITEM_CLICK = "TKE_1220_NEW_YEAR_ITEM_CLICK";//story 767 click新年到item
	public const string TKE_1220_FIVE_ONE_ITEM_CLICK = "TKE_1220_FIVE_ONE_ITEM_CLICK";//story 767 劳动节to主页item
	public const string TKE_ACTIVITY_ITEM_CLICK = "TKE_ACTIVITY_ITEM_CLICK_";//story 767
    public static string TKE_1220_LOGIN_NIU_CLICK = "TKE_1220_LOGIN_NIU_CLICK";//牛点击去到活动
    public static string TKE_1220_BATTEL_ACTIVITY_CLICK = "TKE_1220_BATTEL_ACTIVITY_CLICK";
    public static string TKE_1220_5V5_ACTIVITY_CLICK = "TKE_1220_5V5_ACTIVITY_CLICK";
    public static string TKE_1220_LIMTED_ACTIVITY_CLICK = "TKE_1220_LIMTED_ACTIVITY_CLICK";
    public static string TKE_1220_MAINPENAL_ACTIVITY_CLICK = "TKE_1220_MAINPENAL_ACTIVITY_CLICK";
    public static string TKE_1220_WEEKEND_ITEM_CLICK = "TKE_1220_WEEKEND_ITEM_CLICK";
    public static string TKE_1220_CHRISMAS_ITEM_CLICK = "TKE_1220_CHRISMAS_ITEM_CLICK";
    public static string TKE_1220_WEEKEND_LABEL_CLICK = "TKE_1220_WEEKEND_LABEL_CLICK";
    public static string TKE_1220_CHRISMAS_LABEL_CLICK = "TKE_1220_CHRISMAS_LABEL_CLICK";
    public static string TKE_1220_SHOP_TURN_BATTEL = "TKE_1220_SHOP_TURN_BATTEL";
    public static string TKE_1220_NIU_WEEKEND_AD = "TKE_1220_NIU_WEEKEND_AD";
    public static string TKE_1220_NIU_WEEKEND_COIN = "TKE_1220_NIU_WEEKEND_COIN";
    public static string TKE_1220_NIU_WEEKEND_ONCE = "TKE_1220_NIU_WEEKEND_ONCE";
    public static string TKE_1220_NIU_WEEKEND_TEN = "TKE_1220_NIU_WEEKEND_TEN";
    public static string TKE_1220_NIU_CHRISTMAS_ONCE = "TKE_1220_NIU_CHRISTMAS_ONCE";
    public static string TKE_1220_NIU_CHRISTMAS_TEN = "TKE_1220_NIU_CHRISTMAS_TEN";
    public static string TKE_1220_NIU_COIN_NOTENOUGH = "TKE_1220_NIU_COIN_NOTENOUGH";
    public static string TKE_1220_NIU_TO_COIN = "TKE_1220_NIU_TO_COIN";
    public static string TKE_1220_NIU_TO_ACTIVITY = "TKE_1220_NIU_TO_ACTIVITY";//牛点击去到活动
    public static string TKE_1220_NIU_DIAMOND_NOTENOUGH = "TKE_1220_NIU_DIAMOND_NOTENOUGH";
    public static string TKE_1220_NIU_BUY_DIAMOND = "TKE_1220_NIU_BUY_DIAMOND";
    public static string TKE_1220_NIU_SHOW_AD = "TKE_1220_NIU_SHOW_AD";
    public static string TKE_1220_NIU_REWARD = "TKE_1220_NIU_REWARD";
    public static string TKE_1220_NIU_CHANGE_REWARD = "TKE_1220_NIU_CHANGE_REWARD";
    public static string TKE_1220_SCORE_WEKKEND_BATTEL_NEW = "TKE_1220_SCORE_WEKKEND_BATTEL_NEW";
    public static string TKE_1220_SCORE_CRISTMAS_BATTEL_NEW = "TKE_1220_SCORE_CRISTMAS_BATTEL_NEW";
    public static string TKE_1220_SCORE_WEKKEND_5V5_NEW = "TKE_1220_SCORE_WEKKEND_5V5_NEW";
    public static string TKE_1220_SCORE_CRISTMAS_5V5_NEW = "TKE_1220_SCORE_CRISTMAS_5V5_NEW";
    public static string TKE_1220_SCORE_WEKKEND_LIMTED_NEW = "TKE_1220_SCORE_WEKKEND_LIMTED_NEW";
    public static string TKE_1220_SCORE_CRISTMAS_LIMTED_NEW = "TKE_1220_SCORE_CRISTMAS_LIMTED_NEW";

    public static string TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN = "TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN";
    public static string TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN = "TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN";

    public static string TKE_1220_BUY_EGG_COUNT = "TKE_1220_BUY_EGG_COUNT";
    public const string ONE_EGG_NIU_1220_NUM = "ONE_EGG_NIU_1220_NUM";
    public const string TKE_EGG_NIU_1220_NUMS = "TKE_EGG_NIU_1220_NUMS";

    // Audit NewYear
    public static string TKE_1220_NEW_YEAR_LABEL_CLICK = "TKE_1220_NEW_YEAR_LABEL_CLICK";//新年页面中的按钮
    public static string TKE_1220_FIVE_ONE_CLICK = "TKE_1220_FIVE_ONE_CLICK";//新年页面中的按钮

    public static string TKE_1220_NEW_YEAR_ONCE = "TKE_1220_NEW_YEAR_ONCE";//关于新年
    public static string TKE_1220_NEW_YEAR_TEN = "TKE_1220_NEW_YEAR_TEN";//关于新年
    public static string TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW = "TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW";//积分争霸入口
    public static string TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW = "TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW";//积分战入口
    public static string TKE_1220_SCORE_NEW_YEAR_5V5_NEW = "TKE_1220_SCORE_NEW_YEAR_5V5_NEW";//5v5入口

    public const string TKE_QUALIFYING_RANK_PER_DAY = "TKE_QUALIFYING_RANK_PER_DAY";//每日排名
    public const string TKE_QUALIFYING_RANK_PER_BATTLE = "TKE_QUALIFYING_RANK_PER_BATTLE";//每轮排名

    public const string TKE_AD_IOS_TOUTIAO_NOT_PREPARE = "TKE_AD_IOS_TOUTIAO_NOT_PREPARE";//ios的头条广告没有准备
    public const string TKE_PIECE_EGG_ONE = "TKE_PIECE_EGG_ONE";//拆蛋一次
    public const string TKE_PIECE_EGG_TEN = "TKE_PIECE_EGG_TEN";//拆蛋十次
    public const string TKE_AD_LUA_AD_ERROR = "TKE_AD_LUA_AD_ERROR";//跑LUA异常的某个函数
    public const string TKE_AD_ERROR_STACK_TRACE = "TKE_AD_ERROR_STACK_TRACE";//广告报错时候的堆栈打印
    public const string AD_ERROR = "AD_ERROR";//是LUA还是广告报错

    public const string FILE_VEDIO_TIME_BETWEEN_LAST = "FILE_VEDIO_TIME_BETWEEN_LAST";//从请求到下载完成的时间


    public const string TKE_HOT_ERROR = "TKE_HOT_ERROR";//金点子滚区热更问题
    public const string TKE_AD_RELIVE_ERROR_NEW = "TKE_AD_RELIVE_ERROR_NEW";//金点子复活广告报错
    public const string TKE_AD_ERROR_CODE_NEW = "TKE_AD_ERROR_CODE_NEW";//金点子广告异常
     

    public const string TKE_AD_ROLE_INFO_RELIVE = "TKE_AD_ROLE_INFO_RELIVE";//金点子雇佣玩家特征
    public const string TKE_AD_ROLE_INFO_EGG = "TKE_AD_ROLE_INFO_EGG";//金点子雇佣玩家特征

    public const string TKE_UI_OPEN_EGG = "TKE_UI_OPEN_EGG";//打开天命自选界面方式

    public const string TKE_CLIENT_LOGIC_ERROR = "TKE_CLIENT_LOGIC_ERROR";//客户端错误


    /// <summary>
    /// 优量汇广告没有展示成功，展示了头条广告的次数
    /// </summary>
    public const string YLH_INSTER_CAN_NOT_SHOW_SO_SHOW_TOUTIAO = "YLH_INSTER_CAN_NOT_SHOW_SO_SHOW_TOUTIAO";//优量汇广告没有展示成功，展示了头条广告的次数
    public const string TOUTIAO_INSTER_CAN_NOT_SHOW_SO_SHOW_YLH = "TOUTIAO_INSTER_CAN_NOT_SHOW_SO_SHOW_YLH";//头条广告来源回调没能成功播放，播放优量汇广告的次数
    public const string YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO = "YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO";//优量汇激励视频不能播放播放头条激励视频的次数
    public const string TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH = "TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH";//头条激励视频不能播放播放优量汇激励视频
    public const string YYB_SUCCESS_TOUTIAO_ADS_SHOW = "YYB_SUCCESS_TOUTIAO_ADS_SHOW";//应用宝申请到的广告，在头条展示
    public const string YYB_SUCCESS_YLH_ADS_SHOW = "YYB_SUCCESS_YLH_ADS_SHOW";//应用宝申请到的广告，在优量汇展示
   







    /// <summary>
    /// TKInitTK is guarded by the static init flag, so a second GzTK starting later does not start
    /// the SDK again. It still becomes the new instance.
    /// </summary>
    void Start()
	{
		TKInitTK();
		instance = this;
	}

	void Update()
	{

	}

	#region hot

	public static void EventHotUpdate(string c, string cc, string ckey)
	{
	}

    #endregion

    #region TK SDK
    /// <summary>
    /// Shared by every caller for the life of the process. It is set only after
    /// TalkingDataGA.OnStart returns, so an exception inside OnStart leaves it false and a later
    /// call will try again.
    /// </summary>
    private static bool init = false;


    /// <summary>
    /// TK初始化
    /// </summary>
    public static void TKInitTK()
    {
        // Makes repeated calls harmless: only the first call starts the session and binds the
        // account.
        if (init)
            return;


        if (GzLog.LOG_TALKING_DATA)
            Debug.Log("INIT TALKINGDATA START key is " + TK_KEY);

        // The comparison only chooses which diagnostic line is logged. Either way the same TK_KEY
        // is passed to OnStart below.
        if (TK_KEY == TK_KEY_ZW)
        {
            if (GzLog.LOG_TALKING_DATA)
                Debug.LogError("是正式服TK数据");
        }
        else
        {
            if (GzLog.LOG_TALKING_DATA)
                Debug.LogError("是测试服TK数据");
        }

        // The session is started with the channel string worked out by getChannel, so channel
        // grouping in reports depends on that method's mapping.
        TalkingDataGA.OnStart(TK_KEY, getChannel());
        init = true;
        // The account is bound only after the session has started, keeping the SDK's order of
        // starting before setting an account.
        SetAccount();
    }


    /// <summary>
    /// Maps the device's channel ID to the label used for analytics. "gp" becomes the name of
    /// ChannelType.GP and "taptap" becomes the name of ChannelType.TapTap. Any other value is
    /// passed through unchanged. For example, "xiaomi" is returned as "xiaomi", while "GP" does not
    /// match "gp" because Equals here is case-sensitive and ordinal.
    /// </summary>
    public static string getChannel()
    {
        string s = string.Empty;
        s = "android";

        // DeviceHelper.getChannel() is called again on each branch, so it must return the same
        // non-null value on each call. Equals is invoked on its result.
        if (DeviceHelper.getChannel().Equals("gp"))
        {
            // Enum ToString yields the member name, so the label is whatever the enum member is
            // called, not the raw channel text.
            s = ChannelType.GP.ToString();
        }

        else
        {
            if (DeviceHelper.getChannel().Equals("taptap"))
            {
                if (GzLog.LOG_TALKING_DATA)
                    Debug.LogError("是taptap渠道");
                s = ChannelType.TapTap.ToString();
            }

            else
            {
                // Unknown channels keep their raw ID, so a new channel shows up in reports under
                // its own name without any change here.
                s = DeviceHelper.getChannel();
                if (GzLog.LOG_TALKING_DATA)
                    Debug.LogError("是" + s + "渠道");
            }
        }

        return s;
    }


    public static void SetAccount()
    {
        // The device ID serves as the account ID, so all sessions from one device are counted as
        // one account.
        TDGAAccount account = TDGAAccount.SetAccount((DeviceHelper.getDeviceId()));
        // The app's version string is reported in the game-server slot, so account data can be
        // split by client build.
        account.SetGameServer(Application.version);
    }

    /// <summary>
    /// Sends an event with no parameters by passing an empty map, so logging and sending stay in
    /// the single overload below.
    /// </summary>
    public static void TKEvent(string eventKey)
    {
        Dictionary<string, object> map = new Dictionary<string, object>();
        TKEvent(eventKey, map);
    }

    /// <summary>
    /// The map is handed to the SDK as is. Callers own its contents, and one key per parameter is
    /// expected.
    /// </summary>
    public static void TKEvent(string eventKey, Dictionary<string, object> map)
    {
        if (GzLog.LOG_TALKING_DATA)
            Debug.Log("产生事件" + eventKey);

        TalkingDataGA.OnEvent(eventKey, map);


    }

    /// <summary>
    /// Sends one parameter whose key is the event name itself. A null value is replaced by the
    /// event name, so TKEventOfValue("X", null) sends X with {"X": "X"}.
    /// </summary>
    public static void TKEventOfValue(string eventKey, string value)
    {
        // Logging happens before the null substitution, so a null value is logged as empty text
        // after the parameter label.
        if (GzLog.LOG_TALKING_DATA)
            Debug.Log("产生事件" + eventKey + " 参数 " + value);
        Dictionary<string, object> map = new Dictionary<string, object>();

        if (value == null)
        {
            value = eventKey;
        }
        map.Add(eventKey, value);

        TalkingDataGA.OnEvent(eventKey, map);


    }

    /// <summary>
    /// Sends a single string parameter under a caller-chosen key. A null key makes Dictionary.Add
    /// throw ArgumentNullException before anything is sent.
    /// </summary>
    public static void TKEventOfMap(string eventKey, string key, string value)
    {
        if (GzLog.LOG_TALKING_DATA)
            Debug.Log("产生事件" + eventKey);

        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add(key, value);


        TalkingDataGA.OnEvent(eventKey, map);


    }


    /// <summary>
    /// Same as TKEventOfMap, but the value goes in as a boxed int, so the back end receives a
    /// number rather than text.
    /// </summary>
    public static void TKEventOfInt(string eventKey, string key, int value)
    {
        if (GzLog.LOG_TALKING_DATA)
            Debug.Log("产生事件" + eventKey);

        Dictionary<string, object> map = new Dictionary<string, object>();
        map.Add(key, value);
        TalkingDataGA.OnEvent(eventKey, map);


    }

    public static void TKEvent_BuyNewCARD()
    {
        TKEvent(TKE_BUY_NEW_CARD);
    }

    /// <summary>
    /// Thin pass-through to the SDK's charge-request call. currencyAmount is real money in
    /// currencyType, and virtualCurrencyAmount is what the purchase grants.
    /// </summary>
    public static void OnChargeRequestBase(string orderid, string iapld, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        //(订单号,商品名称,人民币金额,人民币,0(没有虚拟币),支付类型 微信，微信h5，app支付，未知支付)
        TDGAVirtualCurrency.OnChargeRequest(orderid, iapld, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }

    /// <summary>
    /// Fixes the currency to "CNY", the virtual amount to 0 and the payment type to a fixed label.
    /// Only the order ID, item name and amount vary per call.
    /// </summary>
    public static void OnChargeRequestOfWinXin(string orderid, string iapld, double currencyAmount)
    {
        //(订单号,商品名称,人民币金额,人民币,0(没有虚拟币),支付类型 微信，微信h5，app支付，未知支付)
        OnChargeRequestBase(orderid, iapld, currencyAmount, "CNY", 0, "微信");
        if (GzLog.LOG_TALKING_DATA)
            Debug.LogError("生成定单" + orderid);

    }

    /// <summary>
    /// Completes a charge previously opened with OnChargeRequest. The order ID must match the one
    /// used in the request for the SDK to pair them.
    /// </summary>
    public static void OnChargeSuccess(string orderid)
    {
        TDGAVirtualCurrency.OnChargeSuccess(orderid);

        if (GzLog.LOG_TALKING_DATA)
            Debug.LogError("确认定单" + orderid);
    }


    /// <summary>
    /// Opens and completes the charge back to back with no delay, unlike payBuyOfProductId, which
    /// waits one second before reporting success.
    /// </summary>
    public static void payBuy(string orderid, string iapld, double currencyAmount)
    {
        OnChargeRequestOfWinXin(orderid, iapld, currencyAmount);
        OnChargeSuccess(orderid);
    }

    /// <summary>
    /// 实际支付成功调用的方法
    /// </summary>
    /// <param name="orderid"></param>
    /// <param name="productId"></param>
    public static void payBuyOfProductId(string orderid, string productId)
    {
        // Defaults used when the product is not in the client's price list: a placeholder name and
        // a price of 0.
        string productName = "未知";
        double price = 0;
        // The product ID is looked up in GzPayData's list. A miss is reported, not thrown.
        DiamondItemData data = GzPayData.GetDiamondItemDataOfID(productId);
        if (data == null)
        {
            if (GzLog.LOG_TALKING_DATA)
            {
                Debug.LogError("订单" + orderid + "购买 " + productName + " 时客户端不存在" + productId);
                Debug.LogError("gzpaydata.list.count" + GzPayData.list.Count);
                // Dumps every known product ID so a mismatch between the store's ID and the local
                // list can be seen in the log.
                for (int i = 0; i < GzPayData.list.Count; i++)
                {
                    Debug.LogError("the " + i + " is " + GzPayData.list[i].id);
                }
            }
            // On a miss the product ID is appended to the placeholder, so the event still says
            // which unknown ID was bought, with price 0.
            productName += productId;
        }
        else
        {
            productName = productId;
            // data.price is parsed as text with the current culture's number format; non-numeric
            // text makes double.Parse throw FormatException before any event is sent.
            price = double.Parse(data.price);
            if (GzLog.LOG_TALKING_DATA)
                Debug.LogError("订单" + orderid + "购买" + productName + "价格" + price);
        }


        // The price is truncated to an int for this event, so 6.99 is sent as 6 and 0.5 as 0. The
        // product name is the parameter key, so each product gets its own parameter.
        TKEventOfInt(GzTK.TKE_GAME_BUY, productName, (int)price);
        // Counts purchases per product: the key is the event name and the value is the product
        // name.
        TKEventOfValue(GzTK.TKE_GAME_BUY_COUNT, productName);

        // The charge itself is reported through the shared instance, whose coroutine delays the
        // success call. This line needs instance to be set, meaning a GzTK's Start has already
        // run.
        instance.startCoroutienChargeSuccess(orderid, productName, price);
        Debug.LogError("完成购买记录");
    }

    //购买成功时向TK后台发送成功信息(预防有时候客户端还没有加载完毕)
    public void startCoroutienChargeSuccess(string orderid, string prodectName, double price)
    {
        // The request is sent at once, and the success is sent a second later by the coroutine
        // below. StartCoroutine needs this component's GameObject to be active, and if the object
        // is disabled or destroyed within that second the success call is never made.
        OnChargeRequestOfWinXin(orderid, prodectName, price);
        StartCoroutine(chargeSuccess(orderid));
    }

    IEnumerator chargeSuccess(string orderid)
    {
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the success call is held
        // back until time runs again.
        yield return new WaitForSeconds(1);
        OnChargeSuccess(orderid);
    }


    /// <summary>
    /// 实际支付成功调用的方法
    /// </summary>
    public static void payBuyOfProductIdOfTest(string orderid, string productId)
    {
        string productName = "未知";
        double price = 0;
        DiamondItemData data = GzPayData.GetDiamondItemDataOfID(productId);
        if (data == null)
        {
            Debug.LogError("订单" + orderid + "购买 " + productName + " 时客户端不存在" + productId);
            Debug.LogError("gzpaydata.list.count" + GzPayData.list.Count);
            for (int i = 0; i < GzPayData.list.Count; i++)
            {
                Debug.LogError("the " + i + " is " + GzPayData.list[i].id);
            }

        }
        else
        {
            productName = productId;
            price = double.Parse(data.price);
            Debug.LogError("订单" + orderid + "购买" + productName + "价格" + price);
        }


        // The price is truncated to an int, as in the live path, so the test and live events carry
        // comparable values.
        TKEventOfInt(GzTK.TKE_GAME_BUY_TEST, productName, (int)price);
    }

    /// <summary>
    /// Always sends TKE_GAME_OVER_EVENT with the mode's enum name, then at most one per-mode count
    /// event. For example, eBattleRoyale sends the general event plus TKE_GAME_OVER_COUNT_ROYALE.
    /// </summary>
    public static void eventOfGameOver()
    {
        EModeType mode = GameLogic.ModeManager.getModeType();

        TKEventOfValue(TKE_GAME_OVER_EVENT, mode.ToString());
        if (mode == EModeType.eOneUnlimited)
        {
            TKEvent(TKE_GAME_OVER_COUNT_OFF_LINE);
            return;
        }
        // eTeamUnlimited, and any mode not listed below, gets only the general event sent above.
        if (mode == EModeType.eTeamUnlimited)
        {
            return;
        }
        if (mode == EModeType.eOneLimited)
        {
            TKEvent(TKE_GAME_OVER_COUNT_LIMIT_TIME);
            return;
        }
        // eTeamLimited is counted under the ROOM event name, not a team-specific one.
        if (mode == EModeType.eTeamLimited)
        {
            TKEvent(TKE_GAME_OVER_COUNT_ROOM);
            return;
        }
        if (mode == EModeType.e5V5Limited)
        {
            TKEvent(TKE_GAME_OVER_COUNT_5V5);
            return;
        }
        // eOneUnlimitedNew and eOneUnlimitedRoomNew both feed TKE_GAME_OVER_COUNT_UNLIMITED, so
        // their counts are merged. eOneUnlimited uses the OFF_LINE name instead.
        if (mode == EModeType.eOneUnlimitedNew)
        {
            TKEvent(TKE_GAME_OVER_COUNT_UNLIMITED);
            return;
        }
        if (mode == EModeType.eOneUnlimitedRoomNew)
        {
            TKEvent(TKE_GAME_OVER_COUNT_UNLIMITED);
            return;
        }
        if (mode == EModeType.eBattleRoyale)
        {
            TKEvent(TKE_GAME_OVER_COUNT_ROYALE);
            return;
        }

        if (mode == EModeType.eQualifying)
        {
            TKEvent(TKE_GAME_OVER_COUNT_QUALIFYING);
            return;
        }
    }

    public static void TKEventOfReliveADError(string errorCode)
    {
        // The error is reported only when GzChannel says the build is the GP channel; on any other
        // channel the call does nothing. errorCode must be non-null because ToString is called on
        // it.
        if (Singleton<GzChannel>.Instance.isGP())
            TKEventOfValue(TKE_AD_RELIVE_ERROR_NEW, errorCode.ToString());//头条广告复活报错
    }

    public static void TKEventOfADError(string errorCode, string ui)
    {
        // The error code and UI name are joined with an underscore into one value, for example
        // "E1" and "shop" give "E1_shop", so each code-and-screen pair shows as its own value.
        TKEventOfValue(TKE_AD_ERROR_CODE_NEW, errorCode.ToString() + "_" + ui);
    }

    public static void TKEventOfException(string key, string error)
    {
        // Every exception report shares one event name, and the caller's key becomes the parameter
        // name, so reports are told apart by key.
        TKEventOfMap("CLIENT_ERROR_GZTK", key, error);
    }

    /// <summary>
    /// Reports a problem only when the component has no transform or its transform has no
    /// PlayerEvent. Nothing is sent when a PlayerEvent is found.
    /// </summary>
    public static void checkPlayerEvent(Component component, string errorMessage)
    {
        try
        {
            if (component.transform == null)
            {
                TKEventOfException("NULL_PLAYER_EVENT", "GzTK.checkPlayerEvent transform=null" + errorMessage);
            }
            else
            {
                PlayerEvent playerEvent = component.transform.GetComponent<PlayerEvent>();
                if (playerEvent == null)
                {
                    TKEventOfException("NULL_PLAYER_EVENT", "GzTK.checkPlayerEvent PlayerEvent=null" + errorMessage);
                }
            }
        }
        catch (System.Exception)
        {
            // A null or destroyed component makes the transform access throw, and that exception
            // is reported here under the same key with a different message prefix. errorMessage is
            // appended with no separator in every branch.
            TKEventOfException("NULL_PLAYER_EVENT", "AC.checkPlayerEvent,Error" + errorMessage);
        }

    }

    public static void TKEventOfAD_RoleMessage(string eventKey)
    {
        //角色数量分段//达到分段所有解锁皮肤+基本皮肤总共开启几个人的皮肤
        string key = string.Empty;
        string value = string.Empty;
        key = "role_count";
        // The number of heroes the player has is sent as text, not as an int, so the back end sees
        // each count as a separate value; 5 heroes is sent as "5".
        value = Singleton<HeroSkinManager>.Instance.getHasHeros().ToString();
        GzTK.TKEventOfMap(eventKey, key, value);

    }


    /// <summary>
    /// With one argument the event name doubles as the parameter key, through TKEventOfValue.
    /// </summary>
    public static void TKEventClientError(string message)
    {
        GzTK.TKEventOfValue(TKE_CLIENT_LOGIC_ERROR, message);
    }

    /// <summary>
    /// With a key, the message is filed under that key within the same client-error event, so
    /// different error sources stay apart.
    /// </summary>
    public static void TKEventClientError(string key, string message)
    {
        GzTK.TKEventOfMap(TKE_CLIENT_LOGIC_ERROR, key, message);
    }


    #endregion

}
