using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in is one static scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh scene and an empty data folder for each test that needs them.
/// </summary>
public static class TestEnv
{
    public static readonly string RepoRoot = Path.GetDirectoryName(Path.GetDirectoryName(SourcePath()));

    static string SourcePath([CallerFilePath] string path = "") { return path; }

    /// <summary>A new install: on the given device, or else on a new one (its own account on the server stand-in,
    /// which finds accounts by device id; the server itself and what a test set on it stay).</summary>
    public static string Fresh(object device = null)
    {
        // as a new process: the last start's network threads would take this start's replies, and the last scene's
        // objects would still listen to the game's events
        NetManager net = (NetManager)UnityEngine.Object.FindObjectOfType(typeof(NetManager));
        if (net != null) net.Unload();
        EventDispatcher.instance = new EventDispatcher();
        // the game's plain singletons live for the process (QualifyingNetManager keeps the handlers of dead scripts,
        // NetForNotice/GzProcessFlag the last start's flags): drop them, the next use makes a new one
        foreach (Type t in typeof(NetManager).Assembly.GetTypes())
        {
            if (t.IsSubclassOf(typeof(UnityEngine.Object)) || t == typeof(EventDispatcher) || t.Namespace == "LuaFramework") continue;
            foreach (string name in new[] { "instance", "_instance" })
            {
                FieldInfo f = t.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null && f.FieldType == t && !f.IsInitOnly) f.SetValue(null, null);
            }
        }
        AndroidJavaObject.Answers["getDeviceId"] = device ?? "test" + Guid.NewGuid().ToString("N").Substring(0, 12);
        EngineLoop.Reset();
        Resources.RootPath = Path.Combine(RepoRoot, "Resources");
        string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        return dir;
    }

    /// <summary>Frames until done holds or the real-time deadline passes (replies come on the network's threads,
    /// late on a loaded machine); returns done().</summary>
    public static bool Until(Func<bool> done, double seconds = 20)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.Elapsed.TotalSeconds < seconds)
        {
            Frames(1);
            Thread.Sleep(5);
        }
        return done();
    }

    /// <summary>What a quit ends: the network's threads, the scene's UI (the lobby's OnDestroy takes its listeners
    /// off), the UI stack, Lua.</summary>
    public static void Quit()
    {
        NetManager.Instance.Unload();
        UnityEngine.Object.Destroy(GameObject.Find("UI Root"));
        Frames(1);
        UIManager.m_stack.Clear();
        if (LuaFramework.LuaManager.instance != null) LuaFramework.LuaManager.instance.Close();
    }

    /// <summary>A click as NGUI's UICamera delivers it (the object must take it), then frames for its effect.</summary>
    public static void Click(string path, int frames = 2)
    {
        Assert.True(UICamera.Click(GameObject.Find(path)), path);
        Frames(frames);
    }

    /// <summary>The text of the UILabel at path (null when no active object is there).</summary>
    public static string Label(string path)
    {
        GameObject go = GameObject.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    /// <summary>The texts of the floating tips now shown.</summary>
    public static string[] Tips()
    {
        return GameObject.Find("UI Root/TipsPanel").GetComponentsInChildren<UILabel>(false).Select(l => l.text).ToArray();
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) EngineLoop.RunFrame();
    }
}
