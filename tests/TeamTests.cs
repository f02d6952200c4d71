using System;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// Team play from the start. The player reaches the 5v5 room and the team lobby from the lobby's buttons;
/// a second player is a second client of the same server stand-in (its HTTP requests, as its game would send them).
/// </summary>
public class TeamTests : IDisposable
{
    const string Lobby = "UI Root/LoginPanel/";
    const string Room5 = "UI Root/Team5V5Panel(Clone)/scaleContainer/";
    const string Create = "UI Root/TeamCreatePanel(Clone)/";
    const string TeamRoom = "UI Root/TeamPanel(Clone)/";

    public void Dispose()
    {
        TestEnv.Quit();
        Team5v5Manager.Instance.reset();
        TeamManager.Instance.reset();
        GameHost.Server.Pair5v5MatePolls = 3;
        GameHost.Server.Bots = true;
        AndroidJavaObject.Answers.Remove("getCloudData(2, section_update)");
    }

    static GameServerStub.GameServer Server { get { return GameHost.Server; } }

    // a returning player in the lobby, with a name typed
    static int Start()
    {
        string dir = TestEnv.Fresh();
        if (Server != null) Server.Players.Clear();
        NativeDataManager.Instance.saveNewUser(true);
        UserDataManager.Instance.setCurDayFirstInGame();
        GameHost.Start(dir);
        GameHost.Server.Bots = false;   // the team alone in its room: no bot hits
        Until(() => UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish);
        GameObject.Find(Lobby + "Container/nameInput").GetComponent<UIInput>().value = "Alice";
        return UserDataManager.Instance.UserId;
    }

    // runs frames (the server answers on its own threads) until the condition holds
    static void Until(Func<bool> done) { Assert.True(TestEnv.Until(done)); }

    static bool Shown(string path) { return GameObject.Find(path) != null; }

    // the second player's game: a request of the given kind to the same server
    static string Second(int key, string content)
    {
        using (var http = new System.Net.Http.HttpClient())
            return http.GetStringAsync(Server.Url + "/arrow/operation?content=" + Uri.EscapeDataString(content) + "&key=" + key).Result;
    }

    static int SecondPlayer(string nick)
    {
        string reply = Second(10, "{\"hardid\":\"" + nick + "\",\"nickName\":\"" + nick + "\",\"icon\":1}");
        return (int)LitJson.JsonMapper.ToObject(reply)["data"];
    }

    static GameServerStub.Team TeamOf(int userId, bool five)
    {
        lock (Server.Lock) return Server.Teams.Values.FirstOrDefault(t => t.Five == five && t.Members.Contains(userId));
    }

    [Fact]
    public void FiveVsFive_CreateThenStartMatching_NoMatesFound_TheCaptainCancelsAfterTenSeconds()
    {
        int me = Start();
        Server.Pair5v5MatePolls = 1000;   // nobody else is matching
        TestEnv.Click(Lobby + "Container/5v5_button", 1);
        Until(() => Shown(Room5 + "title") && TestEnv.Label(Room5 + "title") != "");
        GameServerStub.Team team = TeamOf(me, true);
        Assert.Equal(me, team.LeaderUserId);
        Assert.Equal("Alice", TestEnv.Label(Room5 + "captain/name"));
        Assert.True(Shown(Room5 + "startBtn"));

        TestEnv.Click(Room5 + "startBtn", 1);
        Until(() => team.State == 1 && Shown(Room5 + "cancelBtn"));
        Assert.Equal("10", TestEnv.Label(Room5 + "member1/time"));
        Until(() => team.State == 0);   // the 10 s countdown (game time) ends in a cancel (122)
        Until(() => Shown(Room5 + "startBtn") && !Shown(Room5 + "cancelBtn"));
    }

    [Fact]
    public void FiveVsFive_JoinByInviteLink_ThenTheCaptainKicks_BackInTheLobbyWithTheKickedTip()
    {
        int me = Start();
        int bob = SecondPlayer("Bob");
        string data = Second(119, "{\"userId\":" + bob + ",\"roomType\":2,\"skinId\":1}");
        string teamId = (string)LitJson.JsonMapper.ToObject(data)["data"]["teamId"];

        // the share link opened on this phone, whose version is the one the cloud names: the Java side tells DeviceListener
        AndroidJavaObject.Answers["getCloudData(2, section_update)"] = "{\"version\":\"4.1.0\",\"url\":\"market://details?id=arrow\"}";
        GooglePlayBilling.UnitySendMessage("DeviceListener", "openInvite", bob + "_" + teamId);
        Until(() => Shown(Room5 + "member1/name") && TestEnv.Label(Room5 + "member1/name") == "Alice");
        Assert.Equal("Bob", TestEnv.Label(Room5 + "captain/name"));
        Assert.Equal(new[] { bob, me }, TeamOf(bob, true).Members);

        Second(124, "{\"userId\":" + bob + ",\"teamId\":\"" + teamId + "\",\"opType\":3,\"kickUid\":" + me + "}");
        Until(() => Shown(Lobby + "Container/5v5_button") && !Shown(Room5 + "captain"));
        Assert.True(Shown("UI Root/TipsPanel/TeamTipsEasy(Clone)/Label_Kickedout"));
    }

