using System;
using System.IO;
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

    public static string Fresh()
    {
        // as a new process: the last start's network threads would take this start's replies, and the last scene's
        // objects would still listen to the game's events
        NetManager net = (NetManager)UnityEngine.Object.FindObjectOfType(typeof(NetManager));
        if (net != null) net.Unload();
        EventDispatcher.instance = new EventDispatcher();
        EngineLoop.Reset();
        Resources.RootPath = Path.Combine(RepoRoot, "Resources");
        string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        return dir;
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) EngineLoop.RunFrame();
    }
}
