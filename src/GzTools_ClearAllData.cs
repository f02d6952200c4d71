/*
 * Debug helper around PlayerPrefs that declares the game's key names and offers static methods to
 * delete or dump some of them. clearAllData removes four keys: the qualifying save, the register
 * flag, the game config and its version. clearSkin removes the numbered skin lock keys.
 * printAllPrefs logs four keys, reading each with GetString or GetInt. GzToolsManager triggers
 * these methods from its Inspector toggles.
 */
using UnityEngine;
using LuaFramework;

public class GzTools_ClearAllData{

	/// <summary>
	/// Each value is the literal PlayerPrefs key: changing a string leaves data saved under the old
	/// name unreachable, while renaming the constant changes nothing stored.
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
	private const string KEY_NEW_SKIN_UNLOCK = "newSkinUnlock";
	private const string KEY_ARENADATA = "ARENADATA";
	private const string KEY_OFFLINE_BEST_SCORE = "AIBestScore";
	private const string KEY_ONLINE_BEST_SCORE = "BattleBestScore";
	private const string KEY_NEW_GAMER = "arenanewgamer";
	private const string KEY_NEW_GAMER_REPORT = "arenanewgamerReport";
	private const string KEY_ON_LINE = "online"; //刷新成功标志
	private const string KEY_FIRST_ACTIVE_DATA = "FistActivateDate"; //第一次激活日期
	private const string KEY_UPLOAD_FIRST_DAY_BEST_SCORE = "isUploadingFistDayBestScore"; // 第一天最高分是否已经上传 true代表正在上传1//为4 代表已经上传回来
	private const string KEY_TOTAL_STARTUP_GAME = "totalStartUpgame"; //总时间
	private const string KEY_TEST = "test"; //测试用的key
	private const string KEY_LANGUAGE = "LANGUAGE"; // 测试的key
	private const string KEY_TMP_NICK_NAME = "tempNickName"; //nick name
	private const string KEY_HOME_VIDEO_COUNT = "LoginVideoCount"; // 首页广告被点击的次数
	private const string KEY_INSERTSCREEN_AD = "insertScreenValidNum_AD";//插屏广告免广告模式数
	private const string KEY_INSERTSCREEN_AD_NUM = "insertScreenValidNum_AD_NUM";//总共免广告数量，包括内部推广
	
	private const string KEY_ARENA_UNLOCK_RIGHT = "arenaunlockright_";//是否解除了该竞技场表的key
	private const string KEY_BATTLE_RESULT_DATA = "battleresultdata"; //判断是否点击过toushi的key
	private const string KEY_DIAMOND_LOG = "diamond_log"; //钻石
	private const string KEY_COIN_LOG = "coin_log"; //金币
	private const string KEY_BATTLE_REWARD = "battle_reward"; //用来累计金币奖励 与客户端计算值对比
	private const string KEY_BATTLE_NUM = "battle_num";
	private const string KEY_LASTEST_UTC = "lastest_utc";
	private const string KEY_SIX_VEDIO_UTCTIME = "six_vedio_utctime"; //印象视频时间
	private const string KEY_NET_CHECK_OUT = "net_check_out"; //网络出错检测time
	
	private const string KEY_NEW_MONEY_SYSTEM = "newMoneySystem"; // 新老钱的判断标志位
	
	private const string KEY_SKIN_HAS_BUY = "skinHaveBuy"; //皮肤
	private const string KEY_PLAYER_GOLD_UP_TIME = "Player_GoldUpTime"; //记录玩家升级皮肤的时间
	private const string KEY_UMENG_TIME_BAR_TOUCH = "umeng_timebartouch";
	private const string KEY_UMENG_TIMER_BAR = "umeng_timebar";
	
	private const string KEY_ACTIVITY_NOTICE_BOARD_TIME = "activityNoticeBoardTime";
	//5V5 匹配的数据
	private const string KEY_5V5_PAIR_DATA = "5V5PairData";
	private const string KEY_5V5_START_TIME = "5v5StartTime";//匹配超时配置
	
