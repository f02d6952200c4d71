using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Offline play from the start: a new player's guide match to the lobby, and the lobby's offline match with food,
/// levels, skills, AI heroes, a death, the revive panel and the results.
/// </summary>
public class GuideTests : IDisposable
{
    const string Skills = "UI Root/SkillObject/";

    public void Dispose()
    {
        TestEnv.Quit();
    }

    static void Until(Func<bool> done, double seconds = 20) { Assert.True(TestEnv.Until(done, seconds)); }

    static EasyJoystick Stick() { return GameObject.Find("UI Root/moveJoy").GetComponent<EasyJoystick>(); }

    // the thumb holds the move stick in a direction for a number of frames
    static void Hold(float x, float y, int frames)
    {
        Stick().JoystickTouch = new Vector2(x, y);
        TestEnv.Frames(frames);
    }

    // the thumb walks the hero over the map row by row (from its lower left corner, up and back down) until done;
    // between rows betweenRows runs
    static void Sweep(Func<bool> done, Action betweenRows)
    {
        Hold(-1, -1, 66);
        for (int row = 0; row < 44 && !done(); row++)
        {
            for (int i = 0; i < 11 && !done(); i++) Hold(row % 2 == 0 ? 1 : -1, 0, 12);
            betweenRows();
            Hold(0, row % 22 < 11 ? 1 : -1, 12);
        }
        Stick().JoystickTouch = new Vector2(0, 0);
    }

    // the results: the chest's "just take it", then the results panel's home button, back to the lobby
    static string Results()
    {
        Until(() => GameObject.Find("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number") != null
            && GameObject.Find("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number").GetComponent<UILabel>().text != string.Empty);
        TestEnv.Click("UI Root/BoxPanel(Clone)/boxContainer/scaleContainer/receiveLabel");
        Until(() => GameObject.Find("UI Root/GameOverPanel(Clone)") != null);
        TestEnv.Frames(2);
        string score = GameObject.Find("UI Root/GameOverPanel(Clone)/score").GetComponent<UILabel>().text;
        Assert.Equal(GameObject.Find("UI Root/GameOverPanel(Clone)/button_again") == null, GuideManager.Instance.guideStep == eGuideStep.StepFourth);
        TestEnv.Click("UI Root/GameOverPanel(Clone)/button_return");
        Until(() => GameObject.Find("UI Root/LoginPanel/Container/unlock/offlineButton") != null);
        return score;
    }

    [Fact]
    public void Guide_RunsThroughItsStepsToTheLobby_TheNextStartReachesTheLobby()
    {
        string dir = TestEnv.Fresh();
        object device = AndroidJavaObject.Answers["getDeviceId"];
        GameHost.Start(dir);
        Until(() => GameValues.Instance.player != null);   // the guide's match starts by itself
        Assert.Equal(eGuideStep.StepThird, GuideManager.Instance.guideStep);

        // the map row by row, an offered skill taken between rows, until the guide-end panel
        int[] firstOffer = null;
        string[] firstIcons = null;
        Sweep(() => GameObject.Find("UI Root/GuideEndPanel(Clone)") != null, () =>
        {
            if (GameObject.Find(Skills + "skill0") != null)
            {
                int[] ran9 = GameValues.Instance.m_skillController.m_ran9;
                firstOffer = firstOffer ?? new[] { ran9[2], ran9[5], ran9[8] };
                firstIcons = firstIcons ?? new[] { 0, 1, 2 }.Select(i => GameObject.Find(Skills + "skill" + i + "/icon").GetComponent<UISprite>().spriteName).ToArray();
                TestEnv.Click(Skills + "skill0");
            }
        });
        Assert.Equal(new[] { 33, 28, 71 }, firstOffer);   // the guide's fixed offers of its first level
        Assert.Equal(new[] { "skill_33", "skill_28", "skill_71" }, firstIcons);
        // each pick is learned, so the next level offers the next fixed three (33, then 1 of 1/6/2, 40, 99, 3)
        Assert.Equal(new[] { 33, 1, 40, 99, 3 }, GameValues.Instance.m_skillController.m_learnSkillList.Take(5).Select(t => (int)t));
        Assert.Equal(eGuideStep.StepFourth, GuideManager.Instance.guideStep);
        Assert.True(LevelManager.Instance.getLevel() >= GuideManager.GUIDE_END_LEVEL);
        Assert.Equal("Level 10 reached: the guide is over!", GameObject.Find("UI Root/GuideEndPanel(Clone)/Label").GetComponent<UILabel>().text);

        TestEnv.Click("UI Root/GuideEndPanel(Clone)/Button");   // the hero falls: the match ends
        Until(() => GameObject.Find("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number") != null
            && GameObject.Find("UI Root/BoxPanel(Clone)/boxContainer/coin_num/Number").GetComponent<UILabel>().text == "20");   // the guide's coins
        Assert.Equal(LevelManager.Instance.totalCount.ToString(), Results());
        Assert.Equal(eGuideStep.None, GuideManager.Instance.guideStep);

        // the next start of the same folder, on a new server stand-in as a new run of the host has: the lobby
        Dispose();
        GameHost.Server = new GameServerStub.GameServer();
        GameHost.Server.Start();
        TestEnv.Fresh(device);
        GameHost.Start(dir);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(30);
        Assert.False(UserDataManager.Instance.getIsFirstGame());
        Assert.Null(GameValues.Instance.player);
        Assert.NotNull(GameObject.Find("UI Root/LoginPanel/Container/unlock/offlineButton"));
    }

