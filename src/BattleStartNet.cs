/*
 * Drives the solo match entry flow: register the device, request a table pairing, then hand off to
 * the socket connection. register builds three format-argument arrays once, and checkRegister
 * guards it with isRegister. requestRegister posts the registration; its callback stores the
 * returned user id and calls startPair. startPair fills pairObj, posts the pair URL and fires a
 * separate time check. responsePair branches on the server's "code" field to retry registration,
 * show a tip, restore the start screen or connect the socket. isCanSendMsg is cleared when
 * registration starts and set back on most failure and final outcomes.
 */
using System;
using UnityEngine;
using System.Text;
using LitJson;
using System.Web;

public class BattleStartNet : Singleton<BattleStartNet>
{
	/// <summary>
	/// Set by register; checkRegister reads it so the argument arrays are built only on first use.
	/// </summary>
	private bool isRegister;

	/// <summary>
	/// Format arguments for getRegisterUrl: 0 device id (a timestamp for test players), 1
	/// URL-encoded nickname, 2 icon, 3 register key, 4 protocol version, 5 checkout.
	/// </summary>
	private object[] registerObj;

	/// <summary>
	/// Format arguments for getPairUrk, indexed by that template's placeholder numbers; startPair
	/// rewrites slots 0, 1, 2, 5, 7 to 12 and 15 on every call.
	/// </summary>
	private object[] pairObj;

	/// <summary>
	/// Key, protocol version and checkout for the three placeholders of getCheckTimeUrl.
	/// </summary>
	private object[] checkTimeObj;

	private StringBuilder _netDataBuilder;

	/// <summary>
	/// Timestamp taken right after the pair request is posted; responsePair reports the span since
	/// then through sendDelay.
	/// </summary>
	private long delayTime;

	/// <summary>
	/// Timestamp taken when the check-time request is sent, read back in responseCheckTime.
	/// </summary>
	private long checkTimeDelayTime;

	/// <summary>
	/// Built and logged only; the register request itself goes through NetManager.call with a JSON
	/// body.
	/// </summary>
	private string _RegisterUrl;

	/// <summary>
	/// Last formatted pair URL; a failure carrying error code 0 clears it.
	/// </summary>
	private string _PairUrl;

	/// <summary>
	/// Public gate flag, cleared while registration is in flight and set again by connectionFailed
	/// and the final pair outcomes.
	/// </summary>
	public bool isCanSendMsg = true;

	/// <summary>
	/// Empty request body passed to postHttpTask.
	/// </summary>
	private string nullStr = string.Empty;

	/// <summary>
	/// DateTime.MinValue means "not timing"; only eOneUnlimitedRoomNew sets it to Now, so
	/// responsePair reports matching duration just for that mode.
	/// </summary>
	private DateTime startProtocolTime;

	private bool canConnectSocket;

	private string getUrl()
	{
		return NetConfig.HttpUrl + "/watch.jsp";
	}

	/// <summary>
	/// Six placeholders {0} to {5} filled from registerObj; %7B, %7D and %22 are percent-encoded
	/// braces and quotes, so content carries an object literal.
	/// </summary>
	private string getRegisterUrl()
	{
		return NetConfig.HttpUrl + "/arrow/operation?content=%7Bhardid:%22{0}%22,nickName:%22{1}%22,icon:{2}%7D&key={3}&protocolVer={4}&checkout=%22{5}%22";
	}

	/// <summary>
	/// Placeholders run up to {15}, so the array passed to string.Format needs at least 16 elements
	/// or Format throws FormatException.
	/// </summary>
	private string getPairUrk()
	{
		string text = string.Empty;
		text = NetConfig.HttpUrl + "/arrow/operation?content=%7BuserId:{0},w:{1},h:{2},roomType:{7},skinId:{8},petId:{15},pairType:{12}%7d&key={3}&protocolVer={4}&user={5}&checkout={6}&lang={9}&cv={10}&os={11}";
		return text;
	}

	private string getCheckTimeUrl()
	{
		return NetConfig.HttpUrl + "/arrow/operation?key={0}&protocolVer={1}&checkout={2}";
	}

