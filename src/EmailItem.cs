/// <summary>
/// 本地保存的一封邮件（LocalEmailManager 用 LitJson 存入 PlayerPrefs）。时间为 UTC 毫秒。
/// </summary>
public class EmailItem
{
    public int id;
    public string title = string.Empty;
    public string content = string.Empty;
    /// <summary>
    /// A reward "2:100" means item 2 with count 100; hasReceive marks it as taken.
    /// </summary>
    public string reward = string.Empty;        //奖励 "id:num"
    public bool hasReward;
    public bool hasReceive;                     //奖励已领取
    public bool hasRead;
    public long receiveTime;
    public long destroyTime;
    public string lastGetRewardVersion = string.Empty;
    public int language;                        //当前内容的语言id
    /// <summary>
    /// Comma-separated language ids, e.g. "1,2"; language holds the id of the current text.
    /// </summary>
    public string supportLanguae = string.Empty;//支持的语言id列表 "1,2"
}
