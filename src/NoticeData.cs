using LitJson;

/// <summary>
/// 公告内容: 版本号与各标签页 (没有新公告时 tabs 为空)
/// </summary>
public class NoticeData
{
    public string version;
    public JsonData tabs;
}
