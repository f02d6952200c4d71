/// <summary>
/// 分享的平台 (ShareHelper)
/// </summary>
public enum ShareType
{
    /// <summary>
    /// Values start at 1, so the enum's default of 0 names no platform.
    /// </summary>
    SHARE_QQ = 1,
    SHARE_QZONE = 2,
    SHARE_WECHAT = 3,
    SHARE_WECHAT_TIMELINE = 4,
    SHARE_SINA_WEIBO = 5,
    SHARE_FACEBOOK = 6,
    SHARE_INSTAGRAM = 7,
    SHARE_TWITTER = 8,
    SHARE_MESSENGER = 9,
    SHARE_SYSTEM = 10,
}