	/// <summary>
	/// int.Parse throws if RegisterKey or PairKey is not an integer string. Test players have the
	/// device id slot replaced with the current timestamp.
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
		// Sixteen slots, matching the highest placeholder index 15 in the pair template.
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
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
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
	/// Shows loading, makes sure the arrays exist, clears isCanSendMsg and posts the register task
	/// with a JSON body of hardid, oldHardid, nickName and icon. On a "data" reply the callback
	/// stores the user id and continues with startPair. On any failure it re-enables sending, pops
	/// a leftover result panel and recreates the start panel if it is absent.
	/// </summary>
	public void requestRegister(string nickName)
	{
		Debugger.Log("requestRegister === isCanSendMsg==" + isCanSendMsg);
		UIManager.showLoading(true, true);
		// Reset on every call, so a timing from an earlier run in another mode is not reported.
		startProtocolTime = DateTime.MinValue;
		UIManager.setLoadingResquestType("21");
		// Must come before indexing registerObj, which stays null until register runs.
		checkRegister();
		isCanSendMsg = false;
		int userId = Singleton<UserDataManager>.Instance.UserId;
		UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "开始注册");
		Debugger.Log("ChHECKPROCESS----------  开始注册");
		registerObj[1] = HttpUtility.UrlEncode(nickName);

		if (Singleton<GameValues>.Instance.isTestPlayer)
		{
			// Only the URL arguments change here; the JSON body below still sends icon 1.
			registerObj[2] = -1; // 测试号
		}
		_RegisterUrl = string.Format(getRegisterUrl(), registerObj);
		Debugger.Log("requestRegister --url==" + _RegisterUrl);
		JsonObject jsonObject = new JsonObject();
		jsonObject.encode("hardid", DeviceHelper.getDeviceId());
		jsonObject.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
		// The JSON body gets the same URL-encoded nickname as the URL, not the raw text.
		nickName = HttpUtility.UrlEncode(nickName);
		jsonObject.encode("nickName", nickName);
		jsonObject.encode("icon", 1);
		NetConfig.HttpTaskType key = NetConfig.HttpTaskType.HttpTaskType_REGISTER;
		if (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew)
			startProtocolTime = DateTime.Now;

