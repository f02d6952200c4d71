/// <summary>
/// Global static switches; PUBLIC_EDITION_NOT_SHOW makes getBaseMessage() also log its report as an
/// error.
/// </summary>
public class LogManage
{
	public static bool SHOW_CLIENT_NET = false;

	public static bool PUBLIC_EDITION_NOT_SHOW = false;

	public static bool THROW_ERROR = false;

	public static bool SHOW_NET_PRINT = false;

	public static bool CREATE_RETURN_DATA_STRING_BUFFER = false;
}
