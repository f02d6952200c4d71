/*
 * Plain data classes that LitJson can fill from server replies by matching field names to JSON
 * keys. Each ...Data wrapper extends ServerDataBaseContent with a data field holding the payload
 * for the game-over gift box, the battle royale reward or the game limit. Renaming a field stops
 * the mapper from filling it.
 */
using LitJson;
using UnityEngine;

public class GameOverGiftBoxData : ServerDataBaseContent
{
    public GiftBoxData data;
}

public class GiftBoxData
{
    public int coin;
    public int coinLimit;
    public int coinRewardNum;
    public int diamond;
    public int diamondLimit;
    public int diamondRewardNum;
    public int coinTotal;
    public int diamondTotal;
    public int id;
    public long created;
    public long modified;
    public int reward;
    public int userId;
    public int watchNum;
    public int boxTime;
}

public class BattleRoyaleOverGiftData : ServerDataBaseContent
{
    public BattleRoyaleGiftData data;
}

public class BattleRoyaleGiftData
{
	/// <summary>
	/// BattleRoyaleOver reads gold and session from here and takes the score fields from
	/// BattleResultContent mapped from the same reply.
	/// </summary>
	public int isHave;
	public int gold;
	public string session;
    public int changeScore;
    public int scoreLimit;
    public int finalScore;
    public int activityId;
}

public class GameOverLimitData : ServerDataBaseContent
{
    public GameLimitData data;
}

public class GameLimitData
{
		public int coinLimit;
		public int coinDayNum;
		public bool upperLimit;
}