	private const string KEY_INNERPUSH_GAMEOVER_COUNT = "InnerPushGameOverCount"; //记录游戏结束展示插屏广告的次数
	private const string KEY_INNERPUSH_RESULT_SHOW_COUNT = "InnerPushResultShowCount"; //记录游戏结束后展示插屏广告的次数
	
	
	private const string KEY_ACCEPT_AWARD = "ACCEPT_AWARD"; //接受这个奖者邀请新玩家奖励
	
	private const string KEY_SYNC_DATA_SUCCEED = "sync_data_succeed"; //减少redis 的调用
	private const string KEY_IS_SHOW_NEW_SKIN_TAB = "is_show_new_skin_tab"; //第一次展示新大陆关卡是否有新奖励提示
	private const string KEY_IS_OLD_USER_ACCEPT_AWARD = "is_old_user_accept_award";
	private const string KEY_GOLD_MARQUEE_COUNT ="gold_marquee_count";
	private const string KEY_OLD_USER_GAME_NUM ="old_user_game_num";
	
	private const string KEY_REGISTER_FLAG = "register_flag"; //是否要显示输入账号密码的页面
	
	//2015AI优化
	private const string KEY_AI_ABTEST = "KEY_AI_ABTEST";
	private const string KEY_AI_ABTEST_DATE = "KEY_AI_ABTEST_DATE";
	private const string KEY_AI_ABTEST_DATE_LEVEL = "KEY_AI_ABTEST_DATE_LEVEL";
	
	private const string KEY_GET_GIFT_BOX_COUNTS_DAY = "key_get_gift_box_counts_day";
	private const string KEY_GET_GIFT_BOX_VIDEO_DAY = "key_get_gift_box_video_day";
	private const string KEY_HAS_CLICK_GIFT_BOX = "key_has_click_gift_box";
	private const string KEY_GET_GIFT_BOX_LEVEL = "key_get_gift_box_level";
	//当钱不足的时候设置，用于首页弹出领取礼包界面
	private const string KEY_PURCHASE_NOT_ENOUGH = "key_purchase_not_enough";
	
	private const string KEY_GAME_CONFIG_VERSION = "key_game_config_version"; //游戏配置的版本
	
	private const string KEY_GAME_CONFIG = "key_game_config"; //游戏配置
	
	
	private const string KEY_ONLINE_MAXSCORE_DAY = "KEY_ONLINE_MAXSCORE_DAY";
	private const string KEY_OFFLINE_MAXSCORE_DAY = "KEY_OFFLINE_MAXSCORE_DAY";
	private const string KEY_MAXSCORE_DATE = "KEY_MAXSCORE_DATE"; //累计天数
	
	
	private const string KEY_LATEST_UPDATETIP_VERSION = "key_latest_updatetip_version"; //最后一个版本的更新提示
	
	//新英雄解锁提示
	private const string KEY_TWO_NEW_HEROS_145_PANEL_SHOW = "KEY_TWO_NEW_HEROS_146_147_PANEL_SHOW"; // 两个新版英雄界面的显示问题
	
	
	
	// 复活页面看广告标示
	private const string KEY_FIRST_AD_RELIVE = "KEY_FIRST_AD_RELIVE";
	
	
	
	private const string KEY_IS_SHOW_LOGIN_GAME_CENTER_DIALOG = "KEY_IS_SHOW_LOGIN_GAME_CENTER_DIALOG"; //是否弹出登录Game Center dialog界面
	
	private const string KEY_GAME_CENTER_ACCOUNT_ID = "KEY_GAME_CENTER_ACCOUNT_ID";
	
	
	#region 周卡
	private const string KEY_WEEK_CARD_PERPETUAL = "KEY_WEEK_CARD_PERPETUAL";
	
	
	//1是 0 否是否购买周卡 常用
	private const string KEY_WEEK_CARD_COMMON = "KEY_WEEK_CARD_COMMON";
	private const string KEY_WEEK_CARD_COMMONREMAIN = "KEY_WEEK_CARD_COMMONREMAIN";
	
