using System.Collections.Generic;
using UnityEngine;
using LitJson;

//  使用jason数据结构序列化发包内容
/// </summary>
//{"coin":1011,"diamond":1012,"finalScore":-1,"arenaData":{"highFirstUnlock":0,"list":[{"arenaId":1001,"unlock":1,"maxonlineScore":1100,"maxofflineScore":0,"killonline":11001,"killoffline":0,"maxHPonline":11002,"maxHPoffline":0,"gameNumber":0}]},
//"skinData":[{"id":3001,"unlock":1}],"currentSkinId":-1}
public class UserDataContent : Serialize
{
    //金币
    public int coin = 0;
    //钻石
    public int diamond = 0;
    //是否新手
    public int isNewUser = 0;
    //总分数
    public int finalScore = 0;
    //当前选择的英雄id
    public int currentSkinId = -1;
	/// <summary>
	/// Defaults to -1 like currentSkinId, so "no skin chosen" differs from any real skin id.
	/// </summary>
	public int currentResSkinId = -1;
    //战场数据
    public ServerUserArenaData arenaData = null;
    //皮肤数据
    public SkinData[] skinData = null;  

    public UserDataContent()
    { }
}

public class SendUserDataContent : UserDataContent
{
    //用户id
    public int userId = -1;
    //设备id
    public string deviceId = string.Empty;
    //加参,为了服务器判断设备id发生改变时
    public int idType = 0;    
    //时区
    public int timeZone = 0;    
    //渠道号
    public int channelId = 0;
    //复活类型
    public int battleReliveType = 0;
    //每局复活次数
    public int ReliveNumEveryBattle = 0;
	//AD打死歪关了
	public int isDomestic = 0;
    //老ID
    public string oldHardid = string.Empty;
}

////////////////////
public class RecvGameDataContent
{//{"arenaList":"1002,1003",
 //"arenaData":{"list":[{"arenaId":1002,"unlock":1,"maxonlineScore":1,"maxofflineScore":0,"killonline":1,"killoffline":0,"maxHPonline":1,"maxHPoffline":0,"gameNumber":0},{"arenaId":1003,"unlock":1,"maxonlineScore":8,"maxofflineScore":0,"killonline":3,"killoffline":0,"maxHPonline":43,"maxHPoffline":0,"gameNumber":0}],"highFirstUnlock":0},
 //"skinList":"3004",
 //"skinData":[{"id":3004,"unlock":1}],
 //"coin":3004,
 //"diamond":11142}
    public int coin = 0;
    public int diamond = 0;
    public string arenaList = string.Empty;
    public string skinList = string.Empty;
    //解锁战场id列表
    List<int> m_listUnlockArenaId = new List<int>();
    //解锁英雄id列表
    List<int> m_listUnlockSkinId = new List<int>();

    /// <summary>
    /// Turns the comma lists into ids, for example "1002,1003" gives 1002 and 1003; int.Parse
    /// throws on a blank or non-numeric entry such as one left by a trailing comma.
    /// </summary>
    public void parse()
    {
        //{"coin":1011,"diamond":1012,"finalScore":-1,"arenaData":{"highFirstUnlock":0,"list":[{"arenaId":1001,"unlock":1,"maxonlineScore":1100,"maxofflineScore":0,"killonline":11001,"killoffline":0,"maxHPonline":11002,"maxHPoffline":0,"gameNumber":0}]},
        //"skinData":[{"id":3001,"unlock":1}],"currentSkinId":-1}

        m_listUnlockArenaId.Clear();
        m_listUnlockSkinId.Clear();

        if (arenaList != null && arenaList != string.Empty)
        {
            string[] ar = arenaList.Split(',');
            for (int i = 0; i < ar.Length; i++)
            {
                // Both lists are cleared first, so every call of parse rebuilds the same ids.
                m_listUnlockArenaId.Add(int.Parse(ar[i]));
            }
        }

        if (skinList != null && skinList != string.Empty) 
        {
            string[] arr = skinList.Split(',');            
            for (int i = 0; i < arr.Length; i++) 
            {
                m_listUnlockSkinId.Add(int.Parse(arr[i]));
            }
        }
    }

