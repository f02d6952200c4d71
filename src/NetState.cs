/// <summary>
/// socket连接状态 (NetManager.netState)
/// </summary>
public enum NetState
{
    E_Connent_None = 0,
    E_Connent_Success = 1,
    E_Connent_Close = 2,
    E_Connent_Error = 3,
}
