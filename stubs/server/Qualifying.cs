// Stands in for the game server's ranked (qualifying) matches: 146 create team, 147 start matching, 148 cancel,
// 149 status poll (matching -> countdown -> in game with the room's pairing data), 150 settlement, 151 season reward.
using System.Collections.Generic;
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
        /// <summary>
        /// Polls (the client polls once a second) a team stays matching before the countdown, and counts down (the hero
        /// select) before its room starts.
        /// </summary>
        public int QualifyingMatchPolls = 1, QualifyingCountDownPolls = 3;
        /// <summary>The polls left in a team's matching / countdown.</summary>
        private readonly Dictionary<string, int> m_qPollsLeft = new Dictionary<string, int>();
        /// <summary>Players whose last season is still to be settled (sync: canReceiveSeasonReward; 146 answers -205).</summary>
        public readonly HashSet<int> QualifyingSeasonRewardDue = new HashSet<int>();
        /// <summary>
        /// The season reward table the sync sends (qualifyingGameSeasonReward, the ready screen's reward list); claiming the
        /// season reward box (151) pays the row of the highest minScore the player's score reaches. Each row pays its
        /// season's head border (a prop of type 5 in CSV/prop_config).
        /// </summary>
        public string QualifyingSeasonRewardTable =
            "[{\"minScore\":0,\"rewards\":[{\"type\":\"1\",\"coinNum\":\"300\"},{\"type\":\"5\",\"propId\":\"2001\",\"propNum\":\"1\"}]}," +
            "{\"minScore\":400,\"rewards\":[{\"type\":\"1\",\"coinNum\":\"600\"},{\"type\":\"2\",\"diamondNum\":\"20\"}," +
            "{\"type\":\"5\",\"propId\":\"2002\",\"propNum\":\"1\"}]}]";
        /// <summary>The head borders: the props of type 5 in CSV/prop_config.</summary>
        private readonly HashSet<int> m_borderProps = new HashSet<int>();
        /// <summary>Each player's settled result per ranked room ("room:user"), so the client's repeated 150 polls count once.</summary>
        private readonly Dictionary<string, JsonObject> m_qSettled = new Dictionary<string, JsonObject>();

        private void RegisterQualifying()
        {
            On(Q_CREATE_TEAM, OnQCreateTeam);
            On(Q_START_MATCH, req => QTeamOp(req, t => { t.State = Q_MATCH_MEMBER; m_qPollsLeft[t.Id] = QualifyingMatchPolls; return null; }));
            On(Q_CANCEL_MATCH, req => QTeamOp(req, t =>
            {
                if (t.Room == null) t.State = Q_CREATE;
                // 2 (EXIST): the player leaves; the team goes with its last member
                if (req.Int("operatorType") == 2 && t.Room == null)
                {
                    t.Members.Remove(req.Int("userId"));
                    if (t.Members.Count == 0) Teams.Remove(t.Id);
                }
                return new JsonObject { ["operatorType"] = req.Int("operatorType") };
            }));
            On(Q_POLLING, OnQPolling);
            On(Q_SETTLEMENT, OnQSettlement);
            foreach (string[] cols in Rows(CsvFile("prop_config")))
                if (cols.Length > 1 && cols[1] == "5") m_borderProps.Add(int.Parse(cols[0]));
            On(Q_SEASON_REWARD, req =>
            {
                Player p = PlayerFor(req);
                if (p == null) return Reply(req.Key, -22, null, "no user");
                if (!QualifyingSeasonRewardDue.Remove(p.UserId)) return Reply(req.Key, -206, null, "no season reward");
                List<string> skins = new List<string>(), props = new List<string>();
                string border = string.Empty;
                int coin = p.Coin, diamond = p.Diamond;
                JsonNode row = JsonNode.Parse(QualifyingSeasonRewardTable).AsArray()
                    .Where(r => (int)r["minScore"] <= p.QualifyingScore).OrderBy(r => (int)r["minScore"]).LastOrDefault();
                foreach (JsonNode reward in row != null ? row["rewards"].AsArray() : new JsonArray())
                {
                    string type = (string)reward["type"];   // RewardType: 1 coins, 2 diamonds, 3 skins ("id|id"), 5 props
                    if (type == "1") p.Coin += int.Parse((string)reward["coinNum"]);
                    else if (type == "2") p.Diamond += int.Parse((string)reward["diamondNum"]);
                    else if (type == "3")
                        foreach (string id in ((string)reward["skinIds"]).Split('|')) { p.Skins.Add(int.Parse(id)); skins.Add(id); }
                    else if (type == "5")
                    {
                        int propId = int.Parse((string)reward["propId"]), num = int.Parse((string)reward["propNum"]);
                        AddProp(p, propId, num);
                        props.Add(propId + ":" + num);
                        if (m_borderProps.Contains(propId)) border = propId + ":" + num;
                    }
                }
                return Ok(req, new JsonObject
                {
                    // the new balances, 0 for one the row does not pay (the client shows and sets only the others)
                    ["coin"] = p.Coin != coin ? p.Coin : 0, ["diamond"] = p.Diamond != diamond ? p.Diamond : 0,
                    ["skin"] = string.Join(",", skins), ["score"] = p.QualifyingScore,
                    // the props paid ("id:num", shown as cards) and then all the player's props; the row's head border
                    ["changeQualifyingReward"] = string.Join(",", props), ["finalQualifyingReward"] = props.Count > 0 ? p.PropAllStr() : string.Empty,
                    ["headBorderReward"] = border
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
            if (QualifyingSeasonRewardDue.Contains(p.UserId)) return Reply(req.Key, -205, null, "season to settle");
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
            // the skin the player picked in the hero select goes into the room
            int[] look;
            if (t.Room == null && t.Looks.TryGetValue(req.Int("userId"), out look) && req.Int("skinId") > 0) look[0] = req.Int("skinId");
            if (t.State == Q_MATCH_MEMBER || t.State == Q_COUNTDOWN)
            {
                int left;
                m_qPollsLeft.TryGetValue(t.Id, out left);
                m_qPollsLeft[t.Id] = left - 1;
                if (left <= 0 && t.State == Q_COUNTDOWN)
                {
                    StartTeamRoom(t, req.Int("pairType", 7));
                    t.State = Q_IN_GAME;
                }
                else if (left <= 0)
                {
                    t.State = Q_COUNTDOWN;
                    m_qPollsLeft[t.Id] = QualifyingCountDownPolls;
                }
            }
            data = t.Room != null && t.State == Q_IN_GAME ? RoomData(t.Room) : new JsonObject();
            data["status"] = t.State;
            data["waitDiffTime"] = t.State == Q_COUNTDOWN ? m_qPollsLeft[t.Id] : 0;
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

        /// <summary>
        /// {userId, isWin, skinId}: score and coins after the player's ranked battle, from the result sent and the score kept
        /// on the account (never below 1, the client's floor), counted once a room (the client asks up to three times);
        /// without a ranked room the current values.
        /// </summary>
        private JsonObject OnQSettlement(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            Team t = Teams.Values.LastOrDefault(x => x.Id.StartsWith("Q") && x.Room != null && x.Members.Contains(p.UserId));
            if (t == null) return Ok(req, new JsonObject { ["coin"] = p.Coin, ["score"] = p.QualifyingScore });
            string key = t.Room.RoomId + ":" + p.UserId;
            JsonObject done;
            if (!m_qSettled.TryGetValue(key, out done))
            {
                bool win = req.Int("isWin") == 1 || req.Str("isWin") == "true";
                p.QualifyingScore = System.Math.Max(1, p.QualifyingScore + (win ? QualifyingWinScore : -QualifyingWinScore / 2));
                p.Coin += QualifyingCoin;
                done = m_qSettled[key] = new JsonObject { ["coin"] = p.Coin, ["score"] = p.QualifyingScore };
            }
            return Ok(req, (JsonObject)done.DeepClone());
        }
    }
}
