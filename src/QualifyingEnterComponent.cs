/*
 * Drives the ranked-mode entry widget on the start screen. It shows the player's segment, score
 * and progress bar, and switches between a loading node and the segment node depending on whether
 * user data has synced. It shows a countdown until the mode opens, driven by the shared
 * QualifyingDataManager.OpenTime, which its coroutine decrements once a second. Clicking asks
 * QualifyingNetManager to create a team, and the create-team reply, handled only while enabled,
 * opens the ready panel with the team members.
 */
using System;
using UnityEngine;
using System.Collections;
using Qualifying;
using System.Collections.Generic;

public class QualifyingEnterComponent : MonoBehaviour
{
    [SerializeField][Tooltip("段位节点")]
    private GameObject _segmenNode;
    [SerializeField][Tooltip("加载中节点")]
    private GameObject _loadingNode;
    [SerializeField][Tooltip("开启节点")]
    private GameObject _openNode;
    [SerializeField][Tooltip("倒计时节点")]
    private GameObject _timeNode;
    [SerializeField][Tooltip("等待节点")]
    private GameObject _waitNode;
    [SerializeField][Tooltip("倒计时文字")]
    private UILabel _time;
    [SerializeField][Tooltip("段位")]
    private UILabel _segment;
    [SerializeField][Tooltip("分数")]
    private UILabel _score;
    [SerializeField][Tooltip("段位图标")]
    private UISprite _segmentIcon;
    [SerializeField][Tooltip("积分进度条")]
    private UISprite _sorceProgressBar;

    private Coroutine _refreshTimeCoroutine;

    void Start()
    {
        // Language and sync listeners live from Start until OnDestroy, so they also refresh while
        // the object is disabled. The create-team and open-time handlers follow OnEnable and
        // OnDisable instead.
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshLanguage, OnRefreshLanguage);
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshLoginCircle, RefreshCircle);
        RefresgSegnent();
    }

    void OnDestroy()
    {
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshLanguage, OnRefreshLanguage);
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshLoginCircle, RefreshCircle);
    }

    public void OnClickQualifying()
    {
        GameObject postionPanelObj = UIManager.GetUI(UIType.UI_Start);
        if(postionPanelObj == null)
        {
            return;
        }
        LoginPanelManager startPanel = postionPanelObj.GetComponent<LoginPanelManager>();
        if(startPanel == null)
        {
            return;
        }
        // Team creation is requested only when the start panel exists and CheckInputname passes.
        if(!startPanel.CheckInputname())
        {
            return;
        }

        QualifyingNetManager.Instance.C2S_CreateTeam();
    }

    void OnEnable()
    {
        QualifyingNetManager.Instance.CreateTeamHandle += S2C_CreateTeamHandle;
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshQualifyingOpenTime, CheckOpenTime);
        // Runs on every enable, the first one included, so a countdown already set before the panel
        // appears is shown, and one stopped by OnDisable starts again.
        CheckOpenTime(null);
    }

    void OnDisable()
    {
        QualifyingNetManager.Instance.CreateTeamHandle -= S2C_CreateTeamHandle;
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshQualifyingOpenTime, CheckOpenTime);
        // Stopping the coroutine while disabled leaves OpenTime at its current value. Clearing the
        // handle lets CheckOpenTime start a new run on the next enable.
        if (_refreshTimeCoroutine != null)
        {
            StopCoroutine(_refreshTimeCoroutine);
            _refreshTimeCoroutine = null;
        }
    }

    void RefreshCircle(object obj)
    {
        bool sync = Singleton<UserDataManager>.Instance.IsSyncFinished();
        // Segment details are shown only once the user data sync has finished, and the loading
        // node is shown until then.
        _segmenNode.SetActive(sync);
        _loadingNode.SetActive(!sync);
    }

    void RefresgSegnent()
    {
        RefreshCircle(this.gameObject);
        // Skips the labels while the rank table is unparsed, because GetSegment and GetScoreRate
        // index it.
        if (Singleton<QualifyingDataManager>.Instance.StaticRankData == null)
        {
            return;
        }
        int score = Singleton<UserDataManager>.Instance.QualifyingScore;
        QualifyingRankData data = Singleton<QualifyingDataManager>.Instance.GetSegment(score);
        _score.text = score.ToString();
        _segmentIcon.spriteName = QualifyingConfig.GetSegmentIconName(data.segment);
        _sorceProgressBar.fillAmount = Singleton<QualifyingDataManager>.Instance.GetScoreRate(data);
        _sorceProgressBar.color = QualifyingConfig.GetSorceProgressBarColor(data.segment);
        // The appended number is data.index, the remainder computed by GetSegment.
        _segment.text = Singleton<LanguageManager>.Instance.getLanguageByTID(QualifyingConfig.GetSegmentTid(data.segment)) + data.index.ToString();
    }

    /// <summary>
    /// A refresh event with a positive time starts the countdown coroutine unless one is already
    /// running, so the shared OpenTime is decremented by a single run.
    /// </summary>
    void CheckOpenTime(object obj)
    {
        long time = Singleton<QualifyingDataManager>.Instance.OpenTime;
        if (time > 0)
        {
            _openNode.SetActive(false);
            _timeNode.SetActive(true);
            if (_refreshTimeCoroutine == null)
            {
                _refreshTimeCoroutine = StartCoroutine(RefreshTime());
            }
        }
        RefresgSegnent();
    }

    IEnumerator RefreshTime()
    {
        // Each pass shows the current value, then subtracts one second from the OpenTime shared
        // with QualifyingDataManager.
        while (Singleton<QualifyingDataManager>.Instance.OpenTime > 0)
        {
            _time.text = FormatTime(Singleton<QualifyingDataManager>.Instance.OpenTime);
            Singleton<QualifyingDataManager>.Instance.OpenTime -= 1;
            yield return new WaitForSeconds(1);
        }
        // At zero the open node replaces the countdown, and the handle is cleared so a later
        // refresh can start a new run.
        _openNode.SetActive(true);
        _timeNode.SetActive(false);
        _refreshTimeCoroutine = null;
        yield return null;
    }

    void OnRefreshLanguage(object obj)
    {
        RefresgSegnent();
    }

    private string FormatTime(long time)
    {
        // For example, 90061 seconds formats as "01d01h:01m:01s".
        TimeSpan tdffResult = TimeSpan.FromSeconds(time);
        string tt = string.Format("{0:D2}d{1:D2}h:{2:D2}m:{3:D2}s",
            tdffResult.Days, tdffResult.Hours,
            tdffResult.Minutes, tdffResult.Seconds);
        return tt;
    }

    private void S2C_CreateTeamHandle(QualifyingNetConfig.CreateTeamBase netData)
    {
        // 创建就绪界面
       QualifyingReadyPanelComponent uiPanel = UIManager.CreateUI(UIType.UI_QualifyingReady).obj.GetComponent<QualifyingReadyPanelComponent>();
       // Fills the newly created ready panel with the members from the create-team reply.
       uiPanel.RefreshPlayerIcon(netData.data.members);
    }
}
