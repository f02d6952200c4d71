// Stands in for the game server's battle side: pairing (160) into rooms, the battle WebSocket that streams the room's
// snapshots in the binary form NetByteClassData.getHerosListNew reads, and the battle result (108).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServerStub
{
    public class Hero
    {
        public long EntityId;
        public int UserId;
        public string NickName = string.Empty;
        public int SkinId = 1;
        public float X, Y;
        public float Hp = 100, HpMax = 100;
        public int Level = 1;
        public bool Moving;
        /// <summary>The socket of this hero's player, once joined.</summary>
        public WebSocket Socket;
        public readonly SemaphoreSlim SendLock = new SemaphoreSlim(1, 1);
        /// <summary>Receive time (ms) of the last move, echoed as the snapshot's upTimestamp.</summary>
        public long UpTimestamp;
        /// <summary>The fight (Match.cs): a bot; its side; experience in its level; kills; who hit it last; dead (its
        /// death counted); the frames its player is still to get before (2) and with (1) the dead code; safe from hits
        /// until (ms); the kill broadcasts sent.</summary>
        public bool Bot;
        public long Side;
        public int Exp;
        public int Kills;
        public Hero LastHitter;
        public bool Dead;
        public int DeadFrames;
        public long SafeUntil;
        public int FeedSent;
        /// <summary>Skills the player learned (learnSkillType -> learnSkillId in order).</summary>
        public readonly SortedDictionary<int, List<int>> Skills = new SortedDictionary<int, List<int>>();
    }

    public class Room
    {
        public int RoomId;
        /// <summary>The client's EModeType value sent as pairType.</summary>
        public int PairType;
        public long CreateTime;
        public long EnterRoomTime;
        /// <summary>False for a team's room: pairing does not put other players in it.</summary>
        public bool Open = true;
        public readonly List<Hero> Heros = new List<Hero>();
        public Timer Ticker;
        /// <summary>The fight (Match.cs): food on the map, the kill broadcasts, the last tick and the end (ms, 0: going on).</summary>
        public readonly List<Food> Foods = new List<Food>();
        public int NextFood = 1;
        public readonly List<byte[]> Feed = new List<byte[]>();
        public long LastTick;
        public long EndTime;
    }

    public partial class GameServer
    {
        public const int PAIR = 160;
        public const int BATTLE_RESULT = 108;

        /// <summary>Players a room takes before pairing opens a new one.</summary>
        public int RoomCapacity = 10;
        /// <summary>Room length in seconds (roomOpenTime).</summary>
        public int RoomOpenTime = 180;
        /// <summary>Milliseconds between snapshots.</summary>
        public int SnapshotInterval = 100;
        /// <summary>Coins a player may win from battles a day.</summary>
        public int BattleDayLimit = 2000;

        public readonly Dictionary<int, Room> Rooms = new Dictionary<int, Room>();
        private int m_nextRoomId = 1;
        private long m_nextEntityId = 1;
        private readonly Dictionary<int, int> m_battleCoinToday = new Dictionary<int, int>();

        private void RegisterBattle()
        {
            On(PAIR, OnPair);
            On(BATTLE_RESULT, OnBattleResult);
        }

        /// <summary>
        /// {userId, w, h, roomType, skinId, petId, pairType}: puts the player in an open room of the same pairType
        /// and answers with the room, its heros and the socket address.
        /// </summary>
        private JsonObject OnPair(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int pairType = req.Int("pairType");
            Room room = Rooms.Values.FirstOrDefault(r => r.PairType == pairType && r.Open && r.Heros.Count(h => !h.Bot) < RoomCapacity && !r.Heros.Any(h => h.UserId == p.UserId));
            if (room == null) room = NewRoom(pairType);
            Hero bot = room.Heros.LastOrDefault(h => h.Bot);
            if (bot != null) room.Heros.Remove(bot);   // the player takes a bot's seat
            AddHero(room, p, req.Int("skinId", p.CurrentSkinId));
            FillBots(room, RoomCapacity);
            return Ok(req, RoomData(room));
        }

        public Room NewRoom(int pairType)
        {
            Room room = new Room();
            room.RoomId = m_nextRoomId++;
            room.PairType = pairType;
            room.CreateTime = NowMs();
            room.EnterRoomTime = room.CreateTime;
            Rooms[room.RoomId] = room;
            return room;
        }

        public Hero AddHero(Room room, Player p, int skinId)
        {
            Hero hero = new Hero();
            hero.EntityId = m_nextEntityId++;
            hero.UserId = p.UserId;
            hero.NickName = p.NickName;
            hero.SkinId = skinId > 0 ? skinId : 1;
            hero.X = (room.Heros.Count % 5) * 4f - 8f;
            hero.Y = (room.Heros.Count / 5) * 4f - 4f;
            hero.Side = hero.EntityId;
            room.Heros.Add(hero);
            return hero;
        }

        /// <summary>The pairing data: socket address, room, heros (NetClassData.getHerosList reads it).</summary>
        public JsonObject RoomData(Room room)
        {
            JsonObject roomJson = new JsonObject();
            roomJson["roomId"] = room.RoomId;
            roomJson["state"] = 1;
            roomJson["createTime"] = room.CreateTime;
            roomJson["beginTime"] = room.CreateTime;
            roomJson["aliveNumber"] = room.Heros.Count;
            roomJson["level"] = 1;
            roomJson["number"] = room.Heros.Count;
            roomJson["roomMap"] = 1;
            JsonArray heros = new JsonArray();
            foreach (Hero h in room.Heros)
            {
                JsonObject o = new JsonObject();
                o["entityId"] = h.EntityId;
                o["type"] = 0;
                o["userId"] = h.UserId;
                o["nickName"] = h.NickName;
                o["hp"] = h.Hp;
                o["hpMax"] = h.HpMax;
                o["blueHp"] = 0;
                o["level"] = h.Level;
                o["exp"] = h.Exp;
                o["moving"] = 0;
                o["skinId"] = h.SkinId;
                JsonObject point = new JsonObject();
                point["x"] = h.X;
                point["y"] = h.Y;
                o["point"] = point;
                heros.Add(o);
            }
            JsonObject data = new JsonObject();
            data["websocketUrl"] = "ws://127.0.0.1:" + Port + "/ws";
            data["roomOpenTime"] = RoomOpenTime.ToString();
            data["gameStartTime"] = "-1";
            data["timestamp"] = NowMs();
            data["enterRoomTime"] = room.EnterRoomTime;
            data["room"] = roomJson;
            data["heros"] = heros;
            JsonArray objs = new JsonArray();
            foreach (Food f in room.Foods.Where(f => f.Count > 0))
                objs.Add(new JsonObject { ["id"] = f.Id, ["type"] = 6, ["count"] = f.Count, ["x"] = f.X, ["y"] = f.Y });
            data["objs"] = objs;
            return data;
        }

        /// <summary>BattleResultUploadData: adds coinNum (up to the day limit), counts a finished match for the achievements;
        /// data: {coin, roomId, userId, dayLimit, dayNum}.</summary>
        private JsonObject OnBattleResult(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int today;
            m_battleCoinToday.TryGetValue(p.UserId, out today);
            int add = Math.Max(0, Math.Min(req.Int("coinNum"), BattleDayLimit - today));
            p.Coin += add;
            m_battleCoinToday[p.UserId] = today + add;
            p.IsNewUser = 1;   // the account has played (Account.cs)
            CountAchievements(p, ACHIEVE_MATCHES);
            JsonObject data = new JsonObject();
            data["coin"] = p.Coin;
            data["roomId"] = req.Int("roomId");
            data["userId"] = p.UserId;
            data["dayLimit"] = BattleDayLimit;
            data["dayNum"] = today + add;
            data["battleRewardStarRemaining"] = 0;
            return Ok(req, data);
        }

        /// <summary>/ws/roomId/entityId: joins the hero to its room and reads its moves until the socket closes.</summary>
        private void ServeBattleSocket(HttpListenerContext ctx, string path)
        {
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            Room room = null;
            Hero hero = null;
            int roomId;
            long entityId;
            lock (Lock)
            {
                if (parts.Length == 3 && parts[0] == "ws" && int.TryParse(parts[1], out roomId) && long.TryParse(parts[2], out entityId)
                    && Rooms.TryGetValue(roomId, out room) && room.EndTime == 0)   // an ended room takes no one back
                    hero = room.Heros.FirstOrDefault(h => h.EntityId == entityId && !h.Bot);
            }
            if (hero == null)
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                return;
            }
            WebSocket socket = ctx.AcceptWebSocketAsync(null).GetAwaiter().GetResult().WebSocket;
            lock (Lock)
            {
                hero.Socket = socket;
                hero.UpTimestamp = NowMs();
                if (room.Ticker == null)
                {
                    room.LastTick = NowMs();
                    room.Ticker = new Timer(_ => Tick(room), null, 0, SnapshotInterval);   // Match.cs
                }
            }
            byte[] buffer = new byte[4096];
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    MemoryStream message = new MemoryStream();
                    WebSocketReceiveResult r;
                    do
                    {
                        r = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).GetAwaiter().GetResult();
                        message.Write(buffer, 0, r.Count);
                    } while (!r.EndOfMessage && r.MessageType != WebSocketMessageType.Close);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).GetAwaiter().GetResult();
                        break;
                    }
                    OnBattleMessage(hero, Encoding.UTF8.GetString(message.ToArray()));
                }
            }
            catch (Exception) { }
            lock (Lock)
            {
                if (hero.Socket == socket) hero.Socket = null;
            }
        }

        /// <summary>{"type":"move","roomId","entityId","x","y"[,"learnSkillId","learnSkillType"]}: the living hero's new
        /// position, and the skill its player learned.</summary>
        private void OnBattleMessage(Hero hero, string text)
        {
            JsonObject msg = ParseContent(text);
            Request m = new Request();
            m.Content = msg;
            if (m.Str("type") != "move") return;
            lock (Lock)
            {
                if (msg["learnSkillId"] != null)
                {
                    int type = m.Int("learnSkillType");
                    if (!hero.Skills.ContainsKey(type)) hero.Skills[type] = new List<int>();
                    hero.Skills[type].Add(m.Int("learnSkillId"));
                }
                if (hero.Hp <= 0) return;
                float x = (float)(double)(msg["x"] ?? 0.0).GetValue<double>();
                float y = (float)(double)(msg["y"] ?? 0.0).GetValue<double>();
                hero.Moving = x != hero.X || y != hero.Y;
                hero.X = x;
                hero.Y = y;
                hero.UpTimestamp = NowMs();
            }
        }

        /// <summary>
        /// One player's frame: "Da", code 0, server time (Int64), the player's upTimestamp (Int64); "En" 0x00 and the hero
        /// (see getHeroNew; "s}" its learned skills) for each living hero in the room; "En" 0x01 and each food (type 6,
        /// count: its experience, 0 once eaten); the kill broadcasts the player has not had (0x11 0x12); "er" and the
        /// enter-room time; then the sections NetManager reads after them: in a 5v5 or ranked room the score board and
        /// the end flag (Team.cs), in the others the ranking "sl" (by kills), the timed battles' end flag "tm" and the
        /// royale's alive count and place (BattleRoyale.cs); the 0x00 0x00 end. Little-endian like BitConverter.
        /// </summary>
        public byte[] Snapshot(Room room, Hero to)
        {
            bool typed = room.PairType == 5 || room.PairType == 8 || room.PairType == 9;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((byte)'D');
            w.Write((byte)'a');
            w.Write((byte)0);
            w.Write(NowMs());
            w.Write(to.UpTimestamp);
            foreach (Hero h in room.Heros)
            {
                if (!InRoom(h) || IsDead(h)) continue;   // a dead hero is out of the room until it respawns (Match.cs)
                w.Write((byte)0x45);
                w.Write((byte)0x6E);
                w.Write((byte)0x00);
                w.Write(h.EntityId);
                if (typed) w.Write((byte)0);
                w.Write((short)Math.Clamp(Math.Round(h.X * 100f), short.MinValue, short.MaxValue));
                w.Write((short)Math.Clamp(Math.Round(h.Y * 100f), short.MinValue, short.MaxValue));
                w.Write(h.Hp);
                w.Write(0f);
                w.Write(h.UserId);
                WriteName(w, h.NickName);
                w.Write((byte)h.Level);
                w.Write(h.Exp);
                w.Write((short)h.HpMax);
                w.Write((byte)(h.Moving ? 1 : 0));
                w.Write(0L);
                w.Write((short)h.Kills);
                w.Write((short)h.Kills);
                w.Write((byte)h.SkinId);
                if (typed) w.Write((byte)0);
                if (h.Skills.Count > 0)
                {
                    w.Write((byte)0x73);
                    w.Write((byte)0x7D);
                    w.Write((byte)h.Skills.Count);
                    foreach (KeyValuePair<int, List<int>> group in h.Skills)
                    {
                        w.Write((byte)group.Key);
                        w.Write((byte)group.Value.Count);
                        foreach (int id in group.Value) w.Write((short)id);
                    }
                }
            }
            foreach (Food f in room.Foods)
            {
                w.Write((byte)0x45);
                w.Write((byte)0x6E);
                w.Write((byte)0x01);
                w.Write((short)f.Id);
                w.Write((byte)6);
                w.Write((short)f.Count);
                w.Write((short)Math.Round(f.X * 100f));
                w.Write((short)Math.Round(f.Y * 100f));
            }
            if (room.Feed.Count > to.FeedSent)
            {
                w.Write((byte)0x11);
                w.Write((byte)0x12);
                w.Write((byte)(room.Feed.Count - to.FeedSent));
                for (int i = to.FeedSent; i < room.Feed.Count; i++) w.Write(room.Feed[i]);
                to.FeedSent = room.Feed.Count;
            }
            w.Write((byte)0x65);
            w.Write((byte)0x72);
            w.Write(room.EnterRoomTime);
            List<Hero> ranking = room.Heros.Where(h => InRoom(h) || room.EndTime != 0).OrderByDescending(h => h.Kills).ToList();   // from the end on, a player who quit on reading it stays in the others' results
            if (IsTeam5Room(room)) Team5Frame(w, room, ranking);   // Team.cs (ranked: Qualifying.cs)
            else
            {
                WriteRanking(w, 0x73, 0x6c, ranking);
                if (room.PairType == 1 || room.PairType == 3 || room.PairType == 6) { w.Write((byte)0x74); w.Write((byte)0x6d); w.Write((byte)(room.EndTime != 0 ? 1 : 0)); }   // the timed battles' end flag "tm"
                if (room.PairType == PAIR_TYPE_BATTLE_ROYALE) RoyaleFrame(w, room, to);   // BattleRoyale.cs
            }
            w.Write((byte)0);
            w.Write((byte)0);
            w.Flush();
            return ms.ToArray();
        }

        /// <summary>A ranking section: its two tag bytes, the count, then each hero's entity id, kills, skin and name.</summary>
        private static void WriteRanking(BinaryWriter w, byte tag1, byte tag2, List<Hero> ranking)
        {
            w.Write(tag1);
            w.Write(tag2);
            w.Write((byte)ranking.Count);
            foreach (Hero h in ranking)
            {
                w.Write(h.EntityId);
                w.Write((short)h.Kills);
                w.Write((byte)h.SkinId);
                WriteName(w, h.NickName);
            }
        }

        private void StopBattles()
        {
            lock (Lock)
            {
                foreach (Room room in Rooms.Values)
                {
                    if (room.Ticker != null) room.Ticker.Dispose();
                    room.Ticker = null;
                    foreach (Hero h in room.Heros)
                    {
                        if (h.Socket != null) h.Socket.Abort();
                        h.Socket = null;
                    }
                }
            }
        }
    }
}