    // a Tiled map of free cells, as the offline match's maps are written
    static string Map(int width, int height, int tile)
    {
        string rows = string.Concat(Enumerable.Repeat(string.Concat(Enumerable.Repeat("0,", width)) + "\n", height));
        return "<map width=\"" + width + "\" height=\"" + height + "\" tilewidth=\"" + tile + "\" tileheight=\"" + tile
            + "\"><layer><data encoding=\"csv\">\n" + rows + "</data></layer></map>";
    }

    [Fact]
    public void Maps_AWideMap_AgainAfterAnotherSize_SpawnsOnEachOfItsOwnCells()
    {
        TestEnv.Fresh();
        string root = System.IO.Path.Combine(Application.persistentDataPath, "Resources");
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(root, "map"));
        System.IO.File.WriteAllText(System.IO.Path.Combine(root, "map/map91.xml"), Map(3, 2, 64));
        System.IO.File.WriteAllText(System.IO.Path.Combine(root, "map/map92.xml"), Map(5, 5, 100));
        Resources.RootPath = root;
        foreach (int id in new[] { 91, 92, 91 })   // the last one from the cache
            MapRandomer.Instance.initMap(id);

        var cells = new System.Collections.Generic.HashSet<Vector2>();
        for (int i = 0; i < 6; i++)
        {
            Vector2 cell = new Vector2();
            Vector2 pos = TileMapManager.Instance.randomXY(ref cell);
            Assert.Equal(((cell.x - 20) * 64 + 32) / 100f, pos.x, 3);
            cells.Add(cell);
        }
        Assert.Equal(6, cells.Count);
        Assert.All(cells, c => Assert.True(c.x < 3 && c.y < 2));
    }

    [Fact]
    public void OfflineMatch_DeathOpensTheRevivePanel_ReviveThenGiveUpReachesTheResults()
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);       // a returning player: the lobby, no guide
        UserDataManager.Instance.setCurDayFirstInGame();   // no daily pop-ups
        GameHost.Start(dir);
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        TestEnv.Frames(2);
        TestEnv.Click("UI Root/LoginPanel/Container/unlock/offlineButton");
        Until(() => GameValues.Instance.player != null);
        Assert.Equal(AIManager.AI_COUNT, GameValues.Instance.AIObjects.transform.childCount);

        // food raises the level; its offer is taken
        Sweep(() => GameObject.Find(Skills + "skill0") != null || GameValues.Instance.player == null, () => { });
        TestEnv.Click(Skills + "skill2");
        ESkillType learned = GameValues.Instance.m_skillController.m_learnSkillList.Single();

        // the AI heroes kill the player: revive with diamonds, where it fell, with its skill and a new offer
        Until(() => GameObject.Find("UI Root/ResurrectionPanel(Clone)") != null, 60);
        Assert.Null(GameValues.Instance.player);
        Vector3 fell = TempNetData.Instance.m_offLinePlayerPos;
        TestEnv.Click("UI Root/ResurrectionPanel(Clone)/bg/reliveBtn");
        Until(() => GameValues.Instance.player != null);
        Assert.Equal(fell.x, GameValues.Instance.player.transform.position.x, 3);
        Assert.Contains(learned, GameValues.Instance.m_skillController.m_learnSkillList);
        TestEnv.Click(Skills + "skill0");

        // the next death: give up, the results, home
        Until(() => GameObject.Find("UI Root/ResurrectionPanel(Clone)") != null, 60);
        Until(() => GameObject.Find("UI Root/ResurrectionPanel(Clone)/bg/Return") != null);
        TestEnv.Click("UI Root/ResurrectionPanel(Clone)/bg/Return");
        Assert.Equal(LevelManager.Instance.totalCount.ToString(), Results());
        Assert.False(TempNetData.Instance.isInGame);
    }
}
