using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part of the start: the start scene's objects that the game's code finds by name, with
/// LuaFramework.Main last. The host program and the tests both start the game through Start.
/// </summary>
public static class GameHost
{
    /// <summary>The game server stand-in the host started (null when GAME_SERVER names another server).</summary>
    public static GameServerStub.GameServer Server;
    /// <summary>The operator settings file the server stand-in reads when it is made (the host's: stubs/server/settings.txt).</summary>
    public static string ServerSettings;

    public static void Start(string dataDir)
    {
        // the game server on 127.0.0.1 (once a process: NetConfig reads GAME_SERVER once)
        if (Server == null && string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("GAME_SERVER")))
        {
            Server = new GameServerStub.GameServer();
            if (ServerSettings != null) Server.LoadSettings(ServerSettings);
            System.Environment.SetEnvironmentVariable("GAME_SERVER", Server.Start());
        }
        // NetConfig reads GAME_SERVER when first used: in a process that used it before (the tests) it names another
        if (Server != null && NetConfig.HttpUrl != Server.Url)
        {
            NetConfig.HttpUrl = NetConfig.messageServerHttpUrl = NetConfig.ReportUrl = Server.Url;
            NetConfig.SocketUrl = "ws" + Server.Url.Substring(Server.Url.IndexOf(':'));
            GzHotUpdateConst.WebUrl = Server.Url + "/";   // the hot-update files come from the same server
        }
        Application.persistentDataPath = dataDir;
        Application.streamingAssetsPath = Path.Combine(dataDir, "StreamingAssets");

        GameObject uiRoot = new GameObject("UI Root");
        GameObject cameraRig = new GameObject("CameraRig");   // the camera's parent, following the hero (CameraManager)
        cameraRig.AddComponent<CameraManager>();
        GameObject camera = Node(cameraRig, "Camera");
        Node(camera, "bgmusic").AddComponent<AudioSource>();
        GameValues values = new GameObject("GameValues").AddComponent<GameValues>();
        values.UIRoot = uiRoot;
        values.camera = camera;
        values.isUpdateNetFood = true;   // the scene's setting: HP, experience and food come from the server
        values.UITipsPanel = Node(uiRoot, "TipsPanel");
        values.skyPanel = Node(uiRoot, "skyPanel");
        values.skyPanel.SetActive(false);

        // the hot-update view (HotUpdateStart finds these children in Awake)
        GameObject update = Node(uiRoot, "updatePanel");
        Node(update, "AllContainer/tipsBg").AddComponent<UISprite>();
        Node(update, "AllContainer/tipsBg/tipsLabel").AddComponent<UILabel>();
        Node(update, "AllContainer/tipsBg/sureButton/Label").AddComponent<UILabel>();
        Node(update, "AllContainer/tipsBg/cancelButton/Label").AddComponent<UILabel>();
        Node(update, "AllContainer/Bg/progressBar").AddComponent<UISlider>();
        Node(update, "AllContainer/Bg/progressBar/percentLabel").AddComponent<UILabel>();
        Node(update, "AllContainer/Bg/progressBar/progressLabel").AddComponent<UILabel>();
        update.AddComponent<HotUpdateStart>().allContainer = Node(update, "AllContainer");

        new GameObject("Data").AddComponent<DataManager>();
        new GameObject("DeviceListener").AddComponent<DeviceListener>();   // receives the Java side's callbacks (billing)
        new GameObject("GzTK").AddComponent<GzTK>();                        // starts TalkingData (TKInitTK)
        new GameObject("GzPayData").AddComponent<GzPayData>();              // the store's price list GzTK's purchase reports read
        new GameObject("AdsManager").AddComponent<AdsManager>();            // starts the ad SDKs in the cloud config's order
        new GameObject("DebugLogController").AddComponent<DebugLogController>();   // sends exceptions on
        new GameObject("GameManager");
        new GameObject("ModeManager").AddComponent<ModeManager>();
        new GameObject("RoomManager").AddComponent<RoomManager>();

        // the match timer view (its fields are set in the scene)
        GameObject timer = Node(uiRoot, "UITimeController");
        UITimeController tc = timer.AddComponent<UITimeController>();
        Set(tc, "Label_time", Node(timer, "Time_BG/Label_time").AddComponent<UILabel>());
        Set(tc, "Time_BG", Node(timer, "Time_BG"));
        Set(tc, "Label_DeadTime", Node(timer, "DeadTime_BG/Label_DeadTime").AddComponent<UILabel>());
        Set(tc, "DeadTime_BG", Node(timer, "DeadTime_BG"));
        tc.TimeBg10Node = Node(timer, "TimeBg10Node");
        tc.Time10NodeLabel = Node(timer, "TimeBg10Node/Time10NodeLabel").AddComponent<UILabel>();
        tc.Time10LabelContent = Node(timer, "TimeBg10Node/Time10LabelContent").AddComponent<UILabel>();
        foreach (string hidden in new[] { "Time_BG", "DeadTime_BG", "TimeBg10Node" }) Node(timer, hidden).SetActive(false);   // shown by a match

        // the debug panel (hidden until GzDebug.openLog shows it) and the ad test view beside it
        GameObject gz = Object.Instantiate(Resources.Load<GameObject>("Scene/gzNode"), uiRoot.transform, false);
        gz.name = "gzNode";
        Object.Instantiate(Resources.Load<GameObject>("Scene/ADScene"), uiRoot.transform, false).name = "ADScene";
        Object.Instantiate(Resources.Load<GameObject>("Scene/GzTools")).name = "GzTools";   // the inspector debug tools

        // the match HUD's exit button and rank board (screen-size adapted; a match shows them)
        values.quitGameBtn = Node(uiRoot, "quitGameBtn");
        values.quitGameBtn.AddComponent<ExitButtonScaler>();
        values.quitGameBtn.SetActive(false);
        values.rankObject = Node(uiRoot, "rankObject");
        values.rankObject.AddComponent<RankScaler>();
        values.rankObject.SetActive(false);

        // the match: the battle UI root (connection icons), the joysticks (hidden until a match) and the hero prefab
        UIRootController rootCtrl = uiRoot.AddComponent<UIRootController>();
        rootCtrl.wifiGood = Node(uiRoot, "wifiGood").AddComponent<UISprite>();
        rootCtrl.wifibed = Node(uiRoot, "wifibed").AddComponent<UISprite>();
        rootCtrl.wifioff = Node(uiRoot, "wifioff").AddComponent<UISprite>();
        foreach (UISprite wifi in new[] { rootCtrl.wifiGood, rootCtrl.wifibed, rootCtrl.wifioff }) wifi.gameObject.SetActive(false);
        values.moveJoy = Node(uiRoot, "moveJoy");
        values.moveJoy.AddComponent<EasyJoystick>();
        values.moveJoy.SetActive(false);
        values.arrowJoy = Node(uiRoot, "arrowJoy");
        values.arrowJoy.AddComponent<EasyJoystick>();
        values.arrowJoy.SetActive(false);
        values.AIObjects = new GameObject("AIObjects");
        values.playerPrefab = Resources.Load<GameObject>("player/player");

        new GameObject("Main").AddComponent<LuaFramework.Main>();
    }

    // the object at path under parent, made with its missing parents
    static GameObject Node(GameObject parent, string path)
    {
        Transform t = parent.transform;
        foreach (string part in path.Split('/'))
        {
            Transform next = t.Find(part);
            if (next == null)
            {
                next = new GameObject(part).transform;
                next.SetParent(t, false);
            }
            t = next;
        }
        return t.gameObject;
    }

    // a [SerializeField] the scene sets
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
