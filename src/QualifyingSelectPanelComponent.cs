/*
 * Drives the qualifying hero-select panel. On Start it indexes all skin configs by id, builds one
 * clickable cell per unlocked skin from QualifyingSelectProxy, and schedules the close button to
 * appear after a configured delay. Outside callers push team members into RefreshPlayerIcon, which
 * fills the fixed player slots and buffers the member list once. They also drive the timer through
 * RefreshCountDown or StartCountDown, whose coroutine ticks down once per second and then shows
 * the loading screen. Clicking a hero cell moves the single selection and writes the chosen skin
 * to UserDataManager, while closing by button or Escape goes through a confirm dialog that sends a
 * cancel request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QualifyingSelectPanelComponent : MonoBehaviour
{
    private const int _countDownTime = 0;

    [SerializeField, Tooltip("英雄Icon")]
    private GameObject _heroCellPrefab;

    [SerializeField, Tooltip("英雄Icon Root")]
    private GameObject _heroCellRoot;

    [SerializeField, Tooltip("关闭按钮")]
    private GameObject _closeNode;

    [SerializeField, Tooltip("UIScrollView")]
    private UIScrollView _scrollView;

    [SerializeField, Tooltip("倒计时节点")]
    private GameObject _timeNode;

    [SerializeField, Tooltip("静态时间文字")]
    private UILabel _timeStatic;

    [SerializeField, Tooltip("动画时间文字")]
    private UILabel _timeAnimation;

    [SerializeField, Tooltip("匹配中")]
    private UILabel _matching;

    [SerializeField, Tooltip("玩家Icon列表")]
    private List<QualifyingSelectPlayerIconlComponent> _playerIconList;

    /// <summary>
    /// Skin configs keyed by their id, filled once in Start and used by RefreshPlayerIcon to find
    /// teammates' skins.
    /// </summary>
    private Dictionary<int, SkinItemConfig> staticHeroList = new Dictionary<int, SkinItemConfig>();

    /// <summary>
    /// Members recorded by SavePlayerBuffer; entries are only appended, and haveBuffered keeps it
    /// from being filled a second time.
    /// </summary>
    private List<FightPlayerBuffer> playerBuffer = new List<FightPlayerBuffer>();

    private QualifyingSelectProxy _qualifyingSelectProxy;

    /// <summary>
    /// The one cell shown as selected. OnClickHeroCell deselects it before selecting another, so at
    /// most one cell is highlighted, and RefreshUnlockHero seeds it with the user's current skin.
    /// </summary>
    private QualifyingHeroCellComponent _lastClickHeroCell;

    /// <summary>
    /// 倒计时中
    /// </summary>
    private bool _isCountDown;

    /// <summary>
    /// Set by SavePlayerBuffer after the first save; it is public, so a caller can reset it to let
    /// the next RefreshPlayerIcon buffer again.
    /// </summary>
    public bool haveBuffered = false;

    private void Start()
    {
        List<SkinItemConfig> list = Singleton<ConditionManager>.Instance.getSkinConfigItem();
        for (int i = 0; i < list.Count; i++)
        {
            // Dictionary.Add throws on a repeated key, so the config list must not hold two
            // entries with the same id.
            staticHeroList.Add(list[i].id, list[i]);
        }

        // Unsubscribed in OnDestroy; the pair keeps the network manager from calling into a
        // destroyed panel.
        QualifyingNetManager.Instance.CancelMatchTeamHandle += S2C_CancelMatchTeam;
        // Must be created before RefreshUnlockHero, which reads its UnLockHeroList.
        _qualifyingSelectProxy = new QualifyingSelectProxy();
        RefreshUnlockHero();

        // Shows the close button after the configured number of seconds, unless
        // StopShowCloseButton cancels it first.
        Invoke("ShowCloseButton", Qualifying.QualifyingConfig.ShowCloseButtonCountDown);

    }

    private void OnDestroy()
    {
        QualifyingNetManager.Instance.CancelMatchTeamHandle -= S2C_CancelMatchTeam;
        _qualifyingSelectProxy = null;

        GzLoadAtlasManager.Instance.ClearAtalasBuffer();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape opens the same confirm dialog as the close button instead of leaving at once.
            OnClickClose();
        }
           
    }

    public void StopShowCloseButton()
    {
        // Cancels the pending delayed show as well as hiding the button, so it does not reappear
        // when the timer fires later.
        CancelInvoke("ShowCloseButton");
        _closeNode.SetActive(false);
    }

    public void RefreshPlayerIcon(List<QualifyingNetConfig.MembersData> dataLis)
    {
        // Buffers the member list first; after the first call this does nothing.
        SavePlayerBuffer(dataLis);
        
        for (int i = 0; i < _playerIconList.Count; i++)
        {
            QualifyingSelectPlayerIconlComponent item = _playerIconList[i];
            // Slots past the member count are cleared. For example, with 5 slots and 3 members,
            // slots 3 and 4 get the icon for 0, an empty name and border -1, which RefreshShow
            // does not draw.
            if (i < dataLis.Count)
            {
                QualifyingNetConfig.MembersData teammateData = dataLis[i];
                // The local user's slot is drawn from local data rather than the network entry,
                // and passes isMe so the slot switches to its self icon.
                if (teammateData.userId == Singleton<UserDataManager>.Instance.UserId)
                {
                    item.RefreshShow(Utils.GetHeroIconName(Singleton<UserDataManager>.Instance.GetSkinResID()), Singleton<UserDataManager>.Instance.NickName,Singleton<UserDataManager>.Instance.GetCurSelectBorder(),true);
                }
                else
                {
                    SkinItemConfig configItem;
                    // If the member's skinId has no entry in staticHeroList, the slot keeps
                    // whatever it showed before.
                    if (staticHeroList.TryGetValue(teammateData.skinId, out configItem))
                        item.RefreshShow(Utils.GetHeroIconName(configItem.skinId), teammateData.nickName, teammateData.headId);
                }
            }
            else
            {
                item.RefreshShow(Utils.GetHeroIconName(0), string.Empty, -1);
            }
        }
    }

    public void SavePlayerBuffer(List<QualifyingNetConfig.MembersData> dataLis)
    {
        if (!haveBuffered)
        {
            if (Debugger.ifLog)
            {
                Debugger.LogError("缓存玩家数据！！");
            }
            foreach (QualifyingNetConfig.MembersData teammateData in dataLis)
            {
                // Only the user id and the head id are kept, with the head id stored as the border
                // id.
                FightPlayerBuffer buffer = new FightPlayerBuffer();
                buffer.userId = teammateData.userId;
                buffer.borderId = teammateData.headId;
                playerBuffer.Add(buffer);
            }
            FightPlayerBufferManager.Instance.SaveBuffer(playerBuffer, "QUALIFY_BUFFER_KEY");
            haveBuffered = true;
        }
    }

    private void S2C_CancelMatchTeam(QualifyingNetConfig.CancelMatchTeamBase netData)
    {
        // Only operator type 2 closes the panel; other types are ignored here.
        if (netData.data.operatorType == 2)
        {
            UIManager.PopUI();
        }
    }

    public void OnClickClose()
    {
        UIClass ui = UIManager.CreateUI(UIType.UI_TeamSelectTips);
        TeamTipsSelected component = ui.obj.GetComponent<TeamTipsSelected>();
        component.setTips(2);
        // Button 0 just dismisses the dialog. Any other button sends the cancel request, and the
        // panel is not popped here.
        component.setButtonCallback(delegate (int mode, int button)
        {

            if (button == 0)
            {
                return;
            }
            QualifyingNetManager.Instance.C2S_CancelMatchTeam(QualifyingNetConfig.QualifyingOperatorType.EXIST);
        });

    }

    public void RefreshCountDown(int time)
    {
        // Swaps the matching label for the timer node and writes the same value to both time
        // labels; this path does no ticking of its own.
        if (_matching.gameObject.activeInHierarchy)
        {
            _matching.gameObject.SetActive(false);
        }
        if (!_timeNode.activeInHierarchy)
        {
            _timeNode.SetActive(true);
        }
        _timeStatic.text = time.ToString();
        _timeAnimation.text = time.ToString();
    }

    public void StartCountDown(int time)
    {
        // A second call while a countdown runs is ignored, so the timer cannot restart midway.
        if (_isCountDown)
        {
            return;
        }

        _isCountDown = true;

        _matching.gameObject.SetActive(false);

        // Stops any other coroutine on this component before starting the countdown.
        StopAllCoroutines();
        StartCoroutine(CountDown(time));
    }

    private IEnumerator CountDown(int time)
    {
        _timeNode.SetActive(true);

        // Starts one below the given time and ends at 0, one second per value, so time 5 shows 4,
        // 3, 2, 1, 0 over five seconds. With time 0 or less the loop is skipped and loading shows
        // at once.
        for (var i = time - 1; i >= 0; i--)
        {
            _timeStatic.text = i.ToString();
            _timeAnimation.text = i.ToString();
            // Publishes each remaining value to QualifyingDataManager.
            Singleton<QualifyingDataManager>.Instance.CountDownTime = i;
            yield return new WaitForSeconds(1f);
        }

        // Cleared so that a later StartCountDown can run again.
        _isCountDown = false;

        UIManager.showLoading(true, true);

        yield return null;
    }

    private void OnClickHeroCell(GameObject heroCell)
    {
        QualifyingHeroCellComponent clickCell = heroCell.GetComponent<QualifyingHeroCellComponent>();

        // Clicks on objects without a hero cell component are ignored.
        if (clickCell == null)
        {
            return;
        }

        if (_lastClickHeroCell != null)
        {
            _lastClickHeroCell.SetIsSeleted(false);
        }

        clickCell.SetIsSeleted(true);
        _lastClickHeroCell = clickCell;

        // skinId is a string parsed as an integer for the resource id, and int.Parse throws on
        // text that is not a number. The config id is stored separately on the next line.
        Singleton<UserDataManager>.Instance.SetSkinResID(int.Parse(clickCell.HeroInfo.skinId));
        Singleton<UserDataManager>.Instance.setSkinId(clickCell.HeroInfo.id);

    }

    private void ShowCloseButton()
    {
        if (_closeNode != null)
        {
            _closeNode.SetActive(true);
        }
    }

    private void RefreshUnlockHero()
    {
        // With more than 12 unlocked heroes each cell is linked to the scroll view; with 12 or
        // fewer no cell gets a scroll target.
        bool isDynamicScrollView = _qualifyingSelectProxy.UnLockHeroList.Count > 12;
        for (int i = 0; i < _qualifyingSelectProxy.UnLockHeroList.Count; i++)
        {
            SkinItemConfig item = _qualifyingSelectProxy.UnLockHeroList[i];
            var go = NGUITools.AddChild(_heroCellRoot, _heroCellPrefab);
            QualifyingHeroCellComponent heroCell = go.GetComponent<QualifyingHeroCellComponent>();
            // Alternates the background tint by index: even rows get the deeper blue, odd rows the
            // paler one.
            Color color = i % 2 == 0 ? new Color(0.69f, 0.81f, 1, 1) : new Color(0.86f, 0.91f, 0.99f, 1);
            heroCell.Refresh(item, color);

            if (isDynamicScrollView)
            {
                heroCell.SetScrollViewTarget(_scrollView);
            }

            // Pre-selects the cell matching the user's current skin id, so the first click on
            // another cell can deselect it.
            if (Singleton<UserDataManager>.Instance.SkinId == item.id)
            {
                heroCell.SetIsSeleted(true);
                _lastClickHeroCell = heroCell;
            }

            UIEventListener.Get(go).onClick = OnClickHeroCell;
        }
    }
}