    public List<int> getUnlockArenaList()
    {
        // Runs parse on each call, which rebuilds the arena ids from arenaList.
        parse();

        return m_listUnlockArenaId;
    }
    
    public List<int> getUnlockSkinList()
    {
        // Also runs the arena parse, which rebuilds m_listUnlockArenaId as a side effect.
        parse();

        return m_listUnlockSkinId;
    }
}

public class QualifyingRewardCfg
{
    public int minScore; 
    public List<RewardData> rewards;
    /// <summary>
    /// Every reward field is a string, so the numbers must be parsed by whoever reads them.
    /// </summary>
    public class RewardData
	{      
		public string type;
		public string coinNum;
		public string diamondNum;
		public string skinIds;
		public string propId;
		public string propNum;
	}
}

public class RecvUserDataContent
{//{"coin":105,"diamond":125,"arenaData":{"highFirstUnlock":0,"list":[{"arenaId":1001,"unlock":1,"maxonlineScore":0,"maxofflineScore":0,"killonline":0,"killoffline":0,"maxHPonline":0,"maxHPoffline":0,"gameNumber":0}]},"skinData":[{"id":3001,"unlock":1}],"firstCharge":1}

    public RecvGameDataContent gamedata;
    //战场信息
    public ServerUserArenaItemData[] arenaData;
    //皮肤信息
    public SkinData[] skinData;
    //是否首充标志1可以，0不能
    public int firstCharge = 1;

    //是否第一次登录 1-是     0-不是
    public int isFirstLogin;
    ///剩余普通抽奖次数
    public int commonRemain = -1;
    ///剩余高级抽奖次数
    public int advanceRemain = -1;
    //秒
    public int boxTimeOver;
    //秒
    public int videoTimeOver;
    //战场解锁条件
    public int levelLimit;

    public int boxTime;

    //影响赏金赛积分
    public int perpetual;
    //影响普通宝箱积分
    public int common;
    //影响高级宝箱积分
    public int advance;
    //是不是新玩家，0不是 1是
    public int isNewUser;
	//看视频气球获得钻石数
    public int adDiamondNum;

    public int limitHeroToday;
    public int limitHeroRemainSecond;
    public string limitHeroProductCode;
    public int limitHeroStatus = -1;

    //钻石剩余转盘次数 
    public int loginRewardTimesDiamond;
    //金币剩余转盘次数
    public int loginRewardTimesCoin;
	public int loginRewardTimesOffer;

    //跨服竞技场开启时间
    public string qualifyingOpenTime;
    //跨服竞技场名次排名
    public string qualifyingScoreRank;
    //跨服竞技场游戏积分段位
    public string qualifyingGameScoreDan;
    //跨服竞技场游戏积分奖励
    public string qualifyingGameSeasonReward;

    //跨服竞技场游戏最大用时(毫秒)
    public int qualifyingGameMatchTimeOut;
    //跨服竞技场积分
    public int qualifyingScore;
    //跨服竞技场赛季结算奖励是否可领取 0：不可以 1：可以
    public int canReceiveSeasonReward;
    //跨服竞技场竞技场最后一次游戏杀敌数
    public int qualifyingKilledNum;
    //跨服竞技场竞技场此次竞技人数
    public int qualifyingUserCount;
    //跨服竞技场 竞技场结算数据时间
    public int qualifyingSettleSecond;

    //圣诞活动配置
    public ChristmasSaleActive saleActive;

    //复活类型
    public int battleReviveType;
    //每局复活次数
    public int reviveNumEveryBattle;
    //钻石复活系数
    public double revivePow;
    //钻石复活基础值
    public double reviveBaseDiamond;
    //金币复活基础值
    public int reviveBaseCoin = 25;
    //通关结算金币倍数
    public int settlementCoinMultiple = 3;


    //七日活动相关数据
    public string sevenLoginConfigs;
    //七日活动总天数
    public int userSevenLoginCount;
    //用户七日已连续登录天数
    public int userSevenDrawLoginCount;
    //用户七日活动已领取记录（二进制）
    public int userSevenDrawLoginRecord;

	//开启夏日活动的标记
	public int summerOpen;
	//夏日活动整合数据
	public SummerActivityContent summer;

