// Stands in for the game server's teams: the 3-player team battle (102 create/poll, 103 join/kick/quit, 104 start)
// and the 5v5 team (119 create, 120 start pairing, 121 pairing poll, 122 cancel, 123 poll, 124 join/quit/kick),
// the recent teammates (118), invitations (117 send, 116 the invitee's poll).
using System.Collections.Generic;
using System.IO;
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
        /// <summary>When the 5v5 team reached its pairing state (ms), and the leader's pairing polls since.</summary>
        public long StateSince;
        public int Polls;
    }

    /// <summary>An invitation waiting for the invitee's next 116 poll.</summary>
    public class Invitation
    {
        public int FromUser;
        public string FromUserName;
        public string FromTeamId;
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
        const int TEAM_GATHER = 0, TEAM_FULL = 1, TEAM_HAS_BEGIN = 2, TEAM_DISSOLVE = 4;
        // Team5v5Manager.TEAM_STATE
        const int T5_CONCENTRATE = 0, T5_PAIRING_MATE = 1, T5_PAIRING_ENEMY = 2, T5_COUNT_DOWN = 3, T5_IN_GAME = 5, T5_END = 6, T5_RETURN = 7;
        // the client's join/quit refusals: -11 pairing, -12 in game, -21 no such team, -24 full
        const int E_PAIRING = -11, E_IN_GAME = -12, E_NO_TEAM = -21, E_FULL = -24;

        public int TeamSize = 3;
        public int Team5Size = 5;
        /// <summary>5v5 pairing, counted in the leader's pairing polls (the client polls once a second of game time):
        /// until the other mates are found (a full team skips it), until the enemy team is found, and the countdown (the
        /// client counts 10 s) before the battle room opens.</summary>
        public int Pair5v5MatePolls = 3, Pair5v5EnemyPolls = 2, Pair5v5CountDownPolls = 11;
        public readonly Dictionary<string, Team> Teams = new Dictionary<string, Team>();
        /// <summary>Who played in a team with whom (user id -> mates, latest last).</summary>
        public readonly Dictionary<int, List<int>> RecentMates = new Dictionary<int, List<int>>();
        /// <summary>Invitations per invitee, taken by the invitee's 116 poll.</summary>
        public readonly Dictionary<int, List<Invitation>> Invitations = new Dictionary<int, List<Invitation>>();
        /// <summary>Last heartbeat (64) state per user (0 home, 1 in a 5v5/battle): who is online.</summary>
        public readonly Dictionary<int, int> AliveState = new Dictionary<int, int>();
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

        /// <summary>The team mates' requests: recent mates (118), invitations (117, 116) and who is online (64).</summary>
        private void RegisterTeamMates()
        {
            On(RECENT_MATE, OnRecentMate);
            On(SEND_INVITE_MATE, OnSendInvite);
            On(MESSAGE_LIST, OnMessageList);
            On(USER_ALIVE, req =>
            {
                Player p = PlayerFor(req);
                if (p != null) AliveState[p.UserId] = req.Int("state");
                return Ok(req, new JsonObject());
            });
        }

        private Team NewTeam(Player leader, bool five, int roomType, Request req)
        {
            Team t = new Team();
            t.Id = (five ? "T5" : "T") + m_nextTeamId++;
            t.Five = five;
            t.LeaderUserId = leader.UserId;
            t.RoomType = roomType;
            t.CreateTime = NowMs();
            t.State = five ? T5_CONCENTRATE : TEAM_GATHER;
            Teams[t.Id] = t;
            AddMember(t, leader, req);
            return t;
        }

        private void AddMember(Team t, Player p, Request req)
        {
            if (!t.Members.Contains(p.UserId))
            {
                foreach (int uid in t.Members)
                {
                    AddMate(uid, p.UserId);
                    AddMate(p.UserId, uid);
                }
                t.Members.Add(p.UserId);
            }
            t.Looks[p.UserId] = new[] { req.Int("skinId", p.CurrentSkinId), req.Int("headId") };
            if (!t.Five && t.State == TEAM_GATHER && t.Members.Count >= TeamSize) t.State = TEAM_FULL;
        }

        private void RemoveMember(Team t, int uid)
        {
            t.Members.Remove(uid);
            if (!t.Five && t.State == TEAM_FULL && t.Members.Count < TeamSize) t.State = TEAM_GATHER;
        }

        private void AddMate(int uid, int mate)
        {
            List<int> list;
            if (!RecentMates.TryGetValue(uid, out list)) RecentMates[uid] = list = new List<int>();
            list.Remove(mate);
            list.Add(mate);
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
            if (t == null) return Reply(req.Key, E_NO_TEAM, null, "no team");
            return Ok(req, TeamOrRoom(t, TEAM_HAS_BEGIN));
        }

        /// <summary>
        /// {userId, groupId, opType: 1 join, 2 kick (kickUid), 3 quit (the leader dissolves: the team stays with state 4
        /// so that the members' polls see it; a join then counts as no team)}.
        /// </summary>
        private JsonObject OnJoinTeam(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -13, null, "no user");
            Team t = FindTeam(req, "groupId");
            if (t == null || (t.State == TEAM_DISSOLVE && req.Int("opType") == 1)) return Reply(req.Key, E_NO_TEAM, null, "no team");
            switch (req.Int("opType"))
            {
                case 1:
                    if (t.Room != null) return Reply(req.Key, E_NO_TEAM, null, "team started");
                    if (!t.Members.Contains(p.UserId) && t.Members.Count >= TeamSize) return Reply(req.Key, E_FULL, null, "team full");
                    AddMember(t, p, req);
                    return Ok(req, TeamJson(t));
                case 2:
                    if (p.UserId != t.LeaderUserId) return Reply(req.Key, -1, null, "not the leader");
                    RemoveMember(t, req.Int("kickUid"));
                    return Ok(req, TeamJson(t));
                default:
                    if (p.UserId == t.LeaderUserId)
                    {
                        t.State = TEAM_DISSOLVE;
                        return Ok(req, TeamJson(t));
                    }
                    RemoveMember(t, p.UserId);
                    return Ok(req, true);
            }
        }

        /// <summary>{userId, groupId, pairType, isRestart}: the leader starts; the team's room is the pairing data.</summary>
        private JsonObject OnTeamStart(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = FindTeam(req, "groupId");
            if (t == null || t.State == TEAM_DISSOLVE || p.UserId != t.LeaderUserId) return Reply(req.Key, E_NO_TEAM, null, "no team");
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
                Hero h = AddHero(t.Room, m, look != null ? look[0] : m.CurrentSkinId);
                h.Side = -t.LeaderUserId;   // the team is one side (Match.cs)
                if (t.Five || t.Id.StartsWith("Q"))
                {
                    h.EntityId = h.EntityId * 2 + 1;   // one side: the client tells the red team by an odd entity id
                    h.Side = 1;
                }
            }
            if (t.Five || t.Id.StartsWith("Q"))
            {
                FillBots(t.Room, Team5Size, 1);   // the rest of the red team and the blue team
                FillBots(t.Room, Team5Size, 0);
            }
            else FillBots(t.Room, RoomCapacity);
        }

        /// <summary>
        /// A 5v5 or ranked room's frame ends with the score board (0x83 0x8c: count, then entity id, kills, skin, name) and
        /// the end flag (0x84 0x8d: 1 once the room's time is over).
        /// </summary>
        private void Team5Frame(BinaryWriter w, Room room, List<Hero> ranking)
        {
            WriteRanking(w, 0x83, 0x8c, ranking);   // Battle.cs
            w.Write((byte)0x84);
            w.Write((byte)0x8d);
            w.Write((byte)(room.EndTime != 0 ? 1 : 0));
        }

        private JsonObject Team5Reply(Request req, Team t)
        {
            if (t == null) return Reply(req.Key, E_NO_TEAM, null, "no team");
            if (t.Room != null && NowMs() >= t.Room.CreateTime + RoomOpenTime * 1000L) t.State = T5_END;   // its battle is over
            if (t.Room != null && t.State != T5_END) return Ok(req, TeamOrRoom(t, T5_IN_GAME));
            JsonObject data = TeamJson(t);
            // the teams of the pairing (Team5v5Manager.getTeamId finds the player's own team in it)
            JsonArray members = new JsonArray();
            foreach (KeyValuePair<string, JsonNode> m in (JsonObject)data["m_mapMembers"]) members.Add(m.Value.DeepClone());
            data["m_teamList"] = new JsonArray { new JsonObject { ["teamId"] = t.Id, ["teamMembers"] = members } };
            if (t.State == T5_COUNT_DOWN)
            {
                data["countDownTime"] = t.StateSince + Pair5v5CountDownPolls * 1000L;
                data["wariDiffTime"] = Pair5v5CountDownPolls - t.Polls;
            }
            return Ok(req, data);
        }

        /// <summary>{userId, roomType, skinId}: the player's open 5v5 team, or a new one.</summary>
        private JsonObject OnCreate5v5(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = Teams.Values.FirstOrDefault(x => x.Five && x.Room == null && x.State != T5_END && x.Members.Contains(p.UserId));
            if (t == null) t = NewTeam(p, true, req.Int("roomType", 2), req);
            return Ok(req, TeamJson(t));
        }

        /// <summary>{userId, teamId}: the leader starts pairing (state 1); data true, false for anyone else.</summary>
        private JsonObject OnStartPair5v5(Request req)
        {
            Player p = PlayerFor(req);
            Team t = FindTeam(req, "teamId");
            if (t == null || t.State == T5_END) return Reply(req.Key, E_NO_TEAM, null, "no team");
            if (p == null || p.UserId != t.LeaderUserId || (t.State != T5_CONCENTRATE && t.State != T5_RETURN)) return Ok(req, false);
            SetState(t, T5_PAIRING_MATE);
            return Ok(req, true);
        }

        private void SetState(Team t, int state)
        {
            t.State = state;
            t.StateSince = NowMs();
            t.Polls = 0;
        }

        /// <summary>
        /// {userId, teamId, pairType, tid, ttid, skinId}: the pairing poll moves the team on with time: mates found
        /// (Pair5v5MatePolls, or at once when the team is full) -> enemy team (state 2) -> countdown (state 3) -> the battle
        /// room (state 5, the pairing data).
        /// </summary>
        private JsonObject OnPair5v5(Request req)
        {
            Team t = FindTeam(req, "teamId");
            if (t == null) return Reply(req.Key, E_NO_TEAM, null, "no team");
            Player p = PlayerFor(req);
            if (p != null && t.Looks.ContainsKey(p.UserId)) t.Looks[p.UserId][0] = req.Int("skinId", t.Looks[p.UserId][0]);   // the skin picked
            if (p != null && p.UserId == t.LeaderUserId) t.Polls++;
            if (t.State == T5_PAIRING_MATE && (t.Members.Count >= Team5Size || t.Polls >= Pair5v5MatePolls)) SetState(t, T5_PAIRING_ENEMY);
            else if (t.State == T5_PAIRING_ENEMY && t.Polls >= Pair5v5EnemyPolls) SetState(t, T5_COUNT_DOWN);
            else if (t.State == T5_COUNT_DOWN && t.Polls >= Pair5v5CountDownPolls)
            {
                StartTeamRoom(t, req.Int("pairType", 4));
                t.State = T5_IN_GAME;
            }
            return Team5Reply(req, t);
        }

        /// <summary>
        /// {userId, teamId, operatorType: 1 cancel (leader) -> gathering (0), 2 a member leaves the matching team -> the others
        /// are back to gathering (7, "a teammate left")}.
        /// </summary>
        private JsonObject OnCancelPair5v5(Request req)
        {
            Player p = PlayerFor(req);
            Team t = FindTeam(req, "teamId");
            if (t == null) return Reply(req.Key, E_NO_TEAM, null, "no team");
            if (t.Room == null)
            {
                bool leave = req.Int("operatorType") == 2 && p != null;
                SetState(t, leave ? T5_RETURN : T5_CONCENTRATE);
                if (leave) Leave5(t, p.UserId);
            }
            return Team5Reply(req, t);
        }

        /// <summary>A member leaves: the next member leads; the last one ends the team.</summary>
        private void Leave5(Team t, int uid)
        {
            t.Members.Remove(uid);
            if (t.Members.Count == 0) t.State = T5_END;
            else if (t.LeaderUserId == uid) t.LeaderUserId = t.Members[0];
        }

        /// <summary>{userId, teamId, opType: 1 join (invited), 2 quit, 3 kick (kickUid)}.</summary>
        private JsonObject OnTeam5Op(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = FindTeam(req, "teamId");
            if (t == null || t.State == T5_END) return Reply(req.Key, E_NO_TEAM, null, "no team");
            switch (req.Int("opType"))
            {
                case 1:
                    if (t.Room != null) return Reply(req.Key, E_IN_GAME, null, "in game");
                    if (t.State != T5_CONCENTRATE && t.State != T5_RETURN && !t.Members.Contains(p.UserId)) return Reply(req.Key, E_PAIRING, null, "pairing");
                    if (!t.Members.Contains(p.UserId) && t.Members.Count >= Team5Size) return Reply(req.Key, E_FULL, null, "team full");
                    string nick = req.Str("nickname");
                    if (nick.Length > 0 && string.IsNullOrEmpty(p.NickName)) p.NickName = nick;
                    AddMember(t, p, req);
                    return Ok(req, TeamJson(t));
                case 3:
                    if (p.UserId != t.LeaderUserId) return Ok(req, false);
                    t.Members.Remove(req.Int("kickUid"));
                    return Ok(req, true);
                default:
                    if (t.State != T5_CONCENTRATE && t.State != T5_RETURN && t.State != T5_PAIRING_MATE) return Reply(req.Key, E_PAIRING, null, "pairing");
                    Leave5(t, p.UserId);
                    return Ok(req, true);
            }
        }

        /// <summary>{userid, idType}: the player's recent teammates, latest first; state 1 in a 5v5 team, 0 online (a heartbeat came), -1 offline.</summary>
        private JsonObject OnRecentMate(Request req)
        {
            int uid = req.Int("userid", req.Int("userId"));
            Player me;
            if (!Players.TryGetValue(uid, out me)) me = PlayerFor(req);
            JsonArray list = new JsonArray();
            List<int> mates;
            if (me != null && RecentMates.TryGetValue(me.UserId, out mates))
                for (int i = mates.Count - 1; i >= 0; i--)
                {
                    Player m;
                    if (!Players.TryGetValue(mates[i], out m)) continue;
                    int state = Teams.Values.Any(t => t.Five && t.State != T5_END && t.Members.Contains(m.UserId)) ? 1
                        : AliveState.ContainsKey(m.UserId) ? 0 : -1;
                    JsonObject o = new JsonObject();
                    o["uid"] = m.UserId;
                    o["uname"] = m.NickName;
                    o["icon"] = m.CurrentSkinId;
                    o["state"] = state;
                    list.Add(o);
                }
            return Ok(req, new JsonObject { ["r_teams"] = list.ToJsonString() });
        }

        /// <summary>{toUser, fromUser, fromUserName, fromTeamId}: kept for the invitee's next 116 poll.</summary>
        private JsonObject OnSendInvite(Request req)
        {
            int to = req.Int("toUser");
            if (!Players.ContainsKey(to)) return Reply(req.Key, -22, null, "no user");
            List<Invitation> list;
            if (!Invitations.TryGetValue(to, out list)) Invitations[to] = list = new List<Invitation>();
            list.Add(new Invitation { FromUser = req.Int("fromUser"), FromUserName = req.Str("fromUserName"), FromTeamId = req.Str("fromTeamId") });
            return Ok(req, true);
        }

        /// <summary>(&user=): the invitations sent to the player since the last poll (msessage, a JSON list in a string).</summary>
        private JsonObject OnMessageList(Request req)
        {
            Player p = PlayerFor(req);
            JsonArray list = new JsonArray();
            List<Invitation> inv;
            if (p != null && Invitations.TryGetValue(p.UserId, out inv))
            {
                foreach (Invitation i in inv)
                    list.Add(new JsonObject { ["fromUser"] = i.FromUser, ["fromUserName"] = i.FromUserName, ["fromTeamId"] = i.FromTeamId });
                inv.Clear();
            }
            return Ok(req, new JsonObject { ["msessage"] = list.Count == 0 ? string.Empty : list.ToJsonString() });
        }
    }
}
