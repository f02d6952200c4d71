/*
 * Shows the battle royale matching lobby with up to 12 player slots, with the local player in the
 * first slot. Start builds a one-entry list holding the local user, binds the 12 slot widgets and
 * draws them. Update then polls the matching endpoint every 2 seconds. A still-matching reply is
 * merged into m_listDatas, keeping arrival order by index and putting self first, before the slots
 * are redrawn. A matched reply stops polling, stores the pairing data and connects the battle
 * socket. onClose sends a cancel request and pops the panel.
 */
using UnityEngine;
using System;
using LitJson;
using System.Collections.Generic;

public class UIBattleRoyalePanel : MonoBehaviour
{
    /// <summary>
    /// 正在匹配中
    /// </summary>
    public UILabel m_labelTitle;
    /// <summary>
    /// 匹配中... 
    /// </summary>
    public UILabel m_labelMatching;
    //这个UI-Widget装了所有的玩家
    public UIWidget m_widgetPlayersContainer;

    /// <summary>
    /// 玩家的UI，暂定上限为12个
    /// </summary>
    private List<PlayerUI> m_listUIPlayers = new List<PlayerUI>();

    /// <summary>
    /// 得加个定时 每两秒去更新一次玩家UI
    /// </summary>
    private float m_fUpdateInterval = 2.0f;
    /// <summary>
    /// 玩家数据
    /// </summary>
    private List<BattleRoyaleMemberData> m_listDatas = new List<BattleRoyaleMemberData>();
    //皮肤表
    private List<SkinItemConfig> m_listSskinConfig = new List<SkinItemConfig>();

    /// <summary>
    /// 索引
    /// </summary>
    private int m_nIndex;
    /// <summary>
    /// 停止请求
    /// </summary>
    private bool m_bStopUpdate;

    /// <summary>
    /// initUI must fill m_listUIPlayers before updateUI indexes into it.
    /// </summary>
    void Start()
    {
        initData();
        initUI();
        updateUI();
    }
    void initData()
    {
        m_listSskinConfig = LoadSkill.getSkinConfigList();
        // The loop runs once and adds only the local user at index 0, so m_listDatas is never
        // empty when the first reply arrives.
        for (int i = 0; i < 1; i++)
        {
            BattleRoyaleMemberData bdata = new BattleRoyaleMemberData();//这个匹配中的唯有自己显示在最左
            if (i == 0)
            {
                bdata.userId = Singleton<UserDataManager>.Instance.UserId;
                bdata.nickName = Singleton<UserDataManager>.Instance.NickName;
                bdata.skinId = Singleton<UserDataManager>.Instance.SkinId;
                bdata.headId = Singleton<UserDataManager>.Instance.GetCurSelectBorder();
                bdata.index = 0;
            }
            m_listDatas.Add(bdata);
        }
    }

    void initUI()
    {
        if (m_widgetPlayersContainer != null)
        {
            // Child "Player_i" maps to list position i-1. If a child has no UIPanel, a PlayerUI
            // with null fields is still added, so the list always has 12 entries.
            for (int i = 1; i <= 12; i++)
            {
                PlayerUI ui = new PlayerUI();
                string tranName = "Player_" + i;
                UIPanel uiPanel = m_widgetPlayersContainer.transform.FindChild(tranName).gameObject.GetComponent<UIPanel>();
                if (uiPanel != null)
                {
                    ui.avator = uiPanel.transform.FindChild("avator").gameObject.GetComponent<UISprite>();
                    ui.borderSprite = uiPanel.transform.FindChild("border").gameObject.GetComponent<UISprite>();
                    ui.Label_Name = uiPanel.transform.FindChild("Label_Name").gameObject.GetComponent<UILabel>();
                    ui.Search = uiPanel.transform.FindChild("Search").gameObject.GetComponent<UISprite>();
                    ui.me = uiPanel.transform.FindChild("me").gameObject.GetComponent<UISprite>();
                }
                m_listUIPlayers.Add(ui);
            }
        }
        if (m_labelTitle != null)
        {
            m_labelTitle.text = Singleton<LanguageManager>.Instance.getLanguageByTID("battle_royale_button_1");
        }
        if (m_labelMatching != null)
        {
            m_labelMatching.text = Singleton<LanguageManager>.Instance.getLanguageByTID("battle_royale_matching");
        }
    }

