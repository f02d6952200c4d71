/*
 * Runs a gift panel whose confirm button unlocks only after a five-second countdown, then claims a
 * reward from the server. Start disables the button and schedules updateTime once per second, and
 * updateTime enables the button and attaches okButtonCallBack when the count reaches zero. The
 * click branches on the user's sync state: it asks for an account check, waits for a sync already
 * running (Update polls isSyncSwitch), or calls requestAward at once. giftResponseCallBack then
 * stores the diamonds and skins, marks the award as accepted and pops the UI stack back past the
 * money-system screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using LitJson;
using UnityEngine;
public class GiftPanelManager : MonoBehaviour
{
	public UIButton okButton;
	public UILabel desInfo;
	public UILabel timeCountlabel;
	public UILabel OKlabel;
	public UILabel titlelabel;
	public UILabel desInfo1;
	private int countDownTime = 5;
	//是否再次检测同步状态
	private bool isSyncSwitch = false;
	// Use this for initialization
	void Start ()
	{
		// The button starts disabled; only updateTime enables it and attaches the click handler,
		// so nothing can be clicked during the countdown.
		if(okButton!=null){
			okButton.enabled = false;
			okButton.state = UIButtonColor.State.Disabled;
		}
		if(timeCountlabel!=null){
			timeCountlabel.text = countDownTime.ToString();
			InvokeRepeating("updateTime",1.0f,1.0f);
		}
		if(OKlabel){
			OKlabel.gameObject.SetActive(false);
		}
		updateLangage();
	}

	public void updateTime ()
	{
		countDownTime--;
		// On the fifth call (about five seconds in) the count hits zero; it is reset to 5 so the
		// value is ready if the panel counts down again.
		if(countDownTime<=0){
			CancelInvoke("updateTime");
			countDownTime =5;
			if(timeCountlabel){
				timeCountlabel.gameObject.SetActive(false);
			}
			if(okButton!=null){
				okButton.enabled = true;
				UIEventListener.Get (okButton.gameObject).onClick = okButtonCallBack;
			}
			if(OKlabel){
				OKlabel.gameObject.SetActive(true);
			}
			updateLangage();
		}else{
			timeCountlabel.text = countDownTime.ToString();
		}
	}

	void okButtonCallBack (GameObject obj)
	{
		// Offline, nothing is requested: the stack is popped until the money-system screen has
		// itself been popped, or the Start screen is on top.
		if(DeviceHelper.isNetworkReady()){
			UIManager.showLoading(true);
			UserSynchroizedType type = Singleton<UserDataManager>.Instance.getUserSynchroizedType();
			if (type==UserSynchroizedType.NoSynchronized) {
				Singleton<UserDataManager>.Instance.checkAccountSync(this.checkAccountSyncCallBack);
			} else if (type==UserSynchroizedType.SynchronizedIng) {
				// A sync is already running, so Update watches localSyncDataIng and decides once
				// it ends; the loading indicator stays up meanwhile.
				isSyncSwitch = true;
			} else if (type==UserSynchroizedType.SynchronizedFinish) {
				requestAward();
			}
		}else{
			if(UIManager.GetUI(UIType.UI_newMoneySystem)!=null){
				while(UIManager.GetStackTopUIType () != UIType.UI_Start){
					if(UIManager.GetStackTopUIType () == UIType.UI_newMoneySystem){
						UIManager.PopUI ();
						break;
					}
					UIManager.PopUI ();
				}
			}
		}
	}

	private void requestAward(){
		JsonObject jsonObj = new JsonObject ();
		jsonObj.encode ("userId", Singleton<TempNetData>.Instance.userId);
		jsonObj.encode ("idType", NetConfig.platform);   

		Singleton<NetManager>.Instance.call (NetConfig.HttpTaskType.HttpTaskType_ACCEPT_AWARD, jsonObj, string.Empty,giftResponseCallBack);
	}

	/// <summary>
	/// Only state 1 leads to the award request; -1 and -2 close the top UI, hide loading and start
	/// the update tips.
	/// </summary>
	private void checkAccountSyncCallBack(int state)
	{
		//  -1：未登录    1：匿名        -2用户取消操作  2:Facebook
		if (state == 1) {

			requestAward ();

		} else if (state == -1) {
			UIManager.PopUI ();
			UIManager.showLoading(false);
			Singleton<UpdateTipsManager>.Instance.OnStart();
		} else if (state == -2) {
			UIManager.PopUI ();
			UIManager.showLoading(false);
			Singleton<UpdateTipsManager>.Instance.OnStart();
		}
	}
	private void giftResponseCallBack (NetData netdata)
	{
        // Request time and URL are looked up by the response key before RemoveRegisterHttpTime
        // discards that key's entry, so this order matters.
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_ACCEPT_AWARD, netdata._errorCode,
        Singleton<NetManager>.Instance.httpRequestTime[netdata._key],
        Singleton<NetManager>.Instance.m_dicHttpUrls[netdata._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netdata._key);

		if (!netdata._isSuccess) {
			Debugger.Log ("giftResponseCallBack 连接失败 1");
			UIManager.showLoading(false);
	
			return;
		}

		Debugger.Log ("== giftResponseCallBack json ==="+netdata._data);

		JsonData js =null;
		// Only a body starting with "{" is parsed; any other body leaves js null and falls to the
		// failure log below.
		if (netdata._data != null && netdata._data.Length > 0 && netdata._data.Substring (0, 1) == "{") {   
			js = JsonMapper.ToObject (netdata._data);
		}

		if (js != null&&((IDictionary)js).Contains ("data")) {

				JsonData data = js["data"];
				if(data!=null&&((IDictionary)data).Contains("diamond")){
					Singleton<UserDataManager>.Instance.DiamondNum = int.Parse (data["diamond"].ToString());
					Debugger.Log(" diamond :   "+Singleton<UserDataManager>.Instance.DiamondNum);
				}

				if(data!=null&&((IDictionary)data).Contains("skinList")){
					string skinString = data["skinList"].ToString();
					// skinList is a comma-separated id list, e.g. "3,7" unlocks skins 3 and 7.
					string[] skinids = skinString.Split(',');
					for(int i=0;i<skinids.Length;i++){
						Singleton<UserDataManager>.Instance.setUnlockSkinId(int.Parse (skinids[i]),true);
					}
				}
				// Records on the device that the award has been accepted.
				Singleton<NativeDataManager>.Instance.setAcceptAward( 1);
				if(UIManager.GetUI(UIType.UI_newMoneySystem)!=null){
					while(UIManager.GetStackTopUIType () != UIType.UI_Start){
						if(UIManager.GetStackTopUIType () == UIType.UI_newMoneySystem){
							UIManager.PopUI ();
							Singleton<UpdateTipsManager>.Instance.OnStart();
							break;
						}
						UIManager.PopUI ();
					}
				}

				Debugger.Log ("领取奖励回调数据 ==="+netdata._data);
		} else {
			Debugger.Log ("giftResponseCallBack 连接失败 2 code=="+netdata._data);
		}
		// Reached on both the parsed and the unparsed path, so loading is always hidden once a
		// response arrives.
		UIManager.showLoading(false);
	}

	//语言切换
	public void updateLangage ()
	{
		if(OKlabel!=null){
			OKlabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("button_confirm");
		}
		if(desInfo !=null){
			// The first placeholder of the text is filled with 200.
			desInfo.text = string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("shengjitishi_1_bs"),200);
		}
		if(desInfo1 !=null){
			desInfo1.text = string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("sjinbishuzitishi_1_bs"));
		}
		if(titlelabel){
			titlelabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gengxinjiangli_bs");
		}

	}
	void Update(){
		if(isSyncSwitch){
			if(!Singleton<UserDataManager>.Instance.localSyncDataIng){
				isSyncSwitch = false;
				// A userId of -1, or a stored sync result of -1 or 2, ends the wait without a
				// request and only hides loading.
				if( Singleton<TempNetData>.Instance.userId == -1 ||  Singleton<NativeDataManager>.Instance.getSyncDataSucceed() == -1 || Singleton<NativeDataManager>.Instance.getSyncDataSucceed() == 2 ){
					UIManager.showLoading(false);
				}else{
					requestAward();
				}

			}
		}
	}
}