    //新版本活动数据
    //圣诞双蛋
    public DoubleActivityAllData acitivityOfChrisAndNewYear;
    //道具数据
    public string propAllStr;
    //周末双蛋
    public WeekendActivityAllData acitivityOfWeekend;

    //双蛋活动数据
    public BoxEggActivityContent[] boxContent;
    public BoxEggActivityContent[] petBoxContent;
    //道具加成剩余时间（秒）
    public int boxIsActive;

    //新版本活动总数据
    public AllActivityData[] activityList;

    //双倍充值活动
    public DoubleRechargeData rechargeDouble;

    //赛龙舟活动
    public DragonActivity dragonActivity;

    //对战奖杯数量
    public int battleRewardStarRemaining = 0;
}

public class DoubleRechargeData
{
	public int rechargeIsActive;
	public int panelIsActive;
	public string starttime = string.Empty;
	public string endtime = string.Empty;
}

public class AllActivityData : Serialize
{
	public int activityId;
	public int activityType;
	public int activityIsActive;
	//活动兑换开关
	public int exchangeIsActive;
	public int score;
	 
	public int scoreLimit;

	//活动游戏
	public int activityGame;
	public ActivityExchangeData[] exchangeContent;
	public string startDate = string.Empty;
	public string endDate = string.Empty;


	//兑换开始时间
	public string exchangeStartDate = string.Empty;
	//兑换结束时间
	public string exchangeEndDate = string.Empty;
}

public class ActivityExchangeData : Serialize
{
	//兑换物品id
	public int exchangeId;
	//兑换道具ID
	public int exchangePropId;
	//兑换道具数量
	public int exchangePropNum;
	//奖励ID
	public int propId;
	//奖励数量
	public int propNum;
	public int limitType;
	public int limitNum;
	public int exchangeNum;
	//兑换按钮状态 0---不可兑换（兑换数量为0) 1---可兑换  2---达到上限 
	public int exchangeStatus;
}

public class WeekendActivityAllData
{
	//活动是否活动中 1--是 0--不是
	public int weekendActivityIsActive;
	//活动开启时间
	public string weekendStartDate;
	//活动结束时间 
	public string weekendEndDate;
	//活动积分
	public int weekendScore;
	//活动兑换开关 1--开启 0--关闭
	public int weekendExchangeIsActive;
	//活动游戏
	public int activityGame;

	//活动兑换开始时间
	public string weekendExchangeStartDate;
	//活动兑换结束时间
	public string weekendExchangeEndDate;
	//活动兑换数据
	public DoubleActivityExchangeContent[] weekendExchangeContent;
	//活动成就数据
	public DoubleActivityAchievementContent[] weekendAchievementContent;

	//积分下限
	public int scoreLimit;
}

public class DoubleActivityAllData
{
	//活动是否活动中 1--是 0--不是
	public int doubleEggActivityIsActive;
	//双蛋活动开启时间
	public string startDate;
	//双蛋活动结束时间 
	public string endDate;
	//双蛋活动积分
	public int doubleEggActivityScore;

	//双蛋活动兑换开关 1--开启 0--关闭
	public int doubleEggExchangeIsActive;
	//双蛋活动兑换开始时间
	public string doubleEggExchangeStartDate;
	//双蛋活动兑换结束时间
	public string doubleEggExchangeEndDate;
	//双蛋活动兑换数据
	public DoubleActivityExchangeContent[] doubleActivityExchangeContent;
	//双蛋活动成就数据
	public DoubleActivityAchievementContent[] doubleActivityAchievementContent;

	//积分下限
	public int scoreLimit;
	//活动游戏
	public int activityGame;
}

public class DragonActivity
{
	//活动是否开启中
	public int activityIsActive;
	//奖励列表是否开启
	public int rewardIsActive;
	//活动开启时间
	public string startDate;
	//活动结束时间
	public string endDate;
	//发奖结束开始时间
	public string rewardStartDate;
	//发奖结束结束时间
	public string rewardEndDate;
}

public class DoubleActivityExchangeContent:Serialize
{
	//兑换物品id
	public int exchangeId;
	//兑换次数
	public int exchangeNum;
	//兑换按钮状态 0---不可兑换（兑换数量为0) 1---可兑换  2---达到上限 
	public int exchangeStatus;
}

