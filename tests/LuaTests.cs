using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// Lua run in the state LuaManager builds on the scene's GameManager object, reaching C# through the wraps.
/// </summary>
public class LuaTests : IDisposable
{
    // the managers StartUpCommand adds come on "GameManager"; GameManager's start runs the three Lua steps
    static LuaState StartLua()
    {
        TestEnv.Fresh();
        new GameObject("GameManager");
        LuaManager mgr = AppFacade.Instance.AddManager<LuaManager>(ManagerName.Lua);
        mgr.InitStartOfSynicStart();
        mgr.InitStartOfSynicMid();
        mgr.InitStartOfSynicEnd();
        return mgr.GetLuaState();
    }

    public void Dispose()
    {
        UIManager.m_stack.Clear();
        if (LuaManager.instance != null) LuaManager.instance.Close();
    }

    [Fact]
    public void StartChain_RunsGameScripts_WithEveryWrapRegistered()
    {
        LuaState lua = StartLua();
        LuaManager mgr = AppFacade.Instance.GetManager<LuaManager>(ManagerName.Lua);
        mgr.DoFile("Logic/Game");
        mgr.DoFile("Logic/Network");
        Assert.NotNull(Util.CallMethod("Game", "OnInitOK"));
        lua.DoString("assert(type(Network) == 'table')");

        // FooWrap -> Foo, LuaFramework_UtilWrap -> LuaFramework.Util, Singleton_XWrap -> Singleton_X
        Type[] wraps = typeof(LuaManager).Assembly.GetTypes().Where(t => t.Name.EndsWith("Wrap") && t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static) != null).ToArray();
        Assert.Equal(39, wraps.Length);
        foreach (Type t in wraps)
        {
            string name = t.Name.Substring(0, t.Name.Length - 4);
            if (name.StartsWith("LuaFramework_") || name.StartsWith("Qualifying_")) name = name.Substring(0, name.IndexOf('_')) + "." + name.Substring(name.IndexOf('_') + 1);
            lua.DoString("assert(type(" + name + ") == 'table', '" + name + " not registered')");
        }
    }

    [Fact]
    public void Loader_PrefersHotUpdateFolder_AndRequireReadsResources()
    {
        LuaState lua = StartLua();
        Directory.CreateDirectory(Util.DataPath + "lua/Logic");
        File.WriteAllText(Util.DataPath + "lua/Logic/Game.lua", "Game = { hot = true }");
        lua.DoFile("Logic/Game");
        lua.DoString("assert(Game.hot) require 'Logic.Network' assert(type(Network) == 'table')");
    }

    [Fact]
    public void UserData_ReadAndSetFromLua()
    {
        LuaState lua = StartLua();
        UserDataManager user = Singleton<UserDataManager>.Instance;
        user.setFinalScore(12);
        lua.DoString(@"
            local u = Singleton_UserDataManager.Instance
            assert(u.FinalScore == 12 and u:getFinalScore() == 12)
            u.isNewPlayer = true
            u:setBestScore(321)
            assert(u.BestScore == 321)");
        Assert.True(user.isNewPlayer);
        Assert.Equal(321, user.getBestScore());
    }

    [Fact]
    public void PropVarData_LookupsFromLua()
    {
        LuaState lua = StartLua();
        lua.DoString(@"
            local m = Singleton_PropVarDataManger.Instance
            local item = PropVarDataItem.New()
            item.propId = 401
            item.propNum = 9
            m:PutPropItemData(item)
            assert(m:HasHavePropItem(item))
            m:RefreshAllPropStr('401:3')
            assert(m:GetPropVarCountOfPropId(401) == 12)
            assert(m:GetPropVarDataItemOfPropId(401).propNum == 12)
            assert(m:GetPropVarCountOfPropId(402) == 0 and m:GetPropVarDataItemOfPropId(402) == nil)");
        Assert.Equal(12, Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(401));
    }

    [Fact]
    public void Enum_ConstantsAndIntToEnum_ReachCSharpAsTheEnum()
    {
        LuaState lua = StartLua();
        lua.DoString(@"
            assert(tostring(UIType.UI_Team) == 'UI_Team')
            assert(UIType.IntToEnum(" + (int)UIType.UI_Team + @") == UIType.UI_Team)
            assert(UIType.UI_Team ~= UIType.UI_Start)
            Enums = { Get = function() return UIType.UI_Team end }");
        Assert.Equal(UIType.UI_Team, Util.CallMethod("Enums", "Get")[0]);
    }

    [Fact]
    public void UIManager_CreateUIOfLua_OpensPanelDrivenByItsLuaModule()
    {
        LuaState lua = StartLua();
        // a view of this test only: a temporary Resources folder holding UIPanels/LuaPanel
        string res = Path.Combine(Application.persistentDataPath, "res");
        Directory.CreateDirectory(Path.Combine(res, "UIPanels"));
        File.WriteAllText(Path.Combine(res, "UIPanels", "LuaPanel.prefab"), "child Title\n");
        Resources.RootPath = res;
        lua.DoString(@"
            LuaPanel = {}
            function LuaPanel.Awake(go) LuaPanel.go = go end
            function LuaPanel.Start() LuaPanel.started = true end
            function LuaPanel.OnClick() LuaPanel.clicked = true end
            function LuaPanel.Get() return LuaPanel.go, LuaPanel.started, LuaPanel.clicked end
            assert(UIManager.CreateUIOfLua('LuaPanel') ~= nil)
            assert(UIManager.GetStackTopUIType() == UIType.UI_LUA_UI)");
        GameObject panel = GameObject.Find("LuaPanel");
        Assert.NotNull(panel.transform.Find("Title"));
        TestEnv.Frames(1);
        panel.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
        Assert.Equal(new object[] { panel, true, true }, Util.CallMethod("LuaPanel", "Get"));
    }

    [Fact]
    public void EventDispatcher_LuaListenerGetsCSharpEvents_UntilRemoved()
    {
        LuaState lua = StartLua();
        lua.DoString(@"
            Got = nil
            Handler = EventDispatcher.EventHandler(function(data) Got = data end)
            EventDispatcher.instance:AddEventListener(EventNameList.eEventTest, Handler)");
        Assert.True(EventDispatcher.instance.InvokeEvent(EventNameList.eEventTest, "hello"));
        lua.DoString(@"
            assert(Got == 'hello')
            EventDispatcher.instance:RemoveEventListener(EventNameList.eEventTest, Handler)");
        Assert.False(EventDispatcher.instance.InvokeEvent(EventNameList.eEventTest, "again"));
    }

    [Fact]
    public void CallMethod_PassesArgsToLuaAndReturnsItsResults()
    {
        LuaState lua = StartLua();
        lua.DoString(@"
            Net = {}
            function Net.OnReply(name, n, data)
                data._isSuccess = true
                return name .. n, n * 2, data.luaFun, data
            end");
        NetData data = new NetData { luaClass = "Net", luaFun = "OnReply" };
        object[] r = Util.CallMethod(data.luaClass, data.luaFun, "x", 3, data);
        Assert.Equal(new object[] { "x3", 6.0, "OnReply", data }, r);
        Assert.True(data._isSuccess);
        Assert.Null(Util.CallMethod("Net", "Missing"));
    }

    [Fact]
    public void CSharpErrorsInWraps_AreLuaErrors_AndTheStateGoesOn()
    {
        LuaState lua = StartLua();
        lua.DoString(@"
            local function fails(pattern, f, ...)
                local ok, msg = pcall(f, ...)
                assert(not ok and string.find(tostring(msg), pattern, 1, true), tostring(msg))
            end
            -- a C# exception thrown inside the game's code (no prefab to instantiate)
            fails('null', UIManager.CreateUIOfLua, 'NoSuchPanel')
            -- a failed argument check
            local u = Singleton_UserDataManager.Instance
            fails('number expected', u.setBestScore, u, 'x')
            -- a Lua error in a Lua listener that C# called from inside a wrap
            local h = EventDispatcher.EventHandler(function() error('in listener') end)
            EventDispatcher.instance:AddEventListener(EventNameList.eEventTest, h)
            fails('in listener', EventDispatcher.instance.InvokeEvent, EventDispatcher.instance, EventNameList.eEventTest, 1)
            EventDispatcher.instance:RemoveEventListener(EventNameList.eEventTest, h)
            u:setBestScore(5)");
        Assert.Equal(5, Singleton<UserDataManager>.Instance.getBestScore());
        Assert.Empty(UIManager.m_stack);
    }

    [Fact]
    public void LuaErrors_ReachCSharpAsLuaException()
    {
        LuaState lua = StartLua();
        Assert.Contains("boom", Assert.Throws<LuaException>(() => lua.DoString("error('boom')")).Message);
        Assert.Throws<LuaException>(() => lua.DoString("this is not lua"));
        Assert.Throws<LuaException>(() => lua.DoFile("Logic/NoSuchFile"));
        lua.DoString("Bad = {} function Bad.Run() error('bad run') end");
        Assert.Contains("bad run", Assert.Throws<LuaException>(() => Util.CallMethod("Bad", "Run")).Message);
        lua.DoString("assert(1 + 1 == 2)");
    }
}
