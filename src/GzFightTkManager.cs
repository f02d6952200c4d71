/**
 * 发送玩多少场统计
 * */
public class GzFightTkManager : Singleton<GzFightTkManager>
{
	//从本地记录玩了多少次 判断应该发送什么
	public const string LOCAL_5v5_TODAY_TIMES = "LOCAL_5v5_TODAY_TIMES";
	public const string LOCAL_LIMITED_TODAY_TIMES= "LOCAL_LIMITED_TODAY_TIMES";
	public const string LOCAL_UNLIMITED_TODAY_TIMES = "LOCAL_UNLIMITED_TODAY_TIMES";
	public const string LOCAL_QUALIFY_TODAY_TIMES = "LOCAL_QUALIFY_TODAY_TIMES";
	public const string LOCAL_TEAM_LIMITED_TODAY_TIMES = "LOCAL_TEAM_LIMITED_TODAY_TIMES ";
	public const string LOCAL_BATTLE_ROYALE_TODAY_TIMES = "LOCAL_BATTLE_ROYALE_TODAY_TIMES";
	public const string LOCAL_ROOM_ELOW_TODAY_TIMES = "LOCAL_ROOM_ELOW_TODAY_TIMES";
	public const string LOCAL_ROOM_EHIGH_TODAY_TIMES = "LOCAL_ROOM_EHIGH_TODAY_TIMES";
	public const string LOCAL_ROOM_EHOT_TODAY_TIMES = "LOCAL_ROOM_EHOT_TODAY_TIMES";
	public const string LOCAL_ROOM_EDARK_TODAY_TIMES = "LOCAL_ROOM_EDARK_TODAY_TIMES";
	/// <summary>
	/// Holds the short date string of the last day on which HandleFightTkOnStart ran; a missing key
	/// reads as "default".
	/// </summary>
	public const string LOCAL_HANDLE_FIGHT_TIMES_ISFIRST = "LOCAL_HANDLE_FIGHT_TIMES_ISFIRST";

	/// <summary>
	/// Runs at most once per calendar day, as judged by the stored short date string. For each of
	/// the ten mode counters it reports the previous day's count (except on the very first run) and
	/// resets the counter to zero. For example, a stored stamp of "default" sends only the ten zero
	/// events.
	/// </summary>
	public void HandleFightTkOnStart() {
		string isFirstToday = UnityEngine.PlayerPrefs.GetString (LOCAL_HANDLE_FIGHT_TIMES_ISFIRST, "default");
		// This is a plain string comparison of ToShortDateString output. That output follows the
		// current culture, so a changed date format also counts as a new day.
		if (isFirstToday == GzOptimization.getCurDayStrig ()) {
			return;
		}
		// The previous stamp is passed through so each counter can tell "never run" ("default")
		// apart from an earlier day.
		HandleSpecifycTk (LOCAL_5v5_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_LIMITED_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_UNLIMITED_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_QUALIFY_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_TEAM_LIMITED_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_BATTLE_ROYALE_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_ROOM_ELOW_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_ROOM_EHIGH_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_ROOM_EHOT_TODAY_TIMES, isFirstToday);
		HandleSpecifycTk (LOCAL_ROOM_EDARK_TODAY_TIMES, isFirstToday);
		// The stamp is written only after all ten counters are handled, so any later call on the
		// same day returns early at the check above.
		UnityEngine.PlayerPrefs.SetString (LOCAL_HANDLE_FIGHT_TIMES_ISFIRST, GzOptimization.getCurDayStrig ());
	}

	private static System.Collections.Generic.Dictionary<string, int> um;
	
	/// <summary>
	/// Reads the stored count for one mode, reports it under that mode's last-time event key, then
	/// reports "0" under its today key and zeroes the counter. For example, a count of 3 left from
	/// yesterday sends last-time "3", then today "0", and stores 0.
	/// </summary>
	public void HandleSpecifycTk(string emodeType, string isFirstToday) {
		string[] currKeys = GetTkKeyByLocal (emodeType);
		string localTime = currKeys [0];
		string lastTimeKeyNew = currKeys [1];
		// Unity's GetInt returns 0 for a missing key, so a mode never played reports 0.
		int n = UnityEngine.PlayerPrefs.GetInt (emodeType);
		// On the first run ever there is no earlier day, so no last-time event is sent.
		if (isFirstToday != "default") {
			if (Debugger.ifLog) {
				Debugger.LogError("<color=#FF0000FF>发送上次登陆的次数事件</color>");
			}
			GzTK.TKEventOfValue(lastTimeKeyNew, n.ToString());
		}
		if (Debugger.ifLog) {
			Debugger.LogError("<color=#FF0000FF>发送0次事件</color>");
		}
		GzTK.TKEventOfValue(localTime, "0");
		// After this reset, the next HandleFightTk call for this mode stores and sends 1.
		UnityEngine.PlayerPrefs.SetInt (emodeType, 0);
	}