public class DoubleActivityAchievementContent:Serialize
{
	//成就表id
	public int achievementId;
	//成就进度
	public string achievementProgress;
	//成就状态 0---未完成，1---完成
	public int achievementStatus;
	//成就及其任务
	public DoubleEggAchievementVarDataItem[] doubleEggAchievement;
	//成就变量和奖励的积分
	public List<AchievementVarMap> VarMapList = new List<AchievementVarMap>();
	public List<AchievementRewardMap> RewardMapList = new List<AchievementRewardMap>();

	public void ResetStatus()
	{
		achievementStatus = 0;
	}
}

//双蛋活动配置表
public class BoxEggActivityContent:Serialize
{
	//道具ID/宠物ID
	public int boxId;
	public string startDate;
	public string endDate;
	//宝箱是否活动中 0---否 1---是
	public int isActive;
	//宝箱内金币上限
	public int coinLimit;
	//广告次数上限
	public int advLimit;
	//宝箱价值（消耗钻石数量)
	public int cost;
	//宝箱 对应的 兑换 道具id
	public int propId;
	//对应买宠物活动额开关
	public int petBoxIsActive;
}

//发道具返回结构体
public class DouActivityExchangePropDataBase :ServerDataBaseContent
{
	public DoubleActivityExchangePropData data;
}

public class DoubleActivityExchangePropData
{
	//成功数量变化
	public int code;
	public int activityId;
	public int exchangeId;
	//总共数量
	public int totalNum;
	//道具变化数量
	public string changeValue;
	//最后道具数量
	public string finalValue;
	//1可兑换 0不可兑换 2已达上限	
	public int exchangeStatus;
	//活动积分
	public int curScore;
}

//成就返回结构体
public class GetAchievementDataBase :ServerDataBaseContent
{
	public GetAchievementData data;
}

public class GetAchievementData
{
	public int code;
	//成就Id
	public int achievementId;
	//活动Id
	public int activityId;
	//物品数量变化
	public string changeValue;
	//物品总数
	public string finalValue;
}

//英雄综合返回结构体
public class SynthesisSkinDataBase :ServerDataBaseContent
{
	public SynthesisSkinData data;
}

public class SynthesisSkinData
{
	public int code;
	public string changeValue;
	public string finalValue;
	//英雄Id
	public int skinId;
}

//双蛋活动开蛋返回结构体
public class OpenActivityEggDataBase: ServerDataBaseContent
{
	public OpenActivityData data;
}

public class OpenActivityData
{
	public int code;
	//数量变化
	public string changeValue;
	//最后数量
	public string finalValue;
	//奖励字符串
	public string rewardValue;
	//兑换数量
	public string exchangeValue;
	//开箱奖励类型  1---广告  2---钻石
	public int openType;
	//上限道具剩余次数
	public int lastNum;
	//道具id
	public int boxId;
	//开蛋类型 1--开蛋 2--买宠物
	public int eggType = 1;
	/// <summary>
	/// Builds the text shown to the player out of the three raw strings as the server sent them; a
	/// null one shows as empty.
	/// </summary>
	public string getMessage()
	{
		return "获得" + rewardValue + "兑换" + exchangeValue + "，累积" + finalValue;
	}
}

//邮件返回数据结构
public class OpenEmailDataBase:ServerDataBaseContent
{
	public OpenEmailData data;
}

public class OpenEmailData
{
	public long recivetime;
	public string mailIDs;
	public List<EmailData> mailById;
	public List<EmailData> mailContent;
}

public class EmailData
{
	//邮件ID
	public int mailID;
	//标题
	public string title;
	//内容
	public string content;
	//奖励
	public string rewardStr;
	//0未读   1已读
	public int status;
	//邮件发送时间
	public long createTime;
	//邮件销毁时间
	public long destoryTime;
	//邮件版本号
	public string version;
	//语言ID
	public int langID;
	//语言ID 列表
	public string langIDs;
}

//领取邮件返回数据结构
public class GetEmainRewardDataBase:ServerDataBaseContent
{
	public EmainRewardData data;
}

public class EmainRewardData
{
	//物品数量变化
	public string changeValue;
	//物品总数
	public string finalValue;
	//邮件ID
	public int mailID;
	//邮件版本号
	public string version;
}

