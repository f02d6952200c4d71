/*
 * Keeps the game's NGUI panels on a static stack. Each create call loads a prefab from Resources,
 * adds it under the UI root, wraps it in a UIClass holding its type and object, and pushes it. The
 * pop and remove calls destroy those objects and expose the panel below. A second stack holds
 * message panels apart from the main one, and a single loading overlay is tracked in loadObject.
 * Creating and popping also make a native ad call that depends on whether the login panel is on
 * top, and most stack changes end by calling the Lua function RefreshBorderTipEffect on
 * ViewLoginPanel. All state is static, so every caller shares the same stacks and overlay.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Collections;



public class UIManager
{

    /// <summary>
    /// Holds the one loading overlay instance, or null when none is shown. showLoading sets and
    /// clears it, IsLoading reads it, and the request setters reach the overlay's
    /// LoadingPanelManager through it.
    /// </summary>
    static public GameObject loadObject;

            #region //****************界面逻辑********************////

    /// <summary>
    /// Main panel stack, where the top entry is the panel the player currently sees.
    /// GetStackTopUIType, GetUI, check and the pop methods all read this stack, and entries pushed
    /// onto message_stack are invisible to them.
    /// </summary>
    public static Stack<UIClass> m_stack = new Stack<UIClass>();

    /// <summary>
    /// Separate stack for message panels. Only the UI_MessageTips case of CreateUI pushes here, and
    /// only GetMessageUI and PopMessageUI read or pop it, so PopAll leaves it untouched.
    /// </summary>
    public static Stack<UIClass> message_stack = new Stack<UIClass>();
    /// <summary>
    /// True while an overlay made by showLoading exists. hideLoading nulls the field at once, so
    /// this turns false in the same call.
    /// </summary>
    public static bool IsLoading()
    {
        return loadObject != null;
    }
    /// <summary>
    /// Loads the Lua panel from the default "UIPanels" folder in Resources. For example,
    /// CreateUIOfLua("ShopPanel") loads "UIPanels/ShopPanel".
    /// </summary>
    public static UIClass CreateUIOfLua(string prefabName)
    {
        return CreateUIOfLua("UIPanels", prefabName);
    }
    /// <summary>
    /// Creates a Lua-driven panel and pushes it with type UI_LUA_UI, storing prefabName in
    /// luaUI_Name so GetCurTopUIEventName can report it. Unlike CreateUI there is no duplicate
    /// check against the top of the stack, so calling it twice pushes two entries.
    /// </summary>
    public static UIClass CreateUIOfLua(string path, string prefabName)
    {

 
        // This is the same three-part condition used in CreateUI and PopUI. Because &&
        // short-circuits, CanAvoidAd and showTuiaDobberAd are only evaluated when the flag before
        // them is true.
        if (GzAdManager.SHOW_TUIA_AD && !Singleton<AvoidAdActivity>.Instance.CanAvoidAd() && GzAdManager.showTuiaDobberAd())
        {
            // Opening the Lua "LoginPanel" asks the native side for "showAd", and any other panel
            // asks for "closeTuiaDobber". This mirrors the UI_Start rule in CreateUI.
            if (prefabName == "LoginPanel")
            {
                Singleton<AndroidNativeUtils>.Instance.Call("showAd", (int)GzAdManager.AdState.Adjump, 0);
            }
            else
            {
                Singleton<AndroidNativeUtils>.Instance.Call("closeTuiaDobber", (int)GzAdManager.AdState.Adjump);
            }
        }

        // The path is built as folder plus prefab name, e.g. path "UIPanels" and prefabName
        // "BagPanel" give "UIPanels/BagPanel".
        string strPath = path + "/" + prefabName;

        UIClass ui = null;
        Debugger.Log("***********createui type is " + strPath);
        GameObject go = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load(strPath) as GameObject);
     
        ui = new UIClass();
        ui.type = UIType.UI_LUA_UI;
        ui.obj = go;
        ui.luaUI_Name = prefabName;
        m_stack.Push( ui);
        // The name is set before LuaBehaviour is added. Unity runs Awake inside AddComponent, so
        // anything that component reads from the name during Awake already sees prefabName. The
        // name is also what GetUI(string) compares against.
        go.gameObject.name = prefabName;
        go.AddComponent<LuaFramework.LuaBehaviour>();
        // The Lua refresh runs after the push, so the Lua side sees the new panel already on the
        // stack.
        LuaFramework.Util.CallMethod("ViewLoginPanel", "RefreshBorderTipEffect");
        return ui;
    }

    /**
     * 创建指定界面元素，入栈。
     */
    public static UIClass CreateUI(UIType _type)
    {
  
        
        // The ad call runs before any per-type guard, so it happens even when the case below later
        // refuses to create the panel and returns null.
        if (GzAdManager.SHOW_TUIA_AD && !Singleton<AvoidAdActivity>.Instance.CanAvoidAd() && GzAdManager.showTuiaDobberAd())
        {
            if (_type == UIType.UI_Start)
            {
                Singleton<AndroidNativeUtils>.Instance.Call("showAd", (int)GzAdManager.AdState.Adjump, 0);
            }
            else
            {
                Singleton<AndroidNativeUtils>.Instance.Call("closeTuiaDobber", (int)GzAdManager.AdState.Adjump);
            }
        }



        UIClass ui = null;
        Debugger.Log("***********createui type is " + _type);
        // Almost every case follows the same pattern: refuse with null if check finds the same
        // type already on top, instantiate the prefab under UIRoot, then push a new UIClass. Some
        // cases add extra guards, components or a different target stack.
        switch(_type)
        {
            case UIType.UI_Start:
                // check only compares against the top entry. For example, CreateUI(UI_Start) with
                // UI_Start on top returns null, but it succeeds when UI_Start is lower down.
                if (check(_type) == false)
                    return null;
                // Before showing the login panel, the joystick and skill objects are hidden when
                // they exist. Each is null-checked separately because any of them may not have
                // been created yet.
                if(Singleton<GameValues>.Instance.moveJoy != null )
                {
                    Singleton<GameValues>.Instance.moveJoy.SetActive(false);
                }
                if (Singleton<GameValues>.Instance.arrowJoy != null)
                {
                    Singleton<GameValues>.Instance.arrowJoy.SetActive(false);
                }
                if(Singleton<SkillManager>.Instance.SkillObject != null)
                    Singleton<SkillManager>.Instance.SkillObject.SetActive(false);
                Singleton<TempNetData>.Instance.gameState = GameState.E_Game_In_Start;
              
                GameObject go = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/LoginPanel") as GameObject);
                // The object is renamed to "LoginPanel", so GetUI("LoginPanel") can find it by
                // name.
                go.gameObject.name = "LoginPanel";
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go;
                m_stack.Push(ui);

                break;
            // No panel is built for UI_Reconnecting: ui stays null, so nothing is pushed and the
            // method returns null after the Lua refresh.
            case UIType.UI_Reconnecting:

                break;
            case UIType.UI_ChooseSkinPanel:
                if (check(_type) == false)
                    return null;
                Singleton<TempNetData>.Instance.gameState = GameState.E_Game_In_Start;
              
                GameObject go2 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ChooseSkinPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go2;
                m_stack.Push(ui);

                break;
            case UIType.UI_SettingPanel:
                if (check(_type) == false)
                    return null;
                Singleton<TempNetData>.Instance.gameState = GameState.E_Game_In_Start;
              
                GameObject go3 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/SetingPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go3;
                m_stack.Push(ui);

                break;
            case UIType.UI_GuideEnd:
                if (check(_type) == false)
                    return null;
                GameObject go4 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/GuideEndPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go4;
                m_stack.Push(ui);
                break;
            case UIType.UI_GameOver:
                if (check(_type) == false)
                    return null;
               
                GameObject go5 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/GameOverPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go5;
                m_stack.Push(ui);
                break;
            case UIType.UI_Team:
                if (check(_type) == false)
                    return null;
               
                GameObject go2_2 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TeamPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go2_2;
                m_stack.Push(ui);
                break;
            case UIType.UI_ChooseHeroPanel:
                if (check(_type) == false)
                    return null;

                GameObject chooseHeroPanel2 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ChooseHeroPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = chooseHeroPanel2;
                // This is the only case here that sets listener. PopUI calls popUIOfShowThis on it
                // when the hero panel becomes the top again after the panel above it is popped.
                ui.listener = chooseHeroPanel2.GetComponent<ChooseHeroPanel>();
                m_stack.Push(ui);
                break;
            case UIType.UI_ChoosePetPanel:
                if (check(_type) == false)
                    return null;
                GameObject go9 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ChoosePetPanel") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go9;
                m_stack.Push(ui);
                break;
            case UIType.UI_EmailPanel:
               if (check(_type) == false)
                    return null;
                GameObject go10 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/EmailPanel") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go10;
                m_stack.Push(ui);
                break;
            case UIType.UI_NianShouPanel:
                if (check(_type) == false)
                    return null;
                   
                    GameObject goNianShou = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/NianShouActivityPanel") as GameObject);
               
                ui = new UIClass();
                ui.type = _type;
                ui.obj = goNianShou;
                m_stack.Push(ui);
                break;
            case UIType.UI_RechargeActivityPanel:
                if (check(_type) == false)
                    return null;
              
                GameObject goRecharge = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/RechargeActivityPanel") as GameObject);
             
                ui = new UIClass();
                ui.type = _type;
                ui.obj = goRecharge;
                m_stack.Push(ui);
                break;
            case UIType.UI_QualifyRewardPanel:
                if (check(_type) == false)
                    return null;

                GameObject goQualifyRewardPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/QualifyRewardPanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = goQualifyRewardPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_CreateTeam:
               if (check(_type) == false)
                    return null;
                GameObject go11 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TeamCreatePanel") as GameObject);
               
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go11;
                m_stack.Push(ui);
                break;
            case UIType.UI_TeamSelectTips:
                if (check(_type) == false)
                    return null;
                GameObject go12 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TeamTips2") as GameObject);
               
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go12;
                m_stack.Push(ui);
                break;
            case UIType.UI_FreeAd:
                if (check(_type) == false)
                    return null;
                GameObject go13 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/AdPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go13;
                m_stack.Push(ui);
                break;
            case UIType.UI_RoomOver:
                   if (check(_type) == false)
                    return null;
                Debugger.Log("***&&&create UI_RoomOver");
                GameObject roomOverPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/RoomOverPanel") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = roomOverPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_Team5V5Over:
                if(check(_type) == false)
                    return null;
                GameObject team5V5OverPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/Team5V5OverPanel") as GameObject);
           
                ui = new UIClass();
                ui.type = _type;
                ui.obj = team5V5OverPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_TimeActiviyPanel:
                if(check(_type) == false)
                    return null;
              
                GameObject timerActivityPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TimerActivityPanel") as GameObject);
           
                ui = new UIClass();
                ui.type = _type;
                ui.obj = timerActivityPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_UpdateTips:
                if(check(_type) == false)
                    return null;
              
                GameObject updateTipsPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/UpdateTips") as GameObject);
          
                ui = new UIClass();
                ui.type = _type;
                ui.obj = updateTipsPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_NetBadTips:
                if (check(_type) == false)
                    return null;

                GameObject netBadTips = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/Tips_button1") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = netBadTips;
                // NetBadTips is added in code rather than coming from the prefab, so the generic
                // "Tips_button1" prefab gets its behaviour only through this case.
                netBadTips.AddComponent<NetBadTips>();
                m_stack.Push(ui);
                break;
            case UIType.UI_CommonTips:
                if (check(_type) == false)
                    return null;
                GameObject commonTipsPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/CommonTipsPanel") as GameObject);
               
                ui = new UIClass();
                ui.type = _type;
                ui.obj = commonTipsPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_Team5V5Pre:
                if (check(_type) == false)
                    return null;
                GameObject team5V5PlanPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/Team5V5PlanPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = team5V5PlanPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_Team5V5Panel:
                // The 5v5 panel is refused while the mode is battle royale or qualifying, or while
                // any battle royale or qualifying panel is anywhere on the main stack. GetUI's
                // GameObject result is used through Unity's implicit bool conversion, which is
                // true for a live object.
                if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale || GetUI(UIType.UI_BattleRoyalePanel) || GameLogic.ModeManager.getModeType() == EModeType.eQualifying || GetUI(UIType.UI_QualifyingReady) || GetUI(UIType.UI_QualifyingSelect))
                    return null;
                // The top message panel is popped before the duplicate check, so it is removed
                // even when check then refuses and the method returns null.
                PopMessageUI();
  
                if (check(_type) == false)
                    return null;

                GameObject team5V5Panel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/Team5V5Panel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = team5V5Panel;
                m_stack.Push(ui);
                break;
            case UIType.UI_MessageTips:
                // Message tips are guarded by looking through the whole message stack, not just
                // its top, so at most one UI_MessageTips entry exists there at a time. It is
                // pushed onto message_stack, so GetStackTopUIType and PopUI ignore it.
                if (GetMessageUI(_type) != null)
                    return null; 
                GameObject messageTips = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/MessageTips") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = messageTips;
                message_stack.Push(ui);
                break;

            case UIType.UI_Team5V5Return:
                if (GetMessageUI(_type) != null)
                    return null;
                GameObject team5V5Return = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ReturnGame") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = team5V5Return;
                m_stack.Push(ui);
                break;
            case UIType.UI_MoreGames:
                if(GetMessageUI(_type) !=null)
                    return null; 
                GameObject go14 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/MoreGamePanel") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go14;
                m_stack.Push(ui);
                break;
            case UIType.UI_SharePanel:
                if(GetMessageUI(_type) != null)
                    return null;
                GameObject sharePanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/SharePanel") as GameObject);
               
                ui = new UIClass();
                ui.type = _type;
                ui.obj = sharePanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_SingleLimitedResultView:
                if(check(_type) == false)
                    return null; 
                GameObject go17 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TimerOverPanel") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = go17;
                m_stack.Push(ui);
                break;
            case UIType.UI_DiamondStore:
            // Both store types share the StorePanel prefab, and SetStoreType tells the panel which
            // one to show. Because check compares exact types, opening the diamond store on top of
            // the gold store is allowed.
            case UIType.UI_GlodCoinStore:
                if (check(_type) == false)
                    return null;
                GameObject storePanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/StorePanel") as GameObject);
                StorePanelManager store = storePanel.GetComponent<StorePanelManager>();
                store.SetStoreType(_type);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = storePanel;
                m_stack.Push(ui);
                break;        
               
                 case UIType.UI_newMoneySystem :
                 if(check(_type) == false)
                    return null;
                 GameObject giftPanel= NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/GiftPanel") as GameObject);
                         
                ui = new UIClass();
                ui.type = _type;
                ui.obj = giftPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_GIFT_BOX:
                if (check(_type) == false)
                    return null;
                GameObject boxPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/BoxPanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = boxPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_FirstCharge:
                    if(check(_type) == false)
                    return null;
                    GameObject firstPayPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/FirstPayPanel") as GameObject);
                   
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = firstPayPanel;
                    m_stack.Push(ui);
                    break;
             case UIType.UI_UpdateTips2:
                if(check(_type) == false)
                    return null;
                GameObject updateTips2 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/UpdateTips2") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = updateTips2;
                m_stack.Push(ui);
                break;
             case UIType.UI_FirstChargeSuc :
                 if(check(_type) == false)
                    return null; 
                 GameObject firstPayPanel2 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/FirstPayPanel2") as GameObject);
              
                ui = new UIClass();
                ui.type = _type;
                ui.obj = firstPayPanel2;
                m_stack.Push(ui);
                break;
             case UIType.UI_NewHeroPanel:
                if(check(_type) == false)
                    return null;

                 GameObject newHeroPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/NewHeroPanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = newHeroPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_RelivePanel:
                if (check(_type) == false)
                    return null;
                GameObject relivePanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ResurrectionPanel") as GameObject);
               
                ui = new UIClass();
                ui.type = _type;
                ui.obj = relivePanel;
                m_stack.Push(ui);
                break;

            case UIType.UI_RelivePanel2 :
                if(check(_type) == false)
                    return null;
                 GameObject relivePanel2 = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ResurrectionPanel2") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = relivePanel2;
                m_stack.Push(ui);
                break;
              case UIType.UI_NoticePanel :
                    if(check(_type) == false)
                    return null;
                    GameObject noticePanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/NoticePanel") as GameObject);
                   
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = noticePanel;
                    m_stack.Push(ui);
                    break;
            case UIType.UI_BattleRoyalePanel:
                if (check(_type) == false)
                    return null;
                GameObject battleRoyalePanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/BattleRoyalePanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = battleRoyalePanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_BattleRoyaleEndPanel:
                if (check(_type) == false)
                    return null;
                GameObject battleRoyaleEndPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/BattleRoyaleOverPanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = battleRoyaleEndPanel;
                m_stack.Push(ui);
                break;

            case UIType.UI_QualifyingReady:
                if (check(_type) == false)
                    return null;
                GameObject teamQualifyingPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TeamQualifyingPanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = teamQualifyingPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_QualifyingSelect:
                if (check(_type) == false)
                    return null;
                GameObject qualifyingSelectPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TeamQualifyingSelectPanel") as GameObject);
                ui = new UIClass();
                ui.type = _type;
                ui.obj = qualifyingSelectPanel;
                m_stack.Push(ui);
                break;

            case UIType.UI_QualifyInfo:
                if (check(_type) == false)
                    return null;
                GameObject qualifyInfoPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/QualifyingInfoPanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = qualifyInfoPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_QualifyingRewardInfo:
                if (check(_type) == false)
                    return null;

                GameObject qualifyingRewardInfoPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TeamQualifyingInfoPanel") as GameObject);
               
                ui = new UIClass();
                ui.type = _type;
                ui.obj = qualifyingRewardInfoPanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_QualifyingSettlement:
                if (check(_type) == false)
                    return null;

                GameObject qualifyingSettlePanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TeamQualifyingOverPanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = qualifyingSettlePanel;
                m_stack.Push(ui);
                break;
            case UIType.UI_QualifyingSeasonSettlement:
                if (check(_type) == false)
                    return null;
                // Besides the duplicate check, the season settlement panel is skipped on the
                // player's first game and when the login panel is nowhere on the stack. It reuses
                // the same prefab as UI_QualifyInfo but is pushed under its own type.
                if (Singleton<UserDataManager>.Instance.getIsFirstGame())
                    return null;
                if (GetUI(UIType.UI_Start) == null)
                    return null;
                GameObject qualifyingSeasonSettlePanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/QualifyingInfoPanel") as GameObject);

                ui = new UIClass();
                ui.type = _type;
                ui.obj = qualifyingSeasonSettlePanel;
                m_stack.Push(ui);
                break;
               case UIType.UI_BuyHeroActivities :
                    if(check(_type) == false)
                    return null;
                    if(Singleton<UserDataManager>.Instance.getIsFirstGame())return null;
                    // The hero activity panel needs at least one of the login, skin or hero panels
                    // to be somewhere in the stack. Otherwise creation is refused.
                    if(GetUI(UIType.UI_Start) == null && GetUI(UIType.UI_ChooseSkinPanel) == null &&GetUI(UIType.UI_ChooseHeroPanel) == null )
                        return null;
                    GameObject heroActivityPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ChristmasHeroPanel") as GameObject);
                  
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = heroActivityPanel;
                    m_stack.Push(ui);
                    break;
               case UIType.UI_SevenLoginActivity :
                    if(check(_type) == false)
                    return null; 
                    GameObject sevenLoginActivityPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ContinuousLoginPanel") as GameObject);
                 
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = sevenLoginActivityPanel;
                    m_stack.Push(ui);
                    break;
                 case UIType.UI_ChristmasPanel :
                    if(check(_type) == false)
                    return null; 
                    GameObject christmasPanel;
                    // When GetChannel returns 8, the "_hw" variant of the prefab is loaded; any
                    // other value loads the default ChristmasPanel.
                    if(NetForNotice.Instance.GetChannel() == 8)
                    {
                        christmasPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ChristmasPanel_hw") as GameObject);
                    }
                    else
                    {
                        christmasPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ChristmasPanel") as GameObject); 
                    }
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = christmasPanel;
                    m_stack.Push(ui);
                    break;
                 case UIType.UI_TheatrePanel :
                    if(check(_type) == false)
                    return null;
                    GameObject theatrePanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/TheatrePanel") as GameObject);
                   
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = theatrePanel;
                    m_stack.Push(ui);
                    break;
                case UIType.UI_OneDollarPanel:
                    if (check(_type) == false)
                        return null;
                    GameObject oneDollarPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/YiYuanPanel") as GameObject);

                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = oneDollarPanel;
                    m_stack.Push(ui);
                    break;
                case UIType.UI_BuyHeroPanel:
                    if(check(_type) == false)
                        return null;
                    GameObject buyHeroPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/LimitedtimeSalePanel") as GameObject);

                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = buyHeroPanel;
                    m_stack.Push(ui);
                    break;
                case UIType.UI_NewPlayerPanel:
                    if(check(_type) == false)
                        return null;
                    GameObject newPlayerPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ViewNewPlayerCardPanel") as GameObject);
                  
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = newPlayerPanel;
                    m_stack.Push(ui);
                    break;
                case UIType.UI_DoubleDenierPanel:
                    if(check(_type) == false)
                        return null;
                    GameObject doubleDenierPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ActivityPanel") as GameObject);
                  
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = doubleDenierPanel;
                    m_stack.Push(ui);
                    break;
                case UIType.UI_ActivityEggPanel:
                    if(check(_type) == false)
                        return null;
                    GameObject activityEggPanel = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load("UIPanels/ViewEggActivityPanel") as GameObject);
                   
                    ui = new UIClass();
                    ui.type = _type;
                    ui.obj = activityEggPanel;
                    m_stack.Push(ui);
                    break;
        }
        // This runs for every type that reaches the end of the switch, including types with no
        // case. It is skipped only by the early returns above.
        LuaFramework.Util.CallMethod("ViewLoginPanel", "RefreshBorderTipEffect");
        // ui remains null for UI_Reconnecting and for any type not handled by a case, so those
        // calls return null without touching either stack.
        if(ui != null)
        return ui;
        return null;
    }
    /// <summary>
    /// Returns false only when the main stack is non-empty and its top entry already has this type.
    /// An empty stack always passes. This stops the same panel being stacked directly on itself but
    /// allows duplicates further down.
    /// </summary>
    private static bool check(UIType type)
    {
        if(m_stack.Count > 0)
        {
            UIClass ui = m_stack.Peek();
            if (ui.type == type)
                return false;
        }
        return true;
    }
    /**
     * 获取当前栈顶ui类型。
     */
    public static UIType GetStackTopUIType()
    {
        // UI_Null stands for an empty stack, so callers can compare against it without checking
        // Count first.
        if(m_stack.Count > 0)
            return m_stack.Peek().type;
        return UIType.UI_Null;
    }
    /**
     * 获取当前栈顶ui。
     */
    public static GameObject GetStackTopObj()
    {
        // Returns null on an empty stack instead of letting Stack.Peek throw.
        if(m_stack.Count > 0)
            return m_stack.Peek().obj;
        return null;
    }
    /**
     * 获取指定ui
     */
    public static GameObject GetUI(UIType type)
    {
        // Stack.ToArray lists items from top to bottom, so the first match found is the topmost
        // entry of that type.
        UIClass[] arr = m_stack.ToArray();
        foreach(UIClass ui in arr)
        {
            if(ui != null)
                if(ui.type == type)
                    return ui.obj;
        }
        return null;
    }

    /// <summary>
    /// Searches by GameObject name rather than type. It matches Lua panels, which are named after
    /// their prefab, and the login panel, which is renamed "LoginPanel".
    /// </summary>
    public static GameObject GetUI(string panelName)
    {
        UIClass[] arr = m_stack.ToArray();
        foreach(UIClass ui in arr)
        {
            if(ui != null)
                if(ui.obj.name == panelName)
                    return ui.obj;
        }
        return null;
    }
    /**
     * 弹出所有
     */
    public static void PopAll()
    {
        Debugger.Log("***&&&PopAll");
        // Each PopUI call runs the full pop sequence for every intermediate top. With stack
        // [Email, Start] (top first), popping Email exposes Start, so SendGetCurStar fires once
        // before Start itself is popped and the top becomes UI_Null.
        while(m_stack.Count > 0)
        {
            PopUI();
        }
    }
    /// <summary>
    /// Order matters here. The top is popped first, so the ad choice, the listener callback and the
    /// star request all look at the newly exposed panel. On an empty stack nothing is destroyed,
    /// but the ad call and Lua refresh still run with UI_Null as the top.
    /// </summary>
    public static void PopUI()
    {
        if(m_stack.Count > 0)
        {
            UIClass ui = m_stack.Pop();
            Debugger.Log("***&&&PopUI type is " + ui.GetType());
            GameObject.Destroy(ui.obj);
        }

        if (GzAdManager.SHOW_TUIA_AD && !Singleton<AvoidAdActivity>.Instance.CanAvoidAd() && GzAdManager.showTuiaDobberAd())
        {
            if (GetStackTopUIType() == UIType.UI_Start)
            {
                Singleton<AndroidNativeUtils>.Instance.Call("showAd", (int)GzAdManager.AdState.Adjump, 0);
            }
            else
            {
                Singleton<AndroidNativeUtils>.Instance.Call("closeTuiaDobber", (int)GzAdManager.AdState.Adjump);
            }
        }
      
        // The listener callback is wrapped so that an exception in it is logged without skipping
        // the star request and Lua refresh below.
        try
        {
            if (m_stack.Count > 0)
            {
                UIClass ui = m_stack.Peek();
                if (ui.listener != null)
                {
                    ui.listener.popUIOfShowThis();
                }
            }
        }
        catch (Exception)
        {
            Debug.LogError("popUI时出错");
        }
        // Returning to the login panel triggers SendGetCurStar. This also happens when PopAll
        // passes through the login panel on its way to an empty stack.
        if(GetStackTopUIType() == UIType.UI_Start)
            Singleton<BattleOverData>.Instance.SendGetCurStar();
        LuaFramework.Util.CallMethod("ViewLoginPanel", "RefreshBorderTipEffect");
    }

    /**
     *栈顶移除指定ui
     */
    public static void RemoveUI(UIType type)
    {
        // Entries above the match are parked on a temporary stack and pushed back afterwards.
        // Popping twice keeps their original order. For example, with A, B, C from the top,
        // removing B pops A, destroys B, then restores A, giving A, C.
        Stack<UIClass> tempStack = new Stack<UIClass>();
        while(m_stack.Count > 0)
        {
            UIClass ui = m_stack.Pop();
            // Only the topmost entry of the type is removed. If none matches, every entry goes
            // through tempStack and returns in its original order.
            if(ui.type == type)
            {
                GameObject.Destroy(ui.obj);
                break;
            }
            tempStack.Push(ui);
        }
        while(tempStack.Count > 0)
        {
            UIClass ui = tempStack.Pop();
            m_stack.Push(ui);
        }
        LuaFramework.Util.CallMethod("ViewLoginPanel", "RefreshBorderTipEffect");
    }
    /**
     * 连续弹出直到弹出有指定类型的元素为止。
     */
    public static void PopUI(UIType type)
    {
        // Pops and destroys entries down to and including the first one of the given type. If the
        // type is absent, the whole main stack is emptied. Unlike PopUI(), no ad call, listener
        // callback or Lua refresh happens here.
        while(m_stack.Count > 0)
        {
            bool tag = false;
            UIClass ui = m_stack.Pop();
            if(ui.type == type)
                tag = true;
            GameObject.Destroy(ui.obj);
            if(tag)break;
        }
    }
    #endregion
    #region
    public static GameObject GetMessageUI(UIType type)
    {
        // Scans the message stack from top to bottom, skipping null entries, and returns the first
        // object of the type.
        UIClass[] arr = message_stack.ToArray();
        foreach(UIClass ui in arr)
        {
            if(ui != null)
                if(ui.type == type)
                    return ui.obj;
        }
        return null;
    }

    /// <summary>
    /// Removes only the top message entry. With an empty message stack it does nothing.
    /// </summary>
    public static void PopMessageUI()
    {
        if(message_stack.Count > 0)
        {
            UIClass ui = message_stack.Pop();
            if(ui != null)
            {
                Debugger.Log("***&&&PopUI type is " + ui.GetType());
                GameObject.Destroy(ui.obj);
            }
        }
    }
    #endregion
    #region
    //设置发请求的类型.
    public static void setLoadingResquestType(string type){
        // Forwards the request type to the overlay's LoadingPanelManager. When no overlay is
        // shown, or it lacks that component, the call does nothing.
        if(loadObject)
        {
            LoadingPanelManager loadingManager = loadObject.gameObject.GetComponent<LoadingPanelManager>();
            if (loadingManager)
            {
                loadingManager.setResquestType(type);
            }
        }
    }

    public static void setLoadingResquestResult(string result)
    {
    }
    // 设置请求返回的结果.传入errorcode，然后到操作里面获取.
    public static void setLoadingResquestErrorCode(string errorCode)
    {
        // As with the request type, the error code is only stored when an overlay with a
        // LoadingPanelManager exists at the time of the call.
        if (loadObject) {
			LoadingPanelManager loadingManager = loadObject.gameObject.GetComponent<LoadingPanelManager> ();
			if (loadingManager) {
				loadingManager.setResquestErrorCode (errorCode);
			}
        }
    }
    public static void showCollider(){
        
       // Shows the overlay with ani false, so its "Sprite/allNode" child is hidden and only the
       // overlay itself appears.
       showLoading(true, false);  
   }
    //隐藏遮罩，不传ani.直接true.有动画
    public static void hideLoading(){
      
        showLoading(false);
    }
    //show==true.调用就显示动画，false.直接隐藏.
    public static void showLoading(bool show, bool ani = true)
    {
        // Showing is idempotent: a second show while an overlay exists returns early, so the ani
        // flag of the later call has no effect until the overlay is hidden and shown again.
        if (show) {
            if (loadObject != null)
            {
                return;
            }
			loadObject = NGUITools.AddChild(Singleton<GameValues>.Instance.UIRoot, Resources.Load ("UIPanels/LoadingPanel") as GameObject);
		   // The ani flag switches the "Sprite/allNode" child on or off.
		   loadObject.transform.Find("Sprite/allNode").gameObject.SetActive(ani);          
			Vector3 position = loadObject.transform.localPosition;
			// Only the local z is changed, to -1000; the x and y set by AddChild are kept.
			position.z = -1000;
			loadObject.transform.localPosition = position;

        } else {
			// Hiding with no overlay is a no-op, so hideLoading can be called repeatedly.
			if (loadObject == null) {
                return;
			}
				// loadObject is cleared right away, so IsLoading turns false at once and a show
				// in the same frame creates a new overlay.
				GameObject.Destroy (loadObject);
				loadObject = null;
        }
    }
    #endregion
    #region
    /// <summary>
    /// Replaces the red channel with 50/255 (about 0.196) and keeps green and blue. The
    /// three-argument Color constructor sets alpha to 1, so any transparency the sprite had is
    /// lost.
    /// </summary>
    public static void  SetSpriteGray(UISprite sprite)
    {
        Color tempColor = sprite.color;
        tempColor = new Color(50.0f / 255.0f, tempColor.g, tempColor.b);
        sprite.color = tempColor;

    }
    #endregion
    /// <summary>
    /// Builds a name for the top panel: Lua panels give "LUA_UI_" plus their prefab name, e.g.
    /// "LUA_UI_BagPanel", and other panels give their enum name, e.g. "UI_Team". An empty stack
    /// yields "UI_Null", and any exception yields "GetUITypeError".
    /// </summary>
    public static string  GetCurTopUIEventName()
    {
        string eventName = null;
        try
        {
            UIType type = GetStackTopUIType();
            if (type == UIType.UI_LUA_UI)
            {
                eventName = "LUA_UI_" + m_stack.Peek().luaUI_Name;
            }
            else
            {
                eventName = type.ToString();
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
            eventName = "GetUITypeError";
        }

        return eventName;
    }
    /// <summary>
    /// Returns the whole top UIClass, or null on an empty stack instead of the
    /// InvalidOperationException that Stack.Peek throws.
    /// </summary>
    public static UIClass Peek() {
        if (m_stack.Count > 0)
        {
            return m_stack.Peek();
        }
        return null;
    }
}