		Singleton<NetManager>.Instance.call(key, jsonObject, string.Empty, delegate (NetData netData)
		{
			ReportHttpTaskType type = ReportHttpTaskType.HttpTaskType_REGISTER;
			// Reports error code, request time and URL for this response key, then the next line
			// drops the stored timing entry.
			Singleton<ReportServer>.Instance.ReportHttp(type, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key] ,Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
			Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
			ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, netData._key);
			UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "注册回调");
			Debugger.Log("ChHECKPROCESS----------  注册回调");
			// An empty body takes the same path as a transport failure.
			if (!netData._isSuccess || netData._data.Length <= 0)
			{
				connectionFailed();
				Debugger.Log( "responseRegister 连接失败 1");
				// The pair URL is cleared only when the failure carries error code 0.
				if(netData._errorCode == 0)
					_PairUrl = string.Empty;
				
				UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET,"http_" + (int)GAEventHttpErrorType.E_REGISTER + "errorcode= " + netData._errorCode.ToString()
													+ "msg: "+ netData._data.ToString());
				// Pops any result panel left on top, then ensures the start panel exists so the
				// player returns to a menu.
				checkGameOverPanel();
				GameObject startPanel = UIManager.GetUI(UIType.UI_Start);
				if (startPanel == null)
				{
					UIManager.CreateUI(UIType.UI_Start);
				}
                UIManager.setLoadingResquestResult("responseRegister netData._isSuccess");
            }
			else
			{
                Debugger.Log("== register json ===" + netData._data.ToString());
                JsonData jsonData = null;

				// A body not starting with "{" is left as null rather than parsed, e.g. "error"
				// ends in the else branch below. The first character exists because empty bodies
				// took the failure branch.
				if(netData._data.Substring(0,1) != "{")
				{
					jsonData = null;
				}
				else
				{
					jsonData = JsonMapper.ToObject(netData._data);
				}
				
				if (jsonData != null  && jsonData.ContainsKey("data"))
				{
					int num = -1;
					// The "data" field is the new user id, written to both TempNetData and
					// UserDataManager before pairing starts.
					num = (int)jsonData["data"];
					Singleton<TempNetData>.Instance.userId = num;
					Singleton<UserDataManager>.Instance.UserId = num;
					Debugger.Log( "注册回调数据 ===" + netData._data.ToString());
					startPair(num);
					Singleton<UserDataManager>.Instance.NickName = Singleton<TempNetData>.Instance.nickName;
				}
				else
				{
					Debugger.Log("responseRegister 连接失败 2 code==" + netData._data);
					UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET,"http_" + (int)GAEventHttpErrorType.E_REGISTER_NOT_DATA + " msg:" + (jsonData != null ? jsonData.ToJson() : "_jsonData  is null")
														+ "errorcode= " + netData._errorCode.ToString());
					connectionFailed();
					checkGameOverPanel();
					GameObject startPanel2 = UIManager.GetUI(UIType.UI_Start);
					if (startPanel2 == null)
					{
						UIManager.CreateUI(UIType.UI_Start);
					}
                    // Error codes from this branch are prefixed "1-".
                    UIManager.setLoadingResquestErrorCode("1-" + netData._errorCode.ToString());
                }
				
			}
		});
	}

	/// <summary>
	/// Pops one UI only when a GameOver, Team5V5Over or RoomOver panel exists and is also the top
	/// of the stack; a result panel under another UI stays.
	/// </summary>
	private void checkGameOverPanel()
	{
		GameObject gameOverPanel = UIManager.GetUI(UIType.UI_GameOver);
		GameObject team5V5OverPanel = UIManager.GetUI(UIType.UI_Team5V5Over);
		GameObject roomOverPanel = UIManager.GetUI(UIType.UI_RoomOver);

		if ((gameOverPanel && UIManager.GetStackTopUIType() == UIType.UI_GameOver) || (team5V5OverPanel && UIManager.GetStackTopUIType() == UIType.UI_Team5V5Over) || (roomOverPanel && UIManager.GetStackTopUIType() == UIType.UI_RoomOver))
		{
			// 游戏遗留结算界面情况修复
			UIManager.PopUI ();
		}
	}

	/// <summary>
	/// Refreshes pairObj each call: user id at 0 and 5, screen size at 1 and 2, room type at 7,
	/// skin 8, language 9, cv 10, os 11, mode number as a string at 12, pet id at 15. It then posts
	/// the pair request, records delayTime and sends the time check.
	/// </summary>
	public void startPair(int userId)
	{
		UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "开始配桌");
		Debugger.Log("ChHECKPROCESS----------  开始配桌");
		pairObj [0] = userId;
		pairObj [5] = userId;
		pairObj [1] = Singleton<TempNetData>.Instance.width;
		pairObj [2] = Singleton<TempNetData>.Instance.height;

		// eOneLimited sends loading type "12" and roomType 2; every other mode sends "111" and the
		// current arena type.
		if (GameLogic.ModeManager.getModeType () == EModeType.eOneLimited) {
			UIManager.setLoadingResquestType ("12");
			pairObj [7] = 2; 
		} else {
			UIManager.setLoadingResquestType ("111");
			pairObj [7] = (int)Singleton<AgeManager>.Instance.arenaType;
		}
			
		pairObj [8] = Singleton<UserDataManager>.Instance.getSkinId ();
		pairObj [9] = Singleton<NativeDataManager>.Instance.GetLanguage();
		pairObj [10] = Debugger.cv;
		pairObj [11] = Debugger.os;
		pairObj [12] = ((int)GameLogic.ModeManager.getModeType()).ToString();

		// 小跟班技能
		int curPetId = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId", new object[0])[0].ToString());
		// A non-positive pet id is sent as -1 with an error log, e.g. 0 becomes -1.
		if (curPetId > 0) {
			pairObj[15] = curPetId;
		} else {
			pairObj[15] = -1;
			UnityEngine.Debug.LogError("小跟班技能为" + curPetId);
		}
			
		_PairUrl = string.Format(getPairUrk(), pairObj);

		Singleton<NetManager>.Instance.postHttpTask(_PairUrl, nullStr, new NetManager.EventHandler(responsePair));
		// Stamped after posting; responsePair measures the delay from this point.
		delayTime = NetUtil.GetTimeStamp();
		// Runs alongside pairing; its reply only feeds the CHECKTIME analytics event.
		sendCheckTime();
	}

	/// <summary>
	/// Reports timing and the delay bucket, sets gameState to pairing, then handles the result. A
	/// transport failure restores the start screen with code "10". Otherwise the body, after
	/// replaceString, is parsed and stored in TempNetData, and its "code" picks the branch. A reply
	/// without "code" shows the crowded tip with code "3".
	/// </summary>
	private void responsePair(NetData netData)
	{
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_PAIR, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key] , Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
		UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "配桌回调");
		Debugger.Log("ChHECKPROCESS----------  配桌回调");
		// 网络延迟
		this.sendDelay(GAEventType.NETDELAY, this.delayTime);
		// Set before the outcome is known, so failed pairs also leave this state.
		Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;
		if (!netData._isSuccess) // 断网，网络无连接等
		{
			Debugger.Log( "responsePair 连接失败 1");
			connectionFailed();
			if (netData._errorCode == 0)
				_PairUrl = string.Empty;
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET,"http_" + (int)GAEventHttpErrorType.E_PAIR + "errorcode= " + netData._errorCode.ToString()
													+ "msg: "+ netData._data.ToString());
			Singleton<TestManager>.Instance.showNetLog(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"));
			checkGameOverPanel();
			GameObject startPanel = UIManager.GetUI(UIType.UI_Start);
			// Unlike the register failure path, a missing start panel here also triggers
			// resetAndPause before the panel is created.
			if (startPanel == null)
			{
				Singleton<GameValues>.Instance.resetAndPause(true,true);
				UIManager.CreateUI(UIType.UI_Start);
			}
			UIManager.setLoadingResquestErrorCode("10");
            UIManager.setLoadingResquestResult("Pair netData._isSuccess");
        }
		else
		{
			Debugger.Log( "匹配回调数据 ==  " + netData._data);
			// Kept in TempNetData so the full pair reply stays readable outside this handler.
			Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netData._data));
			JsonData pairJsonData2 = Singleton<TempNetData>.Instance.pairJsonData;
			if (pairJsonData2.ContainsKey("code"))
			{
				int num = (int)pairJsonData2 ["code"];
                UIManager.setLoadingResquestErrorCode("2-" + num);
                UIManager.setLoadingResquestResult("Pair " + netData._data);
				// -22 clears the user id and re-enables sending, then requestRegister runs again
				// and leads back through startPair to this handler.
				if (num == -22)
				{
					isCanSendMsg = true;
					Singleton<UserDataManager>.Instance.UserId = -1;
					requestRegister(Singleton<UserDataManager>.Instance.NickName);
				}
				else if (num == -1)
				{
					UIManager.showLoading(false, true);
					isCanSendMsg = true;
					checkGameOverPanel();
					// The start panel is recreated only when the UI stack is empty.
					if (UIManager.GetStackTopUIType() == UIType.UI_Null)
					{
						UIManager.CreateUI(UIType.UI_Start);
					}
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("room_crowded"), new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
				}
				else if (num == -3)
				{
					UIManager.showLoading(false, true);
					if (GameLogic.ModeManager.getModeLimited())
						Singleton<TipsManager>.Instance.showTipOnce (Singleton<LanguageManager>.Instance.getLanguageByTID("room_crowded"), new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
				}
				else if (num == -503)
				{
					UIManager.showLoading(false, true);
					isCanSendMsg = true;
					checkGameOverPanel();
					if (UIManager.GetStackTopUIType() == UIType.UI_Null)
					{
						UIManager.CreateUI(UIType.UI_Start);
					}
					Singleton<TipsManager>.Instance.showTipOnce (Singleton<LanguageManager>.Instance.getLanguageByTID("room_crowded"), new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
				}
				else if (num == 5000)
				{
					// A message in the reply is shown and returns early, skipping the panel
					// restore and the off-server tip below.
					if (pairJsonData2.ContainsKey("message"))
					{
						string text = pairJsonData2["message"].ToString();
						if (text != null)
						{
							Singleton<TestManager>.Instance.showNetLog(text);
							UIManager.showLoading (false, true);
							isCanSendMsg = true;
							return;
						}
					}
					UIManager.showLoading(false, true);
					isCanSendMsg = true;
					checkGameOverPanel();
					if (UIManager.GetStackTopUIType() == UIType.UI_Null)
					{
						UIManager.CreateUI(UIType.UI_Start);
					}
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("off_server_again"), new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
				}
				else if (num == -999)
				{
					//此版本太低
					UIManager.showLoading(false, true);
					isCanSendMsg = true;
					checkGameOverPanel();
					if (UIManager.GetStackTopUIType() == UIType.UI_Null)
					{
						UIManager.CreateUI(UIType.UI_Start);
					}
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("update_content"), new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
				}
				else if (num == 0)
				{
					// Code 0 without "data" changes no UI and leaves isCanSendMsg as it is.
					if(pairJsonData2.ContainsKey("data"))
					{
						Debugger.Log( "start socket"); 
						UmengUtils.m_builder.SendMessageByID(GAEventType.ChHECKPROCESS, "开始socket服务器");
						Debugger.Log("ChHECKPROCESS----------  start_socket");
                        // Clears the whole UI stack before the socket connection starts.
                        UIManager.PopAll();
                        // Reports matching time only when requestRegister started the clock; the
                        // tick difference goes to GetTimeBig and its result is logged as seconds.
                        if (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew && startProtocolTime != DateTime.MinValue)
                        {
							int seconds = ProtocolDataManage.Instance.GetTimeBig((DateTime.Now.Ticks - startProtocolTime.Ticks));
							GzTK.TKEventOfValue("TK_TIME_CONSUME_UNLIMITED",string.Format("匹配大乱斗耗时{0}秒", seconds));
						}
						UIManager.showLoading(false, true);
						// isCanSendMsg is not set back on this path.
						Singleton<NetManager>.Instance.onConnectSocket();
					}
				}
				else
				{
					// Any code not matched above counts as a failed pair.
					Debugger.Log("responsePair 连接失败 2 data==" + netData._data);
					connectionFailed();
					UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET,"http_" + (int)GAEventHttpErrorType.E_PAIR_NOT_DATA + " msg:" + Singleton<TempNetData>.Instance.pairJsonData.ToJson()
														+ "errorcode= " + netData._errorCode.ToString());
					checkGameOverPanel();
					if (UIManager.GetStackTopUIType() == UIType.UI_Null)
					{
						UIManager.CreateUI(UIType.UI_Start);
					}
				}
			}
			else
			{
				Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("room_crowded"), new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
				checkGameOverPanel();
				if (UIManager.GetStackTopUIType() == UIType.UI_Null)
				{
					UIManager.CreateUI(UIType.UI_Start);
				}
                UIManager.setLoadingResquestErrorCode("3");
                UIManager.setLoadingResquestResult("Pair " + netData._data);
            }
		}
	}

	/// <summary>
	/// Shared failure step: re-enables sending and hides the loading UI.
	/// </summary>
	private void connectionFailed()
	{
		isCanSendMsg = true;
		UIManager.showLoading(false, true);
	}

	private void checkRegister()
	{
		if (!isRegister)
		{
			register();
		}
	}

	/// <summary>
	/// Buckets the span since dealyTime with exclusive upper bounds: 149 gives "100 - 150 ", 150
	/// gives "150 - 200 ", 1000 or more the last label. It then appends the network type and sends
	/// the text as an analytics event under key.
	/// </summary>
	private void sendDelay(string key, long dealyTime)
	{
		// A new builder each call keeps labels from earlier reports out.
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
		

		// Each reachability value adds exactly one label after the bucket.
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

	/// <summary>
	/// Stamps before posting, so the reply measures the full round trip.
	/// </summary>
	private void sendCheckTime()
	{
		checkTimeDelayTime = NetUtil.GetTimeStamp();
		string url = string.Format(getCheckTimeUrl(), checkTimeObj);
		Debugger.Log("sendCheckTime");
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
			this.sendDelay(GAEventType.CHECKTIME, this.checkTimeDelayTime);
		}
	}
}
