/*
 * Decides at startup whether to show the update-tip panel or go straight on to the notice panel.
 * OnStart checks the network, channel, language and a process flag, records the installed and
 * last-seen versions, and sends the request. ResponseUpdateTips stores and parses the reply, then
 * calls the handler saved by LoadUpdateTips, which is OnUpdateTipsCallBack when started from
 * OnStart. Most failed checks end in PopNewHeroPanel, so the notice flow continues either way. The
 * panel reads its text from ReturnData, so the reply is stored before the panel is created.
 */
using System;
using UnityEngine;

public class UpdateTipsManager:Singleton<UpdateTipsManager>
{
		public delegate void EventHanlder (UpdateTipsData updateTipsData);
		private UpdateTipsData returnData;
		public UpdateTipsData ReturnData {
				get {
						return returnData;
				}
		}

		private UpdateTipsManager.EventHanlder mHandler;
		private int curVersion;
		private int latestVisitVersion;

	public void OnStart ()
		{
				if (!DeviceHelper.isNetworkReady ()) {
						PopNewHeroPanel ();
						Debugger.Log ("lin hao net notreachable");
						return;
				}
				// GetChannel never returns -1, since unknown names map to 17, so only an empty
				// language code stops here.
				if (GetChannel () == -1 || GetLanguageAbbr () == string.Empty) {
						PopNewHeroPanel ();
						Debugger.Log ("lin hao incorrect data");
						return;
				}
				if (GzProcessFlag.Instance.canRunUpdateTips ()) {
						latestVisitVersion = Singleton<NativeDataManager>.Instance.GetLatestUpdateTipVersion ();
						// Version strings lose their dots so they can be compared as integers; for
						// example, 1.4.5 becomes 145.
						curVersion = int.Parse (Application.version.Replace (".", string.Empty));
						LoadUpdateTips (OnUpdateTipsCallBack);

						GzProcessFlag.Instance.AddValueOfKey (GzProcessFlag.KEY_ONLY_ONE_UPDATE_TIPS);
				} else {
						PopNewHeroPanel ();
				}

		}

		public int GetCurVersion ()
		{
				//修改后的程序读取客户端代码
				int curVersionInt = 41;
				// The parsed device version name always overwrites the default of 41.
				curVersionInt = int.Parse (DeviceHelper.getVersionName ().Replace (".", string.Empty));

				return curVersionInt;
		}

		public int GetChannel ()
		{
				string channel = string.Empty;
				channel = DeviceHelper.getChannel ();
				// Unrecognised channel names fall back to 17, the same number as gp.
				int channelint = 17;
				switch (channel) {
				case "baidu_duoku":
						channelint = 1;
						break;
				case "baidu_zhushou":
						channelint = 2;
						break;
				case "baidu_91":
						channelint = 3;
						break;
				case "baidu_tieba":
						channelint = 4;
						break;
				case "xiaomi":
						channelint = 5;
						break;
				case "jiuyou":
						channelint = 6;
						break;
				case "wdj":
						channelint = 7;
						break;
				case "huawei":
						channelint = 8;
						break;
				case "oppo":
						channelint = 9;
						break;
				case "vivo":
						channelint = 10;
						break;
				case "gionee":
						channelint = 11;
						break;
				case "lenovo":
						channelint = 12;
						break;
				case "coolpad":
						channelint = 13;
						break;
				case "meizu":
						channelint = 14;
						break;
				case "sisanjj":
						channelint = 15;
						break;
				case "ios":
						channelint = 16;
						break;
		case "gp":
			channelint =17;
			break;
		case "taptap":
			channelint =18;
			break;
				default:
						break;
				}
				return channelint;

		}

		public string GetLanguageAbbr ()
		{		
				SystemLanguage language = Singleton<LanguageManager>.Instance.getLanguageType ();
				string languageStr = string.Empty;
				switch (language) {
				case SystemLanguage.ChineseSimplified:
						languageStr = "CN";
						break;
				case SystemLanguage.English:
						languageStr = "EN";
						break;
				case SystemLanguage.Portuguese:
						languageStr = "BAXI";
						break;
				case SystemLanguage.Spanish:
						languageStr = "ES";
						break;
				case SystemLanguage.Russian:
						languageStr = "RU";
						break;
				case SystemLanguage.ChineseTraditional:
						languageStr = "CNTR";
						break;
				case SystemLanguage.Japanese:
						languageStr = "JP";
						break;
				case SystemLanguage.Korean:
						languageStr = "KR";
						break;
				// Any other language leaves the code empty, which makes OnStart skip the request.
				default:
						break;
				}
				return languageStr;
		}

		/// <summary>
		/// Loads the update tips.
		/// </summary>
		/// <param name="handler">Handler.</param>
		public void LoadUpdateTips (UpdateTipsManager.EventHanlder handler)
		{
			// When this debug flag is off, nothing is sent, and neither the handler nor
			// PopNewHeroPanel runs.
			if(!GzDebug.gz_test_loadUpdateTips)
			{
				return;
			}
		mHandler = handler;
				JsonObject req = new JsonObject ();

				// A userId of -1 is sent as 1.
				req.encode ("userId", Singleton<UserDataManager>.Instance.UserId == -1 ? 1 : Singleton<UserDataManager>.Instance.UserId);
				req.encode ("channelId", GetChannel ());
				req.encode ("language", GetLanguageAbbr ());
		// The request goes out only when this second flag is also on, and ResponseUpdateTips is
		// its callback.
		if (GzDebug.gz_test_protocol_UpdateTips2)
				{
					//add start time to keep http time data
					GzTimeManage.Instance.addStartTime(ReportHttpTaskType.HttpTaskType_UpdateTips2.ToString());

					string s = Singleton<NetManager>.Instance.call (NetConfig.HttpTaskType.HttpTaskType_UpdateTips2, req, string.Empty, ResponseUpdateTips);
					Debugger.Log ("linhao updatetips url : " + s);
				}
	}

