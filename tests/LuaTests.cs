/*
 * Starts a Lua state through LuaManager's three start steps on a fresh GameManager object and
 * checks three things: the game scripts run and every generated wrap has registered its table, the
 * loader reads a script from the data folder before the built-in one, and a UI panel created from
 * Lua forwards Awake, Start and clicks to its Lua module. Dispose empties the UI stack and closes
 * the Lua state, so each test builds a new one.
 */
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
        // The three start steps are called in this order, and the state is only read once all
        // three have run.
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

        // FooWrap -> Foo, LuaFramework_UtilWrap -> LuaFramework.Util, UnityEngine_GameObjectWrap -> UnityEngine.GameObject, Singleton_XWrap -> Singleton_X
        Type[] wraps = typeof(LuaManager).Assembly.GetTypes().Where(t => t.Name.EndsWith("Wrap") && t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static) != null).ToArray();
        // An exact count, so adding or removing a wrap fails this test until the number is
        // updated.
        Assert.Equal(40, wraps.Length);
        foreach (Type t in wraps)
        {
            // Drops the four-letter "Wrap" suffix to get the name the table is registered under.
            string name = t.Name.Substring(0, t.Name.Length - 4);
            // Only the first underscore becomes a dot, so any later underscores in the name are
            // kept.
            if (name.StartsWith("LuaFramework_") || name.StartsWith("Qualifying_") || name.StartsWith("UnityEngine_")) name = name.Substring(0, name.IndexOf('_')) + "." + name.Substring(name.IndexOf('_') + 1);
            lua.DoString("assert(type(" + name + ") == 'table', '" + name + " not registered')");
        }
    }

    [Fact]
    public void Loader_PrefersHotUpdateFolder_AndRequireReadsResources()
    {
        LuaState lua = StartLua();
        // A Game.lua written to the data folder must win over the built-in one, shown by Game.hot;
        // Network has no copy there, so require still finds it in Resources.
        Directory.CreateDirectory(Util.DataPath + "lua/Logic");
        File.WriteAllText(Util.DataPath + "lua/Logic/Game.lua", "Game = { hot = true }");
        lua.DoFile("Logic/Game");
        lua.DoString("assert(Game.hot) require 'Logic.Network' assert(type(Network) == 'table')");
    }

    [Fact]
    public void UIManager_CreateUIOfLua_OpensPanelDrivenByItsLuaModule()
    {
        LuaState lua = StartLua();
        // a view of this test only: a temporary Resources folder holding UIPanels/LuaPanel
        string res = Path.Combine(Application.persistentDataPath, "res");
        Directory.CreateDirectory(Path.Combine(res, "UIPanels"));
        // The one-line prefab text declares a child named Title, which is looked for once the
        // panel exists.
        File.WriteAllText(Path.Combine(res, "UIPanels", "LuaPanel.prefab"), "child Title\n");
        // Points Resources at the temporary folder so that UIPanels/LuaPanel resolves to the file
        // just written.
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
        // One frame lets the panel's Start reach Lua before the click is sent.
        TestEnv.Frames(1);
        panel.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
        // Get returns the object given to Awake and the two flags set by Start and OnClick,
        // proving all three calls reached the module.
        Assert.Equal(new object[] { panel, true, true }, Util.CallMethod("LuaPanel", "Get"));
    }
}
