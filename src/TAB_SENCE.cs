/// <summary>
/// 大厅标签页 (InfocUtils.reportTabShow)
/// </summary>
public enum TAB_SENCE
{
    SENCE_FAMILY = 1,
    SENCE_SETTING = 2,
}
