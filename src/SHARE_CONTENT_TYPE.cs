/// <summary>
/// 分享界面分享的内容。
/// </summary>
public enum SHARE_CONTENT_TYPE
{
    SHARE_CONTENT_TYPE_SCORE,   //结算分数
    SHARE_CONTENT_TYPE_RANK,    //大逃杀排名和击杀
}
