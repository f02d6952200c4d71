/// <summary>
/// Channel whose CDN file GzCdnWriteFileTools writes; the name goes into the file.
/// </summary>
public enum CDN_ChannelType
{
    TAPTAP,
}
