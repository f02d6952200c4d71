using System;
using System.Linq;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>
/// Issue 12: ranked play (Qualifying) from the lobby's ranked entry, against the server stand-in.
/// </summary>
public class Issue12Tests : IDisposable
{
    const string Ready = "UI Root/TeamQualifyingPanel(Clone)/";
    const string Select = "UI Root/TeamQualifyingSelectPanel(Clone)/";

    public void Dispose()
    {
        NetManager.Instance.Unload();
        Object.Destroy(GameObject.Find("UI Root"));
        TestEnv.Frames(1);
        UIManager.m_stack.Clear();
        if (LuaManager.instance != null) LuaManager.instance.Close();
    }

    static GameServerStub.Player Start()
    {
        string dir = TestEnv.Fresh();
        if (GameHost.Server != null) GameHost.Server.Players.Clear();
        NativeDataManager.Instance.saveNewUser(true);       // a returning player: the lobby, no first-game guide
        UserDataManager.Instance.setCurDayFirstInGame();   // no daily pop-ups
        GameHost.Start(dir);
        TestEnv.Frames(30);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(5);
        return GameHost.Server.Players[UserDataManager.Instance.UserId];
    }

    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++) { TestEnv.Frames(1); Thread.Sleep(5); }
        Assert.True(done());
    }

    static void Click(string path)
    {
        Assert.True(UICamera.Click(GameObject.Find(path)), path);
        TestEnv.Frames(2);
    }

    static string Label(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    static void Dump(Transform t, string ind) { if (!t.gameObject.activeSelf) return; Console.WriteLine(ind + t.name + (t.GetComponent<UILabel>() != null ? " \"" + t.GetComponent<UILabel>().text + "\"" : "")); for (int i = 0; i < t.childCount; i++) Dump(t.GetChild(i), ind + "  "); }

    [Fact]
    public void Explore()
    {
        GameServerStub.Player p = Start();
        GameObject.Find("UI Root/LoginPanel/Container/nameInput").GetComponent<UIInput>().value = "Bob";
        Click("UI Root/LoginPanel/Container/unlock/qualifying");
        Until(() => GameObject.Find(Ready + "startButton") != null);
        Click(Ready + "startButton");
        for (int i = 0; i < 100; i++)
        {
            TestEnv.Frames(3); Thread.Sleep(20);
            Console.WriteLine(i + " status " + QualifyingDataManager.Instance.CurClientStatus + " top " + UIManager.GetStackTopUIType() + " cd " + QualifyingDataManager.Instance.CountDownTime + " log " + string.Join(",", GameHost.Server.Log.Skip(Math.Max(0, GameHost.Server.Log.Count - 3))));
            if (TempNetData.Instance.gameState == GameState.E_Game_In_Game) break;
        }
        Dump(GameObject.Find("UI Root").transform, "");
    }
}
