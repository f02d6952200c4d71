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
            Room room = Rooms.Values.FirstOrDefault(r => r.PairType == pairType && r.Open && r.Heros.Count < RoomCapacity && !r.Heros.Any(h => h.UserId == p.UserId));
            if (room == null) room = NewRoom(pairType);
            AddHero(room, p, req.Int("skinId", p.CurrentSkinId));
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
                o["exp"] = 0;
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
            data["objs"] = new JsonArray();
            return data;
        }

        /// <summary>BattleResultUploadData: adds coinNum (up to the day limit); data: {coin, roomId, userId, dayLimit, dayNum}.</summary>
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
                    && Rooms.TryGetValue(roomId, out room))
                    hero = room.Heros.FirstOrDefault(h => h.EntityId == entityId);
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
                    room.Ticker = new Timer(_ => SendSnapshots(room), null, 0, SnapshotInterval);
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

        /// <summary>{"type":"move","roomId","entityId","x","y"}: the hero's new position.</summary>
        private void OnBattleMessage(Hero hero, string text)
        {
            JsonObject msg = ParseContent(text);
            Request m = new Request();
            m.Content = msg;
            if (m.Str("type") != "move") return;
            lock (Lock)
            {
                float x = (float)(double)(msg["x"] ?? 0.0).GetValue<double>();
                float y = (float)(double)(msg["y"] ?? 0.0).GetValue<double>();
                hero.Moving = x != hero.X || y != hero.Y;
                hero.X = x;
                hero.Y = y;
                hero.UpTimestamp = NowMs();
            }
        }

        private void SendSnapshots(Room room)
        {
            List<Hero> targets;
            lock (Lock)
            {
                targets = room.Heros.Where(h => h.Socket != null && h.Socket.State == WebSocketState.Open).ToList();
            }
            foreach (Hero to in targets)
            {
                byte[] frame;
                lock (Lock)
                {
                    frame = Snapshot(room, to.UpTimestamp);
                    if (room.PairType == PAIR_TYPE_BATTLE_ROYALE) frame = RoyaleFrame(room, to, frame);   // BattleRoyale.cs
                    else if (Teams.Values.Any(t => (t.Five || t.Id.StartsWith("Q")) && t.Room == room)) frame = Team5Frame(room, frame);   // Team.cs (ranked: Qualifying.cs)
                }
                if (!to.SendLock.Wait(0)) continue;
                try
                {
                    to.Socket.SendAsync(new ArraySegment<byte>(frame), WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
                }
                catch (Exception) { }
                finally { to.SendLock.Release(); }
            }
        }

        /// <summary>
        /// "Da", code 0, server time (Int64), upTimestamp (Int64), then "En" 0x00 and the hero (see getHeroNew) for
        /// each joined hero, "er" and the enter-room time, and the 0x00 0x00 end. Little-endian like BitConverter.
        /// </summary>
        public byte[] Snapshot(Room room, long upTimestamp)
        {
            bool typed = room.PairType == 5 || room.PairType == 8 || room.PairType == 9;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((byte)'D');
            w.Write((byte)'a');
            w.Write((byte)0);
            w.Write(NowMs());
            w.Write(upTimestamp);
            foreach (Hero h in room.Heros)
            {
                if (h.Socket == null || IsDead(h)) continue;   // a dead hero is out of the room until it respawns (Match.cs)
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
                byte[] name = Encoding.UTF8.GetBytes(h.NickName);
                w.Write(name, 0, Math.Min(name.Length, 99));
                w.Write((byte)0);
                w.Write((byte)h.Level);
                w.Write(0);
                w.Write((short)h.HpMax);
                w.Write((byte)(h.Moving ? 1 : 0));
                w.Write(0L);
                w.Write((short)0);
                w.Write((short)0);
                w.Write((byte)h.SkinId);
                if (typed) w.Write((byte)0);
            }
            w.Write((byte)0x65);
            w.Write((byte)0x72);
            w.Write(room.EnterRoomTime);
            if (room.PairType == 1) { w.Write((byte)0x74); w.Write((byte)0x6d); w.Write((byte)(NowMs() >= room.CreateTime + RoomOpenTime * 1000L ? 1 : 0)); }   // timed battle (eOneLimited): the end flag "tm", 1 once the room's time is up
            w.Write((byte)0);
            w.Write((byte)0);
            w.Flush();
            return ms.ToArray();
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
