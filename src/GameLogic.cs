/*
 * Keeps static references to the scene-wide managers and settings so that other code can reach
 * them without searching. Each property is written only through its own setter, which replaces the
 * previous value, and stays null until that setter has been called.
 */
using UnityEngine;

public static class GameLogic 
{
    public static RankManager RankManager { get; private set; }
    public static void SetRankManager(RankManager rm)
    {
        RankManager = rm;
    }

    public static UIRootController UIRootController { get; private set; }
    public static void SetUIRootController(UIRootController rm)
    {
        UIRootController = rm;
    }

    public static UITimeController UITimeController { get; private set; }
    public static void SetUITimeController(UITimeController rm)
    {
        UITimeController = rm;
    }

    public static ModeManager ModeManager { get; private set; }
    public static void SetModeManager(ModeManager rm)
    {
        ModeManager = rm;
    }

    public static RoomManager RoomManager { get; private set; }
    public static void SetRoomManager(RoomManager rm)
    {
        RoomManager = rm;
    }

    public static string UpdateUrl { get; private set; }
    public static void SetUpdateUrl(string url)
    {
        UpdateUrl = url;
    }

    public static Escape Escape { get; private set; }
    public static void SetEscape(Escape rm)
    {
        Escape = rm;
    }
}
