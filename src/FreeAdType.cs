/// <summary>
/// 免费看视频领钻石按钮的状态。
/// </summary>
public enum FreeAdType
{
    /// <summary>
    /// The values follow the declared order, 0 to 3; reordering changes them.
    /// </summary>
    UI_TYPE_SEEVEDIO,   //可以看视频
    UI_TYPE_NOVEDIO,    //没有视频
    UI_TYPE_COUNTDOWN,  //今日次数用完，倒计时到第二天
    UI_TYPE_NETFAIL,    //网络失败
}
