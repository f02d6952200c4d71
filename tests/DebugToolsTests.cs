using System;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The debug tools from the start — the debug panel a test device opens from the settings, the lobby's test
/// hooks, the inspector tools and the request timing records.
/// </summary>
public class DebugToolsTests : IDisposable
{
    public void Dispose()
    {
        TestEnv.Quit();
        Debug.logger.logEnabled = true;
        Debugger.ifStartUIShowTesting = false;
        Debugger.ifLog = false;
        Debugger.ifShowSkill = false;
    }

    // the game started on a device the server stand-in knows as that account (0: a new device)
    static void Start(int account)
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);
        UserDataManager.Instance.setCurDayFirstInGame();
        GameHost.Start(dir);
        string hardId = DeviceHelper.getDeviceId();
        foreach (GameServerStub.Player one in GameHost.Server.Players.Values)
            if (one.HardId == hardId) one.HardId = string.Empty;
        if (account != 0) GameHost.Server.Players[account] = new GameServerStub.Player { UserId = account, HardId = hardId };
        TestEnv.Frames(30);
        Until(() => UserDataManager.Instance.IsSyncFinished());
    }

    // frames until the server stand-in (its own threads) has done its part
    static void Until(Func<bool> done)
    {
        TestEnv.Until(done);
    }

    [Fact]
    public void TestDevice_OpensTheDebugPanelFromSettings_SwitchesTheTestAccountAndShowsRequestTimes()
    {
        Start(711855722);   // one of SettingPanelManager.isTestDevice's accounts
        TestEnv.Click("UI Root/LoginPanel/settingButtonContainer/settingButton");
        TestEnv.Click("UI Root/SetingPanel(Clone)/moveContainer2/Button_log");
        Assert.True(Debug.logger.logEnabled);
        Assert.NotNull(GameObject.Find("Reporter"));

        TestEnv.Click("UI Root/gzNode/testLogin");
        Assert.Equal("帐号", TestEnv.Label("UI Root/gzNode/testLogin/functionList/fun2/Label"));
        TestEnv.Click("UI Root/gzNode/testLogin/functionList/fun2");
        TestEnv.Click("UI Root/gzNode/buttongroup/fun1");
        TestEnv.Click("UI Root/gzNode/buttongroup/fun1");
        Assert.Equal("2", TestEnv.Label("UI Root/gzNode/buttongroup/fun3/Label"));
        TestEnv.Click("UI Root/gzNode/buttongroup/fun2");
        Assert.Equal(1, PlayerPrefs.GetInt(GzCreateTestUser.EMAG_TEST_CREATE_TEST_USER));

        // 协议: the message area shows the request records on the panel's 10-second loop
        TestEnv.Click("UI Root/gzNode/testLogin/functionList/fun1");
        TestEnv.Frames(300);
        Assert.Contains("key10共收到", TestEnv.Label("UI Root/gzNode/bg/Label"));
        Assert.NotEmpty(ProtocolDataManage.Instance.getProtocolDataSystem(10).allGet);   // the register request and its reply

        TestEnv.Click("UI Root/SetingPanel(Clone)/moveContainer2/Button_log");
        Assert.Null(GameObject.Find("UI Root/gzNode"));
        Assert.False(Debug.logger.logEnabled);
    }

    [Fact]
    public void OtherDevices_HaveNoLogButton()
    {
        Start(0);
        TestEnv.Click("UI Root/LoginPanel/settingButtonContainer/settingButton");

        Assert.Null(GameObject.Find("UI Root/SetingPanel(Clone)/moveContainer2/Button_log"));
        Assert.Null(GameObject.Find("UI Root/gzNode"));
    }

    [Fact]
    public void LobbyTestHooksAndSkillWidgets_WithTheDebugSwitchesOn_ToggleTestingSendTheTestRequestsAndHideTheInput()
    {
        Debugger.ifStartUIShowTesting = true;   // as a debug build has them
        Debugger.ifShowSkill = true;
        Start(0);
        TestEnv.Click("UI Root/LoginPanel/testObj/testButton");
        Assert.Equal("testing", TestEnv.Label("UI Root/LoginPanel/testObj/testButton/SkillLabel"));
        Assert.True(NativeDataManager.Instance.getTesting());

        TestEnv.Click("UI Root/LoginPanel/testObj/addNumsButton");
        GameServerStub.Player player = GameHost.Server.Players[UserDataManager.Instance.UserId];
        Until(() => player.Props.ContainsKey(500));
        Assert.Equal(20, player.Props[500]);

        // the 216 test's button stays hidden in this build (IS_TEST_216_PROTOCOL is off): its handler, as the button runs it
        LoginPanelManager lobby = GameObject.Find("UI Root/LoginPanel").GetComponent<LoginPanelManager>();
        lobby.transform.Find("Container/testProtocolBtn/input216protocol").GetComponent<UIInput>().value = "3";
        lobby.Click216Logic(null);
        Until(() => GameHost.Server.Test216Indexes.Contains("3"));
        Assert.Contains("3", GameHost.Server.Test216Indexes);

        // the skill test input: outside a match (no skill controller) a typed skill stays in the box
        GameObject.Find("GzTools/skillInput").GetComponent<UIInput>().value = "3";
        TestEnv.Click("GzTools/skillInput/sendButton");
        Assert.Equal("3", GameObject.Find("GzTools/skillInput").GetComponent<UIInput>().value);
        TestEnv.Click("GzTools/missButton");
        Assert.Null(GameObject.Find("GzTools/skillInput"));
        Assert.Equal("显示", TestEnv.Label("GzTools/missButton/Label"));
    }

    [Fact]
    public void InspectorTools_UnlockAndClearSkinsAndWipeTheConfig_TheChecklistListsASwitchLeftOn()
    {
        Debugger.ifLog = true;
        Start(0);
        Assert.Contains("debuggeriflog没关", TestEnv.Label("GzTools/testPackage"));

        Assert.True(PlayerPrefs.HasKey("key_game_config_version"));   // the start stored the server's game config
        GzToolsManager tools = GameObject.Find("GzTools").GetComponent<GzToolsManager>();
        tools.hero_id = 7;
        tools.buySkin = true;
        TestEnv.Frames(1);
        Assert.True(PlayerPrefs.HasKey("skinIdlock7"));
        tools.clearSkin = true;
        tools.clearAll = true;
        TestEnv.Frames(1);
        Assert.False(PlayerPrefs.HasKey("skinIdlock7"));
        Assert.False(PlayerPrefs.HasKey("key_game_config_version"));
    }
}
