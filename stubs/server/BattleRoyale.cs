// Stands in for the game server's battle royale: 125 the matching poll (waiting list, then the room), 127 leave the
// queue, 128 the after-battle gift.
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>Polls of the first waiting player before the queue goes into a room (or when it is full).</summary>
        public int BattleRoyalePolls = 2;
        public int BattleRoyaleSize = 10;
        public int BattleRoyaleGold = 30;

        /// <summary>Waiting players in order, with the polls the first one has made.</summary>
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
            On(BATTLE_ROYALE_GIFT_INFO, req => Ok(req, new JsonObject
            {
                ["isHave"] = 1, ["gold"] = BattleRoyaleGold, ["session"] = "br" + m_royaleSession++,
                ["changeScore"] = 0, ["scoreLimit"] = 0, ["finalScore"] = 0, ["activityId"] = 0
            }));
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
            if (!RoyaleQueue.Contains(p.UserId)) RoyaleQueue.Add(p.UserId);
            m_royaleLooks[p.UserId] = new[] { req.Int("skinId", p.CurrentSkinId), req.Int("headId") };
            if (RoyaleQueue[0] == p.UserId) m_royalePolls++;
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
    }
}
