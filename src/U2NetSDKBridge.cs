/*
 * Wraps a native networking library, called through P/Invoke, and drives it from the game's frame
 * loop. The first instance registers itself in a static field. start initialises the native side
 * once. createTaskLoop and runTaskLoop then set up named HTTP or WebSocket worker loops, and the
 * name-to-type map decides which loops updatehttp and updateweb poll each frame. HTTP requests are
 * posted with a callback keyed by the guid the native side returns; _updateHttp drains finished
 * results, pops each one and calls its callback once. _updateWs drains WebSocket events and
 * forwards each to the one SocketListener registered for that loop, allowing a limited number of
 * automatic reconnects, while onApplicationQuit destroys the native side and clears the singleton.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

/// <summary>
/// Most status codes returned by the native calls are discarded here. The wrappers decide whether
/// to call based on manager state, m_TaskLoopMap or u2_isTaskLoopActive, and only the length
/// results of the receive calls are used.
/// </summary>
public class U2NetSDKBridge
{
    // 当底层出现COM Exception，但实际还处于连接状态时，重连次数
    protected int WS_RECONNECT_MAX = 1;

    // 连接线程类型
    public enum eTaskLoopType
    {
        /// <summary>
        /// _checkTaskLoopType only yields Http, WebSocket or Unknown; TaskLoopType_Socket is never
        /// produced by the code here, and Unknown stops createTaskLoop before anything is created.
        /// </summary>
        TaskLoopType_Unknown = 0,
        TaskLoopType_Http = 1,
        TaskLoopType_WebSocket = 2,
        TaskLoopType_Socket = 3,
    }
    // 底层dll的名字
    private const string dllFileName = "u2netsdk";
    //http请求 get
    public const int HTTP_GET = 0;
    //http请求 post
    public const int HTTP_POST = 1;
    //http请求 put 暂未实装 网站勿用
    public const int HTTP_PUT = 2;
    //http请求 delete 暂未实装 网站勿用
    public const int HTTP_DELETE = 3;
    // manager的运行状态
    protected enum eManagerState
    {
        /// <summary>
        /// start moves Uninited to Inited and onApplicationQuit moves it back; updatehttp,
        /// updateweb and onApplicationPause return early unless the state is Inited.
        /// </summary>
        MgrState_Uninited = 0,
        MgrState_Inited = 1,
        MgrState_WillDestroy = 2,
    }
    // manager的状态
    protected eManagerState m_eMgrState = eManagerState.MgrState_Uninited;
    
    // task loop名称-类型。动态增删
    protected Dictionary<string, eTaskLoopType> m_TaskLoopMap = new Dictionary<string, eTaskLoopType>();

    // http callback。动态增删
    protected Dictionary<string, HttpCallback> m_CallbackMap = new Dictionary<string, HttpCallback>();
    /// <summary>
    /// Shared buffer for HTTP response bodies, reused for every response. HttpResponse.aContent
    /// points at this same array, so only the first nContentLen bytes belong to a given response,
    /// and the next response in the loop overwrites them.
    /// </summary>
    protected byte[] m_httpBuffer = new byte[BUFFER_MAX];
    // Socket and WebSocket
    protected byte[] m_Buffer = new byte[BUFFER_MAX];
    /// <summary>
    /// Holds one listener per task loop name. _updateWs delivers WebSocket events only to the
    /// listener stored here.
    /// </summary>
    protected Dictionary<string, SocketListener> m_SocketListenerMap = new Dictionary<string, SocketListener>();

    // 当前ws的尝试重连次数，重连成功、重连达到max次数，均重置
    protected int m_nWsReconnectCount = 0;

    public bool isInWebScoket;

    /// <summary>
    /// Singleton slot, set by the first constructor call and cleared by onApplicationQuit, so a new
    /// instance can register after a quit.
    /// </summary>
    private static U2NetSDKBridge s_NetSdkBridge;

    // 核心池的task loop名字
    public static string ActiveHttpTaskLoop = "OT_ActiveHttpTaskLoop";
    /// <summary>
    /// Both names also serve as the type strings accepted by createTaskLoop: _checkTaskLoopType
    /// maps ActiveHttpTaskLoop to Http and BridgeWsTaskLoop to WebSocket.
    /// </summary>
    public static string BridgeWsTaskLoop = "OT_BridgeWsTaskLoop";

    // native层的缓冲大小
    protected static int BUFFER_MAX = 65536;
    /// <summary>
    /// Capacity for every buffer that receives a guid, a WebSocket type, an HTTP error text or a
    /// version string from native code, while BUFFER_MAX, 65536, sizes the content buffers.
    /// </summary>
    protected static int STRINGBUILDER_MAX = 4096;

    // B01、 初始化
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_init(string gameName);
    // B02、 销毁
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_destroy();
    // B02、 app暂停
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_pause();
    // B02、 app恢复
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_resume();
    // B03、 创建task loop
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_createTaskLoop(string type, string taskLoopName);
    // B04、 运行task loop
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_runTaskLoop(string taskLoopName);
    // B05、 退出task loop
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_quitTaskLoop(string taskLoopName);
    // B06、 销毁task loop
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_destroyTaskLoop(string taskLoopName);
    // B07、 暂停
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern int u2_pauseTaskLoop(string taskLoopName);
    // B08、 恢复
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern int u2_resumeTaskLoop(string taskLoopName);
    // B09、 任务队列长度
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern int u2_getTaskLoopQueueSize(string taskLoopName, out int queueSize);
    // B09.1、 清空任务队列
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern int u2_clearTaskLoopQueue(string taskLoopName);
    // B10、 检查是否被设置为active状态，是否内部started==1
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern bool u2_isTaskLoopActive(string taskLoopName);
    // B11、 投递http task
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_postHttpTask(string taskLoopName, int httpType, string url, string content, StringBuilder outbuffer, int len);
    // B12、 投递http task
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_postImmediateHttpTask(string taskLoopName, int httpType, string url, string content, StringBuilder outbuffer, int len);
    // B13、 前端提取http任务结果
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_frontHttpRecvTask(string taskLoopName, byte[] outbuffer, int len);
    // B14、 定位前端http任务结果里的某个，result==true
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern bool u2_frontHttpRecvTask_success(string taskLoopName, string taskGuid);
    // B15、 定位前端http任务结果里的某个，result code
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern long u2_frontHttpRecvTask_resultCode(string taskLoopName, string taskGuid);
    // B16、 http错误的信息
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_frontHttpRecvTask_error(string taskLoopName, string taskGuid, StringBuilder outbuffer, int len);
    // B17、 http正确返回的内容
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_frontHttpRecvTask_content(string taskLoopName, string taskGuid, byte[] outbuffer, int len);
    // B18、 设置ws的连接、数据接收超时时间
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_setWebSocketTimeout(string taskLoopName, int connectTimeout, int respTimeout);
    // B19、 设置ws的提示线流量水位
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_setWebSocketThreshold(string taskLoopName, int rise, int drop, int max);
    // B20、 设置ws的连接url
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_setWebSocketUrl(string taskLoopName, string url);
    // B21、 投递websocket任务，向服务器发送数据
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_postWebSocketTask(string taskLoopName, string content, bool isBinary);
    // B22、 前端提取websocket任务结果
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_frontWebSocketRecvTask(string taskLoopName, byte[] outbuffer, int len);
    // B23、 定位前端websocket任务结果里的某个，type
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_frontWebSocketRecvTask_type(string taskLoopName, string taskGuid, byte[] outbuffer, int len);
    // B24、 定位前端websocket任务结果里的某个，内容
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_frontWebSocketRecvTask_content(string taskLoopName, string taskGuid, byte[] outbuffer, int len);
    // B25、 定位前端websocket任务结果里的某个，接收的时间，接收正常数据才有
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern long u2_frontWebSocketRecvTask_recvTime(string taskLoopName, string taskGuid);
    // B26、 丢弃一个前端任务
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_popRecvTask(string taskLoopName);
    // B27、 取得某task loop的返回情况
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_getRecvTaskCount(string taskLoopName);
    // B28、 网络质量检测
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_networkCheck(string delayServerUrl, string reportServerUrl, string reportToken);
    // B29、 版本号
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_versionName(StringBuilder outbuffer, int len);
    // B30、 版本标记
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_versionCode(StringBuilder outbuffer, int len);
    // BXX.2、 创建统计回报原型
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_createStatPrototype(string type, StringBuilder outbuffer, int len);
    // BXX.3、 增加统计回报原型项目
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_addStatPrototypeItem(string guid, string key);
    // BXX.4、 创建统计回报
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_createStat(string type, StringBuilder outbuffer, int len);
    // BXX.5、 增加统计回报项目
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_addStatItem(string guid, string key, string value);
    // BXX.6、 向统计后台回报
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_reportStat(string guid);
    // BXX.7、 直接回报
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    protected static extern int u2_reportDirectly(string table, string data);
    // BXX.8、 清空task loop的接收任务
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern int u2_clearRecvTasks(string taskLoopName);
    // http附加header
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern int u2_addHttpHeader(string taskLoopName, int httpType, string header);
    // http清除header
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern int u2_clearHttpHeader(string taskLoopName, int httpType);
    // http超时设置
    [DllImport(dllFileName, CallingConvention = CallingConvention.Cdecl)]
    public static extern int u2_setHttpTimeout(string taskLoopName, int timeout4Connect, int timeout4Read);

    /// <summary>
    /// Registers itself as the singleton if none exists. A second construction asserts and then
    /// calls onApplicationQuit on the new instance; that instance is still uninitialised, so the
    /// call leaves the native side and the existing singleton untouched.
    /// </summary>
    public U2NetSDKBridge()
    {
        if (s_NetSdkBridge == null)
        {
            s_NetSdkBridge = this;
        }
        else
        {
            Debugger.Assert(false);
            onApplicationQuit();
        }
    }

    // 按前后端的交互流程，调用的时机
    //  1、gamedata init之后调用，如：QualifyingHallModel，QualifyingNetManager，InitAuctionModel等脚本
    // gameName：有效。 整个日韩游戏只用一次
    public void start(string gameName)
    {
        // 快速同步调用
        if (m_eMgrState == eManagerState.MgrState_Uninited)
        {
            // B01、 初始化
            u2_init(gameName);
            // The state becomes Inited right after u2_init without looking at its result, so later
            // start calls do nothing until onApplicationQuit resets the state.
            m_eMgrState = eManagerState.MgrState_Inited;
        }
    }
    //  2、游戏主帧循环的最后一行
    public void updatehttp()
    {
        // Nothing is polled before start or after onApplicationQuit.
        if (m_eMgrState != eManagerState.MgrState_Inited)
        {
            return;
        }
        // 按分类更新任务
        Dictionary<string, eTaskLoopType>.Enumerator iter = m_TaskLoopMap.GetEnumerator();
        // Only loops recorded as Http by createTaskLoop are drained here; WebSocket loops are left
        // to updateweb.
        while (iter.MoveNext())
        {
            if (iter.Current.Value == eTaskLoopType.TaskLoopType_Http)
            {
                // HTTP callbacks run inside this enumeration. If one creates or destroys a task
                // loop, m_TaskLoopMap changes and the next MoveNext throws
                // InvalidOperationException.
                _updateHttp(iter.Current.Key);
            }
        }
        iter.Dispose();
    }

    public void updateweb()
    {
        if (m_eMgrState != eManagerState.MgrState_Inited)
        {
            return;
        }

        // 按分类更新任务
        Dictionary<string, eTaskLoopType>.Enumerator iter = m_TaskLoopMap.GetEnumerator();
        // Listener methods run inside this enumeration as well, so the same rule holds: changing
        // m_TaskLoopMap from them makes the next MoveNext throw.
        while (iter.MoveNext())
        {
            if (iter.Current.Value == eTaskLoopType.TaskLoopType_WebSocket)
            {
                // Called once for each WebSocket loop, just before that loop's events are drained;
                // with no WebSocket loop registered it is not called at all.
                GzNetData.getInstance().putAllReceiveSystemFirstLogic();
                _updateWs(iter.Current.Key);
            }
        }
        iter.Dispose();
    }
    //  4、gamedata destroy之前调用，如：QualifyingHallModel，QualifyingNetManager，InitAuctionModel等脚本
    public void onApplicationQuit()
    {
        // Only an initialised manager destroys the native side. The task loop, callback and
        // listener maps keep their contents.
        if (m_eMgrState == eManagerState.MgrState_Inited)
        {
            u2_destroy();
            m_eMgrState = eManagerState.MgrState_Uninited;
            // Clearing the singleton lets a later constructor register a new instance.
            s_NetSdkBridge = null;
        }
    }

    //  3、移过去 暂停/继续
    public void onApplicationPause(bool isPause)
    {
        if (m_eMgrState != eManagerState.MgrState_Inited)
        {
            return;
        }

        // Pauses or resumes the whole native library; pauseTaskLoop and resumeTaskLoop act on a
        // single loop.
        if (isPause)
        {
            u2_pause();
        }
        else
        {
            u2_resume();
        }
    }

    public void onApplicationFocus(bool isPause)
    {
        if (m_eMgrState != eManagerState.MgrState_Inited)
        {
            return;
        }   
    }

    /// <summary>
    /// string.Equals compares exactly, case-sensitive and ordinal, against the two static loop
    /// names. Any other string gives Unknown, and a null argument throws NullReferenceException.
    /// </summary>
    protected eTaskLoopType _checkTaskLoopType(string taskLoopType)
    {
        if (taskLoopType.Equals(ActiveHttpTaskLoop))
        {
            return eTaskLoopType.TaskLoopType_Http;
        }
        else if (taskLoopType.Equals(BridgeWsTaskLoop))
        {
            return eTaskLoopType.TaskLoopType_WebSocket;
        }

        return eTaskLoopType.TaskLoopType_Unknown;
    }
    // createTaskLoop之前，least once
    public void createTaskLoop(string taskLoopType, string taskLoopName)
    {
        // A name already in the map is ignored, so the first type registered for a name is kept
        // and the native loop is not created twice.
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            return;
        }

        // Example: createTaskLoop(ActiveHttpTaskLoop, "login") records "login" as Http, so
        // updatehttp polls it. Passing any other type string logs a message and records nothing.
        eTaskLoopType eLoopType = _checkTaskLoopType(taskLoopType);
        if (eLoopType == eTaskLoopType.TaskLoopType_Unknown)
        {
            Debugger.Log("[u2] unknown task loop type.");
            return;
        }

        // B03、 创建task loop
        u2_createTaskLoop(taskLoopType, taskLoopName);
        // Every map-gated wrapper relies on this entry, and it is added only after the native
        // create call.
        m_TaskLoopMap.Add(taskLoopName, eLoopType);
    }

    public void destroyTaskLoop(string taskLoopName)
    {
        // Unknown names are ignored. Removing the name stops updatehttp and updateweb from polling
        // the loop, but any listener stored for it in m_SocketListenerMap stays.
        if (!m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            return;
        }

        // B06、 销毁task loop
        u2_destroyTaskLoop(taskLoopName);
        m_TaskLoopMap.Remove(taskLoopName);
    }
    // should only call once， 创建loop之后立马调用
    public void runTaskLoop(string taskLoopName)
    {
        QualifyingNetManager.Instance.DebugLog("runTaskLoop @@@@ ", taskLoopName);
        // Only names created through createTaskLoop are run. _updateWs also calls this method as
        // its reconnect step.
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // B04、 运行task loop
            u2_runTaskLoop(taskLoopName);
        }
    }
    // should called in game quit and pair with create
    public void quitTaskLoop(string taskLoopName)
    {
        Debugger.Log("u2 quit");
        QualifyingNetManager.Instance.DebugLog("quitTaskLoop @@@@ ", taskLoopName);
        // The name stays in m_TaskLoopMap after quitting, so the loop is still polled each frame
        // until destroyTaskLoop removes it.
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // B05、 退出task loop
            u2_quitTaskLoop(taskLoopName);
        }
    }

    public void pauseTaskLoop(string taskLoopName)
    {
        Debugger.Log("u2 post");
        // Only loops in the map are paused. The library-wide pause is onApplicationPause.
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // B07、 暂停
            u2_pauseTaskLoop(taskLoopName);
        }
    }

    public void resumeTaskLoop(string taskLoopName)
    {
        Debugger.Log("u2 resume");
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // B08、 恢复
            u2_resumeTaskLoop(taskLoopName);
        }
    }

    public void getTaskLoopQueueSize(string taskLoopName, out int queueSize)
    {
        // queueSize stays 0 for a name not in the map; otherwise the native call overwrites it.
        queueSize = 0;
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // B09、 任务队列长度
            u2_getTaskLoopQueueSize(taskLoopName, out queueSize);

        }
    }

    /// <summary>
    /// Asks the native side directly and does not consult m_TaskLoopMap.
    /// </summary>
    public bool taskloopIsActive(string taskLoopName)
    {
        return u2_isTaskLoopActive(taskLoopName);
    }

    /// <summary>
    /// Whether the loop is active is decided by the native side, not by m_TaskLoopMap. When it is
    /// active, the native call writes the new task's guid into a 4096-character buffer; that guid
    /// keys the callback and is returned to the caller. When it is inactive, string.Empty is
    /// returned, no callback is registered and the callback never runs.
    /// </summary>
    public string postHttpTask(string taskLoopName, int httpReqType, string url, string content, HttpCallback callback)
    {
        if (u2_isTaskLoopActive(taskLoopName))
        {
            Debugger.Log("postHttpTask u2_isTaskLoopActive return true");
            // B11、 投递http task
            StringBuilder reqTaskGuid = new StringBuilder(STRINGBUILDER_MAX);
            u2_postHttpTask(taskLoopName, httpReqType, url, content, reqTaskGuid, STRINGBUILDER_MAX);
            string reqTaskGuidStr = reqTaskGuid.ToString();
            // If the guid is already registered, the earlier callback is kept and this one is
            // dropped.
            _registerHttpCallback(reqTaskGuidStr, callback);

            return reqTaskGuidStr;
        }
        Debugger.Log("postHttpTask u2_isTaskLoopActive return false");
        return string.Empty;
    }

    /// <summary>
    /// Follows the same flow as postHttpTask but uses the immediate native entry point and writes
    /// no log lines; an inactive loop yields string.Empty and no callback.
    /// </summary>
    public string postImmediateHttpTask(string taskLoopName, int httpReqType, string url, string content, HttpCallback callback)
    {
        // B12、 投递http task
        if (u2_isTaskLoopActive(taskLoopName))
        {
            StringBuilder reqTaskGuid = new StringBuilder(STRINGBUILDER_MAX);

            u2_postImmediateHttpTask(taskLoopName, httpReqType, url, content, reqTaskGuid, STRINGBUILDER_MAX);
            string reqTaskGuidStr = reqTaskGuid.ToString();
            _registerHttpCallback(reqTaskGuidStr, callback);

            return reqTaskGuidStr;
        }
        return string.Empty;
    }

    // 往task loop中投递消息，不等待任何reply
    public void postWsTask(string taskLoopName, string content, bool isBinary)
    {
        // Content is sent only when the native side reports the loop active. Otherwise it is
        // dropped with no log and no return value, and no reply is ever tracked.
        if (u2_isTaskLoopActive(taskLoopName))
        {
            // B21、 投递websocket任务，向服务器发送数据
            u2_postWebSocketTask(taskLoopName, content, isBinary);
        }
    }

    /// <summary>
    /// Unlike the HTTP setters, this and the next two WebSocket setters are not gated on
    /// m_TaskLoopMap; the name goes straight to the native call.
    /// </summary>
    public void setWsTimeout(string taskLoopName, int connectTimeout,int respTimeout)
    {
        // B18、 设置ws的连接、数据接收超时时间
        u2_setWebSocketTimeout(taskLoopName, connectTimeout, respTimeout);
    }

    public void setWsThreshold(string taskLoopName, int rise, int drop, int max)
    {
        // B19、 设置ws的提示线流量水位
        u2_setWebSocketThreshold(taskLoopName, rise, drop, max);
    }

    public void setWsUrl(string taskLoopName, string url)
    {
        // B20、 设置ws的连接url
        u2_setWebSocketUrl(taskLoopName, url);
    }
    // UIModel可以有多个，可以监听同一个task loop的底层事件
    // 调用之前，要求性能允许的情况下，调用who表达：
    //  1、runTaskLoop之后,只是为了简化流程而用，非必要的方案
    //  2、在done处统一is active
    public void setWsCallBackListener(string taskLoopName, SocketListener listener)
    {
        // Only the first listener for a name is kept; a later one is logged and ignored. No method
        // here removes a listener.
        if (m_SocketListenerMap.ContainsKey(taskLoopName))
        {
            Debugger.Log("[u2] Socket listener of '" + taskLoopName + "' already exists.");
        }
        else
        {
            m_SocketListenerMap.Add(taskLoopName, listener);
        }
    }

    /// <summary>
    /// Drains the results counted at the start. For each one it reads the front guid, checks
    /// success, fills an HttpResponse from either the body or the error text, pops the front task
    /// and then dispatches. The count is read once, so results that arrive during the loop wait for
    /// the next frame.
    /// </summary>
    protected virtual void _updateHttp(string taskLoopName)
    {
        // B27、 取得某task loop的返回情况
        int httpTaskCount = u2_getRecvTaskCount(taskLoopName);

        for (int i = 0; i < httpTaskCount; ++i)
        {
            HttpResponse httpResp = new HttpResponse();
            byte[] buffer4taskGuid = new byte[STRINGBUILDER_MAX];
            // B13、 前端提取http任务结果
            int taskGuidLen = u2_frontHttpRecvTask(taskLoopName, buffer4taskGuid, STRINGBUILDER_MAX);

            // The whole 4096-byte buffer is decoded as ASCII and then cut to the length the native
            // call returned. For example, a returned length of 36 keeps the first 36 characters.
            string taskGuid = System.Text.Encoding.ASCII.GetString(buffer4taskGuid);
            taskGuid = taskGuid.Substring(0, taskGuidLen);

            bool taskRecvResult = u2_frontHttpRecvTask_success(taskLoopName, taskGuid);

            if (taskRecvResult == true)
            {
                // B17、 http正确返回的内容
                httpResp.bSuc = true;
                httpResp.szReqTaskGuid = taskGuid;
                // The body is written into the shared m_httpBuffer. contentLen counts the valid
                // bytes, and the callback receives that same array.
                int contentLen = u2_frontHttpRecvTask_content(taskLoopName, taskGuid, m_httpBuffer, BUFFER_MAX);

                httpResp.aContent = m_httpBuffer;
                httpResp.nContentLen = contentLen;
                httpResp.lResultCode = u2_frontHttpRecvTask_resultCode(taskLoopName, taskGuid);
            }
            else
            {
                // B16、 http错误的信息
                httpResp.bSuc = false;
                httpResp.szReqTaskGuid = taskGuid;
                httpResp.lResultCode = u2_frontHttpRecvTask_resultCode(taskLoopName, taskGuid);
                // A failed response carries the result code and the error text; aContent and
                // nContentLen keep their HttpResponse defaults.
                StringBuilder outbuffer4error = new StringBuilder(STRINGBUILDER_MAX);
                int len4error = u2_frontHttpRecvTask_error(taskLoopName, taskGuid, outbuffer4error, STRINGBUILDER_MAX);
                httpResp.szErrorStr = outbuffer4error.ToString();
            }

            // B26、 丢弃任务
            u2_popRecvTask(taskLoopName);
            // The front task is popped before the callback runs, so the next iteration reads the
            // following result.
            _invokeHttpCallback(httpResp);
        }
    }

    /// <summary>
    /// Drains WebSocket events for one loop and dispatches each by the type string the native side
    /// reports. Each listed type goes to its listener method, and any other type is handled as
    /// received data with its bytes and receive time. Every drained event is popped afterwards,
    /// even when no listener exists.
    /// </summary>
    protected virtual void _updateWs(string taskLoopName)
    {
        SocketListener listener = null;
        if (m_SocketListenerMap.ContainsKey(taskLoopName))
        {
            listener = m_SocketListenerMap[taskLoopName];
        }
        // With no listener and an active loop, events stay queued for a later frame. With no
        // listener and an inactive loop, they are drained and popped without being delivered.
        if (listener == null && u2_isTaskLoopActive(taskLoopName))
        {
            Debugger.Log("[u2] no socket listener for '" + taskLoopName + "', and task loop is active.");
            return;
        }

        // B27、 取得某task loop的返回情况
        int wsTaskCount = u2_getRecvTaskCount(taskLoopName);
        
        for (int i = 0; i < wsTaskCount; ++i)
        {
            byte[] buffer4taskGuid = new byte[STRINGBUILDER_MAX];
            // B22、 前端提取websocket任务结果
            int taskGuidLen = u2_frontWebSocketRecvTask(taskLoopName, buffer4taskGuid, STRINGBUILDER_MAX);

            string taskGuid = System.Text.Encoding.ASCII.GetString(buffer4taskGuid);
            taskGuid = taskGuid.Substring(0, taskGuidLen);

            byte[] buffer4type = new byte[STRINGBUILDER_MAX];
            // B23、 定位前端websocket任务结果里的某个，type
            taskGuidLen = u2_frontWebSocketRecvTask_type(taskLoopName, taskGuid, buffer4type, STRINGBUILDER_MAX);

            string taskType = System.Text.Encoding.ASCII.GetString(buffer4type);
            taskType = taskType.Substring(0, taskGuidLen);

            // Type strings are compared exactly; any type not listed in this chain falls through
            // to the data branch at the end.
            if (taskType == "OT_WsOpenRST")
            {
                if (listener != null)
                {
                    Debugger.Log("[u2] OT_WsOpenRST");
                    // The listener receives the number of retries that led to this open, for
                    // example 1 after one automatic reconnect. This is the only place the counter
                    // returns to 0.
                    listener.onSocketOpend(taskLoopName, m_nWsReconnectCount);
                    m_nWsReconnectCount = 0;
                }
            }
            else if (taskType == "OT_WsConnectErrorRST")
            {
                if (listener != null)
                {
                    // The counter is incremented only when it is below WS_RECONNECT_MAX, because
                    // && stops at the first false. With the max of 1: on the first error the count
                    // 0 passes, the listener is asked with 1, and if it agrees the loop is run
                    // again. A second error before any open finds 1, fails the check and reaches
                    // onSocketConnectError; if the listener declines, the count stays at 1.
                    if (m_nWsReconnectCount < WS_RECONNECT_MAX && listener.preSocketTryReconnect(taskLoopName, "WsConnectError", ++m_nWsReconnectCount))
                    {
                        Debugger.Log("[u2] ws reconnect, times = " + m_nWsReconnectCount + ", reason = WsConnectError");
                        // Re-running the loop is the reconnect step; its outcome arrives later as
                        // another event on this loop.
                        runTaskLoop(taskLoopName);
                    }
                    else
                    {
                        Debugger.Log("[u2] OT_WsConnectErrorRST");
                        listener.onSocketConnectError(taskLoopName);
                    }
                }
            }
            else if (taskType == "OT_WsConnectCancelRST")
            {
                if (listener != null)
                {
                    Debugger.Log("[u2] OT_WsConnectCancelRST");
                    listener.onSocketConnectCancel(taskLoopName);
                }
            }
            else if (taskType == "OT_WsCloseSelfRST")
            {
                if (listener != null)
                {
                    Debugger.Log("[u2] OT_WsCloseSelfRST");
                    listener.onSocketClosedBySelf(taskLoopName);
                }
            }
            else if (taskType == "OT_WsClosePauseRST")
            {
                if (listener != null)
                {
                    Debugger.Log("[u2] OT_WsClosePauseRST");
                    listener.onSocketClosedByPause(taskLoopName);
                }
            }
            else if (taskType == "OT_WsCloseTimeoutRST")
            {
                if (listener != null)
                {
                    Debugger.Log("[u2] OT_WsCloseTimeoutRST");
                    listener.onSocketClosedByTimeout(taskLoopName);
                }
            }
            else if (taskType == "OT_WsCloseElseRST")
            {
                if (listener != null)
                {
                    // The close reason is read into m_Buffer and decoded as ASCII up to reasonSize
                    // bytes. That text is also passed to preSocketTryReconnect, under the same
                    // counter and limit as the connect-error branch.
                    int reasonSize = u2_frontWebSocketRecvTask_content(taskLoopName, taskGuid, m_Buffer, BUFFER_MAX);
                    string szReason = System.Text.Encoding.ASCII.GetString(m_Buffer, 0, reasonSize);
                    if (m_nWsReconnectCount < WS_RECONNECT_MAX && listener.preSocketTryReconnect(taskLoopName, szReason, ++m_nWsReconnectCount))
                    {
                        Debugger.Log("[u2] ws reconnect, times = " + m_nWsReconnectCount + ", reason = " + szReason);
                        runTaskLoop(taskLoopName);
                    }
                    else
                    {
                        Debugger.Log("[u2] OT_WsCloseElseRST, reason = " + szReason);
                        listener.onSocketClosedByElse(taskLoopName, szReason);
                    }
                }
            }
            else if (taskType == "OT_WsOverstockRiseRST")
            {
                if (listener != null)
                {
                    Debugger.Log("[u2] OT_WsOverstockRiseRST");
                    listener.onSocketOverstockRise(taskLoopName);
                }
            }
            else if (taskType == "OT_WsOverstockDropRST")
            {
                if (listener != null)
                {
                    Debugger.Log("[u2] OT_WsOverstockDropRST");
                    listener.onSocketOverstockDrop(taskLoopName);
                }
            }
            else if (taskType == "OT_WsOverstockMaxRST")
            {
                if (listener != null)
                {
                    Debugger.Log("[u2] OT_WsOverstockMaxRST");
                    listener.onSocketOverstockMax(taskLoopName);
                }
            }
            else
            {
                if (listener != null)
                {
                    // B24、 定位前端websocket任务结果里的某个，内容
                    int contentLen = u2_frontWebSocketRecvTask_content(taskLoopName, taskGuid, m_Buffer, BUFFER_MAX);
                    // B25、 定位前端websocket任务结果里的某个，接收的时间，接收正常数据才有
                    long recvTime = u2_frontWebSocketRecvTask_recvTime(taskLoopName, taskGuid);

                    listener.onSocketRecieveData(taskLoopName, m_Buffer, contentLen, recvTime);
                }
            }

            // B26、 丢弃任务
            u2_popRecvTask(taskLoopName);
        }
    }

    /// <summary>
    /// The first callback registered for a guid is kept, and a duplicate is logged and dropped. A
    /// null callback is stored and later logged instead of called.
    /// </summary>
    protected void _registerHttpCallback(string reqTaskGuid, HttpCallback callback)
    {
        if (m_CallbackMap.ContainsKey(reqTaskGuid))
        {
            Debugger.Log("[u2] duplication http task id = " + reqTaskGuid);
            return;
        }

        m_CallbackMap.Add(reqTaskGuid, callback);
    }

    protected void _removeHttpCallback(string reqTaskGuid)
    {
        if (m_CallbackMap.ContainsKey(reqTaskGuid))
        {
            m_CallbackMap.Remove(reqTaskGuid);
        }
    }

    protected void _invokeHttpCallback(HttpResponse resp)
    {
        // Responses whose guid has no entry are dropped silently. The entry is removed from
        // m_CallbackMap before the call.
        if(m_CallbackMap.ContainsKey(resp.szReqTaskGuid))
        {
            HttpCallback callback = m_CallbackMap[resp.szReqTaskGuid];
            _removeHttpCallback(resp.szReqTaskGuid);
            // The entry is already removed at this point, so a null callback is logged once for
            // its guid and never looked up again.
            if (callback == null)
            {
                Debugger.Log("[u2] no http callback, req task guid = " + resp.szReqTaskGuid);
                return;
            }

            // Because the entry is removed before the call, each callback runs at most once per
            // guid.
            callback(resp);
        }
    }

    /// <summary>
    /// Passed straight to the native check without looking at manager state or any task loop.
    /// </summary>
    public void networkChect(string delayServerUrl, string reportServerUrl, string reportToken)
    {
        u2_networkCheck(delayServerUrl, reportServerUrl, reportToken);
    }

    public void clearTaskQueueCache(string taskLoopName)
    {
        // Only names in the map are cleared.
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // BXX.8、 清空task loop的接收任务
            u2_clearRecvTasks(taskLoopName);
        }
    }

    /// <summary>
    /// Reads the native version text into a 4096-character buffer and returns it as a string;
    /// getVersionCode works the same way.
    /// </summary>
    public string getVersionName()
    {
        StringBuilder bufferName = new StringBuilder(STRINGBUILDER_MAX);
        // B29、 版本号
        u2_versionName(bufferName, STRINGBUILDER_MAX);
        return bufferName.ToString();
    }

    public string getVersionCode()
    {
        StringBuilder bufferCode = new StringBuilder(STRINGBUILDER_MAX);
        // B30、 版本标记
        u2_versionCode(bufferCode, STRINGBUILDER_MAX);
        return bufferCode.ToString();
    }
    /// <summary>
    /// The three HTTP setters below are gated on m_TaskLoopMap, so they only act on loops created
    /// through createTaskLoop. httpReqType takes the HTTP_GET..HTTP_DELETE constants, and headers
    /// are kept per request type.
    /// </summary>
    public void AddHttpHeader(string taskLoopName, int httpReqType, string header)
    {
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // http附加header
            u2_addHttpHeader(taskLoopName, httpReqType, header);
        }
    }
    public void ClearHttpHeader(string taskLoopName, int httpReqType)
    {
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // http清除header
            u2_clearHttpHeader(taskLoopName, httpReqType);
        }
    }
    /// <summary>
    /// The connect and read timeouts are handed to the native loop unchanged; this file applies no
    /// unit conversion or range check to them.
    /// </summary>
    public void SetHttpTimeout(string taskLoopName, int timeout4Connect, int timeout4Read)
    {
        if (m_TaskLoopMap.ContainsKey(taskLoopName))
        {
            // http超时设置
            u2_setHttpTimeout(taskLoopName, timeout4Connect, timeout4Read);
        }
    }
}