	/// <summary>
	/// Maps a local counter key to a pair: index 0 is the today event key, and index 1 is the
	/// last-time event key. An unrecognised key returns both elements as null.
	/// </summary>
	public string[] GetTkKeyByLocal(string emodeType) {
		string[] currKeys = new string[2];

		switch (emodeType)
		{
			case LOCAL_5v5_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_5v5_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_5v5_LAST_TIME_TIMES";
				break;
			case LOCAL_LIMITED_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_LIMITED_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_LIMITED_LAST_TIME_TIMES";
				break;
			case LOCAL_UNLIMITED_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_UNLIMITED_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_UNLIMITED_LAST_TIME_TIMES";
				break;
			case LOCAL_QUALIFY_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_QUALIFY_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_QUALIFY_LAST_TIME_TIMES";
				break;
			case LOCAL_TEAM_LIMITED_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_TEAM_LIMITED_TODAY_EVERY_TIMES ";
				currKeys[1] = "TKE_FIGHT_TEAM_LIMITED_LAST_TIME_TIMES ";
				break;
			case LOCAL_BATTLE_ROYALE_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_BATTLE_ROYALE_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_BATTLE_ROYALE_LAST_TIME_TIMES ";
				break;
			case LOCAL_ROOM_ELOW_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_ROOM_ELOW_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_ROOM_ELOW_LAST_TIME_TIMES";
				break;
			case LOCAL_ROOM_EHIGH_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_ROOM_EHIGH_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_ROOM_EHIGH_LAST_TIME_TIMES";
				break;
			case LOCAL_ROOM_EHOT_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_ROOM_EHOT_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_ROOM_EHOT_LAST_TIME_TIMES";
				break;
			case LOCAL_ROOM_EDARK_TODAY_TIMES:
				currKeys[0] = "TKE_FIGHT_ROOM_EDARK_TODAY_EVERY_TIMES";
				currKeys[1] = "TKE_FIGHT_ROOM_EDARK_LAST_TIME_TIMES";
				break;
			default:
			break;
		}
		return currKeys;
	}

	/// <summary>
	/// Picks the counter key from the current mode and arena. The room mode eOneUnlimitedRoomNew is
	/// split by arena type and returns early, so it never falls into the mode switch. Any unmatched
	/// mode or arena yields an empty string.
	/// </summary>
	public string GetLocalTimesKey() {
		EModeType modeType = GameLogic.ModeManager.getModeType ();
		EArenaType arenType = Singleton<UserDataManager>.Instance.getArenaType ();
		string localKey = string.Empty;
		if (modeType == EModeType.eOneUnlimitedRoomNew) {
			switch (arenType) {
				case EArenaType.eLow:
				localKey = LOCAL_ROOM_ELOW_TODAY_TIMES;
				break;
				case EArenaType.eHeigh:
					localKey = LOCAL_ROOM_EHIGH_TODAY_TIMES;
					break;
				case EArenaType.eHot:
					localKey = LOCAL_ROOM_EHOT_TODAY_TIMES;
					break;
				case EArenaType.eDark:
					localKey = LOCAL_ROOM_EDARK_TODAY_TIMES;
					break;
				default:
				break;
			}
			return localKey;
		}
		switch (modeType)
		{
			case EModeType.eOneUnlimited:
				localKey = LOCAL_UNLIMITED_TODAY_TIMES;
			break;
			case EModeType.eOneLimited:
				localKey = LOCAL_LIMITED_TODAY_TIMES;
			break;
			case EModeType.eTeamLimited:
				localKey = LOCAL_TEAM_LIMITED_TODAY_TIMES;
			break;
			case EModeType.e5V5Limited:
				localKey = LOCAL_5v5_TODAY_TIMES;
			break;
			case EModeType.eBattleRoyale:
				localKey = LOCAL_BATTLE_ROYALE_TODAY_TIMES;
			break;
			case EModeType.eQualifying:
				localKey = LOCAL_QUALIFY_TODAY_TIMES;
			break;
			default:
			break;
		}
		return localKey;
	}

	/// <summary>
	/// Call once per finished match. It increments the current mode's counter and reports the new
	/// total under the today event key. For example, a stored 2 becomes 3, and "3" is sent.
	/// </summary>
	public void HandleFightTk() {
		string localKey = GetLocalTimesKey ();
		// An empty key means the mode is not tracked, so nothing is stored or sent.
		if (localKey == string.Empty) {
			return;
		}

		string[] currKeys = GetTkKeyByLocal (localKey);

		int n = UnityEngine.PlayerPrefs.GetInt (localKey, 0);
		// The pre-increment makes the stored value and the value sent below the same new count.
		UnityEngine.PlayerPrefs.SetInt (localKey, ++n);
		if (Debugger.ifLog) {
			Debugger.LogError(string.Format("玩了一把 发送次数统计{0},当前玩了{1}次", localKey, n));
		}
		GzTK.TKEventOfValue(currKeys[0], n.ToString());
	}
}
