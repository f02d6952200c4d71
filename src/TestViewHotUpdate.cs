/*
 * Drives the hot-update panel: a progress bar, a tip box with confirm and cancel buttons, and a
 * per-frame refresh. Awake finds the child widgets, Start registers a TestHotUpdateUI with
 * HotUpdateUIEvent, and incoming calls move currentStatus through download, unzip and load.
 * setCurrentStatus resets the shared counter curValue, which UpdateTotalBytesReceived and
 * UpdateTotal raise, and Update redraws the bar each frame from that counter or from
 * HotUpdateData, depending on the status. When GameManager.IS_SHEN_HE_VERSION is true, these
 * methods do not show the tip box or bar, and the download starts without confirmation.
 */
using UnityEngine;
using LuaFramework;

public class TestViewHotUpdate : MonoBehaviour
{
    /// <summary>
    /// 状态为 判断是否要更新,下载
    /// </summary>
    public const int STA_NULL = 0;
    /// <summary>
    /// Set by SetUpdateSize; in this status the bar follows the HotUpdateData download figures.
    /// </summary>
    public const int UPDATE_STATUS = 1;
    /// <summary>
    /// 解压
    /// </summary>
    public const int JIEYA_STATUS = 2;
    /// <summary>
    /// 载入内存
    /// </summary>
    public const int LOAD_STATUS = 3;


    /// <summary>
    /// Created with the component and handed to HotUpdateUIEvent in Start, which makes this view
    /// the target of every forwarded UI call.
    /// </summary>
    private TestHotUpdateUI ui = new TestHotUpdateUI();
    //是否显示进度条
    public bool showBar = false;
    public long needUpdateSize = 0L;
    public long needUpdateNum = 0L;
    public int needDecomNum = 0;
    public int needLoadNum = 0;
    public string netWorkSpeed;//网速
    public int currentStatus = STA_NULL;
    public GameObject allContainer = null;
    public GameObject tipsPanel = null;
    public UILabel tipsLabel = null;
    public GameObject sureButton = null;
    public GameObject cancelButton = null;
    public UISlider progressBar = null;
    public UILabel progressPercent = null;
    public UILabel progressLabel = null;
    /// <summary>
    /// Progress counter raised by UpdateTotalBytesReceived and by 1 per UpdateTotal; it is compared
    /// against needDecomNum or needLoadNum and reset to 0 on every status change.
    /// </summary>
    public long curValue = 0L;

    void Awake()
    {
        InitComponent();
    }
    // Use this for initialization
    void Start()
    {
        // go is set before registering because every forwarded call resolves the view through it.
        ui.go = this.gameObject;
        HotUpdateUIEvent.uiInterface = ui;
    }

    /// <summary>
    /// 隐藏该界面
    /// </summary>
    public void hideAllLogic()
    {
        allContainer.SetActive(false);     
    }


    /// <summary>
    /// 当收到服务器发送版本信息的时候调用
    /// </summary>
    public void showCheckHotUpdateSubLogic()
    {
        progressBar.gameObject.SetActive(false);
        sureButton.SetActive(false);
        cancelButton.SetActive(false);
        tipsLabel.text = LanguageManager.Instance.getLanguageByTID("check_update");
        sureButton.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("hot_update_now");
        // The tip box is shown only when IS_SHEN_HE_VERSION is false; its sprite is disabled
        // either way.
        if (GameManager.IS_SHEN_HE_VERSION == false)
        {
            tipsLabel.gameObject.SetActive(true);
            tipsPanel.SetActive(true);
        }
        tipsPanel.transform.GetComponent<UISprite>().enabled = false;
    }


    // Update is called once per frame
    void Update()
    {
        UpdateOfLogic();
    }

