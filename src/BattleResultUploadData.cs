using UnityEngine;
using LitJson;

/// <summary>
//  玩家通关后上传通关信息
/// </summary>
public class BattleResultUploadData : Serialize
{
    //玩家设备号id
    public int userId;
    //房间id
    public int roomId;
    //玩家获得金币数
    public int coinNum;
    //玩家通关分数
    public int score;
    //对战对应奖杯数
    public int pairType;
    //道具加成 如果有值 则加进度 而不是奖杯数
    public int addProcess;
    //玩家使用英雄id
    public int skinId;
    //战斗名次排名 1 --- 4
    public int rank;
    //是否胜利 1 -- 是  0 -- 否
    public int isWin;
    //是否是MVP
    public int isMVP;
    //是否是红蜜
    public int isRadio;
    //复活次数
    public int reviveNum;

    /// <summary>
    /// Defaults to 1, so an upload is marked online unless it is set otherwise.
    /// </summary>
    public int online = 1;
    public string log = string.Empty;

    public BattleResultUploadData()
    { }
}

public class BattleResultData
{
    public int    coin;
    public int    roomId;
    public int    userId;
    public int    dayLimit;
    public int    dayNum;
    public int    changeScore;
    public int    scoreLimit;
    public int    finalScore;
    public int    activityId;
    public int    localProcess;
    public int    changeProcess;
    public int    battleRewardStarRemaining;						//对战奖杯数量

}

public class ActivityScoreHandler : Serialize
{
	//玩家id
	public int userID;
	//活动ID
	public int activityID;
	//活动积分
	public int score;
}

public class ActScoreBackData
{
	//状态码 290003---操作频繁
	public int code;
	//当前等级
	public int finalScore;
	public string message;
	//玩家分数变化量
	public int changeScore;
}

public class BattleResultContent : ServerDataBaseContent
{
    public BattleResultData data;
}
