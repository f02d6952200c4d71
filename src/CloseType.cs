/// <summary>
/// 连接关闭的原因: 切到后台时为 E_Type_Pause (TempNetData.closeType)
/// </summary>
public enum CloseType
{
    E_Type_None = 0,
    E_Type_Pause = 1,
}
