/// <summary>
/// 活动成就任务的配置（服务器下发）。
/// </summary>
public class DoubleEggAchieveDownLoadItem
{
    public int id;                      //任务id
    public int goalNumber;              //目标数
    public int iosGoalNumber;           //iOS 目标数
    public int bonusCoin;               //奖励金币
    public int bonusDiamond;            //奖励钻石
    public int dataNumber;              //数据数目
    public int halfDataNumber;          //一半数据数目
    /// <summary>
    /// Start and end are longs with no unit given here; keep them in step with
    /// DoubleEggAchieveUpLoadItem's startTime and endTime, which are copied from them.
    /// </summary>
    public long startedAt;              //开始时间
    public long endedAt;                //结束时间
    public string attachingGift;        //附带礼物
    public int isDiamond;               //是否钻石奖励
    public int specialBonusDiamond;     //彩蛋宝石
    public string notification;         //提示文字
}
