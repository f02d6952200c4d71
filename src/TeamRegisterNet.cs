/*
 * Registers the device for team play and reports success through a caller-supplied callback
 * instead of going on to pairing. requestRegister returns at once while isCanSendMsg is false;
 * otherwise it clears it, builds the argument arrays on first use and posts through
 * NetManager.call. On a "data" reply it stores the user id, re-enables sending, runs
 * registerCallBack, sets the nickname and raises eEventNameChanged. Failures only re-enable
 * sending and hide loading, leaving the panels as they are.
 */
using System;
using UnityEngine;
using System.Text;
using LitJson;
using System.Web;

public class TeamRegisterNet : Singleton<TeamRegisterNet>
{
	private bool isRegister;

	private object[] registerObj;

	private object[] pairObj;

	private object[] checkTimeObj;

	private StringBuilder _netDataBuilder;

	private long delayTime;

	private long checkTimeDelayTime;

	/// <summary>
	/// Stored before the isCanSendMsg check, so even a rejected call replaces the handler.
	/// </summary>
	private TeamRegisterNet.EventHandler registerCallBack;

	private string _RegisterUrl;

	private string _PairUrl;
	
	/// <summary>
	/// Gate checked by requestRegister; a pending registration keeps it false.
	/// </summary>
	public bool isCanSendMsg = true;

	private string nullStr = string.Empty;

	private string getUrl()
	{
		return NetConfig.HttpUrl + "/watch.jsp";
	}

	private string getRegisterUrl()
	{
		return NetConfig.HttpUrl + "/arrow/operation?content=%7Bhardid:%22{0}%22,nickName:%22{1}%22,icon:{2}%7D&key={3}&protocolVer={4}&checkout=%22{5}%22";
	}

	private string getPairUrk()
	{
		return NetConfig.HttpUrl + "/arrow/operation?content=%7BuserId:{0},w:{1},h:{2},roomType:{7},skinId:{8}%7d&key={3}&protocolVer={4}&user={5}&checkout={6}&lang={9}&token={10}";
	}

	private string getCheckTimeUrl()
	{
		return NetConfig.HttpUrl + "/arrow/operation?key={0}&protocolVer={1}&checkout={2}";
	}

	/// <summary>
	/// Same argument layout as the solo flow, except pairObj has ten slots. int.Parse throws on
	/// non-integer keys.
	/// </summary>
	private void register()
	{
		registerObj = new object[]
		{
			DeviceHelper.getDeviceId(),
			string.Empty,
			1,
			int.Parse(NetConfig.RegisterKey),
			NetConfig.httpProtocolVer,
			NetConfig.checkout
		};
		pairObj = new object[]
		{
			string.Empty,
			Singleton<TempNetData>.Instance.width,
			Singleton<TempNetData>.Instance.height,
			int.Parse(NetConfig.PairKey),
			NetConfig.httpProtocolVer,
			string.Empty,
			NetConfig.checkout,
			0,
			0,
			string.Empty
		};
		checkTimeObj = new object[]
		{
			NetConfig.CheckTimeKey,
			NetConfig.httpProtocolVer,
			NetConfig.checkout
		};
		isRegister = true;
		if (Singleton<GameValues>.Instance.isTestPlayer)
		{
			long timeStamp = NetUtil.GetTimeStamp();
			registerObj[0] = timeStamp.ToString();
		}
	}

	/// <summary>
	/// Starts a registration unless one is pending. The callback reports timing, then on success
	/// stores the id and invokes handler. On failure it logs, re-enables sending and hides loading.
	/// </summary>
	public void requestRegister(string nickName,EventHandler handler)
	{
		registerCallBack = handler;
		Debugger.Log("requestRegister === isCanSendMsg==" + isCanSendMsg);
		// A second call while a registration is pending sends nothing.
		if (!isCanSendMsg)
		{
			return;
		}
		UIManager.showLoading(true, true);
		checkRegister();
		isCanSendMsg = false;
		int userId = Singleton<UserDataManager>.Instance.UserId;
		UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "开始注册");
		Debugger.Log("ChHECKPROCESS----------  开始注册");
		registerObj[1] = HttpUtility.UrlEncode(nickName);

