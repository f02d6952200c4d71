/*
 * Sends the game's currency requests to the server through NetManager and applies the JSON replies
 * to local player data: coin sync, skin purchases with coins or diamonds, revives paid with
 * diamonds or coins, week-card status and week-card rewards. Each public method checks the
 * network, fills a payload with the user and device ids, and hands NetManager.call a response
 * method. Each response method reports the request timing, parses a reply of the form
 * {"code":..,"data":{..}} and writes balances into UserDataManager or week-card state into
 * NativeDataManager. Caller handlers for sync, skin and week-card requests wait in fields until
 * the reply arrives, then run once and are cleared. The relive methods keep their handler in a
 * closure instead.
 */
using UnityEngine;
using LitJson;
using System;


/// <summary>
/// Used through Singleton&lt;CommonHttpManager&gt;.Instance, so the pending-handler fields below
/// are shared by every caller. A non-null handler passed to a second request of the same kind, sent
/// before the first reply, replaces the earlier handler.
/// </summary>
public class CommonHttpManager : Singleton<CommonHttpManager>
{
	/// <summary>
	/// Values the server puts in data.op_code for skin purchases. The skin responses treat -2
	/// (already bought) as success and rewrite it to 0 before calling the handler.
	/// </summary>
	public enum ERROR_CODE
	{
		ERROR_GOLD_NOT_ENOUGH	= -1,	//兑换时金币不足
		ERROR_GOLD_BOUGHT_OVER	= -2,	//已经兑换了 数据库中已经有兑换记录
		ERROR_CODE_None		= 0,		//和服务器协商字段吧 就要成功
	}
	/// <summary>
	/// Value written into the request's type field. syncCoinData sends 2; the purchase and relive
	/// requests write the literal 0, which equals COIN_COST.
	/// </summary>
	private enum COIN_CHANGE_TYPE
	{
		COIN_COST = 0,
		COIN_ADD = 1,
		COIN_SYNC = 2,
	}
	private enum COIN_OPERATE
	{
		COIN_COST_UNLOCK_SKIN = 2001,
		COIN_ADD_NOTICE_ACTIVITY = 2004,
	}
	/// <summary>
	/// operateType codes for diamond requests: diamond skin unlock sends 2002 and the diamond
	/// relive sends 2003.
	/// </summary>
	private enum DIAMOND_OPERATE
	{
		DIAMOND_COST_UNLOCK_SKIN = 2002,
		DIAMOND_COST_RELIVE = 2003,
		DIAMOND_ADD_NOTICE_ACTIVITY = 2005,
	}
	/// <summary>
	/// Cleared only after a reply with code 0 that contains coin. After a failed sync it stays set,
	/// so a later successful sync reply calls it.
	/// </summary>
	private EventHandler _syncCointHandler;

	private EventHandler _unlockSkinHandler;

	private EventHandler _unlockDiamondSkinHandler;

	/// <summary>
	/// Pending week-card handlers. Each is called at most once and then set to null.
	/// </summary>
	private EventHandler _refreshWeekCardStateHandler;
	private EventHandlerReward _rewardWeekCardHandler;

