/// <summary>
/// The store channel the build is published on (UmengUtils.m_channel).
/// </summary>
public enum ChannelType
{
    CN,
    GP,
    Ios,
    TapTap,
}
