/// <summary>
/// 玩家一条活动成就任务的数据（同步时上传/下发），目标与奖励按 dataId 从
/// DoubleEggAchieveDownLoadItem 配置拷过来。
/// </summary>
public class DoubleEggAchieveUpLoadItem
{
    /// <summary>
    /// Names differ from the config's fields, e.g. aim is goalNumber and rmb is bonusDiamond, so
    /// copy by meaning, not by name.
    /// </summary>
    public int dataId;                  //任务id（对应配置的 id）
    public int aim;                     //目标数
    public int iosAim;                  //iOS 目标数
    public int coin;                    //奖励金币
    public int rmb;                     //奖励钻石
    public int num;                     //数据数目
    public int halfNum;                 //一半数据数目
    public long startTime;              //开始时间
    public long endTime;                //结束时间
    public string attachingGifts;       //附带礼物
    public int isDiamond;               //是否钻石奖励
    public int specialBonusDiamond;     //彩蛋宝石
    public string bitchonString;        //提示文字
}
