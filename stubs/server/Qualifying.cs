// Stands in for the game server's ranked (qualifying) matches: 146 create team, 147 start matching, 148 cancel,
// 149 status poll (matching -> countdown -> in game with the room's pairing data), 150 settlement, 151 season reward.
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int Q_CREATE_TEAM = 146;
        public const int Q_START_MATCH = 147;
        public const int Q_CANCEL_MATCH = 148;
        public const int Q_POLLING = 149;
        public const int Q_SETTLEMENT = 150;
        public const int Q_SEASON_REWARD = 151;

        // QualifyingServerStatus
        const int Q_NONE = -1, Q_CREATE = 0, Q_MATCH_MEMBER = 1, Q_COUNTDOWN = 3, Q_IN_GAME = 5;

        /// <summary>Ranked score a win adds (a loss takes half of it).</summary>
        public int QualifyingWinScore = 20;
        /// <summary>Coins a ranked battle gives.</summary>
        public int QualifyingCoin = 50;

        private void RegisterQualifying()
        {
            On(Q_CREATE_TEAM, OnQCreateTeam);
            On(Q_START_MATCH, req => QTeamOp(req, t => { t.State = Q_MATCH_MEMBER; return null; }));
            On(Q_CANCEL_MATCH, req => QTeamOp(req, t =>
            {
                if (t.Room == null) t.State = Q_CREATE;
                return new JsonObject { ["operatorType"] = req.Int("operatorType") };
            }));
            On(Q_POLLING, OnQPolling);
            On(Q_SETTLEMENT, OnQSettlement);
            On(Q_SEASON_REWARD, req =>
            {
                Player p = PlayerFor(req);
                if (p == null) return Reply(req.Key, -22, null, "no user");
                return Ok(req, new JsonObject
                {
                    ["coin"] = p.Coin, ["diamond"] = p.Diamond, ["skin"] = string.Empty, ["score"] = p.QualifyingScore,
                    ["changeQualifyingReward"] = string.Empty, ["finalQualifyingReward"] = string.Empty, ["headBorderReward"] = string.Empty
                });
            });
        }

        private JsonArray QMembers(Team t)
        {
            JsonArray list = new JsonArray();
            foreach (int uid in t.Members)
            {
                Player p;
                Players.TryGetValue(uid, out p);
                int[] look;
                t.Looks.TryGetValue(uid, out look);
                list.Add(new JsonObject
                {
                    ["userId"] = uid, ["nickName"] = p != null ? p.NickName : string.Empty, ["skinId"] = look != null ? look[0] : 1,
                    ["status"] = 0, ["inviteId"] = 0, ["headId"] = look != null ? look[1] : 0
                });
            }
            return list;
        }

        /// <summary>{userId, skinId, headId}: the player's ranked team (new, or the one not yet in a battle).</summary>
        private JsonObject OnQCreateTeam(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = Teams.Values.FirstOrDefault(x => x.Id.StartsWith("Q") && x.Room == null && x.Members.Contains(p.UserId));
            if (t == null)
            {
                t = new Team();
                t.Id = "Q" + m_nextTeamId++;
                t.LeaderUserId = p.UserId;
                t.RoomType = 10;
                t.CreateTime = NowMs();
                t.State = Q_CREATE;
                Teams[t.Id] = t;
                AddMember(t, p, req);
            }
            return Ok(req, new JsonObject
            {
                ["teamId"] = t.Id, ["state"] = t.State, ["number"] = t.Members.Count, ["leaderUserId"] = t.LeaderUserId,
                ["roomType"] = t.RoomType, ["members"] = QMembers(t), ["score"] = p.QualifyingScore
            });
        }

        private JsonObject QTeamOp(Request req, System.Func<Team, JsonNode> op)
        {
            Team t = FindTeam(req, "teamId");
            if (t == null) return Reply(req.Key, -13, null, "no team");
            return Ok(req, op(t));
        }

        /// <summary>
        /// {userId, teamId, roomType, pairType, skinId}: status and team list; a matching team moves to the
        /// countdown, then into its room (status 5 with the pairing data).
        /// </summary>
        private JsonObject OnQPolling(Request req)
        {
            Team t = FindTeam(req, "teamId");
            JsonObject data;
            if (t == null)
            {
                data = new JsonObject { ["status"] = Q_NONE, ["dataList"] = new JsonArray() };
                return Ok(req, data);
            }
            if (t.State == Q_COUNTDOWN)
            {
                StartTeamRoom(t, req.Int("pairType", 7));
                t.State = Q_IN_GAME;
            }
            else if (t.State == Q_MATCH_MEMBER)
            {
                t.State = Q_COUNTDOWN;
            }
            data = t.Room != null && t.State == Q_IN_GAME ? RoomData(t.Room) : new JsonObject();
            data["status"] = t.State;
            data["waitDiffTime"] = 0;
            data["operatorType"] = 0;
            data["playerCount"] = t.Members.Count;
            data["websocketUrl"] = "ws://127.0.0.1:" + Port + "/ws";
            JsonObject entry = new JsonObject
            {
                ["leaderUserId"] = t.LeaderUserId, ["number"] = t.Members.Count, ["roomId"] = t.Room != null ? t.Room.RoomId : 0,
                ["roomType"] = t.RoomType, ["roomMapId"] = 1, ["status"] = t.State, ["teamId"] = t.Id, ["teamMembers"] = QMembers(t)
            };
            data["dataList"] = new JsonArray { entry };
            return Ok(req, data);
        }

        /// <summary>{userId, isWin, skinId}: score and coins after a ranked battle.</summary>
        private JsonObject OnQSettlement(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            bool win = req.Int("isWin") == 1 || req.Str("isWin") == "true";
            p.QualifyingScore = System.Math.Max(0, p.QualifyingScore + (win ? QualifyingWinScore : -QualifyingWinScore / 2));
            p.Coin += QualifyingCoin;
            return Ok(req, new JsonObject { ["coin"] = p.Coin, ["score"] = p.QualifyingScore });
        }
    }
}
