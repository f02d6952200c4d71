/*
 * Shows the battle royale result screen and lets the player go home, share or queue for another
 * match. Awake reads the local player's rank from TempNetData and kill count from the cached rank
 * list, before Start fills the labels. Start also builds the reward section from BattleManager's
 * reward flags and the activity-score badge. The restart button sends the same matching request
 * that UIBattleRoyalePanel polls. Depending on the reply state, it either opens that matching
 * panel or goes straight to connecting the battle socket. Static helpers read per-activity flags
 * and work out a score from rank and kills.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class UIBattleRoyaleOverPanel : MonoBehaviour
{

    /// <summary>
    /// 标题（游戏结束）
    /// </summary>
    public UILabel m_labelTitle;
    /// <summary>
    /// 排名前缀
    /// </summary>
    public UILabel m_labelRankPrefix;
    /// <summary>
    /// 排名名次
    /// </summary>
    public UILabel m_labelRank;
    /// <summary>
    /// 击杀前缀
    /// </summary>
    public UILabel m_labelKillPrefix;
    /// <summary>
    /// 击杀次数
    /// </summary>
    public UILabel m_labelKill;
    /// <summary>
    /// 奖励前缀
    /// </summary>
    public UILabel m_labelRewardPrefix;
    /// <summary>
    /// 奖励文字
    /// </summary>
    public UILabel m_labelReward;
    /// <summary>
    /// 昨日活动名次 的Sprite
    /// </summary>
    public UISprite m_activeReward;

    /// <summary>
    /// 昨日活动名称
    /// </summary>
    public UILabel m_active_Name;
    /// <summary>
    /// 活动分数/次数
    /// </summary>
    public UILabel m_active_Reward_Num;
    /**
     * 斗双进活动获胜赠送
     */
    public GameObject doubleDainerActivityObg;

    /// <summary>
    /// 首页文本
    /// </summary>
    public UILabel m_labelHome;
    /// <summary>
    /// 再来一局文本
    /// </summary>
    public UILabel m_labelRestart;

    /// <summary>
    /// 分享按钮
    /// </summary>
    public UIButton m_btnShare;
    /// <summary>
    /// 奖励说明按钮
    /// </summary>
    public UIButton m_btnInfo;
    /// <summary>
    /// 大额奖励按钮
    /// </summary>
    public UIButton m_btnMaxInfo;
    /// <summary>
    /// 奖励说明
    /// </summary>
    public UILabel m_labelInfoGather;
    /// <summary>
    /// 奖励数量文本
    /// </summary>
    public UILabel m_labelMaxNum;
    /// <summary>
    /// 奖励数量文本(已领取x/y)
    /// </summary>
    public UILabel m_labelMax;
    /// <summary>
    /// 奖励数量文本(每局最高获得)
    /// </summary>
    public UILabel m_labelInfo;
    /// <summary>
    /// 达到金币上限文本
    /// </summary>
    public UILabel m_labelOverLimit;
    /// <summary>
    /// 还需X参加招募
    /// </summary>
    public UILabel m_labelRewardTips;
    /// <summary>
    /// 金币图标
    /// </summary>
    public UISprite m_sprGoldIcon;
    /// <summary>
    /// 钻石图标
    /// </summary>
    public UISprite m_sprDiamondIcon;

    /// <summary>
    /// 当前排名
    /// </summary>
    int m_nRank;

    /// <summary>
    /// 击杀数
    /// </summary>
    int m_nKills;

    // Use this for initialization
    void Start()
    {
        // Unity runs Awake before Start, so m_nRank and m_nKills are already filled by initData
        // when initUI writes them into the labels.
        initUI();
        Singleton<GzFightTkManager>.Instance.HandleFightTk();
        Singleton<AdsManager>.Instance.endGameAndCheckInsert(true);
    }

    void Awake()
    {
        // Fills rank and kills first so that Start, and any share click, can use them.
        initData();
        GzTK.eventOfGameOver();
    }

    void initData()
    {
        // Finds the local player's row by matching TempNetData.entityId against each eid; the loop
        // does not break, so with duplicate eids the last match wins.
        List<ScoreData> list = Singleton<NetDataCache>.Instance.getRankList();
        // When no row matches, this freshly constructed ScoreData is what supplies the kill count.
        ScoreData data = new ScoreData();
        for (int i = 0; i < list.Count; i++)
        {
            if (Singleton<TempNetData>.Instance.entityId == list[i].eid)
            {
                data = list[i];
            }
        }
        m_nKills = data.killed;
        // Rank comes from TempNetData.EscapeRank, not from the rank list row.
        m_nRank = Singleton<TempNetData>.Instance.EscapeRank;
    }

    void initUI()
    {
        m_labelRank.text = m_nRank.ToString();
        m_labelKill.text = m_nKills.ToString();
        //昨日活动分数
        initActiveData();
        // The share button is optional; when present it is shown only for the TapTap and Ios
        // channels and hidden for every other channel.
        if (m_btnShare != null)
            m_btnShare.gameObject.SetActive(UmengUtils.m_channel == ChannelType.TapTap || UmengUtils.m_channel == ChannelType.Ios);

        // initMultilingual ends by calling initRewardUI, so the reward section is built last and
        // may overwrite the reward prefix text set there.
        initMultilingual();
    }

    /// <summary>
    /// 初始化UI中需要国际化的表现
    /// </summary>
    void initMultilingual()
    {
        m_labelTitle.text = Singleton<LanguageManager>.Instance.getLanguageByTID("game_over");
        m_labelRankPrefix.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Top");
        m_labelKillPrefix.text = Singleton<LanguageManager>.Instance.getLanguageByTID("battle_royale_kill_count");
        m_labelHome.text = Singleton<LanguageManager>.Instance.getLanguageByTID("home");
        m_labelRestart.text = Singleton<LanguageManager>.Instance.getLanguageByTID("restart");
        //奖励
        m_labelRewardPrefix.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Golden");
        // In the reward branch the prefix set just above is replaced by a diamond or gold text
        // chosen from ServerRewardType; in the no-reward branch the prefix object is hidden
        // instead.
        initRewardUI();
    }

    /// <summary>
    /// 奖励UI显示
    /// </summary>
    void initRewardUI()
    {
        // GetReward picks between showing the reward block and showing the no-reward tip; the
        // m_labelInfo text is set after both branches either way.
        if (Singleton<BattleManager>.Instance.GetReward)//是否有奖励
        {
            if (m_labelReward != null)
            {
                m_labelReward.gameObject.SetActive(true);
                // This text is replaced further down by "+" and the amount, so only the amount is
                // ever left showing.
                m_labelReward.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Golden");//获取的奖励类型 金币、钻石
            }

            //奖励提示按钮
            if (m_btnInfo != null)
            {
                //判断状态显示
                m_btnInfo.gameObject.SetActive(!Singleton<BattleManager>.Instance.OverLimit && Singleton<BattleManager>.Instance.ServerRewardType != RewardType.Diamond);
            }

            //钻石UI图标
            if (m_sprDiamondIcon != null)
            {
                //判断状态显示
                m_sprDiamondIcon.gameObject.SetActive(Singleton<BattleManager>.Instance.ServerRewardType == RewardType.Diamond);
            }
            //金币UI图标
            if (m_sprGoldIcon != null)
            {
                //判断状态显示
                m_sprGoldIcon.gameObject.SetActive(Singleton<BattleManager>.Instance.ServerRewardType != RewardType.Diamond);
            }

            //奖励前缀设置
            if (m_labelRewardPrefix)
            {
                // Diamond rewards use the result_reward_diamond key; every other reward type falls
                // back to Golden.
                m_labelRewardPrefix.text = Singleton<BattleManager>.Instance.ServerRewardType == RewardType.Diamond ? Singleton<LanguageManager>.Instance.getLanguageByTID("result_reward_diamond") : Singleton<LanguageManager>.Instance.getLanguageByTID("Golden");
            }

            //奖励文本
            if (m_labelReward != null)
            {
                m_labelReward.gameObject.SetActive(true);
                // For ServerRewardNum 50 the label reads "+50".
                m_labelReward.text =  "+" + Singleton<BattleManager>.Instance.ServerRewardNum.ToString();
            }
            //大额领取奖励页面 按钮
            if (m_btnMaxInfo != null)
            {
                // The large-reward button and the limit notice below are both driven by OverLimit,
                // so they appear and hide together.
                m_btnMaxInfo.gameObject.SetActive(Singleton<BattleManager>.Instance.OverLimit);
            }
            //达到金币上限给予提示
            if (m_labelOverLimit != null)
            {
                m_labelOverLimit.gameObject.SetActive(Singleton<BattleManager>.Instance.OverLimit);
                m_labelOverLimit.text = Singleton<LanguageManager>.Instance.getLanguageByTID("goldcoins_reach_daily_max");
            }
            //已经获得的数量
            if (m_labelInfoGather != null)
            {
                // Shows the amount already gained today; this label starts visible or hidden as
                // set in the scene and is toggled by onClickRewardInfoBtn.
                m_labelInfoGather.text = Singleton<BattleManager>.Instance.TodayTotalReward.ToString();
            }
            //最大上线额度 带颜色文字适应
            if (m_labelMaxNum != null)
            {
                // The colour strings are NGUI markup: "[6FD240]" starts a colour and "[-]" ends
                // it. With the card and RewardMax 3000 the text is "/ [6FD240]3000[-]"; without
                // the card it is "/ 3000".
                string Color_1 = string.Empty;
                string Color_2 = string.Empty;
                if (Singleton<UserDataManager>.Instance.haveBreakThroughCard())
                {//如果拥有高级将领卡
                    Color_1 = "[6FD240]";
                    Color_2 = "[-]";
                }
                m_labelMaxNum.text = "/ " + Color_1 + Singleton<BattleManager>.Instance.RewardMax.ToString() + Color_2;
            }
            //视频后奖励开始转动文本
            if (m_labelMax != null)
            {
                m_labelMax.text = Singleton<LanguageManager>.Instance.getLanguageByTID("tips_meiri_2_bs");
            }
            //每局最高获得
            if (m_labelInfo)
            {
                // Same text as the unconditional assignment after the if/else, so this branch's
                // write is repeated there.
                Debugger.Log("video_refresh_time-----------------------" + " " + Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time"));
                m_labelInfo.text = Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time");
            }
        }
        else
        {
            // No-reward branch: it hides the reward widgets and shows the tips label.
            // m_sprDiamondIcon is not touched here, so it keeps its scene state.
            if (m_sprGoldIcon != null)
            {
                m_sprGoldIcon.gameObject.SetActive(false);
            }
            if (m_labelReward != null)
            {
                m_labelReward.gameObject.SetActive(false);
            }

            if (m_labelRewardPrefix != null)//获取的奖励类型 金币、钻石
            {
                m_labelRewardPrefix.gameObject.SetActive(false);
            }

            if (m_btnInfo != null)
            {
                m_btnInfo.gameObject.SetActive(false);
            }
            if (m_btnMaxInfo != null)
            {
                m_btnMaxInfo.gameObject.SetActive(false);
            }
            if (m_labelRewardTips != null)
            {
                m_labelRewardTips.gameObject.SetActive(true);
                m_labelRewardTips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("tips_noreward");
            }
        }

        // Runs for both branches, so the per-match maximum text is always set when the label
        // exists.
        if (m_labelInfo)
        {
            Debugger.Log("video_refresh_time-----------------------" + " " + Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time"));
            m_labelInfo.text = Singleton<LanguageManager>.Instance.getLanguageByTID("video_refresh_time");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    // 点击截图按钮
    public void onClickShareBtn()
    {
        // CreateUI can return null, and the panel component is checked too, before the share type
        // and numbers are handed over.
        UIClass newClass = UIManager.CreateUI(UIType.UI_SharePanel);//分享游戏
        if (newClass != null)
        {
            var panel = newClass.obj.GetComponent<UISharePanel>();
            if (panel)
            {
                panel.ShareContentType = SHARE_CONTENT_TYPE.SHARE_CONTENT_TYPE_RANK;
                // Passes the rank and kills read in Awake, so the share panel shows the same
                // numbers as this screen.
                panel.setRankAndKill(m_nRank, m_nKills);
            }
        }
    }

    /// <summary>
    /// 点击造型试衣按钮
    /// </summary>
    public void onClickSkinBtn()
    {
        //统计：GA 账单——点击更换士兵
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_BILL_HERO_BUTTON);
        Singleton<AudioManager>.Instance.playButton();
        UIManager.CreateUI(UIType.UI_ChooseHeroPanel);
    }

    /// <summary>
    /// 点击首页
    /// </summary>
    public void onClickHomeBtn()
    {
        //清除重置奖励数据
        Singleton<BattleManager>.Instance.resetReward();
        Singleton<AudioManager>.Instance.playButton();
        // PopAll empties the UI stack before the start screen is created, so the result panel does
        // not stay underneath it.
        UIManager.PopAll();
        UIManager.CreateUI(UIType.UI_Start);
        Singleton<AdsManager>.Instance.showOpenScreenAds(2);
    }
    /// <summary>
    /// 点击再来一局
    /// </summary>
    public void onClickRestartBtn()
    {
        // The enter click is reported before the network check, so it is logged even when the
        // request is never sent.
        InfocUtils.reportBattleRoyaleEnter(InfocUtils.BattleRoyaleEnterClickType.BattleRoyaleEnterClickType_Enter);
        // Offline: shows a tip at y = GameConfigs.height / 10 * 2, for example 256 for a height of
        // 1280, and sends nothing.
        if(!DeviceHelper.isNetworkReady())
        {
            Singleton<TipsManager>.Instance.showTipOnce(
             Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2f, 0));
            return;
        }
        
        BattleRoyaleSendContent content = new BattleRoyaleSendContent();
        // The response callback logs timing and the protocol, then acts on code and state. Network
        // failures return after logging only; a non-zero or missing code shows the no-network tip.
        Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_BattleRoyale, content, (NetData netdata) => {
            // Request time and URL are looked up by the response key in NetManager's dictionaries.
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
            JsonData jsonData = JsonMapper.ToObject(netdata._data);
            if (jsonData.ContainsKey("code"))
            {
                int code = (int)jsonData["code"];
                // Only state 0/1 (still matching) and state 3 (opponents found) are handled; any
                // other state does nothing.
                if (code == 0)
                {
                    JsonData data = jsonData["data"];
                    int state = (int)data["state"];
                    if (state == 0 || state == 1)
                    {//匹配中,加载匹配UI
                        // UIBattleRoyalePanel keeps polling with the same request until the match
                        // is found.
                        UIManager.CreateUI(UIType.UI_BattleRoyalePanel);
                    }
                    else if (state == 3)
                    {//匹配到对手，连接战斗服
                        //加载那个特效
                        UIManager.showLoading(true, true);
                        // Stores the pairing reply, run through NetUtil.replaceString before
                        // parsing, for the battle connection that onConnectSocket starts below;
                        // arena and mode are set before connecting.
                        Singleton<TempNetData>.Instance.pairJsonData = JsonMapper.ToObject(NetUtil.replaceString(netdata._data));
                        Debugger.Log(Singleton<TempNetData>.Instance.pairJsonData.ToJson());
                        Singleton<AgeManager>.Instance.arenaType = EArenaType.eHeigh;
                        GameLogic.ModeManager.setModeType(EModeType.eBattleRoyale);

                        Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Paring;
                        Singleton<NetManager>.Instance.onConnectSocket();
                    }
                }
                else
                {
                    if (Debugger.ifLog)
                    {
                        Debug.Log("haoyu : code is " + code);
                    }
                    Singleton<TipsManager>.Instance.showTipOnce(
         Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2f, 0));
                }
            }
            else
            {
                Singleton<TipsManager>.Instance.showTipOnce(
         Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2f, 0));
                if (Debugger.ifLog)
                {
                    Debug.Log("haoyu : code is missing");
                }
            }
        });
    }

    /// <summary>
    /// 点击奖励奖励规则
    /// </summary>
    public void onClickRewardInfoBtn()
    {
        if (m_labelInfoGather != null)
        {
            // Toggles the today's-total label on each click.
            m_labelInfoGather.gameObject.SetActive(!m_labelInfoGather.gameObject.activeSelf);
        }
    }
    private void initActiveData()
    {
        initActiveDataNew();
    }
    //大厅界面使用--展示当前时刻的活动奖励
    private void initActiveDataNew()
    {
        // Only m_activeReward is null-checked; doubleDainerActivityObg, m_active_Name and
        // m_active_Reward_Num are used without a check.
        if (m_activeReward == null)
            return;
        //全部(周末活动和双蛋活动)分数轮播完后就不在显示那个分数
        m_activeReward.gameObject.SetActive(false);
        doubleDainerActivityObg.SetActive(false);
        // Whether the badge shows depends on GameConfigs.activityId, while the sprite and name
        // below are picked from BattleManager's activityId.
        if (GameConfigs.activityId != 0 )
        {
            m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekend_activity_score");
            m_activeReward.gameObject.SetActive(true);
            // Ids 1, 2, 3, 5 and 6 each set a sprite and name key, with 5 and 6 sharing sprite
            // "605". Any other id keeps the name set just above and whatever sprite the badge
            // already had.
            if (Singleton<BattleManager>.Instance.activityId == 1)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(m_activeReward, "heroHead", "601");
                m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekend_activity_score");
            }
            else if (Singleton<BattleManager>.Instance.activityId == 2)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(m_activeReward, "heroHead", "602");
                m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("double_egg_score");
            }else if (Singleton<BattleManager>.Instance.activityId == 3)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(m_activeReward, "heroHead", "603");
                m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("new_year_score_desc");
            }else if (Singleton<BattleManager>.Instance.activityId == 5)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(m_activeReward, "heroHead", "605");
                m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("five_one_score_desc");

            }else if (Singleton<BattleManager>.Instance.activityId == 6)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(m_activeReward, "heroHead", "605");
                m_active_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID("dragon_boat_score_desc");
            }
            // Normally shows GameConfigs.changeScore at font size 33. When scoreLimit is zero or
            // below, it shows the full-score text at size 25 and hides the name.
            m_active_Reward_Num.text = GameConfigs.changeScore.ToString();
            m_active_Reward_Num.fontSize = 33;
            if(GameConfigs.scoreLimit <= 0)
            {
                m_active_Reward_Num.text = Singleton<LanguageManager>.Instance.getLanguageByTID("full_of_score");
                m_active_Reward_Num.fontSize = 25;
                m_active_Name.gameObject.SetActive(false);
            }
        }else
        {
            m_activeReward.gameObject.SetActive(false);
            doubleDainerActivityObg.SetActive(false);
        }
    }
    /// <summary>
    /// 活动是否激活中
    /// </summary>
    /// <returns></returns>
    private static bool isActiveOpen()
    {
        // True when either the double egg activity (key 2) or the weekend activity (key 1) is
        // active.
        return isDoubleEggActive() || isWeekEndActive();
    }
    /// <summary>
    /// 周末活动是否激活
    /// </summary>
    /// <returns></returns>
    private static bool isWeekEndActive()
    {
        // An activity counts as active only when activityIsActive equals exactly 1.
        return Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(1).activityIsActive == 1;
    }
    /// <summary>
    /// 获得当前时刻活动分数的最大值
    /// </summary>
    /// <returns></returns>
    private static int getCurActiveCurDayUpLimitValue()
    {
        // When both activities are active, the double egg score wins, both here and when saving in
        // changeCurActiveCurDayUpLimitValue.
        if (isDoubleEggActive())
        {
            return Singleton<NativeDataManager>.Instance.getDoubleEggCurDayActiveScore();
        }
        return Singleton<NativeDataManager>.Instance.getWeekEndCurDayActiveScore();
    }
    /// <summary>
    /// 周末活动分数的上线价值
    /// </summary>
    /// <param name="changeValue"></param>
    public void changeCurActiveCurDayUpLimitValue(int changeValue)
    {
        if (isDoubleEggActive())
        {
            Singleton<NativeDataManager>.Instance.saveDoubleEggCurDayActiveScore(changeValue);
        }else
        {
            Singleton<NativeDataManager>.Instance.saveWeekEndCurDayActiveScore(changeValue);
        }
    }
    /// <summary>
    /// 判断当前时刻的 双蛋活动是否已经开启了
    /// </summary>
    /// <returns></returns>
    private static bool isDoubleEggActive()
    {
        return Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(2).activityIsActive == 1;
    }

    /// <summary>
    /// 获得目前还能获得分数的数值
    /// 上限减去已经获得后还剩下的
    /// </summary>
    /// <returns></returns>
    public static int getCanGetScore()
    {
        // Repeats initData's lookup but as a static method, so it reads TempNetData and
        // NetDataCache directly instead of the instance fields.
        int rank = Singleton<TempNetData>.Instance.EscapeRank;
        List<ScoreData> list = Singleton<NetDataCache>.Instance.getRankList();
        ScoreData data = new ScoreData();
        for (int i = 0; i < list.Count; i++)
        {
            if (Singleton<TempNetData>.Instance.entityId == list[i].eid)
            {
                data = list[i];
            }
        }
        int kills = data.killed;
        // Score is (10 - rank + 1), floored at 0, plus kills. Rank 3 with 2 kills gives 8 + 2 =
        // 10; rank 15 with 4 kills gives -4, floored to 0, then 4.
        int value = 10 - rank + 1;
        if (value < 0)
        {
            value = 0;
        }
        value += kills;
        return value;
    }
}
