/*
 * Drains the receive queue of a named WebSocket task loop and turns each queued result into a call
 * on that loop's SocketListener. A task's key is read first, and the key then selects its type
 * string and, for data and close-reason tasks, its content in m_Buffer. Connect errors and
 * unspecified closes may restart the loop through runTaskLoop. WS_RECONNECT_MAX and the listener's
 * consent bound these restarts, and m_nWsReconnectCount counts the attempts until the next open.
 */
using UnityEngine;
using System.Text;

// 管理长连接与短连接的logic部分
public class GameNetSDKBridge : U2NetSDKBridge {
	public const int HTTP_GET		= 0;
	public const int HTTP_POST		= 1;
	public const int HTTP_PUT		= 2;
	public const int HTTP_DELETE	= 3;
	
    private int m_nContentLength = 0;


    protected override void _updateWs(string taskLoopName) {
		SocketListener wsListener = null;
		if (m_SocketListenerMap.ContainsKey(taskLoopName)) {
			wsListener = m_SocketListenerMap[taskLoopName];			
		}

		// With no listener on an active loop, the method returns before popping anything, so the
		// results stay queued. On an inactive loop the tasks are still popped below, each without
		// a callback.
		if (wsListener == null && u2_isTaskLoopActive(taskLoopName) == true) {
			if(Debugger.ifLog)
				Debugger.Log(string.Format("[u2] no socket listener for '{0}', and task loop is active.", taskLoopName));
			return;
		}
		int nWsRecvTaskNum = u2_getRecvTaskCount(taskLoopName);
		for (int i = 0; i < nWsRecvTaskNum; i++) {
			byte[] buffer = new byte[STRINGBUILDER_MAX];
			int szNum = u2_frontWebSocketRecvTask(taskLoopName, buffer, STRINGBUILDER_MAX);
			// Only the first szNum bytes of the fixed STRINGBUILDER_MAX buffer are kept as the
			// key.
			string webSocketKey = System.Text.Encoding.ASCII.GetString (buffer);
			webSocketKey = webSocketKey.Substring (0, szNum);

		    byte[] buffer_0 = new byte[STRINGBUILDER_MAX];
			szNum = u2_frontWebSocketRecvTask_type (taskLoopName, webSocketKey, buffer_0, STRINGBUILDER_MAX);
			string recvType = System.Text.Encoding.ASCII.GetString (buffer_0);
			recvType = recvType.Substring (0, szNum);
			// Any type string not matched below is handled as an incoming data message.
			if (recvType == "OT_WsOpenRST") {
				if (wsListener != null) {
					if(Debugger.ifLog) Debugger.Log("[u2] OT_WsOpenRST");
					// The listener receives the number of attempts that preceded this open, and
					// the counter is reset only after that.
					wsListener.onSocketOpend (taskLoopName, m_nWsReconnectCount);
					m_nWsReconnectCount = 0;
				}
			} else if (recvType == "OT_WsConnectErrorRST") {
				if (wsListener != null) {
					// The pre-increment runs only while the count is below WS_RECONNECT_MAX, and
					// it counts the attempt even if the listener declines. With a maximum of 3,
					// the fourth error in a row skips the listener and reports
					// onSocketConnectError.
					if (m_nWsReconnectCount < WS_RECONNECT_MAX && 
					    wsListener.preSocketTryReconnect (taskLoopName, "WsConnectError", ++m_nWsReconnectCount)) {
						if(Debugger.ifLog) Debugger.Log("[u2] ws reconnect, times = " + m_nWsReconnectCount + ", reason = WsConnectError");
						runTaskLoop (taskLoopName);
					} else {
						if(Debugger.ifLog) Debugger.Log("[u2] OT_WsConnectErrorRST");
						wsListener.onSocketConnectError (taskLoopName);
					}
				}
			} else if (recvType == "OT_WsConnectCancelRST") {
				if (wsListener != null) {
					if(Debugger.ifLog) Debugger.Log("[u2] OT_WsConnectCancelRST");
					wsListener.onSocketConnectCancel (taskLoopName);
				}
			} else if (recvType == "OT_WsOverstockMaxRST") {
				if (wsListener != null) {
					if(Debugger.ifLog) Debugger.Log("[u2] OT_WsOverstockMaxRST");
					wsListener.onSocketOverstockMax (taskLoopName);
				}
			} else if (recvType == "OT_WsCloseSelfRST") {
				if (wsListener != null) {
					if(Debugger.ifLog) Debugger.Log("[u2] OT_WsCloseSelfRST");
					wsListener.onSocketClosedBySelf (taskLoopName);
				}
			} else if (recvType == "OT_WsClosePauseRST") {
				if (wsListener != null) {
					if(Debugger.ifLog) Debugger.Log("[u2] OT_WsClosePauseRST");
					wsListener.onSocketClosedByPause (taskLoopName);
				}
			} else if (recvType == "OT_WsCloseTimeoutRST") {
				if (wsListener != null) {
					if(Debugger.ifLog) Debugger.Log("[u2] OT_WsCloseTimeoutRST");
					wsListener.onSocketClosedByTimeout (taskLoopName);
				}
			} else if (recvType == "OT_WsCloseElseRST") {
				if (wsListener != null) {
					int szContent = u2_frontWebSocketRecvTask_content (taskLoopName, webSocketKey, m_Buffer, BUFFER_MAX);
					string reason = System.Text.Encoding.ASCII.GetString(m_Buffer, 0, szContent);
					if (m_nWsReconnectCount < WS_RECONNECT_MAX && 
					    wsListener.preSocketTryReconnect (taskLoopName, reason, ++m_nWsReconnectCount)) {
						if(Debugger.ifLog) Debugger.Log("[u2] ws reconnect, times = " + m_nWsReconnectCount + ", reason = " + reason);
						runTaskLoop (taskLoopName);
					} else {
						if(Debugger.ifLog) Debugger.Log("[u2] OT_WsCloseElseRST, reason = " + reason);
						wsListener.onSocketClosedByElse (taskLoopName, reason);
					}
				}
			} else if (recvType == "OT_WsOverstockRiseRST") {
				if (wsListener != null) {
					if(Debugger.ifLog) Debugger.Log("[u2] OT_WsOverstockRiseRST");
					wsListener.onSocketOverstockRise (taskLoopName);
				}
			} else if (recvType == "OT_WsOverstockDropRST") {
				if (wsListener != null) {
					if(Debugger.ifLog) Debugger.Log("[u2] OT_WsOverstockDropRST");
					wsListener.onSocketOverstockDrop (taskLoopName);
				}
			} else {
				if(wsListener != null) {
                    // m_Buffer is the destination of every content read here, so the listener
                    // receives that buffer with the valid length m_nContentLength rather than a
                    // copy.
                    m_nContentLength = u2_frontWebSocketRecvTask_content (
							taskLoopName, webSocketKey, m_Buffer, BUFFER_MAX);
					long recvTime = u2_frontWebSocketRecvTask_recvTime (
							taskLoopName, webSocketKey);
                    wsListener.onSocketRecieveData (taskLoopName, m_Buffer, m_nContentLength, recvTime);
				}
			}

			u2_popRecvTask (taskLoopName);
		}
	}
}