//删除邮件返回数据结构
public class DeleteEmailDataBase:ServerDataBaseContent
{
	public DeleteEmailData data;
}

public class DeleteEmailData
{
	public string mailIDs;
}

//获取最新邮件数量返回数据结构
public class NewEmailDataBase:ServerDataBaseContent
{
	public NewEmailData data;
}

public class NewEmailData
{
	public long recivetime;
	public int num;
}

//新增同步年兽信息返回数据结构
public class SyncNianShouDataBase:ServerDataBaseContent
{
	public NianShouData data;
}

public class NianShouData
{
	//本地进度
	public int localProcess;
	//全球进度
	public int globalProcess;
	//奖励领取列表1,2,3 mind
	public string rewardIds;
	//积分总量
	public int num;
}

//领取年兽进度奖励返回数据结构
public class GetNianShouRewardDataBase:ServerDataBaseContent
{
	public GetNianShouRewardData data;
}

public class GetNianShouRewardData
{
	//1成功，2进度不足，3奖励领取
	public int code;
	public int rewardId;
	public string changeValue;
	public string finalValue;
}

//新增同步新版本活动数据返回结构
public class NewSyncActivityDataBase:ServerDataBaseContent
{
	public NewyncActivityData data;
}

public class NewyncActivityData
{
	public NewActivityDataScoond[] activityList; 
	//成就任务数据
	public DoubleActivityAchievementContent doubleAchievementInfo;
}

//同步活动数据返回结构
public class SyncActivityDataBase :ServerDataBaseContent
{
	public ActivityDataSecond data; 
}

public class NewActivityDataScoond:Serialize
{
	//活动ID
	public int activityId;
	//活动积分
	public int score;
}

public class ActivityDataSecond
{
	//圣诞双蛋数据
	public ActivityData activityOfChrisAndNewYear;
	//周末双蛋数据
	public WeekendData acitivityOfWeekend;
	//成就变量数据，clazz 为类名，xmlData 为 json
	public ActivityAchMapItem[] achMap;
}

public class WeekendData
{
	//周末双蛋积分
	public int weekendScore;
	//周末双蛋成就数据
	public DoubleActivityAchievementContent[] weekendAchievementContent;
}

public class ActivityData
{
	//圣诞双蛋积分
	public int doubleEggActivityScore;
	//圣诞双蛋成就数据
	public DoubleActivityAchievementContent[] doubleActivityAchievementContent;
}

//商店返回结构体
public class BiuShopDataContent :ServerDataBaseContent
{
	public BuyShopData data;
}

public class BuyShopData
{
	//1购买成功，2货币不足，3道具不足，4数据错误
	public int code;
	//商店物品Id
	public int shopId;
	//奖励数量
	public string rewardValue;
	//物品数量变化
	public string changeValue;
	//物品总数
	public string finalValue;
}

public class SummerActivityContent
{
	//美元转钻石开始时间
	public string summerDollarStartTime;
	//美元转钻石结束时间
	public string summerDollarEndTime;
	//美元转钻石是否可以转换
	public int summerDollarOpen;
	//美元转钻石 每日增加转换极限
	public int summerDollarAddNum;
	//美元转钻石 玩家转换钻石上限
	public int summerDollarMaxDiamond;
	//美元转钻石 玩家今日可转换数目
	public int summerTodayCanBuy;
	//美元转钻石 玩家本次转换天数
	public int summerDollarBuyDays;
	//美元转钻石 玩家今日可转换钻石数目
	public int summerDollarDiamondToday;

	//钻石变双倍开始时间
	public string summerDoubleStartTime;
	//钻石变双倍结束时间
	public string summerDoubleEndTime;
	//钻石变双倍活动是否开启
	public int summerDoubleOpen;
	//钻石变双倍 玩家参与签到天数
	public int userDiamondStalls;
	//钻石变双倍 玩家奖励领取记录
	public int userDiamondDouble;
	//钻石变双倍 玩家奖励领取记录，将int转换为二进制，记录方式是倒叙，第一位是1代表领取了第一个的双倍
	public string summerUserDiamondDoubleRecord;

