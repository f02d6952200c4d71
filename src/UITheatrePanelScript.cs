/*
 * Runs a free-diamond video ad panel. Start finds the child widgets by path, shows placeholder
 * values and asks the server how many ad views remain. The reply sets currentAdStae and, when
 * views remain, tries to play an ad at once. OnVideoAdComplete sends a diamond grant request. Its
 * reply lowers the remaining count, stores the new diamond total and plays a coin animation that
 * ends in RefreshUI. Only UI_TYPE_SEEVEDIO lets the watch button or WatchAd start a video.
 */
using UnityEngine;

public class UITheatrePanelScript : MonoBehaviour {

    public UILabel Txt_Title;
    public UILabel Txt_GetDiamondNum;
    public UILabel Txt_FreeWatch;
    public UILabel Txt_LeftWatchNum;

    public UIButton Btn_Close;
    public UIButton Btn_Watch;

    public UILabel Txt_GoldNum;

    public UILabel Txt_DiamondNum;

    /// <summary>
    /// Sets both the button display and whether WatchAd plays. Until the count-down reply arrives
    /// it holds the enum's default value.
    /// </summary>
    private FreeAdType currentAdStae;

    /// <summary>
    /// The number of ad views the server reports as left. It goes down locally after each
    /// successful grant and is passed on to the start panel.
    /// </summary>
    int leftAdWatchNum = 0;

    /// <summary>
    /// Start calls clearFail on this before anything else. WatchAd reports an ad error only when
    /// setIsFail returns true.
    /// </summary>
    private GzAdEventSta adEvent = GzAdEventSta.Instance();
    
