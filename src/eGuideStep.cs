/// <summary>
/// Step of the new-player guide the current game is in; None outside the guide.
/// </summary>
public enum eGuideStep
{
    None,
    StepThird,
    StepFourth,
}