	//英雄赠送开始时间
	public string summerHeroStartTime;
	//英雄赠送结束时间
	public string summerHeroEndTime;
	//英雄赠送活动是否开启
	public int summerHeroOpen;

	/// <summary>
	/// Turns the claim bit set into a string read from index 0 for the first day, for example
	/// userDiamondDouble 6 gives "110", reversed to "011", so day 1 is unclaimed and days 2 and 3
	/// are claimed.
	/// </summary>
	public void ParserDoubleRecord()
	{
		// Must run after userDiamondDouble and userDiamondStalls are set, and before ChangeRecord,
		// which edits this string.
		summerUserDiamondDoubleRecord = System.Convert.ToString(userDiamondDouble, 2);

		summerUserDiamondDoubleRecord = ReverseStr(summerUserDiamondDoubleRecord);

		// When the day count is 0, padding goes out to 999 characters so that any index looked up
		// later exists.
		if (userDiamondStalls == 0)
		{
			userDiamondStalls = 999;
		}
		// Pads with "0" (unclaimed) so indexing by day never runs past the end; a string already
		// longer is left as it is.
		while (summerUserDiamondDoubleRecord.Length < userDiamondStalls)
		{
			summerUserDiamondDoubleRecord += "0";
		}
	}

	/// <summary>
	/// Replaces the one character at index; index must be below the string length or Remove throws,
	/// and a value of 10 or more would write two characters.
	/// </summary>
	public void ChangeRecord(int value, int index)
	{
		summerUserDiamondDoubleRecord = summerUserDiamondDoubleRecord.Remove(index, 1);
		summerUserDiamondDoubleRecord = summerUserDiamondDoubleRecord.Insert(index, value.ToString());
	}

	public string ReverseStr(string text)
	{
		char[] arr = text.ToCharArray();
		System.Array.Reverse(arr);
		return new string(arr);
	}
}

public class NewPlayerCardDataBase :ServerDataBaseContent
{
	public NewPlayerCardData data;
}

public class NewPlayerCardData
{
	//是否开启了活動--1:是--0: 否
	public int activityStatus;
	//卡面状态--1: 不可以领取--2: 可领取--3: 已领取--4: 已过期
	public int cardStatus;
	public string endtime;
	public string remainingtime;
}

//成功返回节日格式数据
public class SyncUserDataContent : ServerDataBaseContent
{
	public RecvUserDataContent data;
}

public class ChristmasSaleActive
{
	//活动是否开启 0:关闭 1：开启
	public int saleActiveOpen;
	//节日之礼 每日登陆活动配置
	public string everyDayLoginAwardConfig;
	//节日之礼 累积登陆活动配置
	public string totalLoginAwardConfig;
	//节日活动的开始时间
	public string activeResourceStartTime;
	//节日活动的结束时间
	public string activeResourceEndTime;
}

public class ChristmasDayAwardConfig
{
	//第几天
	public string day;
	//奖励类型 2：金币 3：钻石 4：英雄皮肤体验
	public int type;
	//奖励数量
	public int num;
	//提供体验的英雄ID
	public int heroId;
	//登陆天数
	public int diffDays;
}

public class ChristmasTotleAwardConfig
{
	//累积登录天数
	public int total;
	//奖励类型 2：金币 3：钻石 4：英雄皮肤体验
	public int type;
	//奖励数量
	public int num;
	//提供体验的英雄ID
	public int heroId;
}

//七日登录的累积奖励
public class SevenLoginTotleAwardConfig
{
	//奖励类型 2：金币 3：钻石 4：英雄皮肤体验
	public int type;
	//奖励数量
	public int num;
	//皮肤id
	public int skinId;
}

public class ChristmasRecvContent : ServerDataBaseContent
{
	public ChristmasActivityData data;
}

public class ChristmasActivityData
{
	//节日之礼的用户信息
	public SaleActiveUser saleActiveUser;
	//节日之礼的资源
	public SaleActiveResource saleActiveResource;
	//节日之礼 每日登陆
	public List<EveryDayLoginLog> everyDayLoginLog;
	//节日之礼 累积登陆
	public List<TotalLoginLog> totalLoginLog;