    public void InitComponent()
    {
        tipsPanel = transform.Find("AllContainer/tipsBg" ).gameObject;
        tipsLabel = tipsPanel.transform.Find("tipsLabel").GetComponent<UILabel>();
        sureButton = tipsPanel.transform.Find("sureButton").gameObject;
        // Confirm clicks go through sureLogic, which acts according to currentStatus.
        UIEventListener.Get(sureButton).onClick = sureLogic;
        cancelButton = tipsPanel.transform.Find("cancelButton").gameObject;
        cancelButton.transform.Find("Label").GetComponent<UILabel>().text ="取消";
        // The cancel click handler returns without doing anything.
        UIEventListener.Get(cancelButton).onClick = delegate(GameObject obj)
        {
            return;
        };
        progressBar = transform.Find("AllContainer/Bg/progressBar").GetComponent<UISlider>();
        progressPercent = progressBar.transform.Find("percentLabel").GetComponent<UILabel>();
        progressLabel = progressBar.transform.Find("progressLabel").GetComponent<UILabel>();
    }

    public void sureLogic(GameObject obj)
    {
        // Only UPDATE_STATUS starts work; JIEYA_STATUS calls an empty method, and LOAD_STATUS and
        // STA_NULL do nothing.
        switch (currentStatus)
        {
            case UPDATE_STATUS:
                sureLogicOfUpdate();
                break;
            case JIEYA_STATUS:
                sureLogicOfReZip();
                break;
            case LOAD_STATUS:
                break;
        }
    }

    public void sureLogicOfUpdate()
    {
        GameManager.instance.StartDownload();
        tipsPanel.gameObject.SetActive(false);
      
    
    }

    public void sureLogicOfReZip()
    {
    }

    public void setCurrentStatus(int value)
    {
        currentStatus = value;
        // Resetting the counter keeps progress from one phase from carrying into the next.
        curValue = 0L;
    }


    public void SetUpdateSize(long byteValue, int fileCount)
    {

        double kbValue = (byteValue / 1024.0);
        double mbValue = ((byteValue / 1024.0) / 1024.0);
        needUpdateNum = fileCount;
        setCurrentStatus(UPDATE_STATUS);
        needUpdateSize = byteValue;
        string result;
        // Chooses units by size: 1572864 bytes is 1.5 MB and shows "1.50 MB", while 524288 bytes
        // is 0.5 MB and falls back to "512.00 KB"; exactly 1 MB also shows in KB.
        if (mbValue > 1)
        {
            result = string.Format("{0:0.00} MB", mbValue);
            tipsLabel.text = LanguageManager.Instance.getLanguageByTID("game_need_to_update") + result + LanguageManager.Instance.getLanguageByTID("is_update_now");
   

        }
        else
        {
            result = string.Format("{0:0.00} KB", kbValue);
            tipsLabel.text = LanguageManager.Instance.getLanguageByTID("game_need_to_update") + result + LanguageManager.Instance.getLanguageByTID("is_update_now");
        }
        if (GameManager.IS_SHEN_HE_VERSION == false)
        {
            sureButton.SetActive(true);
            tipsPanel.SetActive(true);
        }
        else
        {
            // There is no confirm button in this mode, so the download starts at once.
            sureLogicOfUpdate();
        }
        cancelButton.SetActive(false);
        tipsPanel.transform.GetComponent<UISprite>().enabled = true;
    }

    public void OpenTipOfLoadBundlePanel(int value)
    {
        // Hides the tip box and, unless IS_SHEN_HE_VERSION is set, shows the container and bar;
        // curValue then counts loaded items against needLoadNum.
        needLoadNum = value;
        setCurrentStatus(LOAD_STATUS);
        tipsPanel.SetActive(false);
        if (!GameManager.IS_SHEN_HE_VERSION)
        {
            allContainer.gameObject.SetActive(true);
            progressBar.gameObject.SetActive(true);
        }
    }

