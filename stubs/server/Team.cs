// Stands in for the game server's teams: the 3-player team battle (102 create/poll, 103 join/kick/quit, 104 start)
// and the 5v5 team (119 create, 120 start pairing, 121 pairing poll, 122 cancel, 123 poll, 124 join/quit/kick).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public class Team
    {
        public string Id;
        /// <summary>True for a 5v5 team (its JSON says teamId), false for the 3-player team (groupId).</summary>
        public bool Five;
        public int LeaderUserId;
        public int RoomType;
        public long CreateTime;
        /// <summary>TeamManager.TEAM_STATE / Team5v5Manager.TEAM_STATE value.</summary>
        public int State;
        /// <summary>Member user ids in joining order, with their skin and head frame.</summary>
        public readonly List<int> Members = new List<int>();
        public readonly Dictionary<int, int[]> Looks = new Dictionary<int, int[]>();
        /// <summary>The battle room once the team started.</summary>
        public Room Room;
    }

    public partial class GameServer
    {
        public const int CREATE_TEAM = 102;
        public const int JOIN_TEAM = 103;
        public const int TEAM_START = 104;
        public const int CREATE_5V5TEAM = 119;
        public const int START_PAIR_5V5 = 120;
        public const int PAIR_5V5 = 121;
        public const int CANCEL_PAIR_5V5 = 122;
        public const int UPDATE_5V5TEAM = 123;
        public const int DISSOLVE_5V5TEAM = 124;

        // TeamManager.TEAM_STATE
        const int TEAM_NONE = -2, TEAM_HAS_BEGIN = 2, TEAM_DISSOLVE = 4;
        // Team5v5Manager.TEAM_STATE
        const int T5_CONCENTRATE = 0, T5_PAIRING_MATE = 1, T5_IN_GAME = 5;

        public int TeamSize = 3;
        public int Team5Size = 5;
        public readonly Dictionary<string, Team> Teams = new Dictionary<string, Team>();
        private int m_nextTeamId = 1;

        private void RegisterTeam()
        {
            On(CREATE_TEAM, OnCreateTeam);
            On(JOIN_TEAM, OnJoinTeam);
            On(TEAM_START, OnTeamStart);
            On(CREATE_5V5TEAM, OnCreate5v5);
            On(UPDATE_5V5TEAM, req => Team5Reply(req, FindTeam(req, "teamId")));
            On(START_PAIR_5V5, OnStartPair5v5);
            On(PAIR_5V5, OnPair5v5);
            On(CANCEL_PAIR_5V5, OnCancelPair5v5);
            On(DISSOLVE_5V5TEAM, OnTeam5Op);
        }

        private Team NewTeam(Player leader, bool five, int roomType, Request req)
        {
            Team t = new Team();
            t.Id = (five ? "T5" : "T") + m_nextTeamId++;
            t.Five = five;
            t.LeaderUserId = leader.UserId;
            t.RoomType = roomType;
            t.CreateTime = NowMs();
            t.State = five ? T5_CONCENTRATE : TEAM_NONE;
            Teams[t.Id] = t;
            AddMember(t, leader, req);
            return t;
        }

        private void AddMember(Team t, Player p, Request req)
        {
            if (!t.Members.Contains(p.UserId)) t.Members.Add(p.UserId);
            t.Looks[p.UserId] = new[] { req.Int("skinId", p.CurrentSkinId), req.Int("headId") };
        }

        private Team FindTeam(Request req, string field)
        {
            Team t;
            Teams.TryGetValue(req.Str(field), out t);
            return t;
        }

        /// <summary>TeamInfoData / Team5v5InfoData: state, leader, size, id, time and the member map.</summary>
        private JsonObject TeamJson(Team t)
        {
            JsonObject members = new JsonObject();
            foreach (int uid in t.Members)
            {
                Player p;
                Players.TryGetValue(uid, out p);
                int[] look;
                t.Looks.TryGetValue(uid, out look);
                JsonObject m = new JsonObject();
                m["userId"] = uid;
                m["eid"] = 0;
                m["leader"] = uid == t.LeaderUserId ? 1 : 0;
                m["nick"] = p != null ? p.NickName : string.Empty;
                m["skinId"] = look != null ? look[0] : 1;
                m["headId"] = look != null ? look[1] : 0;
                members[uid.ToString()] = m;
            }
            JsonObject o = new JsonObject();
            o["state"] = t.State;
            o["leaderUserId"] = t.LeaderUserId;
            o["roomType"] = t.RoomType;
            o["number"] = t.Members.Count;
            o[t.Five ? "teamId" : "groupId"] = t.Id;
            o["createTime"] = t.CreateTime;
            o["m_mapMembers"] = members;
            return o;
        }

        /// <summary>The team, or once its battle started, the state with the room's pairing data.</summary>
        private JsonObject TeamOrRoom(Team t, int startedState)
        {
            if (t.Room == null) return TeamJson(t);
            JsonObject data = RoomData(t.Room);
            data["state"] = startedState;
            return data;
        }

        /// <summary>{userId, roomType, skinId, groupId, headId}: a new team for an empty groupId, else the team (poll).</summary>
        private JsonObject OnCreateTeam(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            string groupId = req.Str("groupId");
            if (groupId.Length == 0)
                return Ok(req, TeamJson(NewTeam(p, false, req.Int("roomType"), req)));
            Team t = FindTeam(req, "groupId");
            if (t == null) return Reply(req.Key, -13, null, "no team");
            return Ok(req, TeamOrRoom(t, TEAM_HAS_BEGIN));
        }

        /// <summary>{userId, groupId, opType: 1 join, 2 kick (kickUid), 3 quit (the leader dissolves)}.</summary>
        private JsonObject OnJoinTeam(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = FindTeam(req, "groupId");
            if (t == null) return Reply(req.Key, -13, null, "no team");
            switch (req.Int("opType"))
            {
                case 1:
                    if (!t.Members.Contains(p.UserId) && t.Members.Count >= TeamSize) return Reply(req.Key, -13, null, "team full");
                    AddMember(t, p, req);
                    return Ok(req, TeamJson(t));
                case 2:
                    if (p.UserId != t.LeaderUserId) return Reply(req.Key, -1, null, "not the leader");
                    t.Members.Remove(req.Int("kickUid"));
                    return Ok(req, TeamJson(t));
                default:
                    if (p.UserId == t.LeaderUserId)
                    {
                        t.State = TEAM_DISSOLVE;
                        Teams.Remove(t.Id);
                        return Ok(req, TeamJson(t));
                    }
                    t.Members.Remove(p.UserId);
                    return Ok(req, true);
            }
        }

        /// <summary>{userId, groupId, pairType, isRestart}: the leader starts; the team's room is the pairing data.</summary>
        private JsonObject OnTeamStart(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = FindTeam(req, "groupId");
            if (t == null || p.UserId != t.LeaderUserId) return Reply(req.Key, -13, null, "no team");
            StartTeamRoom(t, req.Int("pairType", 3));
            t.State = TEAM_HAS_BEGIN;
            return Ok(req, RoomData(t.Room));
        }

        private void StartTeamRoom(Team t, int pairType)
        {
            if (t.Room != null) return;
            t.Room = NewRoom(pairType);
            t.Room.Open = false;
            foreach (int uid in t.Members)
            {
                Player m;
                if (!Players.TryGetValue(uid, out m)) continue;
                int[] look;
                t.Looks.TryGetValue(uid, out look);
                AddHero(t.Room, m, look != null ? look[0] : m.CurrentSkinId);
            }
        }

        private JsonObject Team5Reply(Request req, Team t)
        {
            if (t == null) return Reply(req.Key, -13, null, "no team");
            return Ok(req, TeamOrRoom(t, T5_IN_GAME));
        }

        /// <summary>{userId, roomType, skinId}: the player's open 5v5 team, or a new one.</summary>
        private JsonObject OnCreate5v5(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = Teams.Values.FirstOrDefault(x => x.Five && x.Room == null && x.Members.Contains(p.UserId));
            if (t == null) t = NewTeam(p, true, req.Int("roomType", 2), req);
            return Ok(req, TeamJson(t));
        }

        /// <summary>{userId, teamId}: the leader starts pairing; data true.</summary>
        private JsonObject OnStartPair5v5(Request req)
        {
            Team t = FindTeam(req, "teamId");
            if (t == null) return Reply(req.Key, -13, null, "no team");
            t.State = T5_PAIRING_MATE;
            return Ok(req, true);
        }

        /// <summary>{userId, teamId, pairType, tid, ttid, skinId}: a pairing team goes into its battle room (state 5).</summary>
        private JsonObject OnPair5v5(Request req)
        {
            Team t = FindTeam(req, "teamId");
            if (t == null) return Reply(req.Key, -13, null, "no team");
            if (t.State == T5_PAIRING_MATE || t.State == T5_IN_GAME)
            {
                StartTeamRoom(t, req.Int("pairType", 4));
                t.State = T5_IN_GAME;
            }
            return Team5Reply(req, t);
        }

        /// <summary>{userId, teamId}: back to gathering (state 0).</summary>
        private JsonObject OnCancelPair5v5(Request req)
        {
            Team t = FindTeam(req, "teamId");
            if (t == null) return Reply(req.Key, -13, null, "no team");
            if (t.Room == null) t.State = T5_CONCENTRATE;
            return Team5Reply(req, t);
        }

        /// <summary>{userId, teamId, opType: 1 join (invited), 2 quit, 3 kick (kickUid)}.</summary>
        private JsonObject OnTeam5Op(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = FindTeam(req, "teamId");
            if (t == null) return Reply(req.Key, -13, null, "no team");
            switch (req.Int("opType"))
            {
                case 1:
                    if (!t.Members.Contains(p.UserId) && t.Members.Count >= Team5Size) return Reply(req.Key, -13, null, "team full");
                    AddMember(t, p, req);
                    return Ok(req, TeamJson(t));
                case 3:
                    if (p.UserId != t.LeaderUserId) return Reply(req.Key, -1, null, "not the leader");
                    t.Members.Remove(req.Int("kickUid"));
                    return Ok(req, TeamJson(t));
                default:
                    t.Members.Remove(p.UserId);
                    if (t.Members.Count == 0) Teams.Remove(t.Id);
                    else if (t.LeaderUserId == p.UserId) t.LeaderUserId = t.Members[0];
                    return Ok(req, true);
            }
        }
    }
}
