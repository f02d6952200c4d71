using System;
using System.Linq;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>
/// Issue 10: a match from the lobby's start button to the results, with the battle stream from the server stand-in.
/// </summary>
public class Issue10Tests : IDisposable
{
    public void Dispose()
    {
        NetManager.Instance.Unload();
        Object.Destroy(GameObject.Find("UI Root"));
        TestEnv.Frames(1);
        UIManager.m_stack.Clear();
        if (LuaManager.instance != null) LuaManager.instance.Close();
    }

    static void Start()
    {
        string dir = TestEnv.Fresh();
        if (GameHost.Server != null) GameHost.Server.Players.Clear();
        NativeDataManager.Instance.saveNewUser(true);       // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();   // no daily pop-ups
        GameHost.Start(dir);
        TestEnv.Frames(30);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
    }

    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
        {
            TestEnv.Frames(1);
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    static void Click(string path)
    {
        Assert.True(UICamera.Click(GameObject.Find(path)), path);
        TestEnv.Frames(2);
    }

    static void Dump(Transform t, string ind) { if (!t.gameObject.activeSelf) return; Console.WriteLine(ind + t.name + (t.GetComponent<UILabel>() != null ? " \"" + t.GetComponent<UILabel>().text + "\"" : "")); for (int i = 0; i < t.childCount; i++) Dump(t.GetChild(i), ind + "  "); }

    [Fact]
    public void OnlineMatch_StartButton_PairsConnectsAndCreatesHeroes()
    {
        Start();
        GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value = "Bob";
        Click("UI Root/LoginPanel/Container/unlock/startButton");
        for (int i = 0; i < 200 && TempNetData.Instance.gameState != GameState.E_Game_In_Game; i++) { TestEnv.Frames(1); Thread.Sleep(5); }
        Console.WriteLine("state " + TempNetData.Instance.gameState + " sync " + UserDataManager.Instance.getUserSynchroizedType());
        Dump(GameObject.Find("UI Root").transform, "");
        Assert.Equal(GameState.E_Game_In_Game, TempNetData.Instance.gameState);
    }
}
