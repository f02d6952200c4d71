using UnityEngine;
using Xunit;

/// <summary>
/// The core classes the jobs rest on: EventDispatcher, NativeDataManager, Singleton, UIManager, LanguageManager.
/// </summary>
public class CoreTests
{
    [Fact]
    public void EventDispatcher_DeliversAnEventToItsListenersUntilRemoved()
    {
        EventDispatcher events = new EventDispatcher();
        string got = "";
        EventDispatcher.EventHandler first = data => got += "1" + data;
        EventDispatcher.EventHandler second = data => got += "2" + data;
        events.AddEventListener(EventNameList.eEventRefreshLanguage, first);
        events.AddEventListener(EventNameList.eEventRefreshLanguage, second);

        Assert.True(events.InvokeEvent(EventNameList.eEventRefreshLanguage, "a"));
        Assert.False(events.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, "b"));
        events.RemoveEventListener(EventNameList.eEventRefreshLanguage, first);
        events.InvokeEvent(EventNameList.eEventRefreshLanguage, "c");
        events.RemoveEventListener(EventNameList.eEventRefreshLanguage, second);

        Assert.False(events.InvokeEvent(EventNameList.eEventRefreshLanguage, "d"));
        Assert.Equal("1a2a2c", got);
    }

    [Fact]
    public void NativeDataManager_KeepsItsValuesAcrossARestart()
    {
        TestEnv.Fresh();
        Singleton<NativeDataManager>.Instance.saveCoinNum(123);
        Singleton<NativeDataManager>.Instance.SetNoticeJsonData("{\"a\":\"x\ty\"}");
        EngineLoop.Reset();

        Assert.Equal(123, Singleton<NativeDataManager>.Instance.getCoinNum(0));
        Assert.Equal("{\"a\":\"x\ty\"}", Singleton<NativeDataManager>.Instance.GetNoticeJsonData());
    }

    [Fact]
    public void NativeDataManager_AUserIsNewUntilAPlayedGameIsSaved()
    {
        TestEnv.Fresh();
        NativeDataManager data = Singleton<NativeDataManager>.Instance;
        Assert.True(data.getIsNewUser(true));
        data.saveNewUser(false);
        Assert.True(data.getIsNewUser(false));
        data.saveNewUser(true);
        Assert.False(data.getIsNewUser(true));
    }

    [Fact]
    public void Singleton_FindsTheScenesComponentOrMakesOne()
    {
        TestEnv.Fresh();
        GameValues placed = new GameObject("Main").AddComponent<GameValues>();
        Assert.Same(placed, Singleton<GameValues>.Instance);

        TestEnv.Fresh();
        GameValues made = Singleton<GameValues>.Instance;
        Assert.NotSame(placed, made);
        Assert.Same(made, GameObject.Find("GameValues").GetComponent<GameValues>());
        Assert.Same(made, Singleton<GameValues>.Instance);
    }

    [Fact]
    public void UIManager_OpensAScreenOnceOnTopAndPopsIt()
    {
        TestEnv.Fresh();
        UIManager.m_stack.Clear();
        GameObject root = new GameObject("UI Root");
        Singleton<GameValues>.Instance.UIRoot = root;

        UIClass screen = UIManager.CreateUI(UIType.UI_GuideEnd);
        Assert.Equal(UIType.UI_GuideEnd, UIManager.GetStackTopUIType());
        Assert.Same(root.transform, screen.obj.transform.parent);
        Assert.NotNull(screen.obj.GetComponent<GuideEndControl>().tips);
        Assert.Null(UIManager.CreateUI(UIType.UI_GuideEnd));
        Assert.Single(UIManager.m_stack);

        UIManager.PopUI();
        TestEnv.Frames(1);
        Assert.Equal(UIType.UI_Null, UIManager.GetStackTopUIType());
        Assert.True(screen.obj == null);
    }

    [Fact]
    public void LanguageManager_FindsTextsInTheSystemLanguage()
    {
        TestEnv.Fresh();
        LanguageManager language = Singleton<LanguageManager>.Instance;
        language.OnStart();

        Assert.Equal(SystemLanguage.English, language.getLanguageType());
        Assert.Equal((int)SystemLanguage.English, Singleton<NativeDataManager>.Instance.GetLanguage());
        Assert.Equal("Checking for updates", language.getLanguageByTID("check_update"));
    }
}