    public void OpenTipOfReZip(int value)
    {
        if (!GameManager.IS_SHEN_HE_VERSION)
        {
            allContainer.gameObject.SetActive(true);
            progressBar.gameObject.SetActive(true);
        }
        needDecomNum = value;
        setCurrentStatus(JIEYA_STATUS);
        tipsPanel.SetActive(false);
    }

    public void UpdateTotalBytesReceived(long value)
    {
        curValue =curValue+value;
    }

    public void showBarLogic(bool yn)
    {
        // The yn argument is overwritten, so visibility depends only on IS_SHEN_HE_VERSION;
        // HotUpdateData is cleared before the per-frame redraws read it.
        yn = !GameManager.IS_SHEN_HE_VERSION;
        progressBar.gameObject.SetActive(yn);
        showBar = yn;
        HotUpdateData.Instance().clear();
    }

    /// <summary>
    /// 进度条更新逻辑
    /// </summary>
    public void UpdateOfLogic()
    {
        float value = 0.0f;
        int percent = 0;
        double downValue = 0;
        switch (currentStatus)
        {
            case UPDATE_STATUS:  //更新下载流程
                // The download bar is redrawn only after beginDownload has turned showBar on.
                if (showBar)
                {
                    UpdateDownloadBar();

                }
                break;
            case JIEYA_STATUS:  //解压流程
                // Fraction of needDecomNum done, clamped to 0..1: curValue 10 of 40 gives 0.25, a
                // bar at 0.25 and the text 25%; the count shown in the label is clamped to
                // needDecomNum as well.
                value = Mathf.Clamp((float)((curValue)/ ((float)needDecomNum*1.0f)), 0.0f, 1.0f);
                percent = (int)(value * 100);
                progressBar.value = value;
                progressPercent.text = percent + "%";
                progressLabel.text = string.Format(LanguageManager.Instance.getLanguageByTID("resolveing_data_now") + "{0}/{1})", Mathf.Clamp((float)curValue, 0f, (float)needDecomNum), needDecomNum);
                break;
            case LOAD_STATUS:    //载入流程
                value = Mathf.Clamp((float)((curValue)/ ((float)needLoadNum*1.0f)), 0.0f, 1.0f);
                percent = (int)(value * 100);
                progressBar.value = value;
                progressPercent.text = percent + "%";
                progressLabel.text = string.Format(LanguageManager.Instance.getLanguageByTID("loading_data_now")+"({0}/{1})" ,  Mathf.Clamp((float)curValue, 0f, (float)needLoadNum), needLoadNum);
                break;
            default:
                break;

        }
    }

    public void UpdateDownloadBar()
    {

        // Copies needUpdateSize and needUpdateNum into the HotUpdateData singleton each frame,
        // then reads its message and percentages back for the label and bar.
        HotUpdateData item = HotUpdateData.Instance();
        item.updateOfDownloadSecSizeLogic();
        item.needDownloadFileSize = needUpdateSize;
        item.needDownliadFileNum = needUpdateNum;
        progressLabel.text =  item.getWWWShowMessage();

        progressBar.value = item.getFileSizePercent();
        progressPercent.text = item.getFileSizePercentOfInt() + "%";

    }



    /// <summary>
    /// 进度条显示检验失败
    /// </summary>
    public void showCheckFailPanel()
    {
        if (GameManager.IS_SHEN_HE_VERSION == false)
        {
            tipsPanel.SetActive(true);
        }
        tipsPanel.transform.GetComponent<UISprite>().enabled = false;
        // Shows the failure text with both buttons hidden, so the panel offers no action to take.
        tipsLabel.text = LanguageManager.Instance.getLanguageByTID("check_data_fail");
        sureButton.SetActive(false);
        cancelButton.SetActive(false);
    }

    public void SetNetWrodSpeed(string value)
    {
        netWorkSpeed = value;
    }

    public void UpdateTotal()
    {
        // Counts one finished item by raising curValue by 1, which the unzip and load bars compare
        // against their totals.
        UpdateTotalBytesReceived(1);
    }

}