    // Use this for initialization
    void Start () {
        adEvent.clearFail();
        InitUIComponent();
        RefreshUI();
        AddEventListener();
        SyncVedioState();
        Singleton<AdsManager>.Instance.ShowBannerAd();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The reward per view. It stays 10 unless the count-down reply finds a non-zero
    /// UserDataManager.adDiamondNum.
    /// </summary>
    private int watchAdRewadDiamondNum = 10;

    void InitUIComponent()
    {
        // These lookups overwrite any references set in the inspector. If a child is renamed or
        // moved, FindChild returns null and the GetComponent call throws.
        Btn_Close = transform.FindChild("scaleContainer/Return").GetComponent<UIButton>();
        Btn_Watch = transform.FindChild("scaleContainer/bg/Free_button").GetComponent<UIButton>();
        Txt_Title = transform.FindChild("scaleContainer/bg/Label_Title").GetComponent<UILabel>();
        Txt_GetDiamondNum = transform.FindChild("scaleContainer/bg/sell_count").GetComponent<UILabel>();
        Txt_FreeWatch = transform.FindChild("scaleContainer/bg/Free_button/btn_text").GetComponent<UILabel>();
        Txt_LeftWatchNum = transform.FindChild("scaleContainer/bg/Free_button/btn_text/times").GetComponent<UILabel>();
        Txt_GoldNum = transform.FindChild("MoveContainer/Num_gold/gold_label").GetComponent<UILabel>();
        Txt_DiamondNum = transform.FindChild("MoveContainer/Num_diamond/diamond_label").GetComponent<UILabel>();
    }

    void RefreshUI()
    { 
        Txt_Title.text = Singleton<LanguageManager>.Instance.getLanguageByTID("advideo_title");
        Txt_GetDiamondNum.text = watchAdRewadDiamondNum.ToString();

        Txt_FreeWatch.text = Singleton<LanguageManager>.Instance.getLanguageByTID("buy_label_free");
        // Only the watch state re-enables the button and shows the real count. Every other state
        // shows 0 and leaves the button as it was.
        if (currentAdStae == FreeAdType.UI_TYPE_SEEVEDIO)
        {
            Btn_Watch.state = UIButtonColor.State.Normal;
            Btn_Watch.enabled = true;
            Txt_LeftWatchNum.text = leftAdWatchNum.ToString();
        }
        else
        {
            Txt_LeftWatchNum.text = 0.ToString();
        }

        // Gold and diamond labels always come from UserDataManager. The delayed RefreshUI after
        // the coin animation relies on this to settle the diamond label.
        Txt_GoldNum.text = Singleton<UserDataManager>.Instance.CoinNum.ToString();

        Txt_DiamondNum.text = Singleton<UserDataManager>.Instance.DiamondNum.ToString();
    }

    void AddEventListener()
    {
        UIEventListener.Get(Btn_Close.gameObject).onClick = OnBtnClick;
        UIEventListener.Get(Btn_Watch.gameObject).onClick = OnBtnClick;
    }

    void OnBtnClick(GameObject btnObj)
    {
        if(Btn_Close.gameObject == btnObj)
        {
            UIManager.PopUI();
            Singleton<AdsManager>.Instance.DestroyBannerAd();
        }
        else if(Btn_Watch.gameObject == btnObj)
        {
            // Watching is allowed only in the watch state. Count-down and failure states show the
            // timeNum_is_over tip instead.
            if (currentAdStae == FreeAdType.UI_TYPE_SEEVEDIO)
            {
                UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_START_ADVERTISE);
                WatchAd();
            }
            else
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("timeNum_is_over"), new Vector3(0, 2 * (GameConfigs.height / 10), 0));
            }            
        }
    }

    /// <summary>
    /// Takes the same path as a watch click but skips the state check and adds a tracking event.
    /// OnResponseVedioState calls it right after setting the watch state.
    /// </summary>
    void OnAutoPlayAd()
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_START_ADVERTISE);
        WatchAd();
        GzTK.TKEvent("TKE_AD_AUTO_PLAY_AD");
    }

    void SyncVedioState()
    {
        UIManager.showLoading(true, true);
        JsonObject data = new JsonObject();
        data.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        data.encode("deviceId", DeviceHelper.getDeviceId());
        data.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
        data.encode("idType", 0);
        Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, data, string.Empty, OnResponseVedioState);
    }

    void OnResponseVedioState(NetData netData)
    {
        // The report reads this request's entries from httpRequestTime and m_dicHttpUrls by key,
        // so it runs before the key goes to RemoveRegisterHttpTime.
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_GetVedioCountDown, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, netData._key);
        // The overlay is hidden before the success check, so a failed request also clears it.
        UIManager.showLoading(false, true);
        if (!netData._isSuccess)
        {
            // A transport failure sets NETFAIL without calling RefreshUI, so the placeholder
            // display from Start stays on screen.
            currentAdStae = FreeAdType.UI_TYPE_NETFAIL;
            return;
        }

        VedioAdCountDown vedioCountContent = LitJson.JsonMapper.ToObject<VedioAdCountDown>(netData._data);
        if (vedioCountContent.code == 0)
        {
            leftAdWatchNum = vedioCountContent.data.a_times;
            // A stored value of 0 keeps the current reward. With adDiamondNum 0 the panel offers
            // 10; with 25 it offers 25.
            watchAdRewadDiamondNum = Singleton<UserDataManager>.Instance.adDiamondNum == 0 ? watchAdRewadDiamondNum :
                Singleton<UserDataManager>.Instance.adDiamondNum;
            // With views left, the panel reports ad readiness, refreshes and auto-plays. It
            // returns early because RefreshUI has already run.
            if (leftAdWatchNum >= 1)
            {
                currentAdStae = FreeAdType.UI_TYPE_SEEVEDIO;
                if (Singleton<AdsManager>.Instance.loginVideoIsCanShow())
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_VIDEO, (int)InfocUtils.AD_ARCH.AD_CAN_SHOW);
                }
                else
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_VIDEO, (int)InfocUtils.AD_ARCH.AD_NO_READY);
                }
                RefreshUI();
                OnAutoPlayAd();
                return;
            }
            else
            {
                currentAdStae = FreeAdType.UI_TYPE_COUNTDOWN;
            }
        }
        else
        {
            currentAdStae = FreeAdType.UI_TYPE_NETFAIL;
        }
        RefreshUI();
    }

    void WatchAd()
    {
        // With no network the state becomes NETFAIL. After that, watch clicks only show a tip
        // unless a grant reply changes the state again.
        if(!DeviceHelper.isNetworkReady())
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, 2 * (GameConfigs.height / 10), 0));
            currentAdStae = FreeAdType.UI_TYPE_NETFAIL;
            RefreshUI();
            Debug.LogError("不可播 放 视频没准备好");
            return;
        }
		
        // When ads can be skipped, the completion handler is called directly with true, bypassing
        // the state switch and the readiness checks below.
        if (Singleton<AvoidAdActivity>.Instance.CanAvoidAd())
        {
			if(GzLog.AD_LOG){
				Debugger.LogError("免广告直接得钻石奖励");				
			}
			Singleton<AdsManager>.Instance.showLoginVideoComplete(true);
			return;
        }
        
        // Only the watch state does anything. The other listed states, and any value not listed,
        // fall through with no effect.
        switch (currentAdStae)
        {
            case FreeAdType.UI_TYPE_NOVEDIO:
            case FreeAdType.UI_TYPE_COUNTDOWN:
            case FreeAdType.UI_TYPE_NETFAIL:
                break;
            case FreeAdType.UI_TYPE_SEEVEDIO:
                adEvent.setClickAdVideo(this.GetType().ToString());
                // Readiness is checked first. An ad that is not available shows a tip and, when
                // setIsFail allows it, reports rd's error code under THEATER.
                ReturnData rd = Singleton<AdsManager>.Instance.loginVideoIsCanShowOfRD();
                if(!rd.isSuccess())
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("ads_free_goldencoins_tips2"), new Vector3(0, 2 * (GameConfigs.height / 10), 0));
                    if (adEvent.setIsFail(this.GetType().ToString()))
                    {
                        GzTK.TKEventOfADError(rd.getAdErrorCode(), "THEATER");
                    }
					return;
                }

                if (!Singleton<AdsManager>.Instance.showLoginVideo(true))
                    return;

                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_VIDEO, (int)InfocUtils.AD_ARCH.AD_VIDEOPLAYING);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Grants the reward by sending a diamond operation with operate type 1001 and the current
    /// per-view amount. The count and state change only when the server answers.
    /// </summary>
    public void OnVideoAdComplete()
    {
        OperateDiamond(1001, watchAdRewadDiamondNum, string.Empty);
        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_VIDEO, (int)InfocUtils.AD_ARCH.AD_LOOK_VALID);
    }

    //增加钻石
    public void OperateDiamond(int type, int diamondNum,string productId = "")
    {
        Debugger.Log("alex begin--sychDiamond");
        UIManager.showLoading(true, true);
        JsonObject data = new JsonObject();
        data.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        data.encode("deviceId", DeviceHelper.getDeviceId());
        data.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
        data.encode("idType", 0);
        data.encode("operateType", type);
        data.encode("type", 1);
        data.encode("num", diamondNum);
        data.encode("business", string.Empty);
        string requestKey = Singleton<NetManager>.Instance.call(
            NetConfig.HttpTaskType.HttpTaskType_OperateDiamond, data, string.Empty, OnOperateDiamondResponse);
    }

    public void OnOperateDiamondResponse(NetData netData)
    {
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_OperateDiamond
                , netData._errorCode
                , Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        UIManager.showLoading(false, true);
        if (!netData._isSuccess)
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, 2 * (GameConfigs.height / 10), 0));
            return;
        }

        DiamondOperate dp = LitJson.JsonMapper.ToObject<DiamondOperate>(netData._data);

        // OnVedioAdDiamondBack runs before the code check, so the animation plays even for a
        // non-zero code. The stored diamond total is replaced only when code is 0 and data is
        // present.
        OnVedioAdDiamondBack(dp);

        if (dp.code == 0 && dp.data != null)
        {
            Singleton<UserDataManager>.Instance.DiamondNum = dp.data.diamond;
        }
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);

        // If the start panel UI exists, its ad count is synced with leftAdWatchNum after the
        // decrement.
        GameObject startPanel = UIManager.GetUI(UIType.UI_Start);
        if (startPanel != null)
        {
            startPanel.GetComponent<LoginPanelManager>().setVedioAdCount(leftAdWatchNum);
        }
        InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_VIDEO_REWARD_TOTAL_REWARD, watchAdRewadDiamondNum);
    }

    void OnVedioAdDiamondBack(DiamondOperate content)
    {
        Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction();
        if (content.code == 0)
        {
            // Example: 3 views left become 2 and the state stays SEEVEDIO; 1 becomes 0 and the
            // state turns to COUNTDOWN.
            leftAdWatchNum--;
            currentAdStae = (leftAdWatchNum > 0) ? FreeAdType.UI_TYPE_SEEVEDIO : FreeAdType.UI_TYPE_COUNTDOWN;
            GamePurchaseManager.reportDimondById("free_diamond_2", content.data.diamond,true);
            GamePurchaseManager.refreshWeekCardDataById(true, "free_diamond_2");
       }
        else
        {
            // A non-zero code moves the panel to NETFAIL, so the watch button no longer plays.
            currentAdStae = FreeAdType.UI_TYPE_NETFAIL;
        }
        PlayDiamondAnim(watchAdRewadDiamondNum);
    }

    void PlayDiamondAnim(int addCount)
    {
        // Each coin tweens toward this sprite, so every child of the prefab needs a
        // TweenTransform. TweenAlpha is optional.
        Transform frontChild = transform.FindChild("MoveContainer/Num_diamond/diamond_sprite");
        string prefabPath = "prefab/Animator/diamond_ani";
        GameObject diamond_ani_Prefab = Resources.Load(prefabPath) as GameObject;
        GameObject parentObj = NGUITools.AddChild(this.gameObject, diamond_ani_Prefab);
        parentObj.transform.localPosition = Vector3.zero;
        for (int i = 0; i < parentObj.transform.childCount; i++)
        {
            GameObject diamondObj = parentObj.transform.GetChild(i).gameObject;
            diamondObj.SetActive(true);
            TweenTransform tmpTweenTransform = diamondObj.GetComponent<TweenTransform>();
            TweenAlpha tmpTweenAlpha = diamondObj.GetComponent<TweenAlpha>();
            tmpTweenTransform.to = frontChild;
            if (tmpTweenAlpha)
            {
                tmpTweenAlpha.ResetToBeginning();
                tmpTweenAlpha.PlayForward();
            }
            // Each finished coin adds one to the label, so the label rises by the prefab's child
            // count, not by addCount. int.Parse needs the label to hold a plain number.
            EventDelegate.Add(tmpTweenTransform.onFinished, delegate()
            {
                Txt_DiamondNum.text = (int.Parse(Txt_DiamondNum.text) + 1).ToString();
                Destroy(diamondObj);
            } );
        }
        // After two seconds the animation root is destroyed, and RefreshUI rewrites the diamond
        // label from UserDataManager.DiamondNum, replacing whatever the per-coin increments
        // showed.
        Destroy(parentObj, 2);
        Invoke("RefreshUI",2);
    }
}
