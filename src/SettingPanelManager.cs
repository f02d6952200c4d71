/*
 * Runs the settings panel. It binds sound and music toggles, the eight language tiles, feedback,
 * privacy and data-consent buttons, then shows the version, hot-update version and user id. Awake
 * finds three sub-containers by name and hides them. Start then wires clicks, fills localized text
 * through updateLanguage and highlights the tile for the current language. Language changes,
 * closing the panel and the data-consent flow also push updates out to the start screen's
 * LoginPanelManager and to shared singletons for language, sound and consent. The static
 * SHOW_LOG_BUTTON flag is shared by every instance and decides whether the next log-button click
 * opens or closes the debug log.
 */
using UnityEngine;
using System.Collections;
using System;

public class SettingPanelManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across panel instances. Start sets it true only for users in
    /// isTestDevice's list, and onBtnLog flips it on each click, so true means the next click opens
    /// the log.
    /// </summary>
    public static bool SHOW_LOG_BUTTON = false;

    public GameObject closeButton;
    public GameObject languageParentNodes;
    public GameObject musicGroup;
    public GameObject soundGroup;
    public GameObject languageTile;
    public GameObject defaultLanguageNode;
    public GameObject musicButton, soundButton, syncDataButton;
    public UILabel idLabel;
    /// <summary>
    /// Assigned in Start from the feedback button's child label rather than the inspector, and
    /// updateLanguage writes to it, so that lookup must run before updateLanguage is first called.
    /// </summary>
    private UILabel feedbackLabel;
    public UILabel privacyRightLabel;
    public UILabel versionLabel;
    public GameObject hotVersion;
    public UIButton loginButton;        //登录按钮;
    public UILabel m_labelLogin;        //登录名字;
    public UIButton m_btnPrivacy;       //隐私协议;
    private innerPushSettingGameData _setData;
    private bool m_bClickLoginBtnFlag = false;
    public GameObject reporter;

    public UIButton Btn_About;
    public UILabel Txt_About;
    public UIButton Btn_DataPanelReturn;
    public UILabel Txt_DataPanelReturn;
    public UIButton Btn_Services;
    public UILabel Txt_Services;
    public UIButton Btn_Choice;
    public UILabel Txt_Choice;
    public UIButton Btn_DeleteData;
    public UILabel Txt_DeleteData;
    public UIButton Btn_DontCollect;
    public UILabel Txt_DontCollect;
    public UIButton Btn_Log;

    /// <summary>
    /// Found by child name in Awake; PlayForward slides it in and PlayReverse slides it out.
    /// </summary>
    private TweenPosition DataManagentCon;

    public UILabel Txt_Title;
    public UILabel Txt_Description;
    public UIButton Btn_Restart;
    public UILabel Txt_Restart;
    public UIButton Btn_Cancel;
    public UILabel Txt_Cancel;

    private TweenPosition DontCollectCon;
    /// <summary>
    /// Shown only after the restart button is pressed, and hidden again in both Awake and Start.
    /// </summary>
    private GameObject RestartTipCon;
    public UILabel Txt_RestartTips;

    void Awake()
    {
        // For the one channel matched by isHiddenIcon, the rate and feedback buttons are hidden
        // before Start wires the feedback button, which still works on the inactive object.
        if (isHiddenIcon())
        {
            transform.Find("moveContainer2/Button_rate").gameObject.SetActive(false);
            transform.Find("moveContainer2/Button_fankui").gameObject.SetActive(false);
        }
        // The hot-update version row is visible only when update mode is on, but its number label
        // is filled either way.
        hotVersion.SetActive(LuaFramework.AppConst.UpdateMode);
        hotVersion.transform.Find("Number_label").GetComponent<UILabel>().text = LuaFramework.GameManager.instance.curHotVersion;

        // Passing true includes inactive children, so the containers are found even if they are
        // disabled in the scene; on a duplicate name, the last match in hierarchy order wins.
        foreach (Transform con in GetComponentsInChildren<Transform>(true))
        {
            if (con.name == "DataManagentCon")
                DataManagentCon = con.GetComponent<TweenPosition>();
            else if (con.name == "DontCollectCon")
                DontCollectCon = con.GetComponent<TweenPosition>();
            else if (con.name == "RestartTipCon")
                RestartTipCon = con.gameObject;
        }

        // Precondition: the hierarchy must contain children named DataManagentCon, DontCollectCon
        // and RestartTipCon, and the first two must carry a TweenPosition, or these calls hit a
        // null reference.
        DataManagentCon.gameObject.SetActive(false);
        DontCollectCon.gameObject.SetActive(false);
        RestartTipCon.SetActive(false);
    }

    void Start()
    {
        // The About button, the entry to the data-management panel, is active only when the
        // channel string equals the first value checked; both other branches hide it.
        if (DeviceHelper.getChannel().Equals("gp"))
        {
            Btn_About.gameObject.SetActive(true);
        }
        else if (DeviceHelper.getChannel().Equals("taptap"))
        {
            Btn_About.gameObject.SetActive(false);
        }
        else
        {
            Btn_About.gameObject.SetActive(false);
        }

        // The text is the app version followed by the game config version in parentheses, for
        // example 1.2.0(35).
        versionLabel.text = Application.version + "(" + Singleton<NativeDataManager>.Instance.getGameConfigVersion() + ")";
        UIEventListener.Get(closeButton.gameObject).onClick = ButtonClose;
        UIEventListener.Get(musicButton.gameObject).onClick = MusicControllButtonCallBack;
        UIEventListener.Get(soundButton.gameObject).onClick = SoundEffectControllerButtonCallBack;

        // The feedback button and its label are looked up by path, so renaming moveContainer2,
        // Button_fankui or fankuiLabel breaks this and every later step in Start.
        Transform tChild = base.transform.Find("moveContainer2").FindChild("Button_fankui");
        feedbackLabel = tChild.FindChild("fankuiLabel").gameObject.GetComponent<UILabel>();
        UIEventListener.Get(tChild.gameObject).onClick = OnFeedBack;

        // The loop binds exactly language1 through language8; a missing tile throws here, and
        // tiles past eight get no handler.
        if (languageParentNodes)
        {
            for (int i = 0; i < 8; i++)
            {
                GameObject node = languageParentNodes.transform.FindChild("language" + (i + 1)).gameObject;
                UIEventListener.Get(node).onClick = selectLanguageCallback;
            }
        }
        else
        {
            Debugger.Log("languageParentNodes : is null");
        }

        // On the CN channel, two specific Android channel strings also hide the feedback button.
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            if (Singleton<AndroidNativeUtils>.Instance.getChanel().Equals("jiuyou")
                || Singleton<AndroidNativeUtils>.Instance.getChanel().Equals("wdj"))
            {
                tChild.gameObject.SetActive(false);
            }
        }

        // Fills every label in the current language before a tile is highlighted;
        // selectLanguageCallback calls it again only if the highlighted tile changes.
        updateLanguage();

        // Maps the current language back to its tile (English 1, Portuguese 2, Spanish 3, Russian
        // 4, Simplified Chinese 5, Traditional Chinese 6, Japanese 7, Korean 8), matching the
        // order in selectLanguageCallback. Any other language leaves no tile highlighted. If
        // defaultLanguageNode already names the matched tile, the callback returns early.
        if (Singleton<LanguageManager>.Instance.getLanguageType() == SystemLanguage.ChineseSimplified)
        {
            GameObject curr = languageParentNodes.transform.FindChild("language" + 5).gameObject;
            selectLanguageCallback(curr);
        }
        else if (Singleton<LanguageManager>.Instance.getLanguageType() == SystemLanguage.English)
        {
            GameObject curr = languageParentNodes.transform.FindChild("language" + 1).gameObject;
            selectLanguageCallback(curr);
        }
        else if (Singleton<LanguageManager>.Instance.getLanguageType() == SystemLanguage.Portuguese)
        {
            GameObject curr = languageParentNodes.transform.FindChild("language" + 2).gameObject;
            selectLanguageCallback(curr);
        }
        else if (Singleton<LanguageManager>.Instance.getLanguageType() == SystemLanguage.Spanish)
        {
            GameObject curr = languageParentNodes.transform.FindChild("language" + 3).gameObject;
            selectLanguageCallback(curr);
        }
        else if (Singleton<LanguageManager>.Instance.getLanguageType() == SystemLanguage.Russian)
        {
            GameObject curr = languageParentNodes.transform.FindChild("language" + 4).gameObject;
            selectLanguageCallback(curr);
        }
        else if (Singleton<LanguageManager>.Instance.getLanguageType() == SystemLanguage.ChineseTraditional)
        {
            GameObject curr = languageParentNodes.transform.FindChild("language" + 6).gameObject;
            selectLanguageCallback(curr);
        }
        else if (Singleton<LanguageManager>.Instance.getLanguageType() == SystemLanguage.Japanese)
        {
            GameObject curr = languageParentNodes.transform.FindChild("language" + 7).gameObject;
            selectLanguageCallback(curr);
        }
        else if (Singleton<LanguageManager>.Instance.getLanguageType() == SystemLanguage.Korean)
        {
            GameObject curr = languageParentNodes.transform.FindChild("language" + 8).gameObject;
            selectLanguageCallback(curr);
        }

        if (musicButton)
        {
            updateMusicControllButtonState(musicButton);
        }
        if (soundButton)
        {
            updateSoundControllButtonState(soundButton);
        }

        if (idLabel)
        {
            idLabel.text = Singleton<TempNetData>.Instance.userId.ToString();
        }

        if (NetForNotice.Instance.GetChannel() == 17)   //VIP渠道不显示数据同步功能;
        {
            syncDataButton.SetActive(false);
        }

        // The login button is always hidden here whenever it is assigned, while the privacy button
        // below is always shown.
        if (loginButton != null)
        {
            loginButton.gameObject.SetActive(false);
        }

        if (m_btnPrivacy != null)
        {
            m_btnPrivacy.gameObject.SetActive(true);
        }

        // Refreshes the id label when the id-update event fires; OnDestroy removes the same
        // handler so the dispatcher does not call a destroyed panel.
        EventDispatcher.instance.AddEventListener(EventNameList.eEventUpdateIdUI, onUpdateUI);

        // The delete-data and do-not-collect buttons follow the enforced-country check only when
        // the channel has GDPR; otherwise they keep their scene state.
        if (Singleton<GzChannel>.Instance.HasGDPR())
        {
            Btn_DeleteData.gameObject.SetActive(CMPGDPRUtils.Instance.checkIsGDPREnforcedCountry());
            Btn_DontCollect.gameObject.SetActive(CMPGDPRUtils.Instance.checkIsGDPREnforcedCountry());
        }

        UIEventListener.Get(Btn_About.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(Btn_DataPanelReturn.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(Btn_Services.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(Btn_Choice.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(Btn_DeleteData.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(Btn_DontCollect.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(Btn_Cancel.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(Btn_Restart.gameObject).onClick = OnButtonClick;

        // RestartTipCon was already hidden in Awake; hiding it again keeps the restart tip closed
        // whenever the panel starts.
        RestartTipCon.SetActive(false);

        // The inspector value is overwritten by a path lookup, so Button_log must exist under
        // moveContainer2 even for users who never see it.
        Btn_Log = transform.Find("moveContainer2/Button_log").GetComponent<UIButton>();
        if (isTestDevice())
        {
            Btn_Log.gameObject.SetActive(true);
            SHOW_LOG_BUTTON = true;
            UIEventListener.Get(Btn_Log.gameObject).onClick = onBtnLog;
        }
    }



    /// <summary>
    /// Toggles the in-game log. With the flag true, the log opens and a Reporter object is created
    /// from the prefab if none exists in the scene. With the flag false, the log closes. The flag
    /// is then inverted: for a test user the first click opens the log, the second closes it, and
    /// so on.
    /// </summary>
    public void onBtnLog(GameObject go)
    {
        if (SHOW_LOG_BUTTON)
        {
            GameObject goRept = GameObject.Find("Reporter");
            GzDebug.openLog();
            if (goRept == null)
            {
                Debug.LogError("goRept = null");
                // The clone is renamed so later GameObject.Find("Reporter") calls find it and do
                // not create a second one.
                goRept = UnityEngine.Object.Instantiate(reporter) as GameObject;
                goRept.transform.name = "Reporter";
            }
        }
        else
        {
            GzDebug.closeLog();
        }
        SHOW_LOG_BUTTON = !SHOW_LOG_BUTTON;
    }

    /// <summary>
    /// Returns true when the current user id is in a fixed list; this alone decides whether Start
    /// shows and wires the log button. It does a linear scan and stops at the first match.
    /// </summary>
    public bool isTestDevice()
    {
        bool bIsTest = false;
        int gameuserId = Singleton<TempNetData>.Instance.userId;
        int[] idArray = { 711855722, 717255847, 717989983, 714698092, 716553656, 707028931, 696247376, 710895771, 680853779, 714453846, 680813061, 713896976, 714691380, 714693752 };
        for (int i = 0; i < idArray.Length; i++)
        {
            if (gameuserId == idArray[i])
            {
                bIsTest = true;
                break;
            }
        }
        return bIsTest;
    }

    void OnDestroy()
    {
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventUpdateIdUI, onUpdateUI);
    }

    /// <summary>
    /// Runs on the id-update event; it rewrites the label with the latest user id, matching what
    /// Update does while the label still shows -1 or 0.
    /// </summary>
    private void onUpdateUI(object obj)
    {
        if (idLabel)
        {
            idLabel.text = Singleton<TempNetData>.Instance.userId.ToString();
        }
    }

    /// <summary>
    /// Waits about one millisecond, which in practice defers the text assignment to a later frame.
    /// </summary>
    private IEnumerator loadText(UILabel ui_label, string str)
    {
        yield return new WaitForSeconds(0.001f);
        ui_label.text = str;
    }
    private IEnumerator loadImage(UITexture ui_texture, string imagePath)
    {

        WWW www = new WWW("file://" + imagePath);
        yield return www;
        if (null != www && string.IsNullOrEmpty(www.error))
        {
            ui_texture.mainTexture = www.texture;
        }
    }

    //starui 的 红点
    private void StartUIUpdateReddot()
    {
        // The start screen's red dot is not refreshed on the CN channel.
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            return;
        }

        // If the start UI is not open, or has no LoginPanelManager, nothing happens.
        GameObject goStart = UIManager.GetUI(UIType.UI_Start);
        if (goStart)
        {
            LoginPanelManager cStart = goStart.GetComponent<LoginPanelManager>();
            if (cStart)
            {
                cStart.refreshInnerPushUI();
            }
        }
    }



    /// <summary>
    /// Sends the inner-push data, serialized to JSON, to the device layer, with logging before and
    /// after.
    /// </summary>
    public void clickInnerPush()
    {
        Debugger.Log("innerPush clickInnerPush1");
        DeviceHelper.clickSettingInnerCard(_setData.getJsonString());
        Debugger.Log("innerPush clickInnerPush2");
    }

    /// <summary>
    /// One handler for all the data-consent buttons, chosen by comparing the clicked object with
    /// each field. About and Do-not-collect open sliding panels. Return and Cancel slide them back
    /// and later restore the language list. Three buttons open web pages, and Restart withdraws
    /// consent.
    /// </summary>
    public void OnButtonClick(GameObject btn)
    {
        if (btn == Btn_About.gameObject)
        {
            DataManagentCon.gameObject.SetActive(true);
            DataManagentCon.PlayForward();
        }
        else if (btn == Btn_DataPanelReturn.gameObject)
        {
            // Leaving the data panel also closes the do-not-collect panel if it is open; the
            // language list it hid comes back after 0.3 s, about when that panel's reverse tween
            // ends.
            DataManagentCon.PlayReverse();
            if (DontCollectCon.gameObject.activeSelf)
            {
                DontCollectCon.PlayReverse();
                Invoke("ShowScrollView", 0.3f);
            }
        }
        else if (btn == Btn_Services.gameObject)
        {
            DeviceHelper.openURLWebView("http://www.publisher.example/protocol/site/tos.html");
        }
        else if (btn == Btn_Choice.gameObject)
        {
            DeviceHelper.openURLWebView("http://www.publisher.example/protocol/site/ad-choice.html");
        }
        else if (btn == Btn_DeleteData.gameObject)
        {
            DeviceHelper.openURLWebView("http://www.publisher.example/en-us/opt-out/index.html?pkg=com.publisher.arrow.io");
        }
        else if (btn == Btn_DontCollect.gameObject)
        {
            // The language list is hidden while this panel is in front; ShowScrollView is the only
            // place it is shown again.
            DontCollectCon.gameObject.SetActive(true);
            DontCollectCon.PlayForward();
            transform.FindChild("moveContainer1/languages").gameObject.SetActive(false);
        }
        else if (btn == Btn_Cancel.gameObject)
        {
            // The 0.3 s delay lets the reverse slide play before the language list reappears under
            // it.
            DontCollectCon.PlayReverse();
            Invoke("ShowScrollView", 0.3f);
        }
        else if (btn == Btn_Restart.gameObject)
        {
            // Withdrawing consent reports the change, clears the ad stay-informed agreement when
            // GDPR applies, and shows the restart tip. It also stores 0 under the collect-data
            // preference key and turns off consent in the ad SDK and for interstitial ads.
            InfocUtils.ReportSetGDPRSetting();
            if (Singleton<GzChannel>.Instance.HasGDPR())
            {
                CMPGDPRUtils.Instance.setGDPRAgreedAdStayInformed(false);
            }
            RestartTipCon.SetActive(true);

            PlayerPrefs.SetInt("GDPR_AGREED_COLLECT_DATA", 0);
            IronSource.Agent.setConsent(false);
            DeviceHelper.InsertScreenAdShowInformed(false);
        }
    }

    /// <summary>
    /// Invoked by name through Invoke, so renaming this method silently stops the language list
    /// from reappearing.
    /// </summary>
    private void ShowScrollView()
    {
        transform.FindChild("moveContainer1/languages").gameObject.SetActive(true);
    }

    void OnApplicationPause(bool isPause)
    {
    }

    /// <summary>
    /// Hides the showPanel child under moveContainer2; the clicked object is not used.
    /// </summary>
    public void ClsoeShowPanel(GameObject go)
    {
        GameObject showPanel = gameObject.transform.FindChild("moveContainer2/showPanel").gameObject;
        showPanel.SetActive(false);
    }
    public void onClickLoginBtn()
    {
    }

    /// <summary>
    /// Fills every label on the panel from language text ids, so it must run after the language
    /// changes. The sound and music branches write the same key whichever state they are in.
    /// </summary>
    private void updateLanguage()
    {
        if (Singleton<SoundManager>.Instance.getSound())
        {
            soundGroup.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("sound");
        }
        else
        {
            soundGroup.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("sound");
        }

        if (Singleton<SoundManager>.Instance.getMusic())
        {
            musicGroup.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("music");
        }
        else
        {
            musicGroup.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("music");
        }

        languageTile.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("language");
        feedbackLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("problem_feedback");
        privacyRightLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("button_privacypolicy");
        if (m_labelLogin != null)
        {
            m_labelLogin.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Data restore");
        }

        Txt_About.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_about");
        Txt_DataPanelReturn.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_back");
        Txt_Services.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_terms_of_service");
        Txt_Choice.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_ad_choices");
        Txt_DeleteData.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_delete_my_data");
        Txt_DontCollect.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_dont_collect_data");

        Txt_Title.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_dont_collect_data");
        Txt_Description.text =Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_dont_collect_data_desc");
        Txt_Restart.text=Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_restart");
        Txt_Cancel.text =Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_cancel");

        Txt_RestartTips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gdpr_restart_desc");
    }


    void Update()
    {

        // Polls every frame: while the label still shows -1 or 0, it keeps copying the user id, so
        // the real id appears once it is known and polling stops after that.
        if (idLabel && (idLabel.text == "-1" || idLabel.text == "0"))
        {
            idLabel.text = Singleton<TempNetData>.Instance.userId.ToString();
        }
    }
    /// <summary>
    /// Applies the language of the clicked tile, language1 to language8. Clicking the tile that is
    /// already highlighted only plays the click sound. Any other tile clears the stored notice
    /// version and data, highlights the new tile, sets and saves the language, refreshes labels
    /// here and on the start screen, and un-highlights the previous tile.
    /// </summary>
    public void selectLanguageCallback(GameObject obj)
    {
        Debugger.Log("press Button " + obj.name);
        Singleton<AudioManager>.Instance.playButton();

        if (defaultLanguageNode && defaultLanguageNode.name == obj.name)
        {
            return;
        }

        // These are cleared even when the tile lacks its background children and the language is
        // left unchanged.
        Singleton<NativeDataManager>.Instance.SetNoticeVersion(string.Empty);
        Singleton<NativeDataManager>.Instance.SetNoticeJsonData(string.Empty);

        // Only tiles with both a bg_white and a bg_red child are treated as language tiles;
        // anything else leaves the language as it was.
        if (obj.transform.FindChild("bg_white") != null && obj.transform.FindChild("bg_red") != null)
        {
            Transform bg_red = obj.transform.FindChild("bg_red");
            if (bg_red)
            {
                bg_red.gameObject.SetActive(true);
            }

            Transform bg_white = obj.transform.FindChild("bg_white");
            if (bg_white)
            {
                bg_white.gameObject.SetActive(false);
            }

            UILabel tLabel = obj.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
            if (tLabel)
            {
                tLabel.color = new Color(91 / 255f, 93 / 255f, 96 / 255f);
            }
            // The language is set in the runtime manager and also saved through NativeDataManager,
            // so both stay in sync; a name outside language1 to language8 changes only the
            // highlight.
            if (obj.name == "language1")
            {
                Singleton<LanguageManager>.Instance.setLanguageType(SystemLanguage.English);
                Singleton<NativeDataManager>.Instance.SetLanguage(SystemLanguage.English);
            }
            else if (obj.name == "language2")
            {
                Singleton<LanguageManager>.Instance.setLanguageType(SystemLanguage.Portuguese);
                Singleton<NativeDataManager>.Instance.SetLanguage(SystemLanguage.Portuguese);
            }
            else if (obj.name == "language3")
            {
                Singleton<LanguageManager>.Instance.setLanguageType(SystemLanguage.Spanish);
                Singleton<NativeDataManager>.Instance.SetLanguage(SystemLanguage.Spanish);
            }
            else if (obj.name == "language4")
            {
                Singleton<LanguageManager>.Instance.setLanguageType(SystemLanguage.Russian);
                Singleton<NativeDataManager>.Instance.SetLanguage(SystemLanguage.Russian);
            }
            else if (obj.name == "language5")
            {
                Singleton<LanguageManager>.Instance.setLanguageType(SystemLanguage.ChineseSimplified);
                Singleton<NativeDataManager>.Instance.SetLanguage(SystemLanguage.ChineseSimplified);
            }
            else if (obj.name == "language6")
            {
                Singleton<LanguageManager>.Instance.setLanguageType(SystemLanguage.ChineseTraditional);
                Singleton<NativeDataManager>.Instance.SetLanguage(SystemLanguage.ChineseTraditional);
            }
            else if (obj.name == "language7")
            {
                Singleton<LanguageManager>.Instance.setLanguageType(SystemLanguage.Japanese);
                Singleton<NativeDataManager>.Instance.SetLanguage(SystemLanguage.Japanese);
            }
            else if (obj.name == "language8")
            {
                Singleton<LanguageManager>.Instance.setLanguageType(SystemLanguage.Korean);
                Singleton<NativeDataManager>.Instance.SetLanguage(SystemLanguage.Korean);
            }

            // Panel labels come first, then the start screen, then the shared UI update, all
            // reading the language just set.
            updateLanguage();
            StartUIUpdateLanguage();
            Singleton<LanguageManager>.Instance.updateUILanguage();
            // The previous tile goes back to its unselected look: white background, white label
            // and no red background. For example, moving from language1 to language5 highlights 5
            // and then resets 1.
            if (defaultLanguageNode && defaultLanguageNode.transform.FindChild("bg_white") != null && defaultLanguageNode.transform.FindChild("bg_red") != null)
            {
                bg_red = defaultLanguageNode.transform.FindChild("bg_red");
                if (bg_red)
                {
                    bg_red.gameObject.SetActive(false);
                }

                tLabel = defaultLanguageNode.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
                if (tLabel)
                {
                    tLabel.color = new Color(1, 1, 1);
                }
                bg_white = defaultLanguageNode.transform.FindChild("bg_white");
                if (bg_white)
                {
                    bg_white.gameObject.SetActive(true);
                }
            }
            // Remembering the tile makes a repeat click on it return early at the top of this
            // method.
            defaultLanguageNode = obj;
        }
    }
    /// <summary>
    /// Plays the click sound, toggles the sound setting, then redraws the switch from the new
    /// value; a null object does nothing.
    /// </summary>
    public void SoundEffectControllerButtonCallBack(GameObject obj)
    {
        if (obj != null)
        {
            Singleton<AudioManager>.Instance.playButton();
            Singleton<SoundManager>.Instance.changeSound();
            updateSoundControllButtonState(obj);
        }
    }
    public void OnFeedBack(GameObject obj)
    {
        Singleton<AudioManager>.Instance.playButton();
        DeviceHelper.openFeedBack();
    }
    /// <summary>
    /// Draws a switch from the sound setting: when on, the knob sits at x = 25 with a blue tint;
    /// when off, at x = -25 with grey. For example, toggling from on moves the knob from 25 to -25.
    /// Without a UISprite nothing changes. A missing child named button throws, because .transform
    /// is read before the check.
    /// </summary>
    public void updateSoundControllButtonState(GameObject obj)
    {
        UISprite tSprite = obj.GetComponent<UISprite>();
        if (tSprite && Singleton<SoundManager>.Instance.getSound())
        {
            Transform tBtn = obj.transform.FindChild("button").transform;
            if (tBtn)
            {
                tBtn.localPosition = new Vector3(25.0f, tBtn.localPosition.y, tBtn.localPosition.z);
            }
            tSprite.color = new Color(96 / 255f, 156 / 255f, 1);
        }
        else if (tSprite && !Singleton<SoundManager>.Instance.getSound())
        {
            Transform tBtn = obj.transform.FindChild("button").transform;
            if (tBtn)
            {
                tBtn.localPosition = new Vector3(-25.0f, tBtn.localPosition.y, tBtn.localPosition.z);
            }
            tSprite.color = new Color(196 / 255f, 201 / 255f, 211 / 255f);
        }

    }
    public void MusicControllButtonCallBack(GameObject obj)
    {
        if (obj != null)
        {
            Singleton<AudioManager>.Instance.playButton();
            Singleton<SoundManager>.Instance.changeMusic();
            updateMusicControllButtonState(obj);
        }
    }

    /// <summary>
    /// Same layout as the sound switch but read from the music setting, with a slightly darker blue
    /// for on.
    /// </summary>
    public void updateMusicControllButtonState(GameObject obj)
    {
        UISprite tSprite = obj.GetComponent<UISprite>();
        if (tSprite && Singleton<SoundManager>.Instance.getMusic())
        {
            Transform tBtn = obj.transform.FindChild("button").transform;
            if (tBtn)
            {
                tBtn.localPosition = new Vector3(25.0f, tBtn.localPosition.y, tBtn.localPosition.z);
            }
            tSprite.color = new Color(57 / 255f, 110 / 255f, 225 / 255f);
        }
        else if (tSprite && !Singleton<SoundManager>.Instance.getMusic())
        {
            Transform tBtn = obj.transform.FindChild("button").transform;
            if (tBtn)
            {
                tBtn.localPosition = new Vector3(-25.0f, tBtn.localPosition.y, tBtn.localPosition.z);
            }
            tSprite.color = new Color(196 / 255f, 201 / 255f, 211 / 255f);
        }
    }
    /// <summary>
    /// Closes the panel by reversing both containers' slides and the data panel's slide. The first
    /// container gets a 0.15 s delay and 0.15 s duration; the second a 0.05 s delay and 0.2 s
    /// duration, so it starts earlier and both end at about 0.25 s.
    /// </summary>
    public void ButtonClose(GameObject obj)
    {
        if (obj)
        {
        }
        Singleton<AudioManager>.Instance.playButton();
        TweenPosition tpos1 = gameObject.transform.FindChild("moveContainer1").GetComponent<TweenPosition>();
        if (tpos1)
        {
            tpos1.duration = 0.15f;
            tpos1.delay = 0.15f;
            tpos1.PlayReverse();
            tpos1.style = UITweener.Style.Once;
            // Runs when the first container's reverse slide ends. It pops this UI, then updates
            // the start screen's language and red dot, so those refreshes happen after the panel
            // is gone.
            EventDelegate.Callback finishM = delegate
            {
                Debugger.Log("move finished");
                UIManager.PopUI();

                StartUIUpdateLanguage();
                StartUIUpdateReddot();


            };
            EventDelegate.Add(tpos1.onFinished, finishM);
        }

        // Without a TweenPosition here, this container does not slide out, but the pop still
        // happens through the first container's callback.
        TweenPosition tpos2 = gameObject.transform.FindChild("moveContainer2").GetComponent<TweenPosition>();
        if (tpos2)
        {
            tpos2.duration = 0.2f;
            tpos2.delay = 0.05f;
            tpos2.style = UITweener.Style.Once;
            tpos2.PlayReverse();
        }

        // Reversing the data panel here matters only if it was opened; otherwise the call has
        // nothing to undo.
        if (DataManagentCon != null)
        {
            DataManagentCon.PlayReverse();
        }
    }

    //刷新主界面成 预期语言
    private void StartUIUpdateLanguage()
    {
        // If the start UI is not open, or has no LoginPanelManager, this does nothing; it is
        // called both after a language change and after the panel closes.
        GameObject startGO = UIManager.GetUI(UIType.UI_Start);
        if (startGO)
        {
            LoginPanelManager startMana = startGO.GetComponent<LoginPanelManager>();
            if (startMana)
            {
                startMana.updateLanguage();
            }
        }
    }

    void OnApplicationFocus(bool isFocus)
    {
        // Logs only and changes no state when the app gains or loses focus.
        if (isFocus)
        {
            Debugger.Log("focus is true");
        }
        else
        {
            Debugger.Log("focus is false");
        }
    }

    public void OnPrivacyRightButtonClick()
    {
        // Opens the privacy policy page in the in-app web view.
        DeviceHelper.openURLWebView("http://www.publisher.example/protocol/site/privacy.html");
    }

    public void OnRateButtonClick()
    {
        Singleton<AudioManager>.Instance.playButton();
        RateManager.OpenUrl();
    }

    /// <summary>
    /// 隐藏评价和建议按钮
    /// </summary>
    public bool isHiddenIcon()
    {
        // True only for one specific Android channel string; Awake uses it to hide the rate and
        // feedback buttons.
        return Singleton<AndroidNativeUtils>.Instance.getChanel().Equals("oppo");
    }
}
