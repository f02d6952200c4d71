/*
 * Steps a season settlement screen through three stages in order: last-season result, reward box,
 * then new-season result, and after that it closes the UI. _nextType holds the stage the next
 * button leads to. Start shows the first stage, and each OnClickNext call advances one stage and
 * hides the button until StartShowNext's delay reveals it again. The reward stage does not start
 * that delay itself, so its button appears only after the reward panel calls StartShowNext.
 */
using UnityEngine;

public class QualifyingInfoPanelComponent : MonoBehaviour
{
    [Tooltip("赛季结算")]
    [SerializeField]
    private QualifyingSeasonPanelComponent _lastSeasonPanel; //上一赛季结算

    [Tooltip("新赛季")]
    [SerializeField]
    private QualifyingSeasonPanelComponent _newSeasonPanel;  //新赛季

    [Tooltip("奖励领取面板")]
    [SerializeField]
    private QualifyingSeasonRewardPanelComponent _qualifyingSeasonRewardPanelComponent; // 奖励
    
    [Tooltip("下一步按钮")]
    [SerializeField]
    private GameObject _nextButton;

    /// <summary>
    /// Delay in seconds before the next button reappears.
    /// </summary>
    [Tooltip("按钮显示时间")]
    [SerializeField]
    private int _showTime;

    public enum SeasonType
    {
        NONE,
        LAST_SEASON,
        REWARD,
        NEW_SEASON
    }

    QualifyingSeasonPanelComponent _curShowPanel;

    /// <summary>
    /// 下一步
    /// </summary>
    public void OnClickNext()
    {
        // NONE is set by the new-season stage, so the click after that stage removes the UI.
        if (_nextType == SeasonType.NONE)
        {
            RemoveSelf();
        }
        else
        {
            _nextButton.SetActive(false);
            Refesh(_nextType, Singleton<UserDataManager>.Instance.GlobalRank);
        }
    }

    /// <summary>
    /// Starts at LAST_SEASON so that Start shows the previous season's result first.
    /// </summary>
    SeasonType _nextType = SeasonType.LAST_SEASON;

    // Use this for initialization
    void Awake()
    {
        _curShowPanel = _lastSeasonPanel;
    }

    // Use this for initialization
    void Start()
    {
        Refesh(_nextType, Singleton<UserDataManager>.Instance.GlobalRank);
    }

    void ShowNext()
    {
        _nextButton.SetActive(true);
    }

    /// <summary>
    /// 开始显示下一步
    /// </summary>
    public void StartShowNext()
    {
        // Cancelling any pending call keeps a single timer, so the button appears _showTime
        // seconds after the most recent call.
        CancelInvoke("ShowNext");
        Invoke("ShowNext", _showTime);
        _nextButton.SetActive(false);
    }

    /// <summary>
    /// With the default -1, the season panels leave their global rank label untouched.
    /// </summary>
    public void Refesh(SeasonType type, long globalRank = -1)
    {
        // Each case sets the stage that follows before it shows its own panel; for example
        // LAST_SEASON sets REWARD, so the next click opens the reward box.
        switch (type)
        {
            case SeasonType.LAST_SEASON:
                _nextType = SeasonType.REWARD;
                _lastSeasonPanel.Refresh(Singleton<UserDataManager>.Instance.QualifyingScore, globalRank);

                StartShowNext();
                break;

            case SeasonType.REWARD:
                _nextType = SeasonType.NEW_SEASON;
                if(null != _lastSeasonPanel)
                {
                    _lastSeasonPanel.gameObject.SetActive(false);
                }
                if(null != _qualifyingSeasonRewardPanelComponent)
                {
                    _qualifyingSeasonRewardPanelComponent.gameObject.SetActive(true);
                }

                break;
            case SeasonType.NEW_SEASON:
                _nextType = SeasonType.NONE;
                if(null != _qualifyingSeasonRewardPanelComponent)
                {
                    _qualifyingSeasonRewardPanelComponent.gameObject.SetActive(false);
                }

                if(null != _newSeasonPanel)
                {
                    _newSeasonPanel.gameObject.SetActive(true);   
                }
                _newSeasonPanel.Refresh(Singleton<UserDataManager>.Instance.QualifyingScore, globalRank);
                StartShowNext();
                break;
            default:
                break;
        }
    }

    void ShowQualifyingSeasonRewardPanel()
    {
        if(null != _qualifyingSeasonRewardPanelComponent)
        {
            _qualifyingSeasonRewardPanelComponent.gameObject.SetActive(true);
        }

        if(null != _lastSeasonPanel)
        {
            _lastSeasonPanel.gameObject.SetActive(false);
        }
    }

    public void RemoveSelf()
    {
        UIManager.RemoveUI(UIType.UI_QualifyingSeasonSettlement);
    }
}
