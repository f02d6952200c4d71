/*
 * Receives callbacks and routes them into the game's ad, purchase, notification, login-panel and
 * feedback code. IronSource rewarded-video events are attached by registerIronCallBack; the other
 * public handlers each take one string state and parse it. The reward paths all end in
 * AdsManager.showLoginVideoComplete(false). Feedback goes through three steps: SendFeedbackMessage
 * builds a form from JSON plus local data, starts the SendPost coroutine, and the coroutine shows
 * a success tip once the post returns without error.
 */
using System.Linq;
using System;
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class DeviceListener : MonoBehaviour {

	#region iron
	/// <summary>
	/// Subscribes with +=, so calling this more than once attaches each handler again and later
	/// events fire it that many times.
	/// </summary>
	public void registerIronCallBack()
    {
        IronSourceEvents.onRewardedVideoAdOpenedEvent += ironRewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent += ironRewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += ironVideoAvailabilityChangedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += ironRewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent += ironRewardedVideoShowFailEvent;

		Debugger.Log("registerIronCallBack end");
	}
	#endregion iron

	public void RegisterWmsdkCallBack()
    {
    }
	
	private void ironRewardedVideoInitSuccessEvent()
	{
		Debugger.Log("ironRewardedVideoInitSuccessEvent");
		AdsUtils.prepareComplete(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO);
	}
	
	/// <summary>
	/// Only a change to available marks the login-video scene as prepared; a change to unavailable
	/// is just logged.
	/// </summary>
	private void ironVideoAvailabilityChangedEvent(bool canShow)
	{
		if(canShow)
		{
			Debugger.Log("VideoAvailabilityChanged true");
			AdsUtils.prepareComplete(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO);
		}
		else
		{
			Debugger.Log("VideoAvailabilityChanged false");
		}
	}
	
	private void ironRewardedVideoAdOpenedEvent()
	{
		Debugger.Log("RewardedVideoAdOpenedEvent");
	}
	
	private void ironRewardedVideoAdClosedEvent()
	{
		Debugger.Log("RewardedVideoAdClosed");
	}
	
	/// <summary>
	/// The reward is granted through AdsManager, whatever amount or name the placement carries;
	/// those two values are only logged.
	/// </summary>
	private void ironRewardedVideoAdRewardedEvent(IronSourcePlacement ssp)
	{
		Singleton<AdsManager>.Instance.showLoginVideoComplete( false );
		Debugger.Log("RewardedVideoAdRewardedEvent, amount = " + ssp.getRewardAmount() + " name = " + ssp.getRewardName());
	}

	private void ironRewardedVideoShowFailEvent(IronSourceError error)
	{
		// Only error code 520 shows a tip to the player, placed at one fifth of the screen height
		// (Screen.height / 10 * 2); every other failure is only logged.
		if(error.getCode() == 520)
		{
			Singleton<TipsManager>.Instance.showTipOnce(
				Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak")
				, new Vector3(0, Screen.height/10f*2, 0), false);
		}
		
		Debugger.Log("RewardedVideoShowFailEvent code :  " + error.getCode() + ", description : " + error.getDescription());
	}

	/// <summary>
	/// The interstitial is prepared again before the click is handled, so the next one is requested
	/// whether or not the player clicked.
	/// </summary>
	public void InsertAdClose(string state)
	{
		// bool.Parse accepts only "true" or "false" in any letter case; any other state throws
		// here, before the ad is re-prepared.
		bool isClick = bool.Parse(state);
		if(GzLog.AD_LOG)
			Debugger.LogError("插屏广告，玩家是否点击下载=================================" + isClick);
		DeviceHelper.insertScreenAdPrepare();
		if (isClick == true)
		{
			Singleton<AdsManager>.Instance.showLoginVideoComplete(false);
		}
	}

	//内推失败数据重置
	public void innerVideoComplete(string state)
	{
		bool isPlayComplete = bool.Parse(state);
		if(GzLog.AD_LOG)
			Debugger.LogError("广告是否播放成功=================================" + isPlayComplete);
		// Video ads for the current channel are reloaded before the result is checked, so a reload
		// happens after both failed and completed plays.
		Singleton<AdsManager>.Instance.LoadVedioAdsByChannel(DeviceHelper.getChannel());
		if (isPlayComplete == true)
		{
			Singleton<AdsManager>.Instance.showLoginVideoComplete(false);
		}
	}
	
	//金山视频 回调
	public void evrozoVideoComplete(string state)
	{
		Debugger.Log("dev evrozoVideoComplete : "+ state);
		// Three outcomes: "fail" reports archive code 5, "false" reports code 6 and "true" grants
		// the reward; any other text throws from bool.Parse.
		if ("fail".Equals(state))
		{
			InfocUtils.reportAdsArchive (AdsManager.AD_SENCE.SENCE_STORE_ByStore, 5);
		}
		else 
		{
			bool isPlayComplete = bool.Parse (state);
			if (isPlayComplete == true) 
			{
				Singleton<AdsManager>.Instance.showLoginVideoComplete (false);
			} 
			else 
			{
				InfocUtils.reportAdsArchive (AdsManager.AD_SENCE.SENCE_STORE_ByStore, 6);
			}
		}
	}

	public void onFamilyGamesPushUpdate(string state)
	{
		// The state argument is ignored; the inner-push UI is refreshed only when the start UI
		// exists and carries a LoginPanelManager, and the Unity object checks also skip destroyed
		// objects.
		GameObject ui = UIManager.GetUI(UIType.UI_Start);
		if (ui)
		{
			LoginPanelManager panel = ui.GetComponent<LoginPanelManager>();
			if (panel)
			{
				panel.refreshInnerPushUI();
			}
		}
	}

	public void onSettingsPushUpdate(string state)
	{
		GameObject ui = UIManager.GetUI(UIType.UI_Start);
		if (ui)
		{
			LoginPanelManager panel = ui.GetComponent<LoginPanelManager>();
			if (panel)
			{
				panel.refreshInnerPushUI();
			}
		}
	}
	

	public void openInvite(string msg)
	{
		ShareHelper.openInvite(msg);
	}
	
	//用户从通知栏点击会有回调
	public void clickedNotify(string state)
	{
		Debugger.Log("notify -- Notify touch! id:" + state);
		// The notification id is forwarded to analytics as the message payload, then the touch is
		// flagged for upload.
		UmengUtils.m_builder.SendMessageByID(GAEventType.LIMITTIMEBARTOUCH, state);
		Singleton<NativeDataManager>.Instance.setUmengBarTouchUpload();
	}

    //T4A内购回调
    public void sendPurchaseInfo(string purchaseInfo)
    {
        Debug.LogError("客户端收到内购 sendPurchaseInfo");
        Debug.LogError(purchaseInfo);
        GamePurchaseManager.sendPurchaseInfo(purchaseInfo);
    }

	//T4A内购购买结果
	public void payCallBack(string arg)
	{
		GamePurchaseManager.payCallback(arg);
	}

    /// <summary>
    /// 反馈结果回调，异步，收到回调后再回复为非点击状态
    /// </summary>
    public void SendFeedbackMessage(string json)
    {
        Debugger.Log("feedback json: " + json);
        // An empty string ends the call before anything is parsed or sent.
        if (json.Equals(string.Empty))
        {
            return;
        }
        WWWForm form = new WWWForm();
        try
        {
            JsonData dt = JsonMapper.ToObject(json);

            // The app id is always 0 and the channel field is always "0".
            int appid = 0;
            string url = NetConfig.ReportUrl + "/feedback/report";
            Debugger.Log("feedback appid: " + appid + "..." + url);
            form.AddField("app_id", appid);
            form.AddField("chanel", "0");
            form.AddField("type", "feedback");
            // Each optional field is added only when its key is present in the JSON, so missing
            // keys are left out of the form instead of being sent empty.
            if (((IDictionary)dt).Contains("model"))
            {
                form.AddField("model", dt["model"].ToString());
            }
            if (((IDictionary)dt).Contains("sysversion"))
            {
                form.AddField("sysversion", dt["sysversion"].ToString());
            }
            if (((IDictionary)dt).Contains("uuid"))
            {
                form.AddField("uuid", dt["uuid"].ToString());
            }
            if (((IDictionary)dt).Contains("version"))
            {
                form.AddField("version", dt["version"].ToString());
            }
            if (((IDictionary)dt).Contains("contact"))
            {
                form.AddField("contact", dt["contact"].ToString());
            }
            // The language sent is the game's current language, not the device's, mapped to a
            // short code through DeviceHelper.getLanguageStr.
            string syslang = DeviceHelper.getLanguageStr(Singleton<LanguageManager>.Instance.getLanguageType());
            form.AddField("syslang", syslang);
            if (((IDictionary)dt).Contains("feedback_msg"))
            {
                // Content is the message, a blank line, then the user id and channel on separate
                // lines; with no feedback_msg key no content field is sent.
                string feedbackInfo = dt["feedback_msg"].ToString();
                feedbackInfo += "\n\n";
                feedbackInfo += "UserID: " + Singleton<UserDataManager>.Instance.UserId;
                feedbackInfo += "\n";
                feedbackInfo += "Channel: " + UmengUtils.m_channel.ToString();
                Debugger.Log("feedback msg: " + feedbackInfo);
                form.AddField("content", feedbackInfo);
            }

            string filePath = Utils.getLogFilePath();
            if (File.Exists(filePath))
            {
                // The zip path is the log path with ".txt" replaced by ".zip", for example
                // game.txt becomes game.zip; the archive is attached only when both files exist.
                string zipPath = filePath.Replace(".txt", ".zip");
                if (File.Exists(zipPath))
                {
                    FileStream fs = File.OpenRead(zipPath);
                    byte[] data = new byte[fs.Length];
                    fs.Read(data, 0, data.Length);
                    fs.Close();
                    fs.Dispose();
                    form.AddField("havelog", "yes");
                    form.AddBinaryData("log", data, "log.zip", "application/zip");
                }
            }

            // Any parse, read or form error above is caught below, so the post is never started
            // for that call.
            CoroutineManager.CreateCoroutine(CoroutineManagerType.FEEDBACK, SendPost(url, form));
        }
        catch (Exception e)
        {
            Debugger.Log("feedback error: " + e.Message);
        }
    }

    IEnumerator SendPost(string _url, WWWForm _wForm)
    {
        WWW postData = new WWW(_url, _wForm);
        yield return postData;
        Debugger.Log("feedback net data: " + postData.text);
        // Only a post without an error shows the success tip; on a failed request nothing is shown
        // to the player.
        if (postData.error == null)
        {
            string value = Singleton<LanguageManager>.Instance.getLanguageByTID("feedback_succeed");
            Singleton<TipsManager>.Instance.showTipOnce(value, new Vector3(0, GameConfigs.height / 10f * 2, 0), false);

            postData.Dispose();
        }
    }

    /// <summary>
    /// Shows the same success tip as SendPost; the str argument is not used.
    /// </summary>
    public void showFeedbackSuccess(string str)
    {
        string value = Singleton<LanguageManager>.Instance.getLanguageByTID("feedback_succeed");
        Singleton<TipsManager>.Instance.showTipOnce(value, new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
    }
}