	/// <summary>
	/// When false, the next offline refreshWeekCardStateRequest shows no weak-signal tip and sets
	/// this back to true. Setting it to false therefore mutes a single tip.
	/// </summary>
	public bool isShowWeakNet = true;
	/// <summary>
	/// errorCode is 0 on success; otherwise it is a server code. The relive methods always pass -1.
	/// </summary>
	public delegate void EventHandler( bool bSuccess, int errorCode );
	/// <summary>
	/// getType is the reward type taken from the reply, or 1 if the reply has none.
	/// </summary>
	public delegate void EventHandlerReward( bool bSuccess, int getType, int errorCode );
	//-------------------------- 金币、钻石同步统一接口 ---------------------
	public void syncCoinData(EventHandler handler = null )
	{
		// When offline, nothing is sent and the handler is neither stored nor called. Only a log
		// line is written.
		if (DeviceHelper.isNetworkReady())
		{
			// A null argument leaves any handler stored by an earlier call in place.
			if (handler != null )
			{
				_syncCointHandler = handler;
			}
			CoinChangeData data = new CoinChangeData();
			data.userId		= Singleton<UserDataManager>.Instance.UserId;
			data.idType		= 0;
			data.deviceId		= DeviceHelper.getDeviceId();
			// The payload carries both the DeviceHelper id and Unity's deviceUniqueIdentifier.
			data.oldHardid	= SystemInfo.deviceUniqueIdentifier;
			// Type 2 marks a sync, so num and operateType are not set here.
			data.type			= (int)(COIN_CHANGE_TYPE.COIN_SYNC);	//ADD表增加 sub表减少 同步0
			// The room id and revive count both come from TempNetData.
			data.roomId = Singleton<TempNetData>.Instance.roomId;
			data.reviveNum		= Singleton<TempNetData>.Instance.ReliveTimes;
			string reqData	= JsonMapper.ToJson(data);
			// call returns the request URL, which is logged below. The reply is delivered to
			// responseSyncOfflineCoinData.
			string requestURL = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_CoinChange, data, responseSyncOfflineCoinData);
			
			Debugger.Log("wwss syncCoiinData url :" + requestURL);
		}
		else
		{
			Debugger.Log("wwss 当前没有网络，无法同步战斗获得金币");
		}
	}
	private void responseSyncOfflineCoinData( NetData netData )
	{
		// The report reads httpRequestTime and m_dicHttpUrls under netData._key, so it must run
		// before RemoveRegisterHttpTime is called with that same key. Every response method in
		// this class follows this order.
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_CoinChange,
			netData._errorCode,
			Singleton<NetManager>.Instance.httpRequestTime[ netData._key ],
			Singleton<NetManager>.Instance.m_dicHttpUrls[ netData._key ] );
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime( netData._key );
		ProtocolDataManage.putGetProtocol( NetConfig.HttpTaskType.HttpTaskType_CoinChange, netData._key );
		UmengUtils.m_builder.SendMessageByID( GAEventType.ChHECKPROCESS, "同步战斗获得金币回调" );
		Debugger.Log( "ChHECKPROCESS----------  同步战斗获得金币回调" );
		bool isSuccess = false;
		if( netData._isSuccess )
		{
			JsonData jsonData = JsonMapper.ToObject(netData._data);
			if(jsonData.ContainsKey("code"))
			{
				int errCode = (int)jsonData["code"];
				if(errCode == 0)
				{
					JsonData data = jsonData["data"];
					if(data.ContainsKey("coin"))
					{
						// The value goes through ToString before int.Parse, so a reply of 1250 or
						// "1250" both set CoinNum to 1250.
						string coinNum = data["coin"].ToString();
						Singleton<UserDataManager>.Instance.CoinNum = int.Parse(coinNum);
						isSuccess = true;
						// The handler receives (true, 0) and is cleared so it runs only once.
						if (_syncCointHandler != null)
						{
							_syncCointHandler(true, 0);
							_syncCointHandler = null;
						}
					}
				}
			}
		}
		// This covers every failure: transport error, missing code, nonzero code or missing coin.
		// Each one logs and sends an ERROENET event, and none of them calls the handler.
		if (!isSuccess)
		{
			Debugger.Log( "responseSyncCoinData 同步金币失败" );
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + ((int)ReportHttpTaskType.HttpTaskType_CoinChange).ToString() + "errorcode= " + netData._errorCode.ToString() + "msg: " + netData._data.ToString());

		}
		
	}
	
	//----------------------------- 购买皮肤相关功能 ------------------------
	public void unlockGoldSkinRequest(int skinId, int coinNum, EventHandler handler = null )
	{
		if (DeviceHelper.isNetworkReady())
		{
			if (handler != null )
			{
				_unlockSkinHandler = handler;
			}
			// The loading overlay stays up until responseUnlockSkin hides it.
			UIManager.showLoading(true, true);

			CoinChangeData data = new CoinChangeData();
			data.userId		= Singleton<UserDataManager>.Instance.UserId;
			data.idType		= 0;
			data.deviceId		= DeviceHelper.getDeviceId();
			data.oldHardid	= SystemInfo.deviceUniqueIdentifier;
			// Type 0 marks a cost, and num is the coin price of the skin.
			data.type			= 0;	//ADD表增加 sub表减少 同步0
			data.operateType = (int)(COIN_OPERATE.COIN_COST_UNLOCK_SKIN);	//购买皮肤
			data.num			= coinNum;	//花费金币

			UnlockSkinData unlockSkinData	= new UnlockSkinData();
			unlockSkinData.skinId			= skinId;

			// The skin id travels inside the business field as an encoded UnlockSkinData.
			data.business	= unlockSkinData.encode();

			string requestURL = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_CoinChange, data, responseUnlockSkin);
			
			Debugger.Log("unlockGoldSkinRequest url :" + requestURL);
		}
		else
		{
			Debugger.Log("wwss 当前没有网络，无法解锁皮肤");
			// When offline, the tip is placed at 20% of the screen height (for example y = 384 on
			// a 1920-pixel screen). The handler is neither stored nor called.
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
		}
	}
	/// <summary>
	/// The balance update and the unlock result are decided separately. The coin total is applied
	/// whenever data has coin, and the skin outcome depends only on op_code. printInfo collects the
	/// outcome, and saveLog stores it at the end.
	/// </summary>
	private void responseUnlockSkin( NetData netData )
	{
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_CoinChange,
			netData._errorCode,
			Singleton<NetManager>.Instance.httpRequestTime[ netData._key ],
			Singleton<NetManager>.Instance.m_dicHttpUrls[ netData._key ] );
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime( netData._key );
		ProtocolDataManage.putGetProtocol( NetConfig.HttpTaskType.HttpTaskType_CoinChange, netData._key );
		string printInfo = string.Empty;
		// The overlay is hidden before parsing, so it closes on every path, failures included.
		UIManager.showLoading(false, true);
		UmengUtils.m_builder.SendMessageByID( GAEventType.ChHECKPROCESS, "解锁皮肤回调" );
		Debugger.Log( "ChHECKPROCESS----------  解锁皮肤回调" );
		Debugger.Log( "responseUnlockSkin :" + netData._data.ToString() );
		if( netData._isSuccess )
		{
			JsonData jsonData = JsonMapper.ToObject(netData._data);
			if(jsonData.ContainsKey("code"))
			{
				int errCode = (int)jsonData["code"];
				if(errCode == 0)
				{
					JsonData data = jsonData["data"];
					if(data.ContainsKey("coin"))
					{
						string coinNum = data["coin"].ToString();
						// Old and new totals are logged before the assignment overwrites the old
						// one, for example "oldGold:500 curGold:300".
						printInfo = "buyCoinSkin:  oldGold:" + Singleton<UserDataManager>.Instance.CoinNum + " curGold:" + coinNum;
						Singleton<UserDataManager>.Instance.CoinNum = int.Parse(coinNum);
					}
					else
					{
						printInfo = "buyCoinSkin coinData error";
					}
					// If data has no op_code, the handler is not called and stays stored.
					if(data.ContainsKey("op_code"))
					{
						int op_code = (int)data["op_code"];
						// op_code 0 means a new purchase. Only this branch sends the BUY_HERO
						// event and the ownership report along with marking the skin unlocked.
						if(op_code == 0)
						{
							if(data.ContainsKey("skinId"))
							{
								int skinId = (int)data["skinId"];
								Singleton<UserDataManager>.Instance.setUnlockSkinId(skinId, true);
								UmengUtils.m_builder.SendMessageByID(GAEventType.BUY_HERO, skinId.ToString());
								InfocUtils.ReportHaveHeroNew((int)skinId,2);
							}
							if(_unlockSkinHandler != null)
							{
								_unlockSkinHandler(true, 0);
								_unlockSkinHandler = null;
							}
						}
						else
						{
							// Mapping of nonzero op_code values: -1 (not enough gold) calls the
							// handler with (false, -1); -2 (already bought) marks the skin
							// unlocked and calls (true, 0); any other code calls (false, code) and
							// unlocks nothing.
							bool isSuccess = false;
							switch(op_code)
							{
								case (int)ERROR_CODE.ERROR_GOLD_NOT_ENOUGH:
									isSuccess = false;
									break;
								case (int)ERROR_CODE.ERROR_GOLD_BOUGHT_OVER:
									isSuccess = true;
									op_code = (int)ERROR_CODE.ERROR_CODE_None;
									break;
								default:
									break;
							}
							
							//一定要设置数据
							if(isSuccess && data.ContainsKey("skinId"))
							{
								int skinId = (int)data["skinId"];
								Singleton<UserDataManager>.Instance.setUnlockSkinId(skinId, true);
							}
							if(_unlockSkinHandler != null)
							{
								_unlockSkinHandler(isSuccess, op_code);
								_unlockSkinHandler = null;
							}
						}
					}
				
				}
				else
				{
					// A nonzero top-level code shows the weak-signal tip. The handler is not
					// called and stays stored.
					printInfo = "buyCoinSkin: faild! errorCode:" + errCode;
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
				}
			}
			else
			{
				// A reply without code only logs; no tip is shown and the handler is not called.
				printInfo = "buyCoinSkin: not found code!";
			}

		}
		else
		{
			// A transport failure sends the ERROENET event and shows the tip. The handler stays
			// stored.
			printInfo = "buyCoinSkin: net error :" + netData._errorCode;
			Debugger.Log( "responseSyncCoinData 连接失败" );
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + ((int)ReportHttpTaskType.HttpTaskType_CoinChange).ToString() + "errorcode= " + netData._errorCode.ToString() + "msg: " + netData._data.ToString());
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
		}
		Utils.saveLog(printInfo);
	}

	/// <summary>
	/// Follows the same flow as unlockGoldSkinRequest, but sends the OperateDiamond task with
	/// operateType 2002 and a diamond price.
	/// </summary>
	public void unlockDiamondSkinRequest(int skinId, int diamondNum, EventHandler handler = null )
	{
		if (DeviceHelper.isNetworkReady())
		{
			if (handler != null )
			{
				_unlockDiamondSkinHandler = handler;
			}
			UIManager.showLoading(true, true);
			
			CoinChangeData data = new CoinChangeData();
			data.userId		= Singleton<UserDataManager>.Instance.UserId;
			data.idType		= 0;
			data.deviceId		= DeviceHelper.getDeviceId();
			data.oldHardid	= SystemInfo.deviceUniqueIdentifier;
			data.type			= 0;	//ADD表增加 sub表减少 同步0
			data.operateType = (int)(DIAMOND_OPERATE.DIAMOND_COST_UNLOCK_SKIN);	//购买皮肤
			data.num			= diamondNum;	//花费钻石

			UnlockSkinData unlockSkinData	= new UnlockSkinData();
			unlockSkinData.skinId			= skinId;

			data.business	= unlockSkinData.encode();

			// The reply is delivered to responseUnlockDiamondSkin rather than responseUnlockSkin.
			string requestURL = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_OperateDiamond, data, responseUnlockDiamondSkin);
			
			Debugger.Log("unlockGoldSkinRequest url :" + requestURL);
		}
		else
		{
			Debugger.Log("wwss 当前没有网络，无法解锁皮肤");
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
		}
	}
	/// <summary>
	/// Applies the diamond total and the unlock result with the same branching as
	/// responseUnlockSkin, and also reports how many diamonds were spent.
	/// </summary>
	private void responseUnlockDiamondSkin( NetData netData )
	{
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_OperateDiamond,
			netData._errorCode,
			Singleton<NetManager>.Instance.httpRequestTime[ netData._key ],
			Singleton<NetManager>.Instance.m_dicHttpUrls[ netData._key ] );
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime( netData._key );
		string printInfo = string.Empty;
		UIManager.showLoading(false, true);
		UmengUtils.m_builder.SendMessageByID( GAEventType.ChHECKPROCESS, "解锁钻石皮肤回调" );
		Debugger.Log( "ChHECKPROCESS----------  解锁钻石皮肤回调" );
		Debugger.Log( "responseUnlockDiamondSkin :" + netData._data.ToString() );
		if( netData._isSuccess )
		{
			JsonData jsonData = JsonMapper.ToObject(netData._data);
			if(jsonData.ContainsKey("code"))
			{
				int errCode = (int)jsonData["code"];
				if(errCode == 0)
				{
					JsonData data = jsonData["data"];
					if(data.ContainsKey("diamond"))
					{
						string diamondNum = data["diamond"].ToString();
						printInfo = "buyDiamondSkin:  oldDiamond:" + Singleton<UserDataManager>.Instance.DiamondNum + " curDiamond:" + diamondNum;
						int curDiamondNum =  int.Parse(diamondNum);
						// The spend is reported before the balance is overwritten, because it is
						// computed from the old value. Example: holding 100 with a reply of 80
						// reports 20, then sets DiamondNum to 80.
						InfocUtils.ReportDiamondUse(InfocUtils.DIAMOND_USE_TYPE.DIAMOND_USE_TYPE_BUY_HERO, Singleton<UserDataManager>.Instance.DiamondNum - curDiamondNum );
						Singleton<UserDataManager>.Instance.DiamondNum = curDiamondNum;
					}
					else
					{
						printInfo = "buyDiamondSkin diamondData error";
					}
					if(data.ContainsKey("op_code"))
					{
						int op_code = (int)data["op_code"];
						if(op_code == 0)
						{
							if(data.ContainsKey("skinId"))
							{
								int skinId = (int)data["skinId"];
								Singleton<UserDataManager>.Instance.setUnlockSkinId(skinId, true);
								UmengUtils.m_builder.SendMessageByID(GAEventType.BUY_HERO, skinId.ToString());
								InfocUtils.ReportHaveHeroNew((int)skinId,2);
							}
							if(_unlockDiamondSkinHandler != null)
							{
								_unlockDiamondSkinHandler(true, 0);
								_unlockDiamondSkinHandler = null;
							}
						}
						else
						{
							// Uses the same op_code mapping as the gold purchase, including the
							// ERROR_GOLD_ codes.
							bool isSuccess = false;
							switch(op_code)
							{
								case (int)ERROR_CODE.ERROR_GOLD_NOT_ENOUGH:
									isSuccess = false;
									break;
								case (int)ERROR_CODE.ERROR_GOLD_BOUGHT_OVER:
									isSuccess = true;
									op_code = (int)ERROR_CODE.ERROR_CODE_None;
									break;
								default:
									break;
							}
							
							//一定要设置数据
							if(isSuccess && data.ContainsKey("skinId"))
							{
								int skinId = (int)data["skinId"];
								Singleton<UserDataManager>.Instance.setUnlockSkinId(skinId, true);
							}
							if(_unlockDiamondSkinHandler != null)
							{
								_unlockDiamondSkinHandler(isSuccess, op_code);
								_unlockDiamondSkinHandler = null;
							}
						}
					}
					
				}
				else
				{
					printInfo = "buyDiamondSkin: faild! errorCode:" + errCode;
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
				}
			}
			else
			{
				printInfo = "buyDiamondSkin: not found code!";
			}
			
		}
		else
		{
			printInfo = "buyDiamondSkin: net error :" + netData._errorCode;
			Debugger.Log( "responseSyncCoinData 连接失败" );
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + ((int)ReportHttpTaskType.HttpTaskType_CoinChange).ToString() + "errorcode= " + netData._errorCode.ToString() + "msg: " + netData._data.ToString());
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
		}
		Utils.saveLog(printInfo);
	}

	//----------------- 钻石复活相关 -----------------
	public void reliveByDiamond(double price, EventHandler handler )
	{
		if (DeviceHelper.isNetworkReady())
		{
			UIManager.showLoading(true, true);
			
			CoinChangeData data = new CoinChangeData();
			data.userId		= Singleton<UserDataManager>.Instance.UserId;
			data.idType		= 0;
			data.deviceId		= DeviceHelper.getDeviceId();
			data.oldHardid	= SystemInfo.deviceUniqueIdentifier;
			data.type			= 0;	//ADD表增加 sub表减少 同步0
			data.operateType = (int)(DIAMOND_OPERATE.DIAMOND_COST_RELIVE);	//钻石复活
			// The amount charged is TempNetData.ReliveDiamondCost.
			data.num			= Singleton<TempNetData>.Instance.ReliveDiamondCost;	//花费钻石
			// The room id comes from BattleManager here, while syncCoinData reads it from
			// TempNetData.
			data.roomId = Singleton<BattleManager>.Instance.RoomId;
			data.reviveNum = Singleton<TempNetData>.Instance.ReliveTimes;
			string requestURL = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_OperateDiamond, data, delegate(NetData netData) {
				Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_OperateDiamond,
				                                            netData._errorCode,
				                                            Singleton<NetManager>.Instance.httpRequestTime[ netData._key ],
				                                            Singleton<NetManager>.Instance.m_dicHttpUrls[ netData._key ] );
				Singleton<NetManager>.Instance.RemoveRegisterHttpTime( netData._key );
				// Becomes true only when code is 0 and the reply contains diamond.
				bool isSuccess = false;
				string printInfo = string.Empty;
				if( netData._isSuccess )
				{
					JsonData jsonData = JsonMapper.ToObject(netData._data);
					if(jsonData.ContainsKey("code"))
					{
						int errCode = (int)jsonData["code"];
						if(errCode == 0)
						{
							JsonData resultData = jsonData["data"];
							if(resultData.ContainsKey("diamond"))
							{
								string diamondNum = resultData["diamond"].ToString();
								printInfo = "relive:  oldDiamond:" + Singleton<UserDataManager>.Instance.DiamondNum + " curDiamond:" + diamondNum;
								Singleton<UserDataManager>.Instance.DiamondNum = int.Parse(diamondNum);
								isSuccess = true;
							}
							else
							{
								printInfo =  "relive diamondData error";
							}
						}
						else
						{
							printInfo =  "relive: faild! errorCode:" + errCode;
							// A nonzero code shows the overtime tip, while a transport failure
							// shows the revive-failed tip.
							Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_watch_video_overtime"), new Vector3(0, Screen.height / 10f * 2f, 0));
						}
					}
					else
					{
						printInfo =  "relive: not found code!";
					}
					
				}
				else
				{
					printInfo =  "relive: net error :" + netData._errorCode;
					Debugger.Log( "relive 连接失败" );
					UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + ((int)ReportHttpTaskType.HttpTaskType_CoinChange).ToString() + "errorcode= " + netData._errorCode.ToString() + "msg: " + netData._data.ToString());
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_revive_failed"), new Vector3(0, Screen.height / 10f * 2f, 0));
				}
				Utils.saveLog(printInfo);
				
				// After any reply, the handler gets (isSuccess, -1); -1 is passed on success as
				// well.
				if(handler != null)
				{
					handler(isSuccess, -1);
				}
			});
		}
	}
	/// <summary>
	/// The coin counterpart of reliveByDiamond. It sends the CoinChange task with the cost from
	/// TempNetData.ReliveCoinCost and reads coin from the reply. It sends no oldHardid, room id or
	/// revive count.
	/// </summary>
	public void reliveByCoin(int price, EventHandler handler )
	{
		if (DeviceHelper.isNetworkReady())
		{
			UIManager.showLoading(true, true);
			
			CoinChangeData data = new CoinChangeData();

			data.userId		= Singleton<UserDataManager>.Instance.UserId;
			data.idType		= 0;
			data.deviceId		= DeviceHelper.getDeviceId();
			data.type			= 0;	//ADD表增加 sub表减少 同步0 COIN_CHANGE_TYPE
			data.operateType = (int)(DIAMOND_OPERATE.DIAMOND_COST_UNLOCK_SKIN);
			data.num			= Singleton<TempNetData>.Instance.ReliveCoinCost;	//花费金币
			string requestURL = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_CoinChange, data, delegate(NetData netData) {
				Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_CoinChange,
				                                            netData._errorCode,
				                                            Singleton<NetManager>.Instance.httpRequestTime[ netData._key ],
				                                            Singleton<NetManager>.Instance.m_dicHttpUrls[ netData._key ] );
				Singleton<NetManager>.Instance.RemoveRegisterHttpTime( netData._key );
				// Calls putGetProtocol with the CoinChange task type, as the other CoinChange
				// responses do.
				ProtocolDataManage.putGetProtocol( NetConfig.HttpTaskType.HttpTaskType_CoinChange, netData._key );
				bool isSuccess = false;
				string printInfo = string.Empty;
				if( netData._isSuccess )
				{
					JsonData jsonData = JsonMapper.ToObject(netData._data);
					if(jsonData.ContainsKey("code"))
					{
						int errCode = (int)jsonData["code"];
						if(errCode == 0)
						{
							JsonData resultData = jsonData["data"];
							if(resultData.ContainsKey("coin"))
							{
								string diamondNum = resultData["coin"].ToString();
								printInfo = "relive:  oldCoin:" + Singleton<UserDataManager>.Instance.CoinNum + " curCoin:" + diamondNum;
								Singleton<UserDataManager>.Instance.CoinNum = int.Parse(diamondNum);
								// Becomes true only when code is 0 and the reply contains coin.
								// The handler then receives (isSuccess, -1) on every path.
								isSuccess = true;
							}
							else
							{
								printInfo =  "relive diamondData error";
							}
						}
						else
						{
							printInfo =  "relive: faild! errorCode:" + errCode;
							Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_watch_video_overtime"), new Vector3(0, Screen.height / 10f * 2f, 0));
						}
					}
					else
					{
						printInfo =  "relive: not found code!";
					}
					
				}
				else
				{
					printInfo =  "relive: net error :" + netData._errorCode;
					Debugger.Log( "relive 连接失败" );
					UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + ((int)ReportHttpTaskType.HttpTaskType_CoinChange).ToString() + "errorcode= " + netData._errorCode.ToString() + "msg: " + netData._data.ToString());
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_revive_failed"), new Vector3(0, Screen.height / 10f * 2f, 0));
				}
				Utils.saveLog(printInfo);
				
				if(handler != null)
				{
					handler(isSuccess, -1);
				}
			});
		}
	}

	public void refreshWeekCardStateRequest(EventHandler handler = null )
	{
		// With UserId -1, the method returns immediately: no request, no tip and no stored
		// handler.
		if (Singleton<UserDataManager>.Instance.UserId == -1)
		{
			return;
		}
		if (DeviceHelper.isNetworkReady())
		{
			if (handler != null )
			{
				_refreshWeekCardStateHandler = handler;
			}
			// Only the user and device ids are sent.
			SendUserDeviceData data = new SendUserDeviceData();
			data.userId		= Singleton<UserDataManager>.Instance.UserId;
			data.idType		= 0;
			data.deviceId		= DeviceHelper.getDeviceId();
			
			string requestURL = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_WeekCardStateRefresh, data, responseRefreshWeekCardState);
			
			Debugger.Log("refreshWeekCardStateRequest url :" + requestURL);
		}
		else
		{
			Debugger.Log("wwss 当前没有网络，无法查询周卡状态");
			// Consumes the isShowWeakNet flag: when it is false, the flag is reset and no tip is
			// shown.
			if (!isShowWeakNet)
			{
				isShowWeakNet = true;
				return;
			}
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
		}
	}
	/// <summary>
	/// Copies each week-card field into NativeDataManager only if the reply has it, so a missing
	/// field keeps its earlier value.
	/// </summary>
	private void responseRefreshWeekCardState( NetData netData )
	{
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_WeekCardStateRefresh,
		                                            netData._errorCode,
		                                            Singleton<NetManager>.Instance.httpRequestTime[ netData._key ],
		                                            Singleton<NetManager>.Instance.m_dicHttpUrls[ netData._key ] );

		Singleton<NetManager>.Instance.RemoveRegisterHttpTime( netData._key );

		UmengUtils.m_builder.SendMessageByID( GAEventType.ChHECKPROCESS, "查询周卡状态回调" );
		ProtocolDataManage.putGetProtocol( NetConfig.HttpTaskType.HttpTaskType_WeekCardStateRefresh, netData._key );
		Debugger.Log( "ChHECKPROCESS----------  查询周卡状态回调" );
		if( netData._isSuccess )
		{
			JsonData jsonData = JsonMapper.ToObject(netData._data);
			if(jsonData.ContainsKey("code"))
			{
				int errCode = (int)jsonData["code"];
				if(errCode == 0)
				{
					JsonData data = jsonData["data"];
					Debugger.Log(  "weekcard responseRefreshWeekCardState :" + data );
					if(data.ContainsKey("perpetual"))
					{
						Singleton<NativeDataManager>.Instance.setWeekCardPerpetual((int)data["perpetual"]);

					}
					if(data.ContainsKey("common"))
					{
						Singleton<NativeDataManager>.Instance.setWeekCardCommon((int)data["common"]);
						
					}
					if(data.ContainsKey("commonRemain"))
					{
						Singleton<NativeDataManager>.Instance.setWeekCardCommonRemain((int)data["commonRemain"]);
						
					}
					if(data.ContainsKey("advance"))
					{
						Singleton<NativeDataManager>.Instance.setWeekCardAdvance((int)data["advance"]);
						
					}
					if(data.ContainsKey("advanceRemain"))
					{
						Singleton<NativeDataManager>.Instance.setWeekCardAdvanceRemain((int)data["advanceRemain"]);
					}
					// The handler runs after all the fields are written, so it sees the new
					// week-card state.
					if(_refreshWeekCardStateHandler != null)
					{
						_refreshWeekCardStateHandler(true, 0);
						_refreshWeekCardStateHandler = null;
					}
				}
				else
				{
					if(_refreshWeekCardStateHandler != null)
					{
						// A nonzero code is passed to the handler as (false, errCode).
						_refreshWeekCardStateHandler(false, errCode);
						_refreshWeekCardStateHandler = null;
					}
				}
			}
		}
		// A transport failure, or a reply without code, never calls the handler, so it stays
		// stored. Only the transport failure sends the ERROENET event.
		if (!netData._isSuccess)
		{
			Debugger.Log( "responseRefreshWeekCardState 同步周卡状态失败" );
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + ((int)ReportHttpTaskType.HttpTaskType_CoinChange).ToString() + "errorcode= " + netData._errorCode.ToString() + "msg: " + netData._data.ToString());
			
		}
	}

	public void weekCardRewardRequest(int getType, EventHandlerReward handler = null )
	{
		if (DeviceHelper.isNetworkReady())
		{
			if (handler != null )
			{
				_rewardWeekCardHandler = handler;
			}
			UIManager.showLoading(true, true);
			
			SendRewardCardData data = new SendRewardCardData();
			data.userId		= Singleton<UserDataManager>.Instance.UserId;
			data.idType		= 0;
			data.deviceId		= DeviceHelper.getDeviceId();
			// getType is sent as the type field of the reward request.
			data.type = getType;
			
			string requestURL = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_WeekCardReward, data, responseRewardWeekCard);
			
			Debugger.Log("weekCardRewardRequest url :" + requestURL);
		}
		else
		{
			Debugger.Log("wwss 当前没有网络，无法领取周卡奖励");
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0));
		}
	}
	private void responseRewardWeekCard( NetData netData )
	{
		// The URL argument is an empty string here, not a value from m_dicHttpUrls.
		Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_WeekCardReward,
		                                            netData._errorCode,
		                                            Singleton<NetManager>.Instance.httpRequestTime[ netData._key ],
		                                            string.Empty );
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime( netData._key );
		UIManager.showLoading(false, true);
		UmengUtils.m_builder.SendMessageByID( GAEventType.ChHECKPROCESS, "领取周卡奖励回调" );
		Debugger.Log( "ChHECKPROCESS----------  领取周卡奖励回调" );
		if( netData._isSuccess )
		{
			Debugger.Log( "weekCard reward success" );
			JsonData jsonData = JsonMapper.ToObject(netData._data);
			if(jsonData.ContainsKey("code"))
			{
				int errCode = (int)jsonData["code"];
				if(errCode == 0)
				{
					JsonData data = jsonData["data"];
					// Both values keep these defaults when the reply omits them, so a reply
					// without diamond leaves diamondNum at 0.
					int rewardGetType = 1; // 默认是钻石
					int diamondNum = 0;
					if(data.ContainsKey("diamond"))
					{
						string diamondNum1 = data["diamond"].ToString();
						diamondNum = int.Parse(diamondNum1);
					}
					if(data.ContainsKey("type"))
					{
						rewardGetType = (int)data["type"];
					}
					// With a handler, only success and the reward type are passed on and
					// DiamondNum is not written here. Without a handler, DiamondNum is set to the
					// reply's diamond value (for example 150), or to 0 if the key is missing.
					if(_rewardWeekCardHandler != null)
					{
						_rewardWeekCardHandler(true, rewardGetType, 0);
						_rewardWeekCardHandler = null;
					}
					else
					{
						Singleton<UserDataManager>.Instance.DiamondNum = diamondNum;
					}
				}
				else
				{
					if(_rewardWeekCardHandler != null)
					{
						// A nonzero code calls the handler with type 0 and the server code.
						_rewardWeekCardHandler(false, 0, errCode);
						_rewardWeekCardHandler = null;
					}
				}
			}

		}
		// A transport failure logs and sends the event. The handler is not called and stays
		// stored.
		if (!netData._isSuccess)
		{
			Debugger.Log( "weekCard reward responseRefreshWeekCardState 领取周卡奖励失败" );
			UmengUtils.m_builder.SendMessageByID(GAEventType.ERROENET, "http_" + ((int)ReportHttpTaskType.HttpTaskType_CoinChange).ToString() + "errorcode= " + netData._errorCode.ToString() + "msg: " + netData._data.ToString());
			
		}
	}
}
