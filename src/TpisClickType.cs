/// <summary>
/// Which CommonTips button was clicked: the single button is CENTER, the pair is LEFT and RIGHT.
/// </summary>
public enum TpisClickType
{
    CENTER_BUTTON,
    LEFT_BUTTON,
    RIGHT_BUTTON,
}