	public class SaleActiveUser
	{
		public string areaLocation;
		public string clientVersion;
		//创建时间
		public long created;
		//登录的天数
		public int diffDays;
		//最后登录时间
		public long lastLoginTime;
		public int loginCount;
		public int protocolVersion;
		public int userId;
	}

	//节日之礼 资源
	public class SaleActiveResource
	{
		public int channelId;
		//活动结束时间
		public long endTime;
		public int flushTime;
		public string icon;
		public int saleType;
		public long startTime;
	}

	//每日登陆领奖记录
	public class EveryDayLoginLog
	{
		//1:每日登录 2:累积登录
		public int activeType;
		//客户 端处理
		public long created;
		//数据库自增字段id编号
		public int id;
		//0:没领，1：已领
		public int receive;
		//每天领奖奖励数量 客户端处理
		public int rewardNum;
		//每天领奖奖励类型(2 金币 3 钻石 4 体验卡)
		public int rewardType;
		//生效领奖天数
		public int totalDays;
		public int userId;
		public int diffDays;
		//排序，最近未领的在最上，客户端根据这个字段优先显示未领，客户端领完后会把这个标志更改，重新拉取数据
		public int clientGetState;
	}

	//累积登录领奖记录
	public class TotalLoginLog
	{
		//1:每日登录 2:累积登录
		public int activeType;
		//客户端处理
		public long created;
		//数据库自增字段id编号
		public int id;
		//0:没领，1：已领
		public int receive;
		//每天领奖奖励数量 客户端处理
		public int rewardNum;
		//每天领奖奖励类型(2 金币 3 钻石 4 体验卡)
		public int rewardType;
		//生效领奖天数
		public int totalDays;
		public int userId;
		//排序，最近未领的在最上，客户端根据这个字段优先显示未领，客户端领完后会把这个标志更改，重新拉取数据
		public int clientGetState;
	}
}

public class ScenveDayAwardConfig : ServerDataBaseContent
{
	//奖励类型 2：金币 3：钻石 5：英雄皮肤体验
	public GetReward data;

	public class GetReward
	{
		//金币数量
		public int coin;
		//皮肤id
		public string skin;
		//钻石数量
		public int diamond;
		//类型
		public int type;
        //游戏币
        public int gameCoin;

		/// <summary>
		/// Picks the amount that matches the reward type; any other type, such as a skin, counts as
		/// one item.
		/// </summary>
		public int getCount()
		{
			if (type == 4)
			{
				return gameCoin;
			}
			else if (type == 3)
			{
				return diamond;
			}
			else if (type == 2)
			{
				return coin;
			}
			else
			{
				// A type outside 2 to 4 is counted as a single item.
				return 1;
			}
		}
	}
}

public class GetSevenActivityRewardReturn
{
	//领取的第几天
	public string day;
	//奖励类型 2：金币 3：钻石 5：英雄皮肤体验
	public string type;
	//金币数量
	public string coinNum;
	//钻石数量
	public string diamondNum;
	//皮肤id
	public string skinId;
	//游戏币
	public string gameCoinNum;

	/// <summary>
	/// String version of GetReward.getCount for a reply whose fields come as strings; type must
	/// match "2", "3" or "4" exactly.
	/// </summary>
	public string getCount()
	{
		if (type == "4")
		{
			return gameCoinNum;
		}
		else if (type == "3")
		{
			return diamondNum;
		}
		else if (type == "2")
		{
			return coinNum;
		}
		else
		{
			return "1";
		}
	}
}

public class GetChristmasRewardReturnData : ServerDataBaseContent
{
	public GetRewardReturnDataClass data;

	public class GetRewardReturnDataClass
	{
		//奖励类型 2：金币 3：钻石 4：英雄皮肤体验
		public int type;
		//具体数量（比如多少金币，多少钻石，体验卡天数）
		public int count;
		//奖励类型（1：签到奖励累积 2：节日登陆奖励）
		public int reward_type;
		//操作类型（1领取奖励，2退款）
		public int optype;
		//奖励为英雄时为英雄Id
		public int heroId;
		//节日之礼 每日登陆
		public List<ChristmasActivityData.EveryDayLoginLog> everyDayLoginLog;
		//节日之礼 累积登陆
		public List<ChristmasActivityData.TotalLoginLog> totalLoginLog;
	}
}
