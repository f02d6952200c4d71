using System;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The screen-size adapters on the lobby and the match HUD at two screen shapes, and the small effects
/// (loading overlay with its GIFAni, floating tips, the bad-network notice, the guide's end panel, the map).
/// </summary>
public class AdaptersEffectsTests : IDisposable
{
    const string Lobby = "UI Root/LoginPanel/";

    public void Dispose()
    {
        TestEnv.Quit();
        Screen.width = GameConfigs.width = 1280;
        Screen.height = GameConfigs.height = 720;
    }

    // the host's --screen option: the screen size is known before anything starts
    static void Start(int width, int height)
    {
        string dir = TestEnv.Fresh();
        Screen.width = width;
        Screen.height = height;
        GameConfigs.width = Screen.width;     // GameConfigs reads Screen once, when first used: a new process here
        GameConfigs.height = Screen.height;
        NativeDataManager.Instance.saveNewUser(true);   // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();   // no seven-day pop-up in the sync
        GameHost.Start(dir);
        Assert.True(TestEnv.Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish));
        TestEnv.Frames(2);
    }

    static Transform T(string path)
    {
        return GameObject.Find(path).transform;
    }

    static void Near(Vector3 want, Vector3 got)
    {
        Assert.True((want - got).magnitude < 0.01f, "want " + want + " got " + got);
    }

    [Fact]
    public void Adapters_PlaceLobbyAndMatchHudForTheScreenShape()
    {
        // a wide phone: the height limits; a 4:3 tablet: the width limits
        foreach (int[] s in new[] { new[] { 2340, 1080 }, new[] { 1024, 768 } })
        {
            Start(s[0], s[1]);
            bool wide = s[0] == 2340;
            float min = wide ? 1.5f : 0.8f, h = s[1] / 720f;
            Near(Vector3.one * min, T(Lobby + "SkinButton").localScale);
            Assert.Equal(1.1f * min, T(Lobby + "SkinButton").GetComponent<UIButtonScale>().hover.x, 3);
            Near(Vector3.one * Math.Min(1.6410257f, h), T(Lobby + "logo").localScale);
            Near(Vector3.one * h, T(Lobby + "Container").localScale);
            Near(new Vector3((s[0] - 1280) / 2f - (650 * h - 650), 0, 0), T(Lobby + "Container").localPosition);
            Near(new Vector3(-s[0] / 2 + 597 * min + 30, s[1] / 2 - 348 * min - 10, 1), T(Lobby + "ShinkPanel").localPosition);

            Assert.True(UICamera.Click(GameObject.Find(Lobby + "Container/unlock/offlineButton")));
            TestEnv.Frames(2);
            float exit = Math.Min(s[0] / 1136f, s[1] / 640f);
            Near(new Vector3(s[0] / 2 - 40 * exit, s[1] / 2 - 170 * exit, 0), T("UI Root/quitGameBtn").localPosition);
            Near(new Vector3(min, min, 1), T("UI Root/rankObject").localScale);
            Dispose();
        }
    }

    [Fact]
    public void ShrinkButton_FoldsTheButtonRows_TapDuringTheTweenIsRefused()
    {
        Start(1280, 720);
        GameObject btn = GameObject.Find(Lobby + "ShinkPanel/shirnkBtn");
        Assert.True(UICamera.Click(btn));
        Assert.False(UICamera.Click(btn));   // the collider is off until the row's tween ends
        TestEnv.Frames(20);
        Assert.Equal("SmallBtn", btn.GetComponent<UISprite>().spriteName);
        Near(Vector3.one, T(Lobby + "ShinkPanel/wBtns").localScale);
        // the visible buttons are packed from the right; when the new-player event closes no gap is left
        Transform row = T(Lobby + "ShinkPanel/wBtns");
        row.Find("newPlayerActivity").gameObject.SetActive(true);
        TestEnv.Frames(20);
        Near(new Vector3(-160, -30, 0), row.Find("taskActivity").localPosition);
        row.Find("newPlayerActivity").gameObject.SetActive(false);
        TestEnv.Frames(20);
        Near(new Vector3(-80, -30, 0), row.Find("taskActivity").localPosition);
        Near(new Vector3(0, -150, 0), T(Lobby + "ShinkPanel/hBtns/shop").localPosition);

        Assert.True(UICamera.Click(btn));
        TestEnv.Frames(20);
        Assert.Equal("OpenBtn", btn.GetComponent<UISprite>().spriteName);
        Near(new Vector3(0, 1, 1), T(Lobby + "ShinkPanel/wBtns").localScale);
    }

    [Fact]
    public void Effects_LoadingTipsNoticesAndMap()
    {
        Start(1280, 720);

        // the loading overlay: in front, its GIFAni turning the frames, gone when hidden
        UIManager.showLoading(true);
        UISprite ani = GameObject.Find("UI Root/LoadingPanel(Clone)/Sprite/allNode").GetComponent<UISprite>();
        Assert.Equal(-1000f, T("UI Root/LoadingPanel(Clone)").localPosition.z);
        TestEnv.Frames(4);
        string frame = ani.spriteName;
        TestEnv.Frames(4);
        Assert.StartsWith("loading", frame);
        Assert.NotEqual(frame, ani.spriteName);
        UIManager.hideLoading();
        TestEnv.Frames(1);
        Assert.False(UIManager.IsLoading());

        // a floating tip fades after a second and takes itself off TipsManager's list
        TipsManager.Instance.showTipOnce("hello", Vector3.zero);
        Assert.Equal("hello", T("UI Root/TipsPanel/tips1(Clone)").GetComponent<UILabel>().text);
        TestEnv.Frames(70);
        Assert.Null(GameObject.Find("UI Root/TipsPanel/tips1(Clone)"));

        // the bad-network notice: its texts, and its button closes it
        UIManager.CreateUI(UIType.UI_NetBadTips);
        TestEnv.Frames(1);
        Assert.Equal("The network is poor. Check it and try again", T("UI Root/Tips_button1(Clone)/bg/Label_offline").GetComponent<UILabel>().text);
        Assert.Equal("OK", T("UI Root/Tips_button1(Clone)/bg/ok/Label_Confirm").GetComponent<UILabel>().text);
        Assert.True(UICamera.Click(GameObject.Find("UI Root/Tips_button1(Clone)/bg/ok")));
        TestEnv.Frames(1);
        Assert.Null(GameObject.Find("UI Root/Tips_button1(Clone)"));

        // the map the match reads: spawn cells never fall on the wall ring, and a spawn's position leads back to
        // its cell (the one removeXY frees)
        Assert.True(UICamera.Click(GameObject.Find(Lobby + "Container/unlock/offlineButton")));
        TestEnv.Frames(2);
        for (int i = 0; i < 50; i++)
        {
            Vector2 cell = new Vector2();
            Vector2 pos = TileMapManager.Instance.randomXY(ref cell);
            Assert.InRange(cell.x, 1, 38);
            Assert.InRange(cell.y, 1, 38);
            Vector2 back = TileMapManager.Instance.getXYByPosition(pos.x, pos.y);
            Assert.Equal(cell.x + "," + cell.y, (int)back.x + "," + (int)back.y);
        }
    }

    static T Obj<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return typeof(T) == typeof(Transform) ? go.transform as T : go.AddComponent<T>();
    }

    // the adapters of the battle views, on their objects as the scene holds them
    [Fact]
    public void BattleAdapters_OnTheirObjects()
    {
        TestEnv.Fresh();
        Screen.width = GameConfigs.width = 2340;
        Screen.height = GameConfigs.height = 1080;
        Obj<SkillScaler>("skill3").index = 2;
        Obj<PeopleNumScaler>("peopleNum");
        Obj<LabelScaler>("label");
        Obj<PanelScaler>("panel").transform.localScale = new Vector3(2, 2, 2);
        Obj<MeshRenderer>("model").gameObject.AddComponent<ControlModelLayer>().LayerNums = 3100;
        Obj<ExplodedSystem>("exploded").defaultPosition = 120;
        MainAnchor anchor = Obj<MainAnchor>("anchors");
        foreach (Vector3 corner in new[] { new Vector3(-1, 1, 0), new Vector3(-1, -1, 0), new Vector3(1, 1, 0), new Vector3(1, -1, 0) })
            Obj<Transform>("corner", anchor.transform).localPosition = corner * 500;
        anchor.list = new System.Collections.Generic.List<GameObject>();
        foreach (Transform c in anchor.transform) anchor.list.Add(c.gameObject);
        TestEnv.Frames(1);

        float w = 2340 / 1280f * 1.3f, people = 1080 / 640f;
        Near(new Vector3(2 * 150 * w, 0, 0), T("skill3").localPosition);
        Near(Vector3.one * w, T("skill3").localScale);
        Near(new Vector3(-1170 + 60 * people, 540 - people, 0), T("peopleNum").localPosition);
        Near(Vector3.one * 2.16f, T("label").localScale);
        Near(Vector3.one * 2 * w, T("panel").localScale);
        Assert.Equal(3100, T("model").GetComponent<Renderer>().sharedMaterial.renderQueue);
        T("exploded").localPosition = new Vector3(300, -420, 0);   // nearest the right-bottom anchor
        Near(new Vector3(120, -120, 0), anchor.getPositionOfGameObject(T("exploded").gameObject));
    }

    // the effects that end or change their own object
    [Fact]
    public void Effects_OnTheirObjects()
    {
        string dir = TestEnv.Fresh();
        Obj<RadialDestroy>("radial").destroyTime = 0.5f;
        Obj<UIWarningController>("warning");
        MeshCombine combine = Obj<MeshCombine>("ground");
        combine.test = true;
        Obj<MeshFilter>("tile", combine.transform);

        // a card of the skin shop, added to its grid as ChooseSkinPanelManager does
        Transform card = NGUITools.AddChild(new GameObject("grid"), Resources.Load("prefab/Skins/item_skin") as GameObject).transform;
        TestEnv.Frames(1);
        // a tap on the card itself does nothing while the front shows; "info" turns it over
        Assert.True(UICamera.Click(card.gameObject));
        TestEnv.Frames(70);
        Assert.True(card.Find("front").gameObject.activeSelf);
        Assert.True(UICamera.Click(card.Find("front/info").gameObject));
        TestEnv.Frames(70);
        Assert.False(card.Find("front").gameObject.activeSelf);
        Assert.True(card.Find("back").gameObject.activeSelf);
        Near(new Vector3(-25, 0, 0), card.Find("name").localPosition);   // the name moves aside on the back
        Near(Vector3.one, card.localScale);
        Assert.True(UICamera.Click(card.gameObject));   // with the back showing, a tap turns it back
        TestEnv.Frames(70);
        Assert.True(card.Find("front").gameObject.activeSelf);
        Near(Vector3.zero, card.Find("name").localPosition);   // and back on the front

        EventDispatcher.instance.InvokeEvent(EventNameList.eEventUIWarningEnd);
        TestEnv.Frames(10);
        Assert.Null(GameObject.Find("warning"));
        Assert.False(EventDispatcher.instance.InvokeEvent(EventNameList.eEventUIWarningEnd));   // its listener went with it
        Assert.Null(GameObject.Find("radial"));
        Assert.True(GameObject.Find("ground"));
        Assert.Null(GameObject.Find("ground/tile"));
        Assert.NotNull(combine.GetComponent<MeshFilter>().mesh);

        // the share picture is written under the data folder
        Assert.Equal(dir + "/share.png", MerageImage.Instance.merageRank(305, 12));
        Assert.True(System.IO.File.Exists(dir + "/share.png"));
    }

    [Fact]
    public void Mistakes_SecondOverlayTipTwiceGuideEndOutsideAMatch()
    {
        Start(1280, 720);
        UIManager.showLoading(true);
        GameObject overlay = UIManager.loadObject;
        UIManager.showLoading(true);
        Assert.Same(overlay, UIManager.loadObject);
        UIManager.hideLoading();

        TipsManager.Instance.showTipOnce("twice", Vector3.zero);
        TipsManager.Instance.showTipOnce("twice", Vector3.zero);
        Assert.Equal(1, T("UI Root/TipsPanel").childCount);

        // the guide's end panel acts only in an offline match: in the lobby its button leaves it open
        UIManager.CreateUI(UIType.UI_GuideEnd);
        TestEnv.Frames(1);
        Assert.Equal("Level 10 reached: the guide is over!", T("UI Root/GuideEndPanel(Clone)/Label").GetComponent<UILabel>().text);
        Assert.True(UICamera.Click(GameObject.Find("UI Root/GuideEndPanel(Clone)/Button")));
        TestEnv.Frames(1);
        Assert.NotNull(GameObject.Find("UI Root/GuideEndPanel(Clone)"));
    }
}
