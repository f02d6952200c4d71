/// <summary>
/// Receives the events of one WebSocket task loop that U2NetSDKBridge drains each frame.
/// </summary>
public interface SocketListener
{
    /// <summary>
    /// Every method takes the loop's name, so one listener can serve several task loops and tell
    /// their events apart.
    /// </summary>
    void onSocketOpend(string taskLoopName, int reconnectCount);
    void onSocketClosedBySelf(string taskLoopName);
    void onSocketClosedByPause(string taskLoopName);
    void onSocketClosedByTimeout(string taskLoopName);
    void onSocketClosedByElse(string taskLoopName, string reason);
    void onSocketConnectError(string taskLoopName);
    void onSocketConnectCancel(string taskLoopName);
    void onSocketOverstockRise(string taskLoopName);
    void onSocketOverstockDrop(string taskLoopName);
    void onSocketOverstockMax(string taskLoopName);
    bool preSocketTryReconnect(string taskLoopName, string reason, int reconnectCount);
    /// <summary>
    /// Data comes as an array plus an explicit length, so an implementation should read contentLen
    /// bytes rather than content.Length.
    /// </summary>
    void onSocketRecieveData(string taskLoopName, byte[] content, int contentLen, long recvTimestamp);
}
