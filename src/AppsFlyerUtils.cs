/// <summary>
/// AppsFlyer 上报（经安卓原生 CMPAppsFlyerReportEvent）的事件名。
/// </summary>
public class AppsFlyerUtils
{
    public enum AppsFlyerEventEnum
    {
        AF_Advertisement,
    }
}
