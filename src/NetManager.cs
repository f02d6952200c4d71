/*
 * Coordinates the game's networking across Unity's main thread, a background worker thread and a
 * native SDK bridge that owns the HTTP and websocket task loops. HTTP requests are built as query
 * URLs and handed to the bridge. Their replies arrive in onHttpCallback, are queued under a lock,
 * and are dispatched to registered callbacks by onUpdate on the main thread. Outgoing websocket
 * payloads are queued by postWsTask and flushed by the worker loop in runNetSync, which also pumps
 * the bridge and measures how often downstream frames arrive. Socket events come back through the
 * SocketListener methods, which mostly set lock-guarded flags; onUpdate later turns those flags
 * into UI actions such as sending the player out, and it also feeds per-frame diagnosis samples
 * into a sliding good/bad window. OnInit must run first: it starts the bridge, the loops and the
 * worker thread, and Update does nothing until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using LitJson;

using System.Timers;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using System.IO;

/// <summary>
/// The websocket loop is pumped from the worker thread, so the SocketListener callbacks below
/// record state in flags under locks, and onUpdate reads those flags back on the main thread before
/// acting on them.
/// </summary>
public class NetManager : Singleton<NetManager>, SocketListener
{
    /// <summary>
    /// runNetSync restarts the downstream-rate window once this many messages have been counted, so
    /// with 1 every received message begins a new measurement interval.
    /// </summary>
    private const int MaxDownstreamShakeRecieveCount = 1;

    //msg-up 通道的任务类型
    private const int TaskType_MsgUp = 20;
    //不记录请求开始时间的任务类型
    private const int TaskType_Untimed_A = 10002;
    private const int TaskType_Untimed_B = 10003;
    //失败时不弹网络提示的任务类型
    private const int TaskType_NoTip = 64;

    /// <summary>
    /// The locks are static while the fields they guard are instance fields; each lock guards one
    /// group, e.g. m_connectLock guards m_bIsConnectSocekt and m_bSaveIsConnectSocekt, and
    /// m_gameBrigeLock guards calls into the bridge.
    /// </summary>
    private static object m_connectLock = new object();
    private static object m_outPlayerLock = new object();
    private static object m_openSocketLock = new object();
    private static object m_wsSendContentLock = new object();
    private static object m_httpRecvDataLock = new object();
    private static object m_gameBrigeLock = new object();

    /// <summary>
    /// onSocketRecieveData takes m_NetSlowLock, then m_DelayLock, then m_DiagnoseDelayLock; code
    /// that needs more than one of these should take them in that order.
    /// </summary>
    private static object m_UpstreamOverstockLock = new object();
    private static object m_DownstreamShakedLock = new object();
    private static object m_DelayLock = new object();
    private static object m_DiagnoseDelayLock = new object();
    private static object m_NetSlowLock = new object();
    private static object m_NetCloseTypeLock = new object();


    //线程等待间隔
    public int sleepTime = 1;
    private bool isStart = false;

    /// <summary>
    /// True while a connection attempt or live socket is in progress; runNetSync only sends and
    /// pumps the websocket while it is set, and onConnectSocket uses it to refuse a second
    /// concurrent attempt.
    /// </summary>
    private bool m_bIsConnectSocekt = false;
    /// <summary>
    /// Holds m_bIsConnectSocekt across an application pause so OnApplicationPause can restore it on
    /// resume.
    /// </summary>
    private bool m_bSaveIsConnectSocekt = false;
    /// <summary>
    /// Set by the close and error callbacks and by an end-of-session frame; checkOutPlayer acts on
    /// it from onUpdate on the main thread.
    /// </summary>
    private bool m_bOutPlayer = false;
    /// <summary>
    /// True from onSocketOpend until a close or outPlayer; while false, received frames are ignored
    /// and onUpdate returns before battle updates and diagnosis.
    /// </summary>
    private bool m_bSocketOpenSuc = false;
    /// <summary>
    /// Polled at the top of each runNetSync pass; the worker returns when it sees it and clears it
    /// on the way out.
    /// </summary>
    private bool m_bExitThread = false;

    private System.Threading.Thread m_thrWs = null;
    /// <summary>
    /// Set when onConnectSocket is called while a connection is still flagged; onUpdate then calls
    /// checkNewWs every frame until the retry can start.
    /// </summary>
    private bool m_bNewConnectSocket = false;

    /// <summary>
    /// Set only from the pairing JSON's diagnoseOpen in onConnectSocket; while false every public
    /// diagnosis query returns false and onUpdate skips the quality window.
    /// </summary>
    private bool m_bDiagnoseOpen = false;
    private bool m_bUpstreamOverstock = false;
    private bool m_bDownstreamShaked = false;
    /// <summary>
    /// Start of the current downstream-rate window in Unix milliseconds, and the messages counted
    /// since; counted in onSocketRecieveData and reset by runNetSync.
    /// </summary>
    private long m_lStatStartTime = 0;
    private int m_nDownstreamRecieveCount = 0;

    /// <summary>
    /// Half the round-trip delta of the last update frame in milliseconds, with the largest and
    /// smallest values seen, which _reportDiagnose sends every minute.
    /// </summary>
    private long m_lDelay = 0;
    private long m_lMaxDelay = 0;
    private long m_lMinDelay = 0;
    private bool m_bNetSlow = false;
    private NetworkState m_emNetworkState = NetworkState.NetworkState_Excellent;

    /// <summary>
    /// Filled from outside through setDisplacementOverLarge and setDisplacement; the max and min
    /// are only read by _reportDiagnose.
    /// </summary>
    private bool m_bDisplacementOverLarge = false;
    private float m_fMaxDisplacement;
    private float m_fMinDisplacement;

    /// <summary>
    /// m_bAverageQualityBad is true when the bad share of a full sample window exceeds
    /// AverageQualityRate, the warning flag uses WarningAverageQualityRate, and the count tracks
    /// consecutive frames with the bad flag set.
    /// </summary>
    private bool m_bAverageQualityBad = false;
    private bool m_bWarningAverageQualityBad = false;
    private int m_nAverageQualityBadCount = 0;
    /// <summary>
    /// Once set, onUpdate stops sampling until clearDiagnoseFlags runs on the next socket open.
    /// </summary>
    private bool m_bDiagnoseQuit = false;



    /// <summary>
    /// Signature for HTTP reply handlers; RegisterNetCallBack wraps it into a GzHandlerParam.
    /// </summary>
    public delegate void EventHandler(NetData data);

    /// <summary>
    /// Keyed by the task key the bridge returns; InvokeNetMsg calls each entry once and then
    /// removes it.
    /// </summary>
    private Dictionary<string, GzHandlerParam> m_mapCallbacks = new Dictionary<string, GzHandlerParam>();
    /// <summary>
    /// Maps a task key to its request type so handleHttpRecvData can choose the failure handling;
    /// entries are added with Dictionary.Add, which throws on a key already present.
    /// </summary>
    private Dictionary<string, int> m_mapTaskTypes = new Dictionary<string, int>();

    /// <summary>
    /// Updated by the listener callbacks; E_Connent_Success is set on open and again on each frame
    /// handled while in a game.
    /// </summary>
    public NetState netState = NetState.E_Connent_None;


    public int flagIndex;
    public int wsIndex;

    /// <summary>
    /// Reason for the last socket close, written by listener callbacks and reported once by
    /// checkNetCloseReason.
    /// </summary>
    private enum NETClOSETYPE
    {
        NETClOSETYPE_None = 0,
        NETClOSETYPE_Error = 1,
        NETClOSETYPE_Timeout = 2,
        NETClOSETYPE_Else = 3,//原因需要通过日志查看
    }

    public enum NetworkState
    {
        NetworkState_Excellent = 0,
        NetworkState_Common = 1,
        NetworkState_Bad = 2,
        NetworkState_No_network = 3,
    }

    /// <summary>
    /// Reading returns the stored reason and resets it to None, so each close is reported only once
    /// and a second read returns None.
    /// </summary>
    private NETClOSETYPE NetCloseType
    {
        get
        {
            NETClOSETYPE tmpType = NETClOSETYPE.NETClOSETYPE_None;
            lock (m_NetCloseTypeLock)
            {
                tmpType = m_emNetCloseType;
                if (tmpType != NETClOSETYPE.NETClOSETYPE_None)
                {
                    m_emNetCloseType = NETClOSETYPE.NETClOSETYPE_None;
                }
            }

            return tmpType;
        }
        set
        {
            lock (m_NetCloseTypeLock)
            {
                m_emNetCloseType = value;
            }
        }
    }
    private NETClOSETYPE m_emNetCloseType = NETClOSETYPE.NETClOSETYPE_None;

    /// <summary>
    /// Parallel queues: the n-th content string pairs with the n-th binary flag; postWsTask adds to
    /// both under m_wsSendContentLock and sendWsTask drains both together.
    /// </summary>
    private List<string> m_listWsSendContent = new List<string>();
    private List<bool> m_listIsBinary = new List<bool>();
    /// <summary>
    /// Filled by onHttpCallback and emptied every frame by handleHttpRecvData.
    /// </summary>
    private List<NetData> m_listHttpRecvDatas = new List<NetData>();

    /// <summary>
    /// Created once in the constructor; most calls into it hold m_gameBrigeLock so the main thread
    /// and the worker thread do not enter it at the same time.
    /// </summary>
    private GameNetSDKBridge m_NetSdkBridge = null;



    /// <summary>
    /// Pending HTTP requests keyed by their full URL; callOfInt adds one and, when the HTTP loop is
    /// active, sends every pending entry and clears the map, so requests queued while the loop was
    /// inactive go out with the next call.
    /// </summary>
    private Dictionary<string, GzHandlerParam> m_mapHttpSendDatas = new Dictionary<string, GzHandlerParam>();

    //上行高速判断临界值
    int UpstreamRiseThreshold = 10;
    //上行正常判断临界值
    int UpstreamDropThreshold = 8;
    //上行validThreshold*2 时强制上线会被停止
    int UpstreamMaxThreshold = 20;
    //每帧发送的间隔时间
    float UpstreamInterval = 45f;

    //下行多少秒内至少收到多少个消息数
    float MaxDownstreamShakeInterval = 360f;

    //通讯可容忍的最大延迟
    long DelayTolerate = 350;

    //通讯可容忍的最大偏移
    float MaxDisplacement = PlayerEvent.BaseMoveSpeed / 30 * 2 * 4;

    /// <summary>
    /// Timestamps of per-frame diagnosis samples; together they form a window of
    /// MaxDiagnoseCapacity entries trimmed by removing whichever list holds the older head.
    /// </summary>
    List<long> m_BadList = new List<long>();
    List<long> m_GoodList = new List<long>();
    /// <summary>
    /// Bad-sample shares above which the window is bad (0.9) or in warning (0.5); both can be
    /// replaced from pairing data.
    /// </summary>
    float AverageQualityRate = 0.9f;
    float WarningAverageQualityRate = 0.5f;
    int MaxDiagnoseCapacity = 300;
    int MaxAverageQualityBadCount = 250;


    /// <summary>
    /// Send time per task key, first registration wins; the matching URL is kept in m_dicHttpUrls,
    /// and RemoveRegisterHttpTime clears both.
    /// </summary>
    public Dictionary<string, long> httpRequestTime = new Dictionary<string, long>();
    public Dictionary<string, string> m_dicHttpUrls = new Dictionary<string, string>();


    /// <summary>
    /// Hashed by MD5Encrypt32 into the sign parameter of report URLs.
    /// </summary>
    string key = "REPORT_SIGN_KEY_PLACEHOLDER";

    public int wsSetp = 3;


    /// <summary>
    /// The bridge is only created here; nothing is started until initTaskLoop runs from onStart.
    /// </summary>
    private NetManager()
    {
        lock (m_gameBrigeLock)
        {
            if (m_NetSdkBridge == null)
                m_NetSdkBridge = new GameNetSDKBridge();
        }

    }
    ~NetManager()
    {
        Debugger.Log("~NetManager");
        m_bExitThread = true;
    }

    /// <summary>
    /// Runs once via OnInit. The bridge is started before any loop is created on it, and the loops
    /// exist before the worker thread starts pumping them; the invitation manager starts last.
    /// </summary>
    public void onStart()
    {
        initTaskLoop();
        startConnectNet();
        createWsThread();
        Singleton<InvitationNoticeManager>.Instance.onStart();
    }

    /// <summary>
    /// Both HTTP loops run at once, while the socket loop is only created, given this listener and
    /// thresholds; it first runs when onConnectSocket has a URL. HttpName_2 carries the delay
    /// reports.
    /// </summary>
    public void startConnectNet()
    {
        // Http Loop创建
        createTaskLoop(NetConfig.HttpTastType, NetConfig.HttpName);
        runTaskLoop(NetConfig.HttpName);

        // WS Lopp创建
        createTaskLoop(NetConfig.SocketTastType, NetConfig.SocketName);
        setWsCallBackListener(NetConfig.SocketName, this);

        // Http Loop创建
        createTaskLoop(NetConfig.HttpTastType, NetConfig.HttpName_2);
        runTaskLoop(NetConfig.HttpName_2);

        setWsThreshold(NetConfig.SocketName, UpstreamRiseThreshold, UpstreamDropThreshold, UpstreamMaxThreshold);
    }

    /// <summary>
    /// Sends on the default HTTP loop with request type 1 and registers the handler and start time
    /// under the returned task key; without a bridge that key is the empty string.
    /// </summary>
    public void postHttpTask(string url, string content, NetManager.EventHandler handler)
    {
        Debugger.Log("url is " + url);
        string keyName = sendHttpTask(1, url, content, onHttpCallback);
        RegisterNetCallBack(keyName, handler);
        RegisterHttpStartTime(keyName, url);
    }

    /// <summary>
    /// Only builds a NetData and queues it under the lock; dispatch happens later in
    /// handleHttpRecvData. On success the body is decoded as UTF-8 from the first nContentLen
    /// bytes; on failure the error text becomes the data.
    /// </summary>
    private void onHttpCallback(HttpResponse resp)
    {
        NetData netData = new NetData();
        netData._key = resp.szReqTaskGuid;

        if (resp.bSuc)
        {
            netData._isSuccess = true;
            netData._errorCode = resp.lResultCode;
            string data = Encoding.UTF8.GetString(resp.aContent, 0, resp.nContentLen);
            netData._data = data;
        }
        else
        {
            netData._isSuccess = false;
            netData._errorCode = resp.lResultCode;
            netData._data = resp.szErrorStr;

            //resp.lResultCode == 3 请求超时
            //resp.lResultCode == 4 请求被终止
            //resp.lResultCode == 5 发送数据超时
            //resp.lResultCode == 6 接收数据超时

            if (Debugger.ifLog)
                Debugger.Log("http error key is " + netData._key + ", szErrorStr = " + resp.szErrorStr);

        }
        lock (m_httpRecvDataLock)
        {
            m_listHttpRecvDatas.Add(netData);
        }
    }


    /// <summary>
    /// Resets the poll interval to 1 ms and starts runNetSync; onUpdate calls this again whenever
    /// m_thrWs is null, as it is after Unload.
    /// </summary>
    private void createWsThread()
    {
        sleepTime = 1;

        Debugger.Log("NetManager createWsThread");
        m_thrWs = new System.Threading.Thread(runNetSync);
        m_thrWs.Start();
    }


    #region 维护
    // 主线程update
    public void onUpdate()
    {
        //如果线程异常了，重新创建 
        if (m_thrWs == null)
            createWsThread();

        // HTTP replies and close reasons are handled every frame, before any of the early returns
        // below.
        handleHttpRecvData();
        checkNetCloseReason();
        // While a reconnect is pending, nothing else runs this frame.
        if (m_bNewConnectSocket)
        {
            checkNewWs();
            return;
        }
        // Sending the player out takes priority over battle updates; this returns true for as long
        // as the out flag stays set.
        if (checkOutPlayer())
            return;

        // Battle updates and diagnosis only run while the socket is open.
        if (!checkWsOpen())
            return;

        if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_In_Game)
        {
            Singleton<BattleManager>.Instance.onUpdate();
            Singleton<BattleManager>.Instance.onEnemysMove();

            Singleton<BattleManager>.Instance.checkLimitedNetOver();
            Singleton<BattleManager>.Instance.updateBattleRankingList();
        }
        // Each frame adds one sample timestamp to the bad or good list according to
        // isStrictNetBad.
        if (!m_bDiagnoseQuit && m_bDiagnoseOpen)
        {
            bool bNetBad = isStrictNetBad();
            long tsNow = GetTimeStamp();

            if (bNetBad)
            {
                m_BadList.Add(tsNow);
            }
            else
            {
                m_GoodList.Add(tsNow);
            }

            // Until the window holds more than MaxDiagnoseCapacity samples the average never
            // counts as bad; once it does, each frame removes one sample so the total returns to
            // the capacity.
            if (m_BadList.Count + m_GoodList.Count <= MaxDiagnoseCapacity)
            {

                m_bAverageQualityBad = false;
            }
            else
            {
                // Removing the smaller head timestamp drops the oldest sample of the combined
                // window; two empty lists or equal heads reach the asserts.
                if (m_GoodList.Count == 0 && m_BadList.Count != 0)
                {
                    m_BadList.RemoveAt(0);
                }
                else if (m_GoodList.Count != 0 && m_BadList.Count == 0)
                {
                    m_GoodList.RemoveAt(0);
                }
                else if (m_GoodList.Count == 0 && m_BadList.Count == 0)
                {
                    Debugger.Assert(false);
                }
                else if (m_BadList[0] < m_GoodList[0])
                {
                    m_BadList.RemoveAt(0);
                }
                else if (m_BadList[0] > m_GoodList[0])
                {
                    m_GoodList.RemoveAt(0);
                }
                else
                {
                    Debugger.Assert(false);
                }


                if (m_BadList.Count == 0)
                {
                    m_bAverageQualityBad = false;
                }
                else if (m_GoodList.Count == 0)
                {
                    m_bAverageQualityBad = true;
                }
                else
                {
                    // With a window of 300, 280 bad and 20 good give 280/300 ≈ 0.93 > 0.9, so the
                    // average is bad and also above the 0.5 warning rate.
                    float rate = m_BadList.Count / ((float)(m_GoodList.Count + m_BadList.Count));
                    m_bAverageQualityBad = rate > AverageQualityRate;
                    m_bWarningAverageQualityBad = rate > WarningAverageQualityRate;
                }
            }
            //当周期内都是较差的统计源被发现超过阈值时，会向云端汇报原因
            if (m_bAverageQualityBad)
            {
                // Post-increment: the test sees the count before adding, so with 250 the quit
                // happens on the 252nd consecutive bad frame (251 > 250). onSocketClosedBySelf
                // reads bQuitByAverageQualityBad to record a timeout and send the player out.
                if (m_nAverageQualityBadCount++ > MaxAverageQualityBadCount)
                {
                    Singleton<TempNetData>.Instance.bQuitByAverageQualityBad = true;
                    m_bDiagnoseQuit = true;
                    quitTaskLoop(NetConfig.SocketName);

                }
            }
            else
            {
                // Any frame whose window is not bad restarts the consecutive count.
                m_nAverageQualityBadCount = 0;
            }
        }
    }

    /// <summary>
    /// Called every frame while a new connection is pending; it retries onConnectSocket only after
    /// stopUpdateWs or a failed attempt has cleared m_bIsConnectSocekt, then clears the pending
    /// flag.
    /// </summary>
    private void checkNewWs()
    {
        if (Debugger.ifLog)
            Debugger.Log("###***&&&checkNewWs m_bNewConnectSocket == true");
        bool bConnecting = true;
        lock (m_connectLock)
        {
            bConnecting = m_bIsConnectSocekt;
        }
        //上一个连接结束后再发起新连接
        if (!bConnecting)
        {
            onConnectSocket();
            m_bNewConnectSocket = false;
        }
    }

    /// <summary>
    /// Returns whether the socket is open. While open in the pairing state it creates the heroes
    /// and reports a successful connect; in a team battle with no UI on the stack it shows the
    /// joysticks again.
    /// </summary>
    private bool checkWsOpen()
    {
        bool bOpen = false;
        lock (m_openSocketLock)
        {
            bOpen = m_bSocketOpenSuc;
        }
        if (bOpen)
        {
            if (Singleton<TempNetData>.Instance.gameState == GameState.E_Game_Paring)
            {
                QualifyingNetManager.Instance.DebugLog("onConnectSocket", "checkWsOpen");
                Singleton<BattleManager>.Instance.onCreateHeros();
                UpCheckProcess(true);
            }
            else if (Singleton<GameValues>.Instance.TeamBattle && UIManager.GetStackTopUIType() == UIType.UI_Null)
            {
                Singleton<GameValues>.Instance.showArrowJoy(true);
                Singleton<GameValues>.Instance.showMoveJoy(true);
            }
        }
        return bOpen;
    }

    /// <summary>
    /// Chooses how to leave a dropped session by mode: a team battle asks the player, 5v5 and
    /// qualifying open their return dialog, and other modes except the two limited ones go straight
    /// to outPlayer. In the limited modes nothing is done here and the flag stays set.
    /// </summary>
    private bool checkOutPlayer()
    {
        bool bOut = false;
        lock (m_outPlayerLock)
        {
            bOut = m_bOutPlayer;
        }
        if (bOut)
        {
            if (Singleton<GameValues>.Instance.TeamBattle)
            {
                outPlayerByTeamBattle();
            }
            else if (Singleton<GameValues>.Instance.Team5V5Battle || GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
            {
                outPlayerBy5V5Battle();
            }
            else if (GameLogic.ModeManager.getModeType() != EModeType.eOneLimited && GameLogic.ModeManager.getModeType() != EModeType.eTeamLimited)
            {
                UpCheckProcess(false);
                outPlayer();
            }
        }
        return bOut;
    }

    //组队模式下断线，让玩家选择重连或返回
    private void outPlayerByTeamBattle()
    {
        // Waits for an empty UI stack; because m_bOutPlayer stays set, onUpdate calls this again
        // each frame until the dialog can open.
        if (UIManager.GetStackTopUIType() != UIType.UI_Null)
            return;

        UIClass tipsUI = UIManager.CreateUI(UIType.UI_TeamSelectTips);
        if (tipsUI == null)
            return;

        TeamTipsSelected tips = tipsUI.obj.GetComponent<TeamTipsSelected>();
        if (!tips)
            return;

        tips.setTips(4);
        tips.Button_ok.gameObject.SetActive(false);
        tips.Button_RtBy.gameObject.SetActive(false);
        tips.Button_Cancel.gameObject.SetActive(true);
        tips.Button_Confirm.gameObject.SetActive(true);
        // Button 1 pops the dialog, reruns the socket loop without going through onConnectSocket
        // and marks the connection active again; button 0 hides the joysticks, leaves through
        // outPlayer and ends team battle mode.
        tips.setButtonCallback((int mode, int button) =>
        {
            m_bOutPlayer = false;
            if (button == 1)
            {
                //重连
                UIManager.PopUI();
                runTaskLoop(NetConfig.SocketName);
                Debugger.Log("m_bOutPlayer   runTaskLoop   12333  ");
                m_bIsConnectSocekt = true;
            }
            else if (button == 0)
            {
                //放弃，回到开始界面
                Singleton<GameValues>.Instance.showArrowJoy(false);
                Singleton<GameValues>.Instance.showMoveJoy(false);
                UIManager.PopUI();
                UpCheckProcess(false);
                outPlayer();
                Singleton<GameValues>.Instance.TeamBattle = false;
            }
        });
    }

    /// <summary>
    /// Opens the return dialog once the stack is empty and clears the flag, so it appears once per
    /// drop.
    /// </summary>
    private void outPlayerBy5V5Battle()
    {
        if (UIManager.GetStackTopUIType() == UIType.UI_Null)
        {
            UIManager.CreateUI(UIType.UI_Team5V5Return);
            m_bOutPlayer = false;
        }
    }

    //主线程处理http返回的数据
    private void handleHttpRecvData()
    {
        // Copies and clears the shared queue under the lock, then dispatches outside it, so
        // handlers can run or queue new requests without holding up onHttpCallback.
        List<NetData> listRecvDatas = new List<NetData>();
        lock (m_httpRecvDataLock)
        {
            foreach (NetData netData in m_listHttpRecvDatas)
            {
                listRecvDatas.Add(netData);
            }
            m_listHttpRecvDatas.Clear();
        }

        foreach (NetData netData in listRecvDatas)
        {
            // A non-JSON body is replaced with {} and marked failed, so handlers always receive
            // parseable data.
            if (!JsonCheck.IsJson(netData._data))
            {
                if (Debugger.ifLog)
                    UnityEngine.Debug.Log("************返回数据不是json + " + netData._data);
                netData._data = "{}";
                netData._isSuccess = false;
            }

            if (!netData._isSuccess)
            {
                if (m_mapTaskTypes != null && m_mapTaskTypes.ContainsKey(netData._key))
                {
                    int taskType = m_mapTaskTypes[netData._key];
                    // Failed replies of these types go to their handler with no tip; this is the
                    // only path that removes the key's type entry.
                    if (taskType == TaskType_MsgUp ||
                        taskType == (int)NetConfig.HttpTaskType.OT_HttpUpMsg ||
                        taskType == (int)NetConfig.HttpTaskType.OT_HttpQueryPlayerPropRST ||
                        taskType == TaskType_Untimed_A ||
                        taskType == TaskType_Untimed_B)
                    {
                        InvokeNetMsg(netData);
                        m_mapTaskTypes.Remove(netData._key);
                        continue;
                    }
                }

                // Every other failure shows the no-network tip unless its type is TaskType_NoTip,
                // and then falls through to the handler as well.
                if (!m_mapTaskTypes.ContainsKey(netData._key) || m_mapTaskTypes[netData._key] != TaskType_NoTip)
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
                }
            }

            if (Debugger.ifLog)
                UnityEngine.Debug.Log("netlog : http recv data is " + netData._data + " recv key is " + netData._key + " isSuccess is " + netData._isSuccess);
            // Dispatches by key; a reply whose key has no registered handler is dropped.
            InvokeNetMsg(netData);
        }
    }
    #endregion

    #region 统计

    /// <summary>
    /// Invoked every 60 seconds from initTaskLoop; sends nothing unless the socket is open and
    /// diagnosis is on. Displacements are cut to one decimal: 3.47 becomes (int)34.7 = 34, then
    /// 3.4.
    /// </summary>
    void _reportDiagnose()
	{
		if (Debugger.ifLog)
			Debugger.Log ("************************** _reportDiagnose");

		lock (m_openSocketLock) {
			if (!m_bSocketOpenSuc) {
				return;
			}
		}

		if (m_bDiagnoseOpen) {
			if (Debugger.ifLog)
				Debugger.Log ("************************** _reportDiagnose    true");
			lock (m_DiagnoseDelayLock) {
				UmengUtils.m_builder.SendMessageByID ("Diagnose_MaxDelay", m_lMaxDelay.ToString ());
				UmengUtils.m_builder.SendMessageByID ("Diagnose_MinDelay", m_lMinDelay.ToString ());
			}
			UmengUtils.m_builder.SendMessageByID ("Diagnose_MaxDis", ((int)(m_fMaxDisplacement * 10) / 10.0f).ToString ());
			UmengUtils.m_builder.SendMessageByID ("Diagnose_MinDis", ((int)(m_fMinDisplacement * 10) / 10.0f).ToString ());
		}
	}

	/// <summary>
	/// Reads NetCloseType once per frame, which also resets it, and sends a matching analytics
	/// event; None sends nothing.
	/// </summary>
	private void checkNetCloseReason()
	{
		NETClOSETYPE emType = NetCloseType;

		if (emType != NETClOSETYPE.NETClOSETYPE_None)
		{
			string closeReason = string.Empty;
			switch (emType)
			{
				case NETClOSETYPE.NETClOSETYPE_Else:
					closeReason = "Error_Socket_SocketClosedByElse";
					break;
				case NETClOSETYPE.NETClOSETYPE_Error:
					closeReason = "Error_Socket_SocketConnectError";
					break;
				case NETClOSETYPE.NETClOSETYPE_Timeout:
					closeReason = "Error_Socket_SocketClosedByTimeout";
					break;
				default:
					break;
			}
			if (closeReason != string.Empty)
			{
				if (Debugger.ifLog)
					Debugger.Log ("*************" + closeReason);
				UmengUtils.m_builder.SendMessageByID (GAEventType.ERROENET, closeReason);
			}
		}
	}

	#endregion


	/// <summary>
	/// Clearing the flag makes runNetSync stop sending and pumping the websocket, and lets
	/// checkNewWs start a pending connection.
	/// </summary>
	public void stopUpdateWs()
	{
		
		lock (m_connectLock) {
			if (Debugger.ifLog)
				Debugger.Log ("stopUpdateWs m_bIsConnectSocekt = false");
			m_bIsConnectSocekt = false;
		}
	}

	// sdk代码===================================================================================================
	private void initTaskLoop()
	{
		// _reportDiagnose is only scheduled when the bridge exists; its first call comes at once,
		// then every 60 seconds.
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
			{
				// 初始化SDK底层
				m_NetSdkBridge.start ("arrow.io");
				InvokeRepeating("_reportDiagnose", 0f, 60f);
			}
		}
	}
	
	/// <summary>
	/// Reports whether the default HTTP loop is active; callOfInt only sends its pending requests
	/// when this is true.
	/// </summary>
	private bool isHttpActive()
	{
		lock (m_gameBrigeLock) {
			return m_NetSdkBridge.taskloopIsActive (NetConfig.HttpName);
		}
	}

	/// <summary>
	/// Registers this instance as the listener of the named loop.
	/// </summary>
	private void setWsCallBackListener(string strTaskName)
	{
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.setWsCallBackListener (strTaskName, this);
		}
	}

	//创建网络通信任务队列
	private void createTaskLoop(string taskLoopType, string taskLoopName)
	{
		// This and the loop wrappers below hold m_gameBrigeLock for the bridge call and do nothing
		// when the bridge is null.
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.createTaskLoop (taskLoopType, taskLoopName);
		}
	}
	
	//销毁网络通信任务队列，交给底层做相应的清除工作
	private void destroyTaskLoop(string taskLoopName)
	{
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.destroyTaskLoop (taskLoopName);
		}
	}
	
	//执行网络队列操作，类似线程执行操作
	private void runTaskLoop(string taskLoopName)
	{
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.runTaskLoop (taskLoopName);
		}
	}
	
	//退出网络队列操作，清空缓存
	public void quitTaskLoop(string taskLoopName)
	{
		Debugger.Log ("quitTaskLoop " + taskLoopName);
		// Clears isStart, then quits whichever loop is named.
		isStart = false;
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.quitTaskLoop (taskLoopName);
		}
	}
	
	// SDK网络队列 暂停操作
	private void pauseTaskLoop(string taskLoopName)
	{
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.pauseTaskLoop (taskLoopName);
		}
	}
	
	// SDK网络队列 恢复操作
	public void resumeTaskLoop(string taskLoopName)
	{
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.resumeTaskLoop (taskLoopName);
		}
	}
	
	//发送http类型的SDK底层，交给队列接口，通过http协议走
	private string sendHttpTask(int httpReqType, string url, string content, HttpCallback callback, string strTaskLoopName = "")
	{
		// An empty loop name means the default HTTP loop. Returns the bridge's task key, or an
		// empty string without a bridge; callers key callbacks, types and start times by it.
		string strLoopName = (strTaskLoopName == string.Empty ? NetConfig.HttpName : strTaskLoopName);
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null) {
				Debugger.Log ("m_NetSdkBridge != null");
				return m_NetSdkBridge.postHttpTask (strLoopName, httpReqType, url, content, callback);
			}
		}
		Debugger.Log ("m_NetSdkBridge == null");
		return string.Empty;
	}

	//发送http类型的SDK底层，交给队列接口，通过http协议走(纯粹http请求用此方法)
	private string postImmediateHttpTask(int httpReqType, string url, string content, HttpCallback callback)
	{
		// Uses the bridge's immediate path on the default HTTP loop; returns an empty key without
		// a bridge.
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null) {              
				return m_NetSdkBridge.postImmediateHttpTask (NetConfig.HttpName, httpReqType, url, content, callback);
			}
		}
		return string.Empty;
	}
	
	//发送websocket类型，交给队列接口，通过websocket协议走
	//只有通过线程更新
	public void postWsTask(string content, bool isBinary)
	{
		// Only queues; the worker sends it on a later pass, and only while m_bIsConnectSocekt is
		// set, so content posted while disconnected waits here.
		lock (m_wsSendContentLock) {
			m_listWsSendContent.Add (content);
			m_listIsBinary.Add (isBinary);
		}
	}

	//设置websocket超时时间，单位为秒，connectTimeout 为连接超时时间，respTimeout为响应超时时间
	public void setWsTimeout(string taskLoopName, int connectTimeout, int respTimeout)
{
		m_NetSdkBridge.setWsTimeout (taskLoopName, connectTimeout, respTimeout);
	}

	//设置连接上行容量阈值，
	//正常发送：底层没有数据发送或rise < drop
	//限制发送：rise <= 已发送 <= max时会隔一定时间才可发送
	//阻止发送：rise < 已发送，max < 已发送会丢弃发送
	public void setWsThreshold(string taskLoopName, int rise, int drop, int max)
	{
		// startConnectNet calls this with the defaults 10, 8 and 20.
		m_NetSdkBridge.setWsThreshold (taskLoopName, rise, drop, max);
	}

	private void setWsUrl(string taskLoopName, string url)
	{
		// onConnectSocket calls this before running the socket loop.
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.setWsUrl (taskLoopName, url);
		}
	}

	//设置队列的相关回调监听
	private void setWsCallBackListener(string taskLoopName, SocketListener listener)
	{
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.setWsCallBackListener (taskLoopName, listener);
		}
	}

	//主线程操作
	private void updateHttp()
	{
		// Called from runNetSync on the worker thread on every pass, whether or not a socket is
		// connected.
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.updatehttp ();
		}
	}
	
	//主线程操作
	private void updateWebsocket()
	{
		// Called from runNetSync only while m_bIsConnectSocekt is set.
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.updateweb ();
		}
	}

	/// <summary>
	/// Called after each socket close or error and before each new connection, so frames queued for
	/// the old connection are discarded.
	/// </summary>
	public void clearTaskCache(string taskLoopName)
	{
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.clearTaskQueueCache (taskLoopName);
		}
	}



	//=========================================================================================================
	#region socketListener监听接口
	//线程打开监听
	void SocketListener.onSocketOpend(string taskLoopName, int reconnectCount)
	{
		// Marks the socket open and resets every diagnosis statistic, so each connection starts
		// with an empty quality window and fresh rate timing.
		if (Debugger.ifLog)
			Debugger.Log ("hack---------------------连接服务器成功---------------------");
		lock (m_openSocketLock) {
			m_bSocketOpenSuc = true;
		}
		m_bOutPlayer = false;
		netState = NetState.E_Connent_Success;
		clearDiagnoseFlags();
	}
	
	//连接关闭监听
	void SocketListener.onSocketClosedBySelf (string taskLoopName)
	{
		// A self-close only sends the player out when the average-quality quit caused it, and is
		// then recorded as a timeout. In every case the socket is marked closed, pumping stops and
		// the socket queue is cleared.
		if (Debugger.ifLog)
			Debugger.Log ("hack---------------------连接服务器ClosedBySelf---------------------");
		Singleton<BattleStartNet>.Instance.isCanSendMsg = true;
		netState = NetState.E_Connent_Close;
		if (Singleton<TempNetData>.Instance.bQuitByAverageQualityBad)
		{
			NetCloseType = NETClOSETYPE.NETClOSETYPE_Timeout;
			lock (m_outPlayerLock)
			{
				m_bOutPlayer = true;
			}
		}

		if (Debugger.ifLog)
			Debugger.Log ("quitTaskLoop m_bIsConnectSocekt = false");
		stopUpdateWs ();
		lock (m_openSocketLock) {
			m_bSocketOpenSuc = false;
		}
		clearTaskCache (NetConfig.SocketName);
	}
	
	//连接关闭监听
	void SocketListener.onSocketClosedByPause (string taskLoopName)
	{
		// Only re-enables sending; the connection flags stay as they are, and OnApplicationPause
		// saves and restores m_bIsConnectSocekt.
		if (Debugger.ifLog)
			Debugger.Log ("hack---------------------连接服务器ClosedByPause---------------------");
		Singleton<BattleStartNet>.Instance.isCanSendMsg = true;
	}
	
	//连接关闭监听
	void SocketListener.onSocketClosedByTimeout (string taskLoopName)
	{
		// Records a timeout close, stops the worker's websocket pumping and clears the queue, then
		// asks the main thread to send the player out.
		if (Debugger.ifLog)
			Debugger.Log ("hack---------------------连接服务器Timeout---------------------");
		Singleton<BattleStartNet>.Instance.isCanSendMsg = true;
		netState = NetState.E_Connent_Close;
		NetCloseType = NETClOSETYPE.NETClOSETYPE_Timeout;
		if (Debugger.ifLog)
			Debugger.Log ("onSocketClosedByTimeout m_bIsConnectSocekt = false");
		stopUpdateWs ();
		clearTaskCache (NetConfig.SocketName);
		lock (m_outPlayerLock) {
			m_bOutPlayer = true;
		}
	}
	
	//连接关闭监听
	void SocketListener.onSocketClosedByElse (string taskLoopName, string reason)
	{
		// Same handling as a timeout, recorded with the Else reason; the reason text is not
		// stored.
		if (Debugger.ifLog)
			Debugger.Log ("hack---------------------连接服务器ClosedByElse---------------------");
		Singleton<BattleStartNet>.Instance.isCanSendMsg = true;
		netState = NetState.E_Connent_Close;
		NetCloseType = NETClOSETYPE.NETClOSETYPE_Else;
		if (Debugger.ifLog)
            Debugger.Log("onSocketClosedByElse m_bIsConnectSocekt = false");
		stopUpdateWs ();
		clearTaskCache (NetConfig.SocketName);
		lock (m_outPlayerLock) {
			m_bOutPlayer = true;
		}
    }
	
	//连接失败监听
	void SocketListener.onSocketConnectError (string taskLoopName)
	{
		// Same handling as the close callbacks, recorded as a connect error for
		// checkNetCloseReason.
		if (Debugger.ifLog)
			Debugger.Log ("-------OT_WsConnectErrorRST------连接服务器失败---------------------");
		netState = NetState.E_Connent_Error;
		NetCloseType = NETClOSETYPE.NETClOSETYPE_Error;
		if (Debugger.ifLog)
			Debugger.Log ("onSocketConnectError m_bIsConnectSocekt = false");
		stopUpdateWs ();

		clearTaskCache (NetConfig.SocketName);
		lock (m_outPlayerLock) {
			m_bOutPlayer = true;
		}
		if (Debugger.ifLog)
            Debugger.Log ("-------OT_WsConnectErrorRST------连接服务器失败--------------------- end");
	}
	
	//连接取消监听
	void SocketListener.onSocketConnectCancel (string taskLoopName)
	{
	}
	
	//上行溢出
	void SocketListener.onSocketOverstockRise(string taskLoopName)
	{
		// Set and cleared by the bridge's rise and drop events for the thresholds given in
		// setWsThreshold; isUpstreamOverstock reports it only while diagnosis is on.
		lock (m_UpstreamOverstockLock) {
			m_bUpstreamOverstock = true;
		}
	}

	void SocketListener.onSocketOverstockDrop(string taskLoopName)
	{
		lock (m_UpstreamOverstockLock) {
			m_bUpstreamOverstock = false;
		}
	}

	void SocketListener.onSocketOverstockMax(string taskLoopName)
	{

	}
	
	//连接监听，将要重连
	bool SocketListener.preSocketTryReconnect (string taskLoopName, string reason, int reconnectCount)
	{
		// Returning true lets the bridge go ahead with each reconnect attempt.
		return true;
	}


	/// <summary>
	/// Frames arriving before open are ignored. Frames arriving after leaving the game are also
	/// ignored, but they still count toward the downstream rate.
	/// </summary>
	void SocketListener.onSocketRecieveData(string taskLoopName, byte[] content, int contentLen, long recvTimestamp)
	{
		lock (m_openSocketLock)
		{
			if (!m_bSocketOpenSuc)
			{
				return;
			}
		}

		m_nDownstreamRecieveCount++;

		if (!Singleton<TempNetData>.Instance.isInGame)
		{
			if (Debugger.ifLog)
				Debugger.Log("已退出游戏，正在等待网络sdk关闭回调，不再处理数据");
			return;
		}
		// Read position into content; it stays 0 unless an update frame was parsed, in which case
		// the tagged sections below are looked for where that frame ended.
		int readCount = 0;
		netState = NetState.E_Connent_Success;

		// The update frame carries a two-byte marker at the start; a non-zero third byte other than 11
		// (the local hero died, handed on to BattleManager) means the server ended the session, so
		// cached match data is dropped and the main thread is asked to send the player out.
		if (content[0] == 68 && content[1] == 97)
		{
			if (content[2] != 0 && content[2] != 11)
			{
				//清空数据
				Singleton<TempNetData>.Instance.clear();
				lock (m_outPlayerLock)
				{
					m_bOutPlayer = true;
				}
			}
			else
			{
				//获取数组对象
				HerosList herosList = global::NetByteClassData.getHerosListNew(content, contentLen, ref readCount);
				// The delta is receive time minus the frame's upTimestamp, and the delay is taken
				// as half of it: a 300 ms delta gives 150 ms.
				herosList.timestampDelta = recvTimestamp - herosList.upTimestamp;
				Singleton<NetDataCache>.Instance.InsertNetData(herosList);
				//可能延时的检测
				lock (m_NetSlowLock)
				{
					lock (m_DelayLock)
					{
						m_lDelay = herosList.timestampDelta / 2;

						lock (m_DiagnoseDelayLock)
						{
							if (m_lDelay > m_lMaxDelay)
							{
								m_lMaxDelay = m_lDelay;
							}
							if (m_lDelay < m_lMinDelay)
							{
								m_lMinDelay = m_lDelay;
							}
						}
						m_bNetSlow = (m_lDelay > DelayTolerate);
					}
				}
			}
		}


        //5V5排行榜
		if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited || GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
		{
            // Each optional section starts with a two-byte tag followed by a one-byte count or
            // flag; the read position is passed by ref, so the next tag is checked where the
            // previous section ended.
            if (readCount < contentLen && readCount >= 0 && content[readCount] == 0x83 && content[readCount + 1] == 0x8c)
            {
                readCount += 2;
                byte count = content[readCount];
                readCount += 1;
                Singleton<NetDataCache>.Instance.update5V5RankData(content, ref readCount, count);
            }
            if (readCount < contentLen && readCount >= 0 && content[readCount] == 0x84 && content[readCount + 1] == 0x8d)
            {
                readCount += 2;
                int tmpFlag = content[readCount];
                readCount += 1;
                // A flag of 2 is not logged, but every value is stored.
                if (tmpFlag != 2 && Debugger.ifLog)
                    Debugger.Log("timeBattleFlag:  " + tmpFlag);
                Singleton<NetDataCache>.Instance.setTimeTriaEnd(tmpFlag);
            }
		}
		else
		{
            // Outside 5v5 and qualifying, the rank and time-trial sections use different tags and
            // the general rank table.
            if (readCount < contentLen && readCount >= 0 && content[readCount] == 0x73 && content[readCount + 1] == 0x6c)
            {
                readCount += 2;
                byte count = content[readCount];
                readCount += 1;
                if (Debugger.ifLog)
                    Debugger.Log("count ::::: " + count);
                Singleton<NetDataCache>.Instance.updateRankData(content, ref readCount, count);
            }
            if (readCount < contentLen && readCount >= 0 && content[readCount] == 0x74 && content[readCount + 1] == 0x6d)
            {
                readCount += 2;
                int tmpFlag = content[readCount];
                readCount += 1;
                Singleton<NetDataCache>.Instance.setTimeTriaEnd(tmpFlag);
            }
        }

		// Battle royale frames can end with the alive-player count and the player's rank, one byte
		// each.
		if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale) {
			if (readCount < contentLen && readCount >= 0 && content [readCount] == 0x73 && content [readCount + 1] == 0x60) {
				readCount += 2;

				Singleton<TempNetData> .Instance.EscapeAlivePlayer = content [readCount];
				++readCount;
				Singleton<TempNetData> .Instance.EscapeRank = content [readCount];
				++readCount;
			}
		}

	}

	#endregion

	/// <summary>
	/// The worker is aborted first, so it is no longer pumping the bridge when the bridge is told
	/// the application is quitting.
	/// </summary>
	private void OnApplicationQuit()
	{
		// 系统退出
		CancelInvoke ("_reportDiagnose");
		if (m_thrWs != null) {
			m_thrWs.Abort ();
		}
		lock (m_gameBrigeLock) {
			if(m_NetSdkBridge != null)
				m_NetSdkBridge.onApplicationQuit ();
		}
	}
	
	/// <summary>
	/// On pause the connect flag is saved and cleared so the worker stops pumping the websocket; on
	/// resume cached battle data is dropped and the saved flag is restored.
	/// </summary>
	private void OnApplicationPause(bool isPause)
	{
		// true系统切到后台, false回到游戏活动环境
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.onApplicationPause (isPause);
		}

		Debugger.Log ("isPause is " + isPause);
		lock (m_connectLock) {
			if (isPause) {
				// 游戏暂停
				Debugger.Log("OnApplicationPause m_bIsConnectSocekt = false");
				m_bSaveIsConnectSocekt = m_bIsConnectSocekt;
				m_bIsConnectSocekt = false;
			} else {
				// 游戏恢复
				Singleton<NetDataCache>.Instance.clearNetData();
				m_bIsConnectSocekt = m_bSaveIsConnectSocekt;
				m_bSaveIsConnectSocekt = false;
			}
		}


        onPause(isPause);

        
    }

    /// <summary>
    /// Records pause as TempNetData's close type and clears it on resume.
    /// </summary>
    private void onPause(bool isPause)
    {
        if (isPause)
        {
            Singleton<TempNetData>.Instance.closeType = CloseType.E_Type_Pause;
        }
        else
        {
            Singleton<TempNetData>.Instance.closeType = CloseType.E_Type_None;
        }
    }

	// ======================================================网络操作结束




	private void runNetSync()
	{
		// Worker loop: every sleepTime milliseconds it pumps HTTP, and while connected it also
		// flushes queued websocket content, pumps the websocket and updates the downstream shake
		// flag.
		while (true) 
		{
			#region 线程结束逻辑
			// Checked first on each pass; clearing the flag means a thread started afterwards does
			// not stop at once.
			if (m_bExitThread) 
			{
				//收到线程销毁
				m_bExitThread = false;
				return;
			}
			#endregion

			System.Threading.Thread.Sleep (sleepTime);

			updateHttp();
			if (!m_bIsConnectSocekt)
				continue;

			// ws发送数据
			sendWsTask();
			updateWebsocket();
			lock (m_DownstreamShakedLock)
			{
				// With no messages, the elapsed window must itself exceed
				// MaxDownstreamShakeInterval; otherwise milliseconds per message are compared. A
				// 400 ms window with no message counts as shaking (400 > 360); one message after
				// 200 ms does not.
				long lTimeInterval = GetTimeStamp() - m_lStatStartTime;
				bool bDownstreamShaked = false;
				if (m_nDownstreamRecieveCount == 0)
				{
					bDownstreamShaked = (lTimeInterval > MaxDownstreamShakeInterval);
				}
				else
				{
					bDownstreamShaked = ((float)lTimeInterval / (float)m_nDownstreamRecieveCount > MaxDownstreamShakeInterval);
				}

				//变化统计 或者 超过统计需求次数时开始新的统计
				if (m_bDownstreamShaked != bDownstreamShaked || m_nDownstreamRecieveCount >= MaxDownstreamShakeRecieveCount)
				{
					m_lStatStartTime = GetTimeStamp();
					m_nDownstreamRecieveCount = 0;
					m_bDownstreamShaked = bDownstreamShaked;
				}
			}
		}
	}

	//是否诊断开启且质量差
	public bool isAverageQualityBad()
	{
		// This and the other diagnosis getters return false while diagnosis is off, whatever the
		// stored flag holds.
		return (m_bDiagnoseOpen) ? m_bAverageQualityBad : false;
	}
    public bool isWarningAverageQualityBad()
    {
        return (m_bDiagnoseOpen) ? m_bWarningAverageQualityBad : false;
    }

    //清除统计
    void _clearAverageQualityFlags()
	{
		// Also clears m_bDiagnoseQuit, so onUpdate starts sampling again.
		m_bAverageQualityBad = false;
		m_bWarningAverageQualityBad = false;
		m_BadList.Clear();
		m_GoodList.Clear();
		m_nAverageQualityBadCount = 0;
        m_bDiagnoseQuit = false;
	}



	//网络是否可能延时
	public bool isNetSlow()
	{
		lock (m_NetSlowLock)
		{
			return (m_bDiagnoseOpen) ? m_bNetSlow : false;
		}
	}

	/// <summary>
	/// Read by checkNetState every 3 seconds for the network indicator; not gated by diagnosis.
	/// </summary>
	public long getDelay()
	{
		lock (m_DelayLock)
		{
			return m_lDelay;
		}
	}

	//位移诊断
	public void setDisplacement(float displacement){
		// Keeps the largest and smallest values seen; clearDiagnoseFlags does not reset them.
		if ( displacement > m_fMaxDisplacement) {
            m_fMaxDisplacement = displacement;
		}

		if ( displacement < m_fMinDisplacement) {
            m_fMinDisplacement = displacement;
		}
	}

	public void setDisplacementOverLarge(bool bOver){
		m_bDisplacementOverLarge = bOver;
	}

	//是否诊断开启且位移过长
	public bool isDisplacementOverLarge(){
		return (m_bDiagnoseOpen)? m_bDisplacementOverLarge:false;
	}

	public float getMaxDisplacement(){
		return MaxDisplacement; 
	}

	//上行是否溢出
	public bool isUpstreamOverstock()
	{
		lock (m_UpstreamOverstockLock)
		{
			return (m_bDiagnoseOpen) ? m_bUpstreamOverstock : false;
		}
	}

	public float getUpstreamInterval()
	{
		return UpstreamInterval;
	}

	//是否诊断开启且下行抖动
	public bool isDownstreamShake()
	{
		lock (m_DownstreamShakedLock)
		{
			return (m_bDiagnoseOpen) ? m_bDownstreamShaked : false;
		}
	}

	//清除统计
	void _clearDownstreamShakeFlags()
	{
		lock (m_DownstreamShakedLock)
		{
			m_bDownstreamShaked = false;
		}
		// Restarting the rate window now keeps time spent before this point out of the shake test.
		m_lStatStartTime = GetTimeStamp();
		m_nDownstreamRecieveCount = 0;
	}

	void _clearUpstreamOverstockFlags()
	{
		lock (m_UpstreamOverstockLock)
		{
			m_bUpstreamOverstock = false;
		}
	}

	void _clearNetSlowFlags()
	{
		lock (m_NetSlowLock)
		{
			m_bNetSlow = false;
		}
	}

	void _clearDisplacementOverLargeFlags()
	{
		m_bDisplacementOverLarge = false;
	}

	//清除统计
	public void clearDiagnoseFlags()
	{
		// Called from onSocketOpend, so each connection starts with all diagnosis state cleared.
		_clearDownstreamShakeFlags();
		_clearUpstreamOverstockFlags();
		_clearNetSlowFlags();
		_clearDisplacementOverLargeFlags();

		_clearAverageQualityFlags();
        Singleton<TempNetData>.Instance.bQuitByAverageQualityBad = false;
        
	}

	public bool isStrictNetBad()
	{
		if (m_bDiagnoseOpen)
        {
            // Any of the four flags marks the frame bad; onUpdate adds this result to the quality
            // window.
            return isNetSlow() || isUpstreamOverstock() || isDownstreamShake() || isDisplacementOverLarge();
        }
		return false;
	}

	public bool isLessStrictNetBad()
	{
		if (m_bDiagnoseOpen)
            return isNetSlow() || isDisplacementOverLarge();
		return false;
	}

	public bool isDiagnoseOpen()
	{
		return m_bDiagnoseOpen;
	}

	public int getMaxDiagnoseCapacity()
	{
		return MaxDiagnoseCapacity;
	}


	public long GetTimeStamp()
	{
		// Unix epoch milliseconds in UTC; the rate window and the diagnosis samples use it.
		return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
	}

	private void sendWsTask()
	{
		// Both queues are copied and cleared under the lock and sent outside it, so postWsTask
		// callers are not held up by bridge calls; the bridge lock is taken once per item.
		List<string> listWsSendContent = new List<string>();
		List<bool> listIsBinary = new List<bool>();
		//统一设置行为帧,并把统计是否需要设置行为帧
		GzNetData.getInstance().setStart();
		lock (m_wsSendContentLock)
		{
			foreach (string content in m_listWsSendContent)
			{
				listWsSendContent.Add(content);
			}
			m_listWsSendContent.Clear();

			foreach (bool bBinary in m_listIsBinary)
			{
				listIsBinary.Add(bBinary);
			}
			m_listIsBinary.Clear();
		}

		for (int i = 0; i < listWsSendContent.Count; ++i)
		{

			lock (m_gameBrigeLock)
			{
				if (m_NetSdkBridge != null)
				{
					string strSendContent = listWsSendContent[i];
					// A missing binary flag defaults to a text frame.
					bool bBinaryType = (i < listIsBinary.Count) ? listIsBinary[i] : false;
					m_NetSdkBridge.postWsTask(NetConfig.SocketName, strSendContent, bBinaryType);
				}
			}
		}
	}

	/// <summary>
	/// Only reports during pairing; the event text is connect_socket__success or
	/// connect_socket__fail.
	/// </summary>
	private void UpCheckProcess(bool isSuccess)
	{
		if (Singleton<TempNetData>.Instance.gameState != GameState.E_Game_Paring)
			return;
		string gaevent = "connect_socket__";
		if (isSuccess)
		{
			gaevent += "success";
		}
		else
		{
			gaevent += "fail";
		}
		if (Debugger.ifLog)
			Debugger.Log ("ChHECKPROCESS----------  " + gaevent);
		UmengUtils.m_builder.SendMessageByID (GAEventType.ChHECKPROCESS, gaevent);
	}


	#region --------------------------------------HTTP协议-----------------------------------------

	// 注册相关的回调函数
	public void RegisterNetCallBack(string keyName, NetManager.EventHandler handler)
	{
		RegisterNetCallBackOfGzHandle(keyName, GzHandlerParam.getGzHandle(handler));
	}

	public void RegisterNetCallBackOfGzHandle(string keyName, GzHandlerParam handler)
	{
		// The first registration for a key wins; a later handler for the same key is ignored.
		if (!m_mapCallbacks.ContainsKey(keyName))
		{
			m_mapCallbacks.Add(keyName, handler);
		}

				
	}

	public void RemoveRegisterNet(string keyName)
	{
		if (m_mapCallbacks != null && m_mapCallbacks.ContainsKey(keyName))
		{
			m_mapCallbacks.Remove(keyName);
			
		}
	}
    
	// 网络开始时间
	public void RegisterHttpStartTime(string keyName, string url)
    {
		// The start time comes from NetUtil's clock; both maps keep the first entry for a key.
		if (!httpRequestTime.ContainsKey(keyName))
        {
            httpRequestTime.Add(keyName, NetUtil.GetTimeStamp());
        }

		if (!m_dicHttpUrls.ContainsKey(keyName))
        {
            m_dicHttpUrls.Add(keyName, url);
        }
    }

    //移除注册的网络时间
	public void RemoveRegisterHttpTime(string keyName)
    {
		// ProtocolDataManage is told about the key before the time and URL entries are removed.
		ProtocolDataManage.putGetProtocolOfGuid(keyName);
		if (httpRequestTime.ContainsKey(keyName))
        {
			httpRequestTime.Remove(keyName);
        }

		if (m_dicHttpUrls.ContainsKey(keyName))
		{
			m_dicHttpUrls.Remove(keyName);
		}
    }
	

	/// <summary>
	/// Calls the handler at most once per key and then unregisters it; a null entry is removed
	/// without a call.
	/// </summary>
	private bool InvokeNetMsg(NetData netData)
	{
		if (m_mapCallbacks != null && m_mapCallbacks.ContainsKey(netData._key))
		{
			if (m_mapCallbacks[netData._key] != null)
			{
				m_mapCallbacks[netData._key].Invoke(netData);
			}
			RemoveRegisterNet(netData._key);
		}

		return false;
	}

	#endregion



	// ----------------------------------------------------------------- socket协议

    public void onConnectSocket()
    {
        //清除战斗数据，但保留玩家信息
        Singleton<NetDataCache>.Instance.clearNetData();

        GameLogic.UIRootController.checkWifiNodePos();

        QualifyingNetManager.Instance.DebugLog("m_bIsConnectSocekt", m_bIsConnectSocekt.ToString());
        QualifyingNetManager.Instance.DebugLog("m_bNewConnectSocket", m_bNewConnectSocket.ToString());

		// Only one attempt may run: if a connection is already flagged, the call only marks a new
		// one pending and checkNewWs retries once the flag is cleared. Each failure path below
		// clears the flag again.
		lock (m_connectLock)
		{
			if (m_bIsConnectSocekt)
			{
				//连接成功 激发新连接事件
				m_bNewConnectSocket = true;
				return;
			}

			m_bIsConnectSocekt = true;
		}

		if (GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
        {
            Singleton<QualifyingDataManager>.Instance.CurClientStatus = Qualifying.QualifyingClientStatus.LOADING;
            Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;

            QualifyingNetManager.Instance.DebugLog("onConnectSocket", "QualifyingClientStatus.LOADING");
        }


		// The pairing reply stored in TempNetData supplies the room timing, the websocket URL and
		// the diagnosis settings read below.
		JsonData httpData = Singleton<TempNetData>.Instance.pairJsonData;
		JsonData jsonData = null;
		// Without pairing data there is nothing to connect to: a tip is shown, the start screen is
		// opened if nothing else is on the stack, and the method returns with m_bIsConnectSocekt
		// cleared.
		if (httpData != null && ((IDictionary)httpData).Contains ("data"))
        {
            jsonData = httpData["data"];
            


            if (jsonData != null)
            {
                if (((IDictionary)jsonData).Contains("roomOpenTime"))
                {
                    string roomOpenTime = jsonData["roomOpenTime"].ToString();
                    if (roomOpenTime != string.Empty)
                    {
                        // An empty roomOpenTime is skipped; any other value must be an integer
                        // string, or int.Parse throws.
                        UITimeController.TIME = int.Parse(roomOpenTime);
                        if (Debugger.ifLog)
                            Debugger.Log("UITimeController.TIME" + UITimeController.TIME);
                    }
                }

                //gameStartTime 游戏开始时间 如果为“-1” 表明同一个房间没有一个玩家成功进入游戏界面广播，让玩家自己选择。
                //如果不为-1，表明可以下发当前的时间
                //如果 ((long)gameData.nowTime - game.gameStartTime) / 1000 < StarterManager.VolatilityTime，播放时间到0，但是玩家死亡不能复活
                if (((IDictionary)jsonData).Contains("gameStartTime"))
                {
                    string gameStartTime = jsonData["gameStartTime"].ToString();
                    // Int64.Parse keeps -1 unchanged, so the "no player entered yet" case reaches
                    // TempNetData as -1.
                    Singleton<TempNetData>.Instance.BattleRoyaleStartTime = Int64.Parse(gameStartTime);
                }
            }
		}else{
			if (Debugger.ifLog)
				Debugger.Log ("data url is null");
			lock (m_connectLock)
			{
				m_bIsConnectSocekt = false;
			}
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), true);
			if (UIManager.GetStackTopUIType() == UIType.UI_Null)
                UIManager.CreateUI(UIType.UI_Start);
            UIManager.showLoading(false, true);
			return;
		}
		QualifyingNetManager.Instance.DebugLog("onConnectSocket", "11111111111");
		//重置 查看竞技场是否开放的协议
		Singleton<NianShouDataManager>.Instance.RefreshKillNum();
		if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited || GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
		{
			// Seconds since local 1970 are found by dropping the last 7 digits of the tick count,
			// because a second is 10,000,000 ticks: 1234567890000000 ticks become 123456789.
			// Parsing DateTime.Now's string drops fractions of a second first.
			DateTime dt1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			DateTime dt2 = DateTime.Parse(DateTime.Now.ToString());
			TimeSpan ts = dt2.Subtract(dt1970);

			//日期毫秒数字符串
			string jsTime = ts.Ticks.ToString();
			//转换为秒
			jsTime = jsTime.Substring(0, jsTime.Length - 7);
			Singleton<NativeDataManager>.Instance.set5V5StartGameTime(long.Parse(jsTime));
			Singleton<TempNetData>.Instance.blueAllKills = 0;
			Singleton<TempNetData>.Instance.redAllKills = 0;
		}
		// Resets the time-trial end flag to -1 before any frame of the new match can set it.
		Singleton<NetDataCache>.Instance.setTimeTriaEnd(-1);
		QualifyingNetManager.Instance.DebugLog("onConnectSocket", "22222222222222");
		//初始化BattleManager //历史原因 最好不要分开
		if (!Singleton<BattleManager>.Instance.initData())
		{
			UIManager.showLoading(false, true);
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), true);

			if (Debugger.ifLog)
				Debugger.Log ("BattleManager.Instance.initData fail");

			//初始化失败
			Singleton<GameValues>.Instance.clear(true);
			lock (m_connectLock)
			{
				m_bIsConnectSocekt = false;
			}
			return;
		}

		QualifyingNetManager.Instance.DebugLog("onConnectSocket", "3333333333333");


		string strTcpUrl = string.Empty;

		//延时检测服务器地址
		string strReportBackUrl = string.Empty;

		// With or without a websocketUrl, the URL is NetConfig.SocketUrl plus roomId and entityId;
		// a pairing value, when present, replaces SocketUrl first.
		if (jsonData != null && ((IDictionary)jsonData).Contains ("websocketUrl"))
		{
			if (GameLogic.ModeManager.getModeType() == EModeType.eQualifying)
				UIManager.showLoading(false, true);
			NetConfig.SocketUrl = jsonData["websocketUrl"].ToString();
         
            strTcpUrl = NetConfig.SocketUrl + "/" + Singleton<TempNetData>.Instance.roomId + "/" + Singleton<TempNetData>.Instance.entityId;
		}
		else
		{
            strTcpUrl = NetConfig.SocketUrl + "/" + Singleton<TempNetData>.Instance.roomId + "/" + Singleton<TempNetData>.Instance.entityId;
        }

		//延时检测url
		if (jsonData != null && ((IDictionary)jsonData).Contains("networkCheckUrl"))
		{
			strReportBackUrl = jsonData["networkCheckUrl"].ToString();
		}
		//上行成本相关参数
		if (jsonData != null && ((IDictionary)jsonData).Contains ("framePerMilliseconds"))
		{
			// Each setting replaces its field only when the key is present, and parsing throws on
			// a malformed value.
			UpstreamInterval = float.Parse (jsonData ["framePerMilliseconds"].ToString ()); 
		}
		if (jsonData != null && ((IDictionary)jsonData).Contains ("upstreamRiseThreshold"))
		{
			UpstreamRiseThreshold = int.Parse(jsonData["upstreamRiseThreshold"].ToString ()); 
			// The max threshold follows the rise value: 12 gives 24.
			UpstreamMaxThreshold = UpstreamRiseThreshold * 2; 
		}
		if (jsonData != null && ((IDictionary)jsonData).Contains ("upstreamDropThreshold"))
		{
			UpstreamDropThreshold = int.Parse (jsonData ["upstreamDropThreshold"].ToString ()); 
		}
		if (jsonData != null && ((IDictionary)jsonData).Contains ("maxDownstreamShakeInterval"))
		{
			MaxDownstreamShakeInterval = float.Parse (jsonData ["maxDownstreamShakeInterval"].ToString ()); 
		}
		if (jsonData != null && ((IDictionary)jsonData).Contains ("delayTolerate"))
		{
			DelayTolerate = long.Parse(jsonData["delayTolerate"].ToString ());
		}
		if (jsonData != null && ((IDictionary)jsonData).Contains ("maxDisplacement"))
		{
			MaxDisplacement = float.Parse (jsonData ["maxDisplacement"].ToString ()); 
		}
		if (jsonData != null && ((IDictionary)jsonData).Contains ("warningAverageQualityRate"))
		{
			WarningAverageQualityRate = float.Parse (jsonData ["warningAverageQualityRate"].ToString ()); 
		}
		if (jsonData != null && ((IDictionary)jsonData).Contains ("averageQualityRate"))
		{
			AverageQualityRate = float.Parse (jsonData ["averageQualityRate"].ToString ()); 
		}
		if (jsonData != null && ((IDictionary)jsonData).Contains ("maxDiagnoseCapacity"))
		{
			MaxDiagnoseCapacity = int.Parse(jsonData["maxDiagnoseCapacity"].ToString ());
		}
		// Diagnosis is on for any positive diagnoseOpen and off when the key is absent.
		if (jsonData != null && ((IDictionary)jsonData).Contains ("diagnoseOpen"))
		{
			m_bDiagnoseOpen = (int.Parse(jsonData["diagnoseOpen"].ToString ()) > 0);
		}
		else
		{
			m_bDiagnoseOpen = false;
		}
		QualifyingNetManager.Instance.DebugLog("onConnectSocket", "44444444444444");
		// Clears, points and runs the socket loop, then starts the repeating network-state check.
		if (strTcpUrl != string.Empty)
		{
			//连接服务器
			clearTaskCache(NetConfig.SocketName);
			setWsUrl(NetConfig.SocketName, strTcpUrl);
			runTaskLoop(NetConfig.SocketName);
			checkNetState();
		}
		else
		{
			lock (m_connectLock)
			{
				m_bIsConnectSocekt = false;
			}
		}
		QualifyingNetManager.Instance.DebugLog("onConnectSocket", "55555555555555555555");

		GameLogic.UIRootController.startCommonBattleOnline();

		if (Debugger.ifLog)
			UnityEngine.Debug.Log("Socket URL===================" + strTcpUrl);
    }


	/// <summary>
	/// Each call schedules its own next call 3 seconds later, so calling it again starts a second
	/// chain; cancelCheckNetState stops all of them.
	/// </summary>
	public void checkNetState()
	{
		long offsetTime = getDelay();
		GameLogic.UIRootController.updateWifiNetState (offsetTime);
		if (Debugger.ifLog)
			Debugger.Log ("offsetTime: " + offsetTime);

		Invoke ("checkNetState", 3f);
	}

	public void cancelCheckNetState()
	{
		CancelInvoke ("checkNetState");
	}

	/// <summary>
	/// Logs to the test manager only when more than 3 tasks are queued on the default HTTP loop.
	/// </summary>
	public void getHttpSize()
	{
		int queueSize = 0;
		lock (m_gameBrigeLock) {
			if (m_NetSdkBridge != null)
				m_NetSdkBridge.getTaskLoopQueueSize (NetConfig.HttpName, out queueSize);
		}
		if (queueSize > 3) {
			Singleton<TestManager>.Instance.showLog ("queueSize :" + queueSize);
		}
	}

	//把玩家挤出去
	public void outPlayer()
	{
		// Resets and pauses the game, returns to the start screen, quits the socket loop and
		// clears the open flag; clearing m_bOutPlayer last ends the kick-out handling in onUpdate.
		Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), true);
		if (Debugger.ifLog)
           Debugger.Log("netmanager quit player dead outPlayer");
        Singleton<GameValues>.Instance.resetAndPause(true, true);
	    UIManager.PopAll();
		UIManager.CreateUI(UIType.UI_Start);
		UIManager.showLoading(false, true);
		Singleton<BattleStartNet>.Instance.isCanSendMsg = true;
		Singleton<TempNetData>.Instance.receiveNetDataTime = 0;
		isStart = false;

		quitTaskLoop (NetConfig.SocketName);

		Singleton<GameValues>.Instance.showArrowJoy(false);
		Singleton<GameValues>.Instance.showMoveJoy(false);
		lock (m_openSocketLock)
		{
			m_bSocketOpenSuc = false;
		}
		lock (m_outPlayerLock)
		{
			m_bOutPlayer = false;
		}
	}
	
		#region HTTP请求接口
		//传入参数类型 和 封装参数


	/// <summary>
	/// Calls the specified type.
	/// </summary>
	/// <returns>The call.</returns>
	/// <param name="type">Type.</param>
	/// <param name="param">Parameter.</param>
	///lua调用c#
	public string call(NetConfig.HttpTaskType type, JsonObject param, string content, NetManager.EventHandler handler)
	{
		// The handler is wrapped into a GzHandlerParam before the shared path.
		return call (type, param, content, GzHandlerParam.getGzHandle(handler));
	}


	public string call(NetConfig.HttpTaskType type, JsonObject param, string content, GzHandlerParam handler)
	{
		return callOfInt ((int)type, param, content, handler);
	}

    public string callOfInt(int type, JsonObject param, string content, GzHandlerParam handler)
	{
		if (Debugger.ifLog)
			Debugger.Log("http type is " + type.ToString());

		string strParam = string.Empty;

		// With a null param nothing is queued or sent, and an empty string is returned.
		if (param != null)
		{
			StringBuilder sb = null;
			// The path depends on the type: up-msg uses msg-down on the message server, ack and
			// syn use msg-up, player-prop queries use gamep, and every other type goes to the main
			// HTTP URL.
			switch (type)
			{
				case (int)NetConfig.HttpTaskType.OT_HttpUpMsg:
					sb = new StringBuilder(NetConfig.messageServerHttpUrl).Append("/msg-down/operation?content=");
					break;
				case (int)NetConfig.HttpTaskType.OT_HttpAck:
				case (int)NetConfig.HttpTaskType.OT_HttpSyn:
					sb = new StringBuilder(NetConfig.messageServerHttpUrl).Append("/msg-up/operation?content=");
					break;
				case (int)NetConfig.HttpTaskType.OT_HttpQueryPlayerPropRST:
					sb = new StringBuilder(NetConfig.messageServerHttpUrl).Append("/gamep?content=");
					break;
				default:
					sb = new StringBuilder(NetConfig.HttpUrl).Append("/arrow/operation?content=");
					break;
			}
            

			sb.Append(param.getJsonString());
            sb.Append(getHttpTailOfInt(type));
			strParam = sb.ToString();

			//加入队列
			m_mapHttpSendDatas.Add(strParam, handler);


			if (isHttpActive())
			{
				// Sends every pending entry, not only this one, each with this call's content and
				// registered under this call's type.
				foreach (var item in m_mapHttpSendDatas)
				{
					string keyName = sendHttpTask(1, item.Key, content, onHttpCallback);

					m_mapTaskTypes.Add(keyName, type);

					RegisterNetCallBackOfGzHandle(keyName, item.Value);
                    if (type != TaskType_Untimed_A &&
                        type != TaskType_Untimed_B)
                    {
                        // The two untimed types get no start-time record.
                        RegisterHttpStartTime(keyName, strParam);
                    }

					//存储到本地的文件
					ProtocolDataManage.putStartProtocol(type, keyName);
				}

                
				m_mapHttpSendDatas.Clear();
			}
		}

		if (Debugger.ifLog)
			UnityEngine.Debug.Log("netlog : http url is " + strParam);

		return strParam;
	}

	

	/// <summary>
	/// Calls the specified type.
	/// </summary>
	/// <returns>The call.</returns>
	/// <param name="type">Type.</param>
	/// <param name="param">Parameter.</param>
	public string call(NetConfig.HttpTaskType type, Serialize param, NetManager.EventHandler handler)
	{
		return callOfInt((int)type, param, handler);
	}

	public string callOfInt (int type, Serialize param, NetManager.EventHandler handler)
	{
		if (Debugger.ifLog)
			Debugger.Log("http type is " + type.ToString());

		string strParam = string.Empty;

		if (param != null)
		{
			// A URL that is already pending returns at once, keeping the first handler.
			strParam = ( NetConfig.HttpUrl + "/arrow/operation?content=" + param.encode() + getHttpTailOfInt(type));


			//防止发送重复数据
			if (m_mapHttpSendDatas.ContainsKey(strParam))
			{
				return strParam;
			}
			else
			{
				//加入队列
				m_mapHttpSendDatas.Add(strParam, GzHandlerParam.getGzHandle(handler));
			}
			
			//如果http类型激活
			if (isHttpActive()) 
			{
				foreach(var item in m_mapHttpSendDatas)
				{
					// Sent with empty content; all request data is in the query string.
					string keyName = sendHttpTask(1, item.Key, string.Empty, onHttpCallback);
		
					m_mapTaskTypes.Add(keyName, type);
					//加入队列
					RegisterNetCallBack(keyName, item.Value.handler);
					
					RegisterHttpStartTime(keyName, strParam);
					//存储到本地的文件
					ProtocolDataManage.putStartProtocol(type, keyName);
				}
				m_mapHttpSendDatas.Clear();


			}
		}


		return strParam;
	}
	
	#endregion
	
	#region ReportBack
	//--------------------------REPORT BACK STYLE BEGIN---------------------------------//
	//MD5加密返回32位字符
	public static string MD5Encrypt32(string password) {
		// Hashes the UTF-8 bytes and appends each byte with format X, so a byte 0xAB adds AB.
		string cl = password;
		string pwd = "";
		MD5 md5 = MD5.Create();//实例化一个md5对像
							   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
		byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));
		// 通过使用循环，将字节类型的数组转换为字符串，此字符串是常规字符格式化所得
		for (int i = 0; i < s.Length; i++) {
			// 将得到的字符串使用十六进制类型格式。如果使用大写（X）则格式后的字符是大写字符
			pwd = pwd + s[i].ToString("X");
		}
		return pwd;
	}

    public string reportNetworkDelay(NetConfig.HttpTaskType type, int reportType, string param)
    {
        return reportNetworkDelayOfInt((int)type, reportType, param);
    }

	/// <summary>
	/// Sends on the second HTTP loop with the signed URL in the address and the param in the body;
	/// the handler is null, so InvokeNetMsg only unregisters the reply.
	/// </summary>
	public string reportNetworkDelayOfInt(int type, int reportType, string param)
	{
		string urlValue = MD5Encrypt32(key);

		string strParam = NetConfig.ReportUrl + "/arrowAgent/report?appId=arrow&protocolVer=" + reportType + "&hardid=" + DeviceHelper.getDeviceId() + "&version=1&sign=" + urlValue;

		string strContent = "content=" + param + getHttpTailOfInt(type);

		string strKeyName = sendHttpTask(1, strParam, strContent, onHttpCallback, NetConfig.HttpName_2);  

		if (Debugger.ifLog)
		{
			UnityEngine.Debug.Log ("netlog : url : " + strParam);
			UnityEngine.Debug.Log ("netlog : content : " + strContent);

			UnityEngine.Debug.Log ("netlog : send http key is " + strKeyName);
		}

		m_mapTaskTypes.Add(strKeyName, type);

		//加入队列
		RegisterNetCallBack(strKeyName, null);

		RegisterHttpStartTime(strKeyName, strParam);

		return strParam;
	}

	private string getHttpTail(NetConfig.HttpTaskType type)
	{
		return getHttpTailOfInt((int)type);
	}

	private string getHttpTailOfInt(int type)
	{
		string strParam = string.Empty;
		
		// Every request carries its type as key plus protocol, user, checkout and release values;
		// type 5 gives a tail starting &key=5&protocolVer=.
		strParam = string.Format("&key={0}&protocolVer={1}&user={2}&checkout={3}&releaseVer={4}", 
		                         type, 
		                         NetConfig.httpProtocolVer, 
		                         Singleton<UserDataManager>.Instance.UserId, 
		                         NetConfig.checkout, 
		                         NetConfig.releaseVer);

		return strParam;
	}
	//--------------------------REPORT BACK STYLE END---------------------------------//

	//--------------------------网络信息暂时不用--------------------------------//
	public void networkChect(string delayServerUrl, string reportServerUrl, string reportToken)
	{
		m_NetSdkBridge.networkChect(delayServerUrl, reportServerUrl, reportToken);
	}

	public string getVersionName()
	{
		return m_NetSdkBridge.getVersionName ();
	}

	public string getVersionCode()
	{
		return m_NetSdkBridge.getVersionCode ();
	}

	#endregion


	//lua调用方法
	public void returnGameMethon()
	{
		// Reconnects the same way as the team-battle reconnect button: reruns the socket loop
		// without onConnectSocket.
		if (Debugger.ifLog)
			Debugger.Log("returnGameMethon---returnGameMethon---returnGameMethon");

		UIManager.PopUI();
		runTaskLoop(NetConfig.SocketName);

		m_bIsConnectSocekt = true;
	}

	/// <summary>
	/// Clears saved 5v5 pairing data before sending the player out and leaving 5v5 mode.
	/// </summary>
	public void returnLoginMethon()
	{
		if (Debugger.ifLog)
			Debugger.Log("returnLoginMethon---returnLoginMethon---returnLoginMethon");
		//清空之前得数据
		Singleton<NativeDataManager>.Instance.set5V5PairData(string.Empty);

		Singleton<GameValues>.Instance.showArrowJoy(false);
		Singleton<GameValues>.Instance.showMoveJoy(false);

		UIManager.PopUI();

		UpCheckProcess(false);
		outPlayer();

		Singleton<GameValues>.Instance.Team5V5Battle = false;
	}

	public bool GetSocketState()
	{
		// True while a connection attempt or live socket is in progress.
		return m_bIsConnectSocekt;
	}

	/// <summary>
	/// Forwards a reply to Lua only when both the class and the function names are set.
	/// </summary>
	public static void gzHandler(NetData netData)
	{
		if (netData.luaClass != null && netData.luaFun != null)
            LuaFramework.Util.CallMethod(netData.luaClass, netData.luaFun, new object[]{netData});
	}

	//DeviceHelper.getNetWorkState() 的返回值
	public enum NetworkReachability
	{
		NotReachable = 0,
		RequestSlowly = 4,
	}

	private bool m_bInited = false;

	//初始化网络 (GameManager)
	public void OnInit()
	{
		// Guarded so repeated calls start the loops and the worker thread only once.
		if (m_bInited)
			return;
		m_bInited = true;
		onStart();
	}

	// The main-thread half of the network (HTTP replies, socket open/close checks) runs each
	// frame once OnInit has started the task loops.
	void Update()
	{
		// Until OnInit has run, no frame work happens.
		if (m_bInited)
			onUpdate();
	}

	//释放网络 (GameManager 销毁时)
	public void Unload()
	{
		// Stops both timers and the socket loop and asks the worker to exit; nulling m_thrWs lets
		// a later OnInit and onUpdate start a new thread.
		if (!m_bInited)
			return;
		m_bInited = false;
		CancelInvoke("_reportDiagnose");
		cancelCheckNetState();
		quitTaskLoop(NetConfig.SocketName);
		m_bExitThread = true;
		m_thrWs = null;
	}

}