    void Update()
    {
        if (!m_bStopUpdate)
        {
            m_fUpdateInterval -= Time.deltaTime;
            // The timer is reset to exactly 2 rather than carrying over the overshoot, so polls
            // come at least two seconds apart.
            if (m_fUpdateInterval <= 0)
            {
                m_fUpdateInterval = 2;
                updateState();
            }
        }
    }
    /// <summary>
    /// 发送匹配验证
    /// </summary>
    private void updateState()
    {
        BattleRoyaleSendContent content = new BattleRoyaleSendContent();
        String url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_BattleRoyale, content, responseUpdateState);
        if (Debugger.ifLog)
        {
            Debug.Log("haoyu updatestate url is " + url);
        }
    }
    /// <summary>
    /// 收到响应
    /// </summary>
    /// <param name="netdata"></param>
    private void responseUpdateState(NetData netdata)
    {
        // Replies that arrive after polling has stopped are dropped before any reporting.
        if (m_bStopUpdate)
        {
            return;
        }

        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_BattleRoyale, netdata._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netdata._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netdata._key]);


        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_BattleRoyale, netdata._key);
        if (!netdata._isSuccess)
        {
            if (Debugger.ifLog)
            {
                Debug.Log("haoyu : net error");
            }
            return;
        }
        if (Debugger.ifLog)
        {
            Debug.Log("haoyu : 匹配数据：" + netdata._data);
        }
        JsonData jsonData = JsonMapper.ToObject(netdata._data);
        if (jsonData.ContainsKey("code"))
        {
            int code = (int)jsonData["code"];
            if (code == 0)
            {
                JsonData data = jsonData["data"];
                int state = (int)data["state"];
                if (state == 0 || state == 1)
                {//匹配中,显示玩家列表
                    // Only state 0/1 replies are deserialized into the typed content used for the
                    // slot list.
                    BattleRoyaleRecvContent content = JsonMapper.ToObject<BattleRoyaleRecvContent>(netdata._data);
                    updateList(content);
                }
                else if (state == 3)
                {//停止请求
                    // Guards against a second state-3 reply starting the connection twice.
                    if (!m_bStopUpdate)
                    {
                        m_bStopUpdate = true;
                    }
                    else
                    {
                        return;
                    }

                    // Clears cached tasks under HttpName and shows loading before the socket
                    // connect below.
                    Singleton<NetManager>.Instance.clearTaskCache(NetConfig.HttpName);
                    UIManager.showLoading(true, true);
                    //匹配配到服务器上报，2环境打点
                    InfocUtils.reportBattleRoyaleEnter(InfocUtils.BattleRoyaleEnterClickType.BattleRoyaleEnterClickType_InBattle);

                    Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netdata._data));
                    Debugger.Log(Singleton<TempNetData>.Instance.pairJsonData.ToJson());
                    Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
                    GameLogic.ModeManager.setModeType(EModeType.eBattleRoyale);
                    Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;
                    Singleton<GameValues>.Instance.OnNet = true;
                    Singleton<NetManager>.Instance.onConnectSocket();
                }
            }
            else
            {
                if (Debugger.ifLog)
                {
                    Debug.Log("haoyu : code is " + code);
                }
            }
        }
        else
        {
            if (Debugger.ifLog)
            {
                Debug.Log("haoyu : code is missing");
            }
        }
    }
    /// <summary>
    /// 更新显示列表
    /// </summary>
    /// <param name="content"></param>
    private void updateList(BattleRoyaleRecvContent content)
    {
        if (content == null || content.data == null || content.data.team == null)
        {
            Debugger.LogError("UIBattleRoyalePanel.updateList() param content is null !!!");
            return;
        }
        Dictionary<int, BattleRoyaleMemberData> newDic = new Dictionary<int, BattleRoyaleMemberData>();
        foreach (BattleRoyaleMemberData data in content.data.team)
        {
            // Dictionary.Add throws if the reply holds the same userId twice.
            newDic.Add(data.userId, data);
        }
        bool isChanged = false;
        // First-fill branch; after initData has run, the list already holds self, so replies
        // normally take the merge branch.
        if (m_listDatas.Count == 0)//第一跪需要往列表里加数据
        {
            foreach (BattleRoyaleMemberData newData in content.data.team)
            {
                if (newData != null)
                {
                    newData.index = m_nIndex++;
                    m_listDatas.Add(newData);
                }
            }
            if (m_listDatas.Count > 0)
            {
                isChanged = true;
            }
        }
        else//第二次刷起不需要往列表里添加列表，而是替换掉某个格子的数据
        {
            // Merge: existing members are updated in place, members missing from the reply are
            // removed, and reply members left in newDic are appended with fresh indices. For
            // example, a list [A,B] and a reply [B,C] become [B,C], with C given the next index.
            List<BattleRoyaleMemberData> removeData = new List<BattleRoyaleMemberData>();//之前匹配上来的数据，但是现在不存在
            for (int i = 0; i < m_listDatas.Count; i++)
            {
                if (!newDic.ContainsKey(m_listDatas[i].userId))//之前的数据不存在于新数据里，那就放入移除字典内
                {
                    isChanged = true;
                    removeData.Add(m_listDatas[i]);
                }
                else
                {
                    if (m_listDatas[i].skinId != newDic[m_listDatas[i].userId].skinId)
                    {
                        m_listDatas[i].skinId = newDic[m_listDatas[i].userId].skinId;
                        isChanged = true;
                    }
                    if (m_listDatas[i].nickName != newDic[m_listDatas[i].userId].nickName)
                    {
                        m_listDatas[i].nickName = newDic[m_listDatas[i].userId].nickName;
                        isChanged = true;
                    }
                    if (m_listDatas[i].headId != newDic[m_listDatas[i].userId].headId)
                    {
                        m_listDatas[i].headId = newDic[m_listDatas[i].userId].headId;
                        isChanged = true;
                    }
                    //并且把已经存在的数据在新字典里移除掉，剩下的就是等会要添加的数据
                    newDic.Remove(m_listDatas[i].userId);
                }
            }
            // Removal is done after the scan so the loop over m_listDatas is not changed while it
            // runs.
            foreach (BattleRoyaleMemberData removeD in removeData)
            {
                isChanged = true;
                m_listDatas.Remove(removeD);
            }
            foreach (KeyValuePair<int, BattleRoyaleMemberData> kv in newDic)
            {
                if (kv.Value != null)
                {
                    isChanged = true;
                    kv.Value.index = m_nIndex++;
                    m_listDatas.Add(kv.Value);
                }
            }
            newDic.Clear();
        }
        if (isChanged)
        {
            // Ascending index puts earlier arrivals in lower slots.
            m_listDatas.Sort(delegate (BattleRoyaleMemberData x, BattleRoyaleMemberData y)
            {//p排序,index为唯一值所以不可能出现x== y
                return x.index.CompareTo(y.index);
            });
            // If self is not first, the userId, skin, head and name fields of slot 0 and self's
            // entry are swapped. Index is not swapped, so each slot's position stays the same
            // while self's data moves to slot 0.
            if (m_listDatas != null && m_listDatas.Count > 0 && m_listDatas[0].userId != Singleton<UserDataManager>.Instance.UserId)
            {//此时列表非空 且 m_listDatas[0]不是自己
                for (int i = 0; i < m_listDatas.Count; i++)
                {
                    if (m_listDatas[i].userId == Singleton<UserDataManager>.Instance.UserId)
                    {
                        //保存m_listDatas[0]
                        BattleRoyaleMemberData temp = new BattleRoyaleMemberData();
                        temp.userId = m_listDatas[0].userId;
                        temp.skinId = m_listDatas[0].skinId;
                        temp.headId = m_listDatas[0].headId;
                        temp.nickName = m_listDatas[0].nickName;
                        //把找到的userid是自己的话放到0位置
                        m_listDatas[0].userId = m_listDatas[i].userId;
                        m_listDatas[0].skinId = m_listDatas[i].skinId;
                        m_listDatas[0].headId = m_listDatas[i].headId;
                        m_listDatas[0].nickName = m_listDatas[i].nickName;
                        //把自己原本的位置0给到找到的那个数据里
                        m_listDatas[i].userId = temp.userId;
                        m_listDatas[i].skinId = temp.skinId;
                        m_listDatas[i].headId = temp.headId;
                        m_listDatas[i].nickName = temp.nickName;
                        break;
                    }
                }
            }
            updateUI();
        }

    }
    /// <summary>
    /// 刷新显示
    /// </summary>
    public void updateUI()
    {
        // Only the first 12 entries are drawn; extra members are kept in m_listDatas but not
        // shown.
        for (int i = 0; i < 12; i++)
        {//最多显示12排队玩家
            // Slots beyond the data count are reset to the searching state below.
            if (m_listDatas == null)
            {
                continue;
            }
            // An entry whose userId is 0 is drawn as an empty searching slot.
            if (i < m_listDatas.Count && m_listDatas[i].userId != 0)
            {
                m_listUIPlayers[i].avator.gameObject.SetActive(true);
                m_listUIPlayers[i].borderSprite.gameObject.SetActive(true);
                m_listUIPlayers[i].Label_Name.gameObject.SetActive(true);
                // A skin id not found in the skin table falls back to the "char_1" head.
                SkinItemConfig curConfig = getSkinCfgByID(m_listDatas[i].skinId);//刷选出当前玩家拥有的皮肤
                if (curConfig != null)
                {
                    GzLoadAtlasManager.Instance.SetHeadSprite(m_listUIPlayers[i].avator, "char_" + curConfig.skinId, "heroHead");
                }
                else
                {
                    GzLoadAtlasManager.Instance.SetHeadSprite(m_listUIPlayers[i].avator, "char_1", "heroHead");
                }
                GzLoadAtlasManager.Instance.SetSpriteByBorderId(m_listUIPlayers[i].borderSprite, m_listDatas[i].headId);
                m_listUIPlayers[i].Label_Name.text = m_listDatas[i].nickName;
                // The "me" marker shows only on the slot whose userId is the local user's.
                m_listUIPlayers[i].me.gameObject.SetActive(m_listDatas[i].userId == Singleton<UserDataManager>.Instance.UserId);
                m_listUIPlayers[i].Search.gameObject.SetActive(false);
            }
            else
            {
                // Empty slot: it hides the player widgets and shows the searching icon.
                GzLoadAtlasManager.Instance.SetHeadSprite(m_listUIPlayers[i].avator, "char_1", "heroHead");
                m_listUIPlayers[i].borderSprite.gameObject.SetActive(false);
                m_listUIPlayers[i].avator.gameObject.SetActive(false);
                m_listUIPlayers[i].Label_Name.gameObject.SetActive(false);
                m_listUIPlayers[i].me.gameObject.SetActive(false);
                m_listUIPlayers[i].Search.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 根据皮肤ID获得皮肤对象
    /// </summary>
    /// <param name="skinID"></param>
    /// <returns></returns>
    private SkinItemConfig getSkinCfgByID(int skinID)
    {
        // Linear search returning the first config whose id matches, or null.
        foreach (SkinItemConfig data in m_listSskinConfig)
        {
            if (data.id == skinID)
            {
                return data;
            }
        }
        return null;
    }
    public void onClose()
    {
        InfocUtils.reportBattleRoyaleEnter(InfocUtils.BattleRoyaleEnterClickType.BattleRoyaleEnterClickType_Cancel);
        CancelBattleRoyaleSendContent content = new CancelBattleRoyaleSendContent();
        // Sent with a null callback, so the cancel reply is not handled here; polling stops only
        // because the panel is popped.
        String url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_CancelBattleRoyale, content, null);
        if (Debugger.ifLog)
        {
            Debug.Log("haoyu : 取消匹配" + url);
        }
        // Screens are pushed with CreateUI like a stack, so PopUI removes this panel.
        UIManager.PopUI();//与UIManager.CreateUI想匹配UI显示上基本是用堆栈形式压入，所以这里以PopUI方式弹出
    }

    void OnDestroy()
    {
        // Clears the atlas buffer used by the head and border sprites set in updateUI.
        GzLoadAtlasManager.Instance.ClearAtalasBuffer();
    }

    /// <summary>
    /// Holds the widget references of one slot; the fields are references, so reading them from the
    /// copy kept in the list still reaches the scene objects.
    /// </summary>
    struct PlayerUI
    {
        public UISprite avator;//玩家头像
        public UISprite borderSprite;//玩家头相框
        public UILabel Label_Name;//名字
        public UISprite Search;//匹配中
        public UISprite me;//自己
    }
}