    // the lobby's 5v5 team (with a mate's game that joins it), matching until the battle (the mates are found on the first poll)
    static GameServerStub.Team IntoTheMatch(int me, int mate = 0)
    {
        Server.Pair5v5MatePolls = 1;
        TestEnv.Click(Lobby + "Container/5v5_button", 1);
        Until(() => Shown(Room5 + "title") && TestEnv.Label(Room5 + "title") != "");
        if (mate != 0) Second(124, "{\"userId\":" + mate + ",\"teamId\":\"" + TeamOf(me, true).Id + "\",\"opType\":1,\"skinId\":1}");
        TestEnv.Click(Room5 + "startBtn", 1);
        Until(() => Shown("UI Root/Team5V5PlanPanel(Clone)/scaleContainer/skins/Grid/1"));   // match found: skin pick
        GameServerStub.Team team = TeamOf(me, true);
        Until(() => team.Room != null && Singleton<TempNetData>.Instance.isInGame);   // the 10 s countdown
        return team;
    }

    [Fact]
    public void FiveVsFive_MatchFound_CountdownIntoTheBattle_TimeUp_ChestTakenAtOnce_ResultScreen_Home_TheBoardGoes()
    {
        int me = Start();
        Server.RoomOpenTime = 2;
        try
        {
            GameServerStub.Team team = IntoTheMatch(me, SecondPlayer("Bob"));   // Bob's game never joins the battle
            Assert.Equal(4, team.Room.PairType);   // EModeType.e5V5Limited
            Until(() => Shown("UI Root/rank5V5(Clone)/rank5v5/me"));   // the match's score board
            // the room's time is up: the end flag, the chest; "just take it" once it has opened, at once, pays the coins won
            const string Box = "UI Root/BoxPanel(Clone)/boxContainer/";
            Until(() => Shown(Box + "box"));
            Assert.False(Shown(Box + "scaleContainer/receiveLabel"));
            Until(() => Shown(Box + "scaleContainer/receiveLabel"));
            int coin = Server.Players[me].Coin, won = int.Parse(TestEnv.Label(Box + "coin_num/Number"));
            TestEnv.Click(Box + "scaleContainer/receiveLabel", 1);
            const string Over = "UI Root/Team5V5OverPanel(Clone)/";
            Until(() => Shown(Over + "title") && TestEnv.Label(Over + "title") != "");
            Assert.Equal("WIN", TestEnv.Label(Over + "title"));   // no kills on either side: a draw counts as a win
            Assert.Equal("Alice", TestEnv.Label(Over + "players/p1/Label_name"));
            Assert.True(Shown(Over + "players/p1/me"));
            Assert.Equal("Bob", TestEnv.Label(Over + "players/p2/Label_name"));   // a room's players stay in its rankings to its end
            Assert.True(won > 0);
            Assert.Equal(coin + won, Server.Players[me].Coin);
            TestEnv.Click(Over + "button_return", 1);
            Until(() => Shown(Lobby + "Container/5v5_button"));
            Assert.False(Shown("UI Root/rank5V5(Clone)"));   // the board went with its match
            IntoTheMatch(me);
            Until(() => Shown("UI Root/rank5V5(Clone)/rank5v5/me"));   // the next 5v5 has its own
        }
        finally { Server.RoomOpenTime = 180; }
    }

    [Fact]
    public void FiveVsFive_TheGameClosedDuringTheBattle_NextStartOffersTheReturn_BackIntoTheBattle()
    {
        int me = Start();
        GameServerStub.Team team = IntoTheMatch(me);
        string dir = Application.persistentDataPath;

        // the app is closed and started again on the same phone
        TestEnv.Quit();
        EngineLoop.Reset();
        GameHost.Start(dir);
        Until(() => Shown("UI Root/ReturnGame(Clone)/btnReturn") && TestEnv.Label("UI Root/ReturnGame(Clone)/info") != "");
        TestEnv.Click("UI Root/ReturnGame(Clone)/btnReturn", 1);
        Until(() => Singleton<TempNetData>.Instance.isInGame && Singleton<GameValues>.Instance.Team5V5Battle);
        Assert.Equal(EModeType.e5V5Limited, GameLogic.ModeManager.getModeType());
        Assert.Equal(me, team.Room.Heros[0].UserId);
    }

    [Fact]
    public void TeamLobby_CreateThenASecondPlayerJoinsByTheTeamId_TheCaptainSeesHimAndMayStart()
    {
        int me = Start();
        TestEnv.Click(Lobby + "Container/unlock/teamBtn", 1);
        Until(() => UICamera.Click(GameObject.Find(Create + "moveContainer1/createBtn")));   // once its slide-in ended
        Until(() => Shown(TeamRoom + "teamId") && TestEnv.Label(TeamRoom + "teamId") != "");
        GameServerStub.Team team = TeamOf(me, false);
        Assert.Equal(team.Id, TestEnv.Label(TeamRoom + "teamId"));
        Assert.True(Shown(TeamRoom + "startGrayBtn"));   // alone: too few to start

        int bob = SecondPlayer("Bob");
        Second(103, "{\"userId\":" + bob + ",\"groupId\":\"" + team.Id + "\",\"opType\":1,\"skinId\":1}");
        Until(() => Shown(TeamRoom + "member1/name") && TestEnv.Label(TeamRoom + "member1/name") == "Bob");
        Assert.True(Shown(TeamRoom + "startBtn"));
        Assert.True(Shown(TeamRoom + "member1/kick/kickBtn"));
    }

    [Fact]
    public void TeamLobby_JoinATeamThatDoesNotExist_IsRefusedWithTheNoSuchTeamTip()
    {
        Start();
        TestEnv.Click(Lobby + "Container/unlock/teamBtn", 1);
        GameObject.Find(Create + "moveContainer2/teamIDInput").GetComponent<UIInput>().value = "x9";
        Until(() => UICamera.Click(GameObject.Find(Create + "moveContainer2/joinBtn")));
        Until(() => Shown("UI Root/TipsPanel/TeamTipsEasy(Clone)/Label_Erro"));
        Assert.True(Shown(Create + "moveContainer2/joinBtn"));
        Assert.False(Shown(TeamRoom + "teamId"));
    }
}
