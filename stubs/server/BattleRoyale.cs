// Stands in for the game server's battle royale: 125 the matching poll (waiting list, then the room), 127 leave the
// queue, 128 the after-battle gift (coins up to the day's battle limit, the event score); in the royale's battle frames
// the alive count / own place (the kill feed and the ranking are every room's: Battle.cs, Match.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int BATTLE_ROYALE = 125;
        public const int CANCEL_BATTLE_ROYALE = 127;
        public const int BATTLE_ROYALE_GIFT_INFO = 128;
        /// <summary>EModeType.eBattleRoyale, the pairType of its rooms.</summary>
        public const int PAIR_TYPE_BATTLE_ROYALE = 5;

        /// <summary>Polls of the waiting players before the queue goes into a room (or when it is full).</summary>
        public int BattleRoyalePolls = 2;
        public int BattleRoyaleSize = 10;
        public int BattleRoyaleGold = 30;
        /// <summary>The config's battleRoyaleCDTime: seconds the lobby's royale button stays locked after the start.</summary>
        public int BattleRoyaleCDTime = 30;
        /// <summary>The event that royale places score for (0: none), and the score a player may win from it a day.</summary>
        public int RoyaleActivityId;
        public int RoyaleScoreDayLimit = 30;

        /// <summary>The place a royale hero (entityId) finished at when it died.</summary>
        public readonly Dictionary<long, int> RoyalePlace = new Dictionary<long, int>();
        private readonly Dictionary<int, int> m_royaleScoreToday = new Dictionary<int, int>();
        private readonly Dictionary<int, int> m_royaleScore = new Dictionary<int, int>();

        /// <summary>Waiting players in order.</summary>
        public readonly List<int> RoyaleQueue = new List<int>();
        private readonly Dictionary<int, int[]> m_royaleLooks = new Dictionary<int, int[]>();
        private readonly Dictionary<int, Room> m_royaleRoomOf = new Dictionary<int, Room>();
        private int m_royalePolls;
        private int m_royaleSession = 1;

        private void RegisterBattleRoyale()
        {
            On(BATTLE_ROYALE, OnBattleRoyale);
            On(CANCEL_BATTLE_ROYALE, req =>
            {
                Player p = PlayerFor(req);
                if (p != null) RoyaleQueue.Remove(p.UserId);
                if (RoyaleQueue.Count == 0) m_royalePolls = 0;
                return Ok(req, new JsonObject());
            });
            On(BATTLE_ROYALE_GIFT_INFO, OnBattleRoyaleGift);
        }

        /// <summary>
        /// {userId, nickName, skinId, headId}: data {state 1, team [waiting players]} while waiting, then
        /// {state 3 and the room's pairing data}.
        /// </summary>
        private JsonObject OnBattleRoyale(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            string nick = req.Str("nickName");
            if (nick.Length > 0 && p.NickName.Length == 0) p.NickName = nick;
            Room room;
            if (m_royaleRoomOf.TryGetValue(p.UserId, out room))
            {
                m_royaleRoomOf.Remove(p.UserId);
                JsonObject started = RoomData(room);
                started["state"] = 3;
                return Ok(req, started);
            }
            if (RoyaleQueue.Count == 0) m_royalePolls = 0;   // a new waiting room (the last one emptied or was cleared)
            if (!RoyaleQueue.Contains(p.UserId)) RoyaleQueue.Add(p.UserId);
            m_royaleLooks[p.UserId] = new[] { req.Int("skinId", p.CurrentSkinId), req.Int("headId") };
            m_royalePolls++;
            if (m_royalePolls > BattleRoyalePolls || RoyaleQueue.Count >= BattleRoyaleSize)
            {
                room = NewRoom(PAIR_TYPE_BATTLE_ROYALE);
                room.Open = false;
                foreach (int uid in RoyaleQueue)
                {
                    Player m;
                    if (!Players.TryGetValue(uid, out m)) continue;
                    AddHero(room, m, m_royaleLooks[uid][0]);
                    if (uid != p.UserId) m_royaleRoomOf[uid] = room;
                }
                FillBots(room, BattleRoyaleSize);
                RoyaleQueue.Clear();
                m_royalePolls = 0;
                JsonObject started = RoomData(room);
                started["state"] = 3;
                return Ok(req, started);
            }
            JsonArray team = new JsonArray();
            foreach (int uid in RoyaleQueue)
            {
                Player m;
                Players.TryGetValue(uid, out m);
                team.Add(new JsonObject
                {
                    ["userId"] = uid, ["nickName"] = m != null ? m.NickName : string.Empty,
                    ["skinId"] = m_royaleLooks[uid][0], ["headId"] = m_royaleLooks[uid][1]
                });
            }
            return Ok(req, new JsonObject { ["state"] = 1, ["team"] = team });
        }

        /// <summary>
        /// {userId, roomId, rank, ...}: the place's coins (BattleRoyaleGold, up to what is left of the day's battle limit,
        /// added to the account) and a session; with an event running, its score for the place and the kills
        /// (11 - rank, at least 0, plus the kills), up to what is left of the day's event score. Counts a finished battle
        /// royale for the achievements.
        /// </summary>
        private JsonObject OnBattleRoyaleGift(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int today;
            m_battleCoinToday.TryGetValue(p.UserId, out today);
            int gold = Math.Max(0, Math.Min(BattleRoyaleGold, BattleDayLimit - today));
            p.Coin += gold;
            m_battleCoinToday[p.UserId] = today + gold;
            CountAchievements(p, ACHIEVE_ROYALES);
            JsonObject data = new JsonObject
            {
                ["isHave"] = 1, ["gold"] = gold, ["session"] = "br" + m_royaleSession++,
                ["changeScore"] = 0, ["scoreLimit"] = 0, ["finalScore"] = 0, ["activityId"] = RoyaleActivityId
            };
            if (RoyaleActivityId != 0)
            {
                Room room;
                Rooms.TryGetValue(req.Int("roomId"), out room);
                int kills = room == null ? 0 : room.Heros.Where(h => h.UserId == p.UserId).Sum(h => h.Kills);
                int scoreToday, score;
                m_royaleScoreToday.TryGetValue(p.UserId, out scoreToday);
                m_royaleScore.TryGetValue(p.UserId, out score);
                int change = Math.Max(0, Math.Min(Math.Max(0, 11 - req.Int("rank")) + kills, RoyaleScoreDayLimit - scoreToday));
                m_royaleScoreToday[p.UserId] = scoreToday + change;
                m_royaleScore[p.UserId] = score + change;
                data["changeScore"] = change;
                data["scoreLimit"] = RoyaleScoreDayLimit - scoreToday - change;
                data["finalScore"] = score + change;
            }
            return Ok(req, data);
        }

        /// <summary>A royale hero is out: the killer (null: the poison) gets the kill (Match.cs).</summary>
        public void RoyaleKill(Hero victim, Hero killer)
        {
            lock (Lock)
            {
                Room room = Rooms.Values.FirstOrDefault(r => r.Heros.Contains(victim));
                if (room != null) Kill(room, victim, killer);
            }
        }

        /// <summary>The royale's section of a frame for one hero: "s`", the alive count and the hero's place.</summary>
        private void RoyaleFrame(BinaryWriter w, Room room, Hero to)
        {
            int alive = RoyaleAlive(room);
            w.Write((byte)0x73);
            w.Write((byte)0x60);
            w.Write((byte)alive);
            w.Write((byte)(RoyalePlace.TryGetValue(to.EntityId, out int place) ? place : alive));
        }

        private int RoyaleAlive(Room room)
        {
            return room.Heros.Count(h => h.Hp > 0 && !RoyalePlace.ContainsKey(h.EntityId));
        }

        private static void WriteName(BinaryWriter w, string name)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(name ?? string.Empty);
            w.Write(bytes, 0, Math.Min(bytes.Length, 99));
            w.Write((byte)0);
        }
    }
}
