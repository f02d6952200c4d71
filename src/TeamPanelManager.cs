/*
 * Runs a five-slot team lobby screen in which slot 0 is the captain and slots 1–4 are members,
 * each slot's widgets bundled into one playerUI. Start loads skin configs, creates five blank
 * members, builds the slot list and fills localized texts. From then on Update polls every half
 * second: checkTeamState reacts to being kicked, to the team ending or dissolving, or to the
 * battle starting, while updateTeamData copies changed members into localTeamData and redraws only
 * those slots through refreshUIAtIndex. playerUIList and localTeamData share indices, so slot i's
 * data always pairs with slot i's widgets. The back button and Escape open a confirm dialog whose
 * callback dissolves or quits the team.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamPanelManager : MonoBehaviour
{

    /// <summary>
    /// Widgets of one team slot, kept together so a slot can be redrawn by index alone; the captain
    /// slot passes null for kickBtn and uses the captain tag label as infoLabel.
    /// </summary>
    public struct playerUI
    {
        public UILabel nameLabel;
        public UISprite skinIcon;
        public UILabel infoLabel;
        public UIButton kickBtn;
        public UISprite borderSprite;

        public playerUI(UILabel nLabel, UISprite sIcon, UILabel iLabel, UIButton kBtn, UISprite bSprite)
        {
            nameLabel = nLabel;
            skinIcon = sIcon;
            infoLabel = iLabel;
            kickBtn = kBtn;
            borderSprite = bSprite;
        }
    }

    public UILabel m_labelInfo;

    public UIButton m_btnStart;
    public UIButton m_btnStart2;

    public UIButton m_btnBack;

    public UILabel m_labelStart;
    public UILabel m_labelStart2;

    public UILabel m_labelTitle;
    public UILabel m_labelTeamId;
    public UILabel m_labelArenaName;

   
    public UILabel m_labelWaitBegin;

    //captain
    public UILabel m_labelCaptainTag;
    public UILabel m_labelCaptainName;
    public UISprite m_sprCaptainIcon;
    public UISprite m_sprCaptainBg;
    public UISprite m_sprCaptainBorder;

    //member 1
    public UIButton m_btnKickOff_1;
    public UILabel m_labelKickOff_1;

    public UILabel m_labelMemberName_1;
    public UISprite m_sprMemberIcon_1;
    public UISprite m_sprBorderIcon_1;

    //member 2
    public UIButton m_btnKickOff_2;
    public UILabel m_labelKickOff_2;

    public UILabel m_labelMemberName_2;
    public UISprite m_sprMemberIcon_2;
    public UISprite m_sprBorderIcon_2;

    //member 3
    public UIButton m_btnKickOff_3;
    public UILabel m_labelKickOff_3;

    public UILabel m_labelMemberName_3;
    public UISprite m_sprMemberIcon_3;
    public UISprite m_sprBorderIcon_3;

    //member 4
    public UIButton m_btnKickOff_4;
    public UILabel m_labelKickOff_4;

    public UILabel m_labelMemberName_4;
    public UISprite m_sprMemberIcon_4;
    public UISprite m_sprBorderIcon_4;

    /// <summary>
    /// Seconds gathered since the last poll; Update sets it back to zero once it reaches 0.5.
    /// </summary>
    private float passingTime = 0.0f;
    /// <summary>
    /// Count of occupied slots, recounted from localTeamData by refreshUIAtIndex each time a slot
    /// is redrawn.
    /// </summary>
    private int curPlayerNum = 0;

    /// <summary>
    /// Filled by initPlayerUI in slot order: index 0 is the captain, indexes 1 to 4 are members one
    /// to four.
    /// </summary>
    private List<playerUI> playerUIList = new List<playerUI>();
    /// <summary>
    /// Five placeholder members made in initData; updateTeamData overwrites their fields in place
    /// rather than replacing them, and a userId of zero or less marks an empty slot.
    /// </summary>
    private List<TeamMemModel> localTeamData = new List<TeamMemModel>();

    private List<SkinItemConfig> skinConfigList = new List<SkinItemConfig>();
    /// <summary>
    /// Fallback head sprite, used for empty slots and for skins that have no entry in
    /// skinConfigList.
    /// </summary>
    private const string defaultHeadIcon = "char_0";

    // Use this for initialization
    void Start()
    {
        initData();
        initUI();
    }
    
    void initData()
    {
        skinConfigList = LoadSkill.getSkinConfigList();

        // Five entries to match the five widget slots, so index i of the member list from
        // TeamManager lines up with slot i here.
        for (var i = 0; i < 5; i++)
        {
            localTeamData.Add(new TeamMemModel());
        }
    }

    void initUI()
    {
        initPlayerUI();
        initLanguage();
    }

    void initLanguage()
    {
        m_labelCaptainTag.text = LanguageManager.Instance.getLanguageByTID("team_captain");

        m_labelTitle.text = LanguageManager.Instance.getLanguageByTID("team") + "ID:";
        m_labelInfo.text = LanguageManager.Instance.getLanguageByTID("team_panel_info2");

        m_labelWaitBegin.text = LanguageManager.Instance.getLanguageByTID("team_panel_wait");

        m_labelStart.text = LanguageManager.Instance.getLanguageByTID("start");
        m_labelStart2.text = LanguageManager.Instance.getLanguageByTID("start");

        m_labelArenaName.text = LanguageManager.Instance.getLanguageByTID(AgeManager.Instance.getArenaTidByType(TeamManager.Instance.RoomType));
        m_labelTeamId.text = TeamManager.Instance.TeamId;

        // The null check lets a scene that leaves a kick label unassigned skip it instead of
        // failing.
        var kickLabelList = new ArrayList() { m_labelKickOff_1, m_labelKickOff_2, m_labelKickOff_3, m_labelKickOff_4 };

        foreach (UILabel kickLabel in kickLabelList)
        {
            if (kickLabel != null)
            {
                kickLabel.text = LanguageManager.Instance.getLanguageByTID("team_kick");
            }
        }
    }

    void initPlayerUI()
    {
        // The captain slot has no kick button, so every loop that touches kickBtn starts at index
        // 1.
        var PlayerCaptainUI = new playerUI(m_labelCaptainName, m_sprCaptainIcon, m_labelCaptainTag, null, m_sprCaptainBorder);
        var PlayerUIOne = new playerUI(m_labelMemberName_1, m_sprMemberIcon_1, m_labelKickOff_1, m_btnKickOff_1, m_sprBorderIcon_1);
        var PlayerUITwo = new playerUI(m_labelMemberName_2, m_sprMemberIcon_2, m_labelKickOff_2, m_btnKickOff_2, m_sprBorderIcon_2);
        var PlayerUIThree = new playerUI(m_labelMemberName_3, m_sprMemberIcon_3, m_labelKickOff_3, m_btnKickOff_3, m_sprBorderIcon_3);
        var PlayerUIFour = new playerUI(m_labelMemberName_4, m_sprMemberIcon_4, m_labelKickOff_4, m_btnKickOff_4, m_sprBorderIcon_4);

        playerUIList.Add(PlayerCaptainUI);
        playerUIList.Add(PlayerUIOne);
        playerUIList.Add(PlayerUITwo);
        playerUIList.Add(PlayerUIThree);
        playerUIList.Add(PlayerUIFour);

        //is captain
        if (TeamManager.Instance.IsCaptain)
        {
            var nick = UserDataManager.Instance.NickName;
            m_labelCaptainName.text = nick;
            var resId = UserDataManager.Instance.GetSkinResID();
            GzLoadAtlasManager.Instance.SetHeadSprite(m_sprCaptainIcon, "char_" + resId, "heroHead");

            GzLoadAtlasManager.Instance.SetSpriteByBorderId(m_sprCaptainBorder, UserDataManager.Instance.GetCurSelectBorder());
            
            m_labelWaitBegin.gameObject.SetActive(false);
            m_btnStart.gameObject.SetActive(false);
            m_btnStart2.gameObject.SetActive(true);
        }
        else
        {
            m_btnStart.gameObject.SetActive(false);
            m_btnStart2.gameObject.SetActive(false);
        }

        //not captain
        for (var i = 1; i < playerUIList.Count; i++)
        {
            var ui = playerUIList[i];
            ui.nameLabel.gameObject.SetActive(false);
            ui.kickBtn.gameObject.SetActive(false);
            ui.kickBtn.transform.parent.gameObject.SetActive(false);
            UIEventListener.Get(ui.kickBtn.gameObject).onClick = OnKickButton;
        }
    }

    /// <summary>
    /// Finds the clicked slot by comparing GameObjects and kicks the userId stored in localTeamData
    /// at that index, that is, the member last drawn into that slot.
    /// </summary>
    private void OnKickButton(GameObject button)
    {
        Singleton<AudioManager>.Instance.playButton();

        for(var i = 1;i < playerUIList.Count; i++)
        {
            var ui = playerUIList[i];
            if (ui.kickBtn.gameObject == button)
            {
                var uid = localTeamData[i].userId;
                TeamManager.Instance.kickOffMember(uid);
                Debugger.Log("kick id :" + uid);
            }
        }

    }

    public void onClickStartBtn()
    {
        Singleton<AudioManager>.Instance.playButton();
        TeamManager.Instance.startTeamBattle(false);
    }

    /// <summary>
    /// Escape in Update also comes here; both branches lay out the same four buttons and differ
    /// only in the callback and the tip code passed to setTips.
    /// </summary>
    public void onClickBackBtn()
    {
        Singleton<AudioManager>.Instance.playButton();
        UIManager.CreateUI(UIType.UI_TeamSelectTips);

        if (TeamManager.Instance.IsCaptain)
        {
            var ui = UIManager.GetUI(UIType.UI_TeamSelectTips).GetComponent<TeamTipsSelected>();
            ui.setButtonCallback(dissolveCallBack);
            ui.setTips(1);

            ui.Button_ok.gameObject.SetActive(false);
            ui.Button_RtBy.gameObject.SetActive(false);
            ui.Button_Cancel.gameObject.SetActive(true);
            ui.Button_Confirm.gameObject.SetActive(true);
        }
        //not captain
        else
        {
            var ui = UIManager.GetUI(UIType.UI_TeamSelectTips).GetComponent<TeamTipsSelected>();
            ui.setButtonCallback(quitCallBack);
            ui.setTips(2);
            
            ui.Button_ok.gameObject.SetActive(false);
            ui.Button_RtBy.gameObject.SetActive(false);
            ui.Button_Cancel.gameObject.SetActive(true);
            ui.Button_Confirm.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// A button value of 0 returns without touching the team; any other value dissolves it and pops
    /// the top UI.
    /// </summary>
    private void dissolveCallBack(int mode, int button)
    {
        if (button == 0)
        {
            return;
        }

        TeamManager.Instance.dissolveTeam();
        UIManager.PopUI();
    }

    /// <summary>
    /// Same contract as dissolveCallBack: 0 returns, anything else quits the team and pops the top
    /// UI.
    /// </summary>
    private void quitCallBack(int mode, int button)
    {
        if (button == 0)
        {
            return;
        }

        TeamManager.Instance.quitTeam();
        UIManager.PopUI();
    }

    // Update is called once per frame
    void Update()
    {
        passingTime += Time.deltaTime;

        //每0.5秒查询一次队伍状态，判断 开始/退出/解散/踢人 状态
        if (passingTime >= 0.5f)
        {
            passingTime = 0.0f;
            checkTeamState();
            updateTeamData();
        }

        // Runs every frame, unlike the state check and data refresh, which run only on the
        // half-second poll.
        TeamManager.Instance.update();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onClickBackBtn();
        }
    }

    void checkTeamState()
    {
        // The state is read from TeamManager; each handled state first resets TeamManager, and the
        // kicked case pops UI_Team by type rather than the top UI.
        switch (TeamManager.Instance.Team_State)
        {
            //1. 用户被踢出房间
            case TeamManager.TEAM_STATE.TEAM_STATE_Be_KickOff:
                TeamManager.Instance.reset();
                TipsManager.Instance.showTeamTips(4);
                UIManager.PopUI(UIType.UI_Team);
                break;

            //2. 房间解散、退出
            case TeamManager.TEAM_STATE.TEAM_STATE_End:
            // End and dissolve share one branch; a captain is not closed here, since the captain's
            // own path goes through dissolveCallBack, which pops the UI itself.
            case TeamManager.TEAM_STATE.TEAM_STATE_Dissolve:
                //如果自己是队长，则自己退出队伍；否则只会被动退出
                if (!TeamManager.Instance.IsCaptain)
                {
                    TeamManager.Instance.reset();
                    TipsManager.Instance.showTeamTips(5);
                    UIManager.PopUI();
                }
                break;

            //3. 开始战斗
            case TeamManager.TEAM_STATE.TEAM_STATE_HasBegin:

                if (UserDataManager.Instance.getIsFirstGame())
                { // 标记为首次开始游戏
                    UserDataManager.Instance.setIsFirstGame();
                }
                TeamManager.Instance.reset();

                if (UserDataManager.Instance.getIsFirstGame())
                { // 处理在回调中catch结果为首次游戏再次初始化设置新手引导标记为false
                    UserDataManager.Instance.setIsFirstGame();
                }
                //连接GameServer
                NetManager.Instance.onConnectSocket();
                break;

            default:
                break;
        }
    }

    //队伍成员数据 判断是否更新
    void updateTeamData()
    {
        Debugger.Log("updateTeamData");

        // Without this flag the loop below would compare every slot on each poll.
        if (!TeamManager.Instance.DataChanged)
        {
            return;
        }
        Debugger.Log("Data Change");

        //遍历每一个成员数据
        List<TeamMemModel> tempTeamData = TeamManager.Instance.getTeamMembers();
        // Slots are compared by userId only. For example, if slot 2 holds userId 0 locally and
        // 1234 from the server, all seven fields are copied and slot 2 is redrawn; a member who
        // keeps the same userId but changes skin or nick is not redrawn.
        for (var i = 0; i < tempTeamData.Count; i++)
        {
            Debugger.Log("net uid :" + tempTeamData[i].userId + ", local uid:" + localTeamData[i].userId);

            //1. 数据不一致的项才更新UI
            if (tempTeamData[i].userId != localTeamData[i].userId)
            {
                //更新本地对象
                localTeamData[i].userId = tempTeamData[i].userId;
                localTeamData[i].eid = tempTeamData[i].eid;
                localTeamData[i].nick = tempTeamData[i].nick;
                localTeamData[i].leader = tempTeamData[i].leader;
                localTeamData[i].skinId = tempTeamData[i].skinId;
                localTeamData[i].headId = tempTeamData[i].headId;
                localTeamData[i].index = tempTeamData[i].index;
                //更新UI
                refreshUIAtIndex(i);
            }
        }
    }

    /// <summary>
    /// Redraws one slot from localTeamData, then recounts players and sets which start button a
    /// captain sees.
    /// </summary>
    void refreshUIAtIndex(int refreshIndex)
    {
        Debugger.Log("refreshUIAtIndex：" + refreshIndex);
        var ui = playerUIList[refreshIndex];
        var memData = localTeamData[refreshIndex];

        Debugger.Log("data index: " + memData.index + ", eid: " + memData.eid + ", userId: "
            + memData.userId + ", nick: " + memData.nick + ", skinId: " + memData.skinId);

        //1. 某索引玩家退出队伍
        if (memData.userId <= 0)
        {
            ui.nameLabel.gameObject.SetActive(false);
            GzLoadAtlasManager.Instance.SetHeadSprite(ui.skinIcon, defaultHeadIcon, "heroHead");
            ui.borderSprite.gameObject.SetActive(false);

            //是队长的话隐藏 踢人按钮
            if (TeamManager.Instance.IsCaptain)
            {
                ui.kickBtn.gameObject.SetActive(false);
                ui.kickBtn.transform.parent.gameObject.SetActive(false);
            }
        }
        //2. 某索引玩家进入队伍
        else
        {
            ui.nameLabel.text = memData.nick;
            ui.nameLabel.gameObject.SetActive(true);

            // An unknown skinId falls back to the default head rather than loading a sprite name
            // that may not exist.
            var skin = getSkinCfgByID(memData.skinId);
            if (skin != null)
            {
                GzLoadAtlasManager.Instance.SetHeadSprite(ui.skinIcon, "char_" + skin.skinId, "heroHead");
            }
            else
            {
                GzLoadAtlasManager.Instance.SetHeadSprite(ui.skinIcon, defaultHeadIcon, "heroHead");
            }
            GzLoadAtlasManager.Instance.SetSpriteByBorderId(ui.borderSprite, memData.headId);

            //是队长，且不是自己时显示踢人按钮
            if (TeamManager.Instance.IsCaptain && (!memData.isCaptain()))
            {
                ui.kickBtn.gameObject.SetActive(true);
                ui.kickBtn.transform.parent.gameObject.SetActive(true);
            }
        }

        curPlayerNum = 0;
        foreach (var mem in localTeamData)
        {
            if (mem.userId > 0)
            {
                curPlayerNum++;
            }
        }

        //is captain
        if (TeamManager.Instance.IsCaptain)
        {
            // Captain plus one member gives curPlayerNum 2, so m_btnStart is shown and m_btnStart2
            // hidden; a captain alone gives 1, which shows m_btnStart2 instead.
            if(curPlayerNum >=2)
            {
                m_btnStart.gameObject.SetActive(true);
                m_btnStart2.gameObject.SetActive(false);
            }
            else
            {
                m_btnStart.gameObject.SetActive(false);
                m_btnStart2.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first config whose id matches, or null when none does, which
    /// callers turn into the default head.
    /// </summary>
    SkinItemConfig getSkinCfgByID(int skinID)
    {
        foreach (SkinItemConfig skiCfg in skinConfigList)
        {
            if (skiCfg.id == skinID)
            {
                return skiCfg;
            }
        }
        return null;
    }

    /// <summary>
    /// Opens the short-lived tips popup and asks TipsManager for code 7, which TeamTipsEasy.setTips
    /// maps to Label_Renshu.
    /// </summary>
    public void onClickStartGrayBtn()
    {
        Singleton<AudioManager>.Instance.playButton();
        UIManager.CreateUI(UIType.UI_TeamEasyTips);
        TipsManager.Instance.showTeamTips(7);
    }
}
