/*
 * Drives the ranked-match result panel: the caller fills it through RefreshPanel, RefreshSegment,
 * RefreshPlayerIcon, RefreshGlodLimit and RefreshMoreGame, each setting its own part of the panel
 * independently. The panel listens for the global touch event from Start until OnDestroy, and any
 * touch hides the reward tips opened by the reward info buttons. Leaving through OnClickBackHome
 * clears the rank views and battle rewards, replaces the UI stack with the start screen and resets
 * the client ranked status.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Qualifying;

/// <summary>
/// 排位结束面板
/// </summary>
public class QualifyingOverPanelComponent : MonoBehaviour
{
    [SerializeField, Tooltip("标题")]
    UILabel _title;

    [SerializeField, Tooltip("玩家Icon列表")]
    List<QualifyingOverPlayerIconComponent> _playerIconList;

    [Tooltip("团队杀敌数")]
    [SerializeField]
    UILabel _teamKilledNumber;

    [Tooltip("我的杀敌数")]
    [SerializeField]
    UILabel _myKilledNumber;

    [SerializeField, Tooltip("积分变化")]
    UILabel _sorceChange;


    [Tooltip("积分")]
    [SerializeField]
    UILabel _sorce;

    [Tooltip("金币")]
    [SerializeField]
    UILabel _money;
    
    [Tooltip("段位图标")]
    [SerializeField]
    UISprite _segmentIcon;

    [SerializeField, Tooltip("积分进度条")]
    UISprite _sorceProgressBar;

    [Tooltip("段位")]
    [SerializeField]
    UILabel _segment;

    [SerializeField, Tooltip("段位")]
    MoreGameComponent _moreGameComponent;

    [Tooltip("金币节点")]
    [SerializeField]
    GameObject _goldNode;

    [Tooltip("宝石节点")]
    [SerializeField]
    GameObject _DiamondNode;

    [SerializeField, Tooltip("返回首页节点")]
    GameObject _backNode;

    [Tooltip("再来一局")]
    [SerializeField]
    GameObject _againNode;

    [SerializeField, Tooltip("奖励信息按钮节点")]
    GameObject _rewardInfoButtonNode;

    [Tooltip("最大奖励信息按钮节点")]
    [SerializeField]
    GameObject _rewardMaxInfoButtonNode;

    [SerializeField, Tooltip("奖励信息")]
    GameObject _rewardInfoNode;

    [SerializeField, Tooltip("段位特效")]
    GameObject _segmentParticle;

    [SerializeField, Tooltip("分数变化节点")]
    GameObject _scoreChangeNode;

    [SerializeField, Tooltip("段位节点")]
    GameObject _segmentNode;

    [Tooltip("loading节点")]
    [SerializeField]
    GameObject _loadingNode;

    [SerializeField, Tooltip("金币信息节点")]
    GameObject _glodInfoNode;

    [Tooltip("最大金币信息节点")]
    [SerializeField]
    GameObject _glodMaxInfoNode;

    [SerializeField, Tooltip("当前金币")]
    UILabel _curLable;


    [Tooltip("最大金币")]
    [SerializeField]
    UILabel _maxLabel;

    List<FightPlayerBuffer> playerBuffer;

    /// <summary>
    /// True while the reward tips are open; only SetVisibleTips changes it.
    /// </summary>
    bool _isShowTips;

    void Start()
    {
        EventDispatcher.instance.AddEventListener(EventNameList.eEventOnTouch, OnTouch);
        GzTK.eventOfGameOver();
    }

    void OnDestroy()
    {
        // Removing the listener here matches the AddEventListener in Start, so the dispatcher
        // keeps no callback to a destroyed panel.
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventOnTouch, OnTouch);
        GzLoadAtlasManager.Instance.ClearAtalasBuffer();
    }

    void OnTouch(object data)
    {
        if (_isShowTips)
        {
            SetVisibleTips(false);
        }
    }

    /// <summary>
    /// 点击回到首页
    /// </summary>
    public void OnClickBackHome()
    {
        Singleton<RankManager>.Instance.clearAllView();

        Singleton<BattleManager>.Instance.resetReward();
        Singleton<AudioManager>.Instance.playButton();
        // PopAll runs before CreateUI so the start screen opens on an empty UI stack.
        UIManager.PopAll();
        UIManager.CreateUI(UIType.UI_Start);
        Singleton<AdsManager>.Instance.showOpenScreenAds(2);
        Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.NONE;
    }

    /// <summary>
    /// 点击奖励信息
    /// </summary>

    public void OnClickRewardInfo()
    {
        SetVisibleTips(true);
    }

    public void OnClickRewardMaxInfo()
    {
        SetVisibleTips(true);
    }

    public void RefreshPanel(bool isLoading, bool isWin, int teamKilledNumber, int myKilledNumber, int sorceChange, int money)
    {
        // With isLoading true the score, segment and loading nodes keep their current states; only
        // false reveals the results and hides the loading node.
        if (!isLoading)
        {
            _scoreChangeNode.SetActive(true);
            _segmentNode.SetActive(true);
            _loadingNode.SetActive(false);
        }
       


        _title.text = isWin ? "WIN" : "LOSE";
        _teamKilledNumber.text = teamKilledNumber.ToString();
        _myKilledNumber.text = myKilledNumber.ToString();
        _sorceChange.text = sorceChange.ToString();
        _money.text = money.ToString();
    }

    public void RefreshSegment(int newScore)
    {
        // A score of zero or below leaves the segment view unchanged.
        if (newScore <= 0)
        {
            return;
        }

        QualifyingRankData segment = Singleton<QualifyingDataManager>.Instance.GetSegment(newScore);
        _sorce.text = newScore.ToString();
        _segmentIcon.spriteName = QualifyingConfig.GetSegmentIconName(segment.segment);
        // Text is the localized segment name followed by its index within the segment.
        _segment.text = Singleton<LanguageManager>.Instance.getLanguageByTID(QualifyingConfig.GetSegmentTid(segment.segment)) + segment.index;
        _sorceProgressBar.fillAmount = Singleton<QualifyingDataManager>.Instance.GetScoreRate(segment);
        _sorceProgressBar.color = QualifyingConfig.GetSorceProgressBarColor(segment.segment);

        GzTK.TKEventOfValue("TKE_QUALIFYING_RANK_PER_BATTLE", "段位:" + QualifyingConfig.getSegmentChinese(segment.segment) + segment.index);

        // The promotion effect compares against the score still held in UserDataManager; with no
        // stored positive score, or a segment that is equal or lower, no effect plays.
        if (Singleton<UserDataManager>.Instance.QualifyingScore <= 0)
        {
            return;
        }
        QualifyingRankData beforeSegment = Singleton<QualifyingDataManager>.Instance.GetSegment(Singleton<UserDataManager>.Instance.QualifyingScore);

        if (segment.segment > beforeSegment.segment)
        {
            _segmentParticle.SetActive(true);
        }
    }

    public void RefreshMoreGame()
    {
        if (_moreGameComponent == null)
            return;

        // 获取配置
        string result = DeviceHelper.getResultInnerCardData();
        // Null means no promoted game config, and the card stays in its current state.
        if (result == null)
        {
            QualifyingNetManager.Instance.DebugLog("RefreshMoreGame", "getResultInnerCardData is null");
            return;
        }

        innerPushGameData innerPushGameData_ = LitJson.JsonMapper.ToObject<innerPushGameData>(result);

        if (innerPushGameData_ == null)
            return;

        // 已经安装，不显示
        if (DeviceHelper.isAppExsit(innerPushGameData_.pkg_name)||DeviceHelper.isApplicationExsit(innerPushGameData_.getJsonString()))
            return;

        // 更新
        _moreGameComponent.gameObject.SetActive(true);
        _moreGameComponent.Refresh(innerPushGameData_);

    }

    /// <summary>
    /// 刷新玩家头像列表
    /// </summary>
    public void RefreshPlayerIcon(List<ScoreData> myScoreDataLists)
    {
        // Moves the local player's entry to index 0 by swapping, so the first icon slot shows the
        // player; the caller's list is changed in place. E.g. entries A, B, Me become Me, B, A.
        for (int i = 1; i < myScoreDataLists.Count; i++)
        {
            if (myScoreDataLists[i].eid == Singleton<TempNetData>.Instance.entityId)
            {
                ScoreData temp = myScoreDataLists[0];
                myScoreDataLists[0] = myScoreDataLists[i];
                myScoreDataLists[i] = temp;
            }
        }

        // Skin configs keyed by id for lookup by each entry's icon; Add throws on a duplicate
        // config id.
        Dictionary<int, SkinItemConfig> skinConfigItems = new Dictionary<int, SkinItemConfig>();
        List<SkinItemConfig> temLists = Singleton<ConditionManager>.Instance.getSkinConfigItem();
        for (int i = 0; i < temLists.Count; i++)
        {
            skinConfigItems.Add(temLists[i].id, temLists[i]);
        }

        // The fight buffer is loaded once per panel and reused on later calls; its index i is
        // matched to the reordered list position.
        if (playerBuffer == null)
        {
            playerBuffer = FightPlayerBufferManager.Instance.LoadBuffer("QUALIFY_BUFFER_KEY");
        }

        for (int i = 0; i < myScoreDataLists.Count; i++)
        {
            ScoreData data = myScoreDataLists[i];
            // Entries beyond the number of icon slots are not shown.
            if (i >= _playerIconList.Count)
            {
                break;
            }
            QualifyingOverPlayerIconComponent display = _playerIconList[i];
            SkinItemConfig skinConfigItem = null;
            // An entry whose icon id has no skin config leaves its slot unrefreshed.
            if (skinConfigItems.TryGetValue(data.icon, out skinConfigItem))
            {
                // When the buffer is shorter than the list, the slot gets null and keeps its
                // current border.
                if (playerBuffer.Count > i)
                {
                    display.Refresh(Utils.GetHeroIconName(skinConfigItem.skinId), data.name, data.killed, playerBuffer[i]);
                }
                else
                {
                    display.Refresh(Utils.GetHeroIconName(skinConfigItem.skinId), data.name, data.killed, null);
                }
                
            }
        }
    }

    /// <summary>
    /// 刷新金币限制
    /// </summary>
    public void RefreshGlodLimit()
    {
        //当前金币 : _curLable.text 
        //最大金币: _maxLabel.text

        Singleton<GameOverGiftManager>.Instance.requestIfOverLimit((bool isOverLimit) =>
        {
            // Runs when GameOverGiftManager answers: over the limit shows the max-gold node,
            // otherwise the normal gold node, and the labels show today's total over the maximum,
            // e.g. 300 and /500.
            _glodInfoNode.SetActive(!isOverLimit);
            _glodMaxInfoNode.SetActive(isOverLimit);
            _curLable.text = Singleton<BattleManager>.Instance.TodayTotalReward.ToString();
            _maxLabel.text = "/" + Singleton<BattleManager>.Instance.RewardMax.ToString();
        });

    }

    void SetVisibleTips(bool isVisible)
    {
        _isShowTips = isVisible;
        _rewardInfoNode.SetActive(isVisible);
    }
}