		/// <summary>
		/// Responses the update tips.
		/// </summary>
		/// <param name="netData">Net data.</param>
		public void ResponseUpdateTips (NetData netData)
		{
		// The timing and URL stored for this request key are read for the report before
		// RemoveRegisterHttpTime discards them.
		Singleton<ReportServer> .Instance.ReportHttp (ReportHttpTaskType.HttpTaskType_UpdateTips2, netData._errorCode, Singleton<NetManager> .Instance.httpRequestTime [netData._key], Singleton<NetManager> .Instance.m_dicHttpUrls [netData._key]);
		Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
		ProtocolDataManage.putGetProtocol (NetConfig.HttpTaskType.HttpTaskType_UpdateTips2, netData._key);
		GzTimeManage.Instance.LogDiffTimeStr ("收到更新时间", ReportHttpTaskType.HttpTaskType_UpdateTips2.ToString (), true);
				if (Debugger.ifLog) {

						Debugger.Log ("linhao:" + netData._data.ToString ());
				}
				// The reply is stored before success is checked, so ReturnData also holds a failed
				// reply or one with a nonzero code.
				returnData = LitJson.JsonMapper.ToObject<UpdateTipsData> (netData._data);
				Debugger.Log ("mingyu : 1");
				if (netData._isSuccess) {
						Debugger.Log ("mingyu : 2");
						// Only code 0 reaches the handler; any other code, or a failed request,
						// falls back to PopNewHeroPanel.
						if (returnData != null && returnData.code == 0) {
								Debugger.Log ("mingyu : 3");
					mHandler.Invoke (returnData);
						}else{
							Debugger.Log ("mingyu : 4");
							PopNewHeroPanel ();
						}
				} else {
						Debugger.Log ("mingyu : 6");
						PopNewHeroPanel ();
				}
		}

		/// <summary>
		/// Raises the update tips call back event.
		/// </summary>
		/// <param name="updateTipsData">Update tips data.</param>
		public void OnUpdateTipsCallBack (UpdateTipsData updateTipsData)
		{
				// Without the start screen, the reply is dropped and no fallback panel is shown.
				if (UIManager.GetUI (UIType.UI_Start) == null) {
						return;
				}
				// On channel 17, a quantum of 1 suppresses the tip.
				if ((updateTipsData.data == null) || (GetChannel () == 17 && updateTipsData.data.quantum == 1)) {
						PopNewHeroPanel ();
						return;
				}
				int newVersion = int.Parse (updateTipsData.data.clientVersion.Replace (".", string.Empty));
				// A stored version of 0 means no tip has been seen yet, so the server version is
				// compared with the installed one and saved either way; for example, installed 145
				// and server 146 shows the tip and saves 146. After that, a tip shows only when
				// the server version exceeds the last saved one, and only then is the new version
				// saved.
				if (latestVisitVersion == 0) {
						if (newVersion > curVersion) {
								ShowUpdateTipsPanel (updateTipsData.data);
				//统计 0(切换游戏), 1(直接进入主界面)
				InfocUtils.ReportAnnouncementPanel(1,0);
						} else {
								PopNewHeroPanel ();
						}
						Singleton<NativeDataManager>.Instance.SaveLatestUpdateTipVersion (newVersion);
				} else {
						if (newVersion > latestVisitVersion) {
								ShowUpdateTipsPanel (updateTipsData.data);
								Singleton<NativeDataManager>.Instance.SaveLatestUpdateTipVersion (newVersion);
				//统计 0(切换游戏), 1(直接进入主界面)
				InfocUtils.ReportAnnouncementPanel(1,0);
						} else {
								PopNewHeroPanel ();
						}
				}

		}

		/// <summary>
		/// Shows the update tips panel.
		/// </summary>
		/// <param name="content">Content.</param>
		public void ShowUpdateTipsPanel (UpdateTipsContent content)
		{
			UIClass ui=UIManager.CreateUI(UIType.UI_UpdateTips2);
		}

		/// <summary>
		/// Pops the new hero panel.
		/// </summary>
		public void PopNewHeroPanel ()
		{

		// It opens the notice through the login panel's notice button only when the start screen
		// exists and NetForNotice has started; otherwise it just logs.
		Debugger.Log ("mingyu : NativeDataManager.Instance.getTwoNewHeros145PanelShow() is " + Singleton<NativeDataManager>.Instance.getTwoNewHeros145PanelShow ());
				UnityEngine.GameObject n = UIManager.GetUI (UIType.UI_Start);
				if (n != null) {
						LoginPanelManager lpm = n.transform.GetComponent<LoginPanelManager> ();
						if (lpm != null && NetForNotice.Instance.isStart) {
								lpm.OnNoticeButton (null);
						}
				}
				Debugger.Log ("mingyu : 8");
		}
}
