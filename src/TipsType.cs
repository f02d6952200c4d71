/// <summary>
/// Button layout of a CommonTips dialog.
/// </summary>
public enum TipsType
{
    SINGLE_BUTTON,
    DOUBLE_BUTTON,
}