		if (Singleton<GameValues>.Instance.isTestPlayer)
		{
			registerObj[2] = -1; // 测试号
		}
		_RegisterUrl = string.Format(getRegisterUrl(), registerObj);
		Debugger.Log("requestRegister --url==" + _RegisterUrl);
		JsonObject jsonObject = new JsonObject();
		jsonObject.encode("hardid", DeviceHelper.getDeviceId());
		jsonObject.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
		nickName = HttpUtility.UrlEncode(nickName);
		jsonObject.encode("nickName", nickName);
		jsonObject.encode("icon", 1);
		NetConfig.HttpTaskType key = NetConfig.HttpTaskType.HttpTaskType_REGISTER;
		Singleton<NetManager>.Instance.call(key, jsonObject, string.Empty, delegate (NetData netData)
		{
			ReportHttpTaskType type = ReportHttpTaskType.HttpTaskType_REGISTER;
			Singleton<ReportServer>.Instance.ReportHttp(type, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key] ,Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
			Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
			ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, netData._key);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "注册回调");
			Debugger.Log("ChHECKPROCESS----------  注册回调");
			// Only the transport flag is checked; the body is parsed directly in the else branch.
			if (!netData._isSuccess)
			{
				connectionFailed();
				Debugger.Log("responseRegister 连接失败 1");
				if(netData._errorCode == 0)
					_PairUrl = string.Empty;
				
				UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET,"http_" + (int)GAEventHttpErrorType.E_REGISTER + "errorcode= " + netData._errorCode.ToString());
                UIManager.setLoadingResquestResult("teamregister  _isSuccess false ");
            }
			else {
                Debugger.Log("== register json ===" + netData._data.ToString());
                JsonData jsonData = JsonMapper.ToObject(netData._data);
                Debugger.Log("responseRegister 连接失败 2 code==" + netData._data);
                UIManager.setLoadingResquestResult("teamregister " + netData._data.ToString());
                // The "data" field is the user id, written to TempNetData and UserDataManager.
                if (jsonData.ContainsKey("data"))
                {
                    int num = -1;
                    num = (int)jsonData["data"];
                    Singleton<TempNetData>.Instance.userId = num;
                    Debugger.Log("444TempNetData.Instance.userId = " + Singleton<TempNetData>.Instance.userId);
                    Singleton<UserDataManager>.Instance.UserId = num;
                    Debugger.Log("注册回调数据 ===" + netData._data.ToString());
                    // Re-enabled before the callback, so the callback can start another request.
                    isCanSendMsg = true;
                    registerCallBack();
                    
                  
                   // Nickname is taken from NativeDataManager's temporary name, then
                   // eEventNameChanged notifies listeners.
                   Singleton<UserDataManager>.Instance.NickName = Singleton<NativeDataManager>.Instance.GetTempNickName();
                    EventDispatcher.instance.InvokeEvent(EventNameList.eEventNameChanged,null);
                }
                else
                {
                    Debugger.Log("responseRegister 连接失败 2 code==" + netData._data);
                    UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + (int)GAEventHttpErrorType.E_REGISTER_NOT_DATA + " msg:" + jsonData.ToJson()
                                                        + "errorcode= " + netData._errorCode.ToString());
                    // No panel is restored here, unlike the solo flow.
                    connectionFailed();
                }
            }
		});
	}

	/// <summary>
	/// Re-enables sending and hides the loading UI.
	/// </summary>
	private void connectionFailed()
	{
		isCanSendMsg = true;
		UIManager.showLoading(false, true);
	}

	/// <summary>
	/// Builds the argument arrays only on the first call.
	/// </summary>
	private void checkRegister()
	{
		if (!isRegister)
		{
			register();
		}
	}

	/// <summary>
	/// Same buckets as the solo flow: 149 gives "100 - 150 ", 1000 or more the last label; the
	/// network type is then appended and sent under key.
	/// </summary>
	private void sendDelay(string key, long dealyTime)
	{
		_netDataBuilder = new StringBuilder();

		long num = NetUtil.GetTimeStamp() - dealyTime;
		if (num < 100L)
		{
			_netDataBuilder.Append("小于100 ");
		}
		else if (num < 150L)
		{
			_netDataBuilder.Append("100 - 150 ");
		}
		else if (num < 200L)
		{
			_netDataBuilder.Append("150 - 200 ");
		}
		else if (num < 250L)
		{
			_netDataBuilder.Append("200 - 250 ");
		}
		else if (num < 300L)
		{
			_netDataBuilder.Append("250 - 300 ");
		}
		else if (num < 350L)
		{
			_netDataBuilder.Append("300 - 350 ");
		}
		else if (num < 400L)
		{
			_netDataBuilder.Append("350 - 400 ");
		}
		else if (num < 600L)
		{
			_netDataBuilder.Append("400 - 600 ");
		}
		else if (num < 1000L)
		{
			_netDataBuilder.Append("600 - 1000 ");
		}
		else
		{
			_netDataBuilder.Append("大于1000 ");
		}
        

		NetworkReachability internetReachability = Application.internetReachability;
		if (internetReachability == NetworkReachability.NotReachable)
		{
			_netDataBuilder.Append("没有网络");
		}
		else if (internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			_netDataBuilder.Append("数据网络");
		}
		else if (internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			_netDataBuilder.Append("Wifi");
		}
		Debugger.Log(_netDataBuilder.ToString());
		UmengUtils.m_builder.SendMessageByID(key, _netDataBuilder.ToString());
	}

	private void sendCheckTime()
	{
		// Stamped before posting, so the reply measures the round trip.
		checkTimeDelayTime = NetUtil.GetTimeStamp();
		string url = string.Format(getCheckTimeUrl(), checkTimeObj);
		Singleton<NetManager>.Instance.postHttpTask(url, nullStr, new NetManager.EventHandler(responseCheckTime));
	}

	/// <summary>
	/// Failed replies are ignored; a reply with "data" reports its delay under CHECKTIME.
	/// </summary>
	private void responseCheckTime(NetData netData)
	{
		if (!netData._isSuccess)
		{
			return;
		}
		JsonData jsonData = JsonMapper.ToObject(netData._data);
		if (jsonData.ContainsKey("data"))
		{
			Debugger.Log("对时任务回调===" + netData._data);
			sendDelay(GAEventType.CHECKTIME, checkTimeDelayTime);
		}
	}
	
	
	/// <summary>
	/// Parameterless callback run after a successful team registration.
	/// </summary>
	public delegate void EventHandler();
}
