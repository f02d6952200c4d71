/// <summary>
/// 注册/配桌请求失败时上报的错误号 ("http_" + (int)type)
/// </summary>
public enum GAEventHttpErrorType
{
    E_REGISTER = 101,
    E_REGISTER_NOT_DATA = 102,
    E_PAIR = 103,
    E_PAIR_NOT_DATA = 104,
}
