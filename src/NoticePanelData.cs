/// <summary>
/// 公告的回复: data 为空表示没有公告
/// </summary>
public class NoticePanelData : ServerDataBaseContent
{
    public NoticeData data;
}