	//1是 0 否是否购买周卡 豪华
	private const string KEY_WEEK_CARD_ADVANCE = "KEY_WEEK_CARD_ADVANCE";
	private const string KEY_WEEK_CARD_ADVANCEREMAIN = "KEY_WEEK_CARD_ADVANCEREMAIN";
	
	
	#endregion
	
	#region 公告 
	//公告版本号
	private const string KEY_NOTICE_VERSION = "KEY_NOTICE_VERSION";
	
	//公告数据
	private const string KEY_NOTICE_JSONDATA = "KEY_NOTICE_JSONDATA";
	#endregion 
	
	private const string KEY_LATEST_VERSION = "KEY_LATEST_VERSION";
	
	/// <summary>
	/// Public, unlike the other keys, so code outside this class can name the qualifying save key
	/// too.
	/// </summary>
	public const string QUALIFYING_SAVE_DATA_KEY = "QUALIFYING_SAVE_DATA_KEY";//最高分数



	

	/// <summary>
	/// The two calls delete separate keys, so their order does not matter; every other key declared
	/// above is left in place.
	/// </summary>
	public static void clearAllData()
	{


		ClearQualifyingData ();

		ClearGameConfig ();
	}

	/// <summary>
	/// Clears the skin.
	/// </summary>
	public static void clearSkin()
	{
		// Deletes skinIdlock1 through skinIdlock299; a key numbered 0, or 300 and above, survives.
		for (int i = 1; i < 300; i++) {

			// The key is the prefix followed directly by the number, with no separator, e.g.
			// skinIdlock12.
			PlayerPrefs.DeleteKey("skinIdlock"+ i);
			
		}

	}


	

	/// <summary>
	/// 清空排位信息
	/// </summary>
	public static void ClearQualifyingData()
	{
		
		// Deleting a key that was never set has no effect, so these clears can run repeatedly.
		PlayerPrefs.DeleteKey (QUALIFYING_SAVE_DATA_KEY);

		// The register flag is cleared with the qualifying data, so both reset together.
		PlayerPrefs.DeleteKey (KEY_REGISTER_FLAG);
		
	}
	
	
	public static void printAllPrefs()
	{
		// Starts empty and grows by one formatted line per key, in the order below.
		string allPrefs = string.Empty;


		// Output is one line per key, e.g. "key userId value : 0" when userId was never saved.
		allPrefs += GetPrefsString (QUALIFYING_SAVE_DATA_KEY);

		allPrefs += GetPrefsInt(KEY_USERID);

		//游戏配置文件更新
		allPrefs += GetPrefsInt(KEY_GAME_CONFIG_VERSION);

		//游戏配置信息
		allPrefs += GetPrefsString (KEY_GAME_CONFIG);
		


		// The whole dump is logged as a single entry through Debug.LogError.
		Debug.LogError (allPrefs);
		
	}

	public static string GetPrefsString(string key)
	{
		string allPrefs = PlayerPrefs.GetString (key);

		if(allPrefs == null)
		{
			allPrefs = string.Empty;
		}

		// The trailing \r\n lets printAllPrefs concatenate entries into a multi-line dump.
		allPrefs = "key " + key + " value : " + allPrefs +   "\r\n";

		return allPrefs;
	}

	public static string GetPrefsInt(string key)
	{
		// GetInt returns 0 for a missing key, so an unset key and a stored 0 print the same.
		string allPrefs =  PlayerPrefs.GetInt (key).ToString();

		if(allPrefs == null)
		{
			allPrefs = string.Empty;
		}
		allPrefs = "key " + key + " value : " + allPrefs +   "\r\n";
		
		return allPrefs;
	}



    /// <summary>
    /// 清空游戏配置记录
    /// </summary>
    public static void ClearGameConfig()
    {
        // Removes the stored config together with its version key, so printAllPrefs then shows an
        // empty string and 0 for them.
        PlayerPrefs.DeleteKey(KEY_GAME_CONFIG);
        PlayerPrefs.DeleteKey(KEY_GAME_CONFIG_VERSION);
    }
}
