/// <summary>
/// http请求的耗时统计: 每个回复到达时由调用方报上类型、返回码、开始时间与url, 经 NetManager 的上报请求
/// (NetConfig.ReportUrl + /arrowAgent/report) 发给上报服务器。
/// </summary>
public class ReportServer : Singleton<ReportServer>
{
    /// <summary>
    /// startTime is the NetUtil.GetTimeStamp() value recorded when the request was sent
    /// (NetManager.httpRequestTime); the cost is measured from it to now.
    /// </summary>
    public void ReportHttp(ReportHttpTaskType type, long errorCode, long startTime, string url)
    {
        long costTime = NetUtil.GetTimeStamp() - startTime;
        if (Debugger.ifLog)
            Debugger.Log("ReportHttp type=" + type + " code=" + errorCode + " cost=" + costTime + "ms url=" + url);
        JsonObject json = new JsonObject();
        json.encode("code", errorCode);
        json.encode("cost", costTime);
        json.encode("url", System.Uri.EscapeDataString(url == null ? string.Empty : url));
        Singleton<NetManager>.Instance.reportNetworkDelayOfInt((int)type, NetConfig.httpProtocolVer, json.ToString());
    }
}
