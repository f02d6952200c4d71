/// <summary>
/// 钻石操作（看视频得钻石 1001、钻石买金币 2001）的返回。
/// </summary>
public class DiamondOperate : ServerDataBaseContent
{
    public OperateBackData data;
}
