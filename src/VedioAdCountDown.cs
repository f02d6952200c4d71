/// <summary>
/// 查询今日剩余免费视频次数的返回。
/// </summary>
public class VedioAdCountDown : ServerDataBaseContent
{
    /// <summary>
    /// No initializer, so this stays null unless the reply fills it.
    /// </summary>
    public VedioAdCountDownData data;
}

public class VedioAdCountDownData
{
    public int a_times;     //剩余次数
    public long utc;        //服务器时间（毫秒）
}
