using System;
using System.IO;
using UnityEngine;

/// <summary>
/// dotnet run --project host [-- --data DIR] [--screen WxH] [--update DIR] [--device ID]: starts the game (GameHost), runs its first frames, then reads commands
/// a line at a time: click PATH | type PATH TEXT | show [PATH] | set PATH Component.field VALUE | hold PATH X Y | release PATH | send OBJECT METHOD [ARG] |
/// device METHOD VALUE | step [N] | quit. PATH is an active object's path,
/// e.g. "UI Root/LoginPanel/Container/unlock/startButton".
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string data = Path.Combine(AppContext.BaseDirectory, "data");
        string update = null;
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--data") data = Path.GetFullPath(args[i + 1]);
            else if (args[i] == "--update") update = Path.GetFullPath(args[i + 1]);   // DIR: a build with update mode on, DIR the files served
            else if (args[i] == "--device") AndroidJavaObject.Answers["getDeviceId"] = args[i + 1];   // ID: another phone (a second player)
            else if (args[i] == "--screen")   // WxH: the screen size, known before anything starts
            {
                string[] wh = args[i + 1].Split('x');
                Screen.width = int.Parse(wh[0]);
                Screen.height = int.Parse(wh[1]);
            }
        Directory.CreateDirectory(data);
        LuaFramework.AppConst.UpdateMode = update != null;
        GameHost.ServerSettings = GameServerStub.GameServer.SettingsFile;   // the operator's settings (events, season, test accounts)
        GameHost.Start(data);
        if (GameHost.Server != null) Console.WriteLine("game server stand-in: " + GameHost.Server.Url);
        if (update != null && GameHost.Server != null) GameHost.Server.FilesRoot = update;
        else if (update != null) Console.WriteLine("--update: the update files come from the server at GAME_SERVER (the host that started it serves its own --update folder)");
        Step(15);

        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] p = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) continue;
            string arg = p.Length > 1 ? p[1] : "";
            switch (p[0])
            {
                case "click":
                {
                    GameObject go = GameObject.Find(arg);
                    Console.WriteLine(go == null ? "no active object " + arg : UICamera.Click(go) ? "clicked " + arg : "click not delivered to " + arg);
                    Step(1);
                    break;
                }
                case "type":
                {
                    // the path is the shortest leading part of the line that names an object with a UIInput, the rest
                    // the text (none: an empty text); NGUI keeps the input selected while it is typed into
                    UIInput input = null;
                    int sp = -1;
                    while (input == null && sp < arg.Length)
                    {
                        sp = arg.IndexOf(' ', sp + 1);
                        if (sp < 0) sp = arg.Length;
                        GameObject go = GameObject.Find(arg.Substring(0, sp));
                        input = go == null ? null : go.GetComponent<UIInput>();
                    }
                    if (input == null) { Console.WriteLine("no UIInput in " + arg); break; }
                    input.isSelected = true;
                    input.value = sp < arg.Length ? arg.Substring(sp + 1) : "";
                    Step(1);
                    input.Submit();
                    input.isSelected = false;
                    Console.WriteLine("typed \"" + input.value + "\"");
                    break;
                }
                case "show":
                {
                    GameObject go = GameObject.Find(arg.Length > 0 ? arg : "UI Root");
                    if (go == null) Console.WriteLine("no active object " + arg);
                    else Show(go.transform, "");
                    break;
                }
                case "set":
                {
                    // the inspector: a public field of a component on an active object, e.g. set GzTools GzToolsManager.clearSkin true;
                    // the path may hold spaces ("UI Root/..."): it is the leading part of the line that names an object with that component
                    Component c = null;
                    System.Reflection.FieldInfo f = null;
                    string value = null;
                    for (int sp = arg.IndexOf(' '); sp > 0 && f == null; sp = arg.IndexOf(' ', sp + 1))
                    {
                        string[] s = arg.Substring(sp + 1).Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                        GameObject go = GameObject.Find(arg.Substring(0, sp));
                        int dot = go == null || s.Length < 2 ? -1 : s[0].LastIndexOf('.');
                        System.Type type = dot < 0 ? null : PrefabLoader.FindType(s[0].Substring(0, dot));
                        c = type == null ? null : go.GetComponent(type);
                        f = c == null ? null : c.GetType().GetField(s[0].Substring(dot + 1));
                        value = s.Length > 1 ? s[1] : null;
                    }
                    if (f == null) { Console.WriteLine("no field " + arg); break; }
                    f.SetValue(c, Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                    Step(1);
                    break;
                }
                case "hold":
                case "release":
                {
                    // a thumb on an on-screen stick: hold PATH X Y holds it in the direction (X, Y each -1..1), release PATH lets it go
                    int sp = p[0] == "hold" ? arg.LastIndexOf(' ', Math.Max(0, arg.LastIndexOf(' ') - 1)) : arg.Length;
                    GameObject go = sp > 0 ? GameObject.Find(arg.Substring(0, sp)) : null;
                    EasyJoystick stick = go == null ? null : go.GetComponent<EasyJoystick>();
                    if (stick == null) { Console.WriteLine("no stick at " + arg); break; }
                    string[] xy = p[0] == "hold" ? arg.Substring(sp + 1).Split(' ') : new[] { "0", "0" };
                    System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
                    stick.JoystickTouch = new Vector2(float.Parse(xy[0], inv), float.Parse(xy[1], inv));
                    Console.WriteLine(p[0] == "hold" ? "holding " + arg : "released " + arg);
                    Step(1);
                    break;
                }
                case "step":
                    Step(arg.Length > 0 ? int.Parse(arg) : 1);
                    break;
                case "send":
                {
                    // what the Java side does with UnitySendMessage (a share link opened: send DeviceListener openInvite 10001_T1)
                    string[] s = arg.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    if (s.Length < 2) { Console.WriteLine("send OBJECT METHOD [ARG]"); break; }
                    // the billing's callbacks are the store's to send: from here they would complete a purchase unpaid
                    if (s[1] == "payCallBack" || s[1] == "sendPurchaseInfo") { Console.WriteLine("refused: " + s[1] + " is a billing callback; only the store sends it"); break; }
                    GooglePlayBilling.UnitySendMessage(s[0], s[1], s.Length > 2 ? s[2] : "");
                    Console.WriteLine("sent " + arg);
                    Step(1);
                    break;
                }
                case "device":
                {
                    // what the phone's Java side answers from now on for METHOD (e.g. the partner games its SDK fetched:
                    // device getFamilyGamesData [{...}]); true/false and whole numbers as such, the rest as text
                    string[] s = arg.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (s.Length < 2) { Console.WriteLine("device METHOD VALUE"); break; }
                    bool b;
                    int n;
                    AndroidJavaObject.Answers[s[0]] = bool.TryParse(s[1], out b) ? b : int.TryParse(s[1], out n) ? (object)n : s[1];
                    Console.WriteLine("device answers " + s[0]);
                    break;
                }
                default:
                    Console.WriteLine("commands: click PATH | type PATH TEXT | show [PATH] | set PATH Component.field VALUE | hold PATH X Y | release PATH | send OBJECT METHOD [ARG] | device METHOD VALUE | step [N] | quit");
                    break;
            }
        }
        Environment.Exit(0);   // as quitting the app: the game's network threads end with it
    }

    static void Step(int n)
    {
        for (int i = 0; i < n; i++) EngineLoop.RunFrame();
    }

    // the active objects under t, with their label texts, input values and sprite names
    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        string line = indent + t.name;
        UILabel label = t.GetComponent<UILabel>();
        if (label != null) line += "  \"" + label.text + "\"";
        UIInput input = t.GetComponent<UIInput>();
        if (input != null) line += "  input \"" + input.value + "\"";
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) line += "  [" + sprite.spriteName + "]";
        if (t.localPosition != Vector3.zero) line += "  pos=" + Xyz(t.localPosition);
        if (t.localScale != Vector3.one) line += "  scale=" + Xyz(t.localScale);
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }

    static string Xyz(Vector3 v)
    {
        System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
        return "(" + v.x.ToString("0.###", c) + "," + v.y.ToString("0.###", c) + "," + v.z.ToString("0.###", c) + ")";
    }
}
