/// <summary>
/// A MonoBehaviour whose public bool fields, when set to true (for example in the Inspector), each
/// trigger one date-stamp action on the next Update and then clear themselves. Static helpers store
/// a calendar-day stamp under KEY_GAME_CONFIG_DAY in PlayerPrefs, build the current short date
/// string that GzFightTkManager also uses as its day stamp, and keep a yes/no preference under
/// KEY_SEND_PROTOCOL_63.
/// </summary>
public class GzOptimization : UnityEngine.MonoBehaviour {
	//是否修复清除杀敌数问题
	public const bool FIX_BUG_CLEAR_KILL_NUM_LOGIC = true;
	/// <summary>
	/// Each flag is cleared before its action runs, so one set triggers one run. Flags set together
	/// run in a fixed order within one frame: log, delete, set, then check.
	/// </summary>
	public void Update() {
		if (getCurDay) {
			getCurDay = false;
			getCurDayLogic();
		}
		if (delCurDay) {
			delCurDay = false;
			delGameConfigDay();
		}
		if (setCurDay) {
			setCurDay = false;
			setGameConfigDay();
		}
		if (isCurDay) {
			isCurDay = false;
			UnityEngine.Debug.LogError(isCurDayLogic());
		}
	}

	public bool getCurDay;
	public bool delCurDay;
	public bool setCurDay;
	public bool isCurDay;

	/**
	 * 得到当前时间
	 * */ 
	public void getCurDayLogic() {
		// Logs today's date at midnight, the short date string, and the stored stamp, for
		// comparison.
		System.DateTime tempDate= new System.DateTime(System.DateTime.Now.Ticks);
		UnityEngine.Debug.LogError(tempDate.Date.ToString());
		UnityEngine.Debug.LogError(tempDate.ToShortDateString());
		UnityEngine.Debug.LogError(getGameConfigDay());
	}

	/**
	 * 代表游戏配置存储值  一个带日期的值
	 * */
	public static string KEY_GAME_CONFIG_DAY = "KEY_GAME_CONFIG_DAY";
	public static string getGameConfigDay() {
		// Returns an empty string if the stamp was never set or was deleted, so isCurDayLogic is
		// false in that case.
		return UnityEngine.PlayerPrefs.GetString(KEY_GAME_CONFIG_DAY, string.Empty);
	}

	public static void setGameConfigDay() {
		UnityEngine.PlayerPrefs.SetString(KEY_GAME_CONFIG_DAY, getCurDayStrig());
	}
	
	public static void delGameConfigDay() {
		UnityEngine.PlayerPrefs.DeleteKey(KEY_GAME_CONFIG_DAY);
	}

	/**
	 * 当前时间的描述
	 * */ 
	public static string getCurDayStrig() {
		// The format follows the current culture, for example a day/month or month/day order.
		return new System.DateTime(System.DateTime.Now.Ticks).ToShortDateString();
	}

	/**
	 * 是否是一天
	 * */
	public static bool isCurDayLogic() {
		// Is true only when the stamp was written on the current day.
		return getCurDayStrig() == getGameConfigDay();
	}
	//是否开启新卡牌活动
	public static bool NEW_CARD_ACTIVITY = true;
	public const bool NEW_ARROW_LOGIC = true;
	public const bool NEW_ARROW_LOGIC_EFFECT = true;
	public const string KEY_SEND_PROTOCOL_63 = "KEY_SEND_PROTOCOL_63";

	public const bool IS_OPTIMIZATION_GET_SYCH_INVITATION_TIME = false;
	public const int GET_SYCH_INVITATION_TIME_DEFAINT = 10;
	public const int GET_SYCH_INVITATION_TIME_OPTIMIZATION = 15;

	//提供给UI表现层提供获取询问时间间隔
	public static int GetSychInvitationNoticeTime() {
		// Always returns the default interval constant.
		return GzOptimization.GET_SYCH_INVITATION_TIME_DEFAINT;
	}

	//提供给功能模块吧设置和获取询问是否同意跳转
	public static void SetSendProtocol63(bool yn) {
		UnityEngine.PlayerPrefs.SetInt(KEY_SEND_PROTOCOL_63, yn ? 1 : 0);
	}

	public static bool IsSendProtocol63() {
		// A missing key counts as true (default 1); any stored value other than 1 reads as false.
		return UnityEngine.PlayerPrefs.GetInt (KEY_SEND_PROTOCOL_63, 1) == 1 ? true : false;
	}

	//清除询问是否同意跳转
	public static void DeleteSendProtocol63() {
		GzOptimization.DeleteKey (KEY_SEND_PROTOCOL_63);
	}

	public static void DeleteKey(string key) {
		UnityEngine.PlayerPrefs.DeleteKey(key);
	}
}
