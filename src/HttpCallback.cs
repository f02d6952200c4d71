/// <summary>
/// Called with the result of an HTTP task posted through U2NetSDKBridge.
/// </summary>
public delegate void HttpCallback(HttpResponse resp);
