// Stands in for the game server's fight in a battle room. The plain rule, computed each tick from the room's state:
// - Every living hero in the room (a player whose socket is joined, or a bot) hits the nearest living hero of another
//   side within Reach: HitPerSecond + HitPerLevel per level above 1, times the tick's length. Sides: each hero is its
//   own side; a 3-player team is one side; in a 5v5 or ranked room the side is the entity id's parity (odd: red).
// - A hero at 0 HP is dead: its player gets the dead frame (code 11), every player the kill broadcast, and its last
//   hitter the kill (its kill count) and KillExp experience.
// - A hero that reaches a food (objs, within FoodReach) gets the food's experience; the food comes back elsewhere.
// - Experience raises the level by the client's LevelManager table: level n needs 5 + 5n to reach n + 1, up to 30.
// - The skill a player sends with its move (learnSkillId, learnSkillType) is kept on its hero and sent back with it.
// - Seats no player fills are bots: a bot walks to the nearest living enemy within Sight (none: the nearest food)
//   and fights by the same rule. A player who joins a room takes a bot's seat.
// - A dead hero respawns with full HP RespawnDelay ms later at a random spot (not in a battle royale), safe from hits
//   and harmless for SpawnSafe ms; the client shows it again after a revive or its death countdown.
// - Ends: a timed room (timed battle, team battle, 5v5, ranked) at its time, with the end flag in its frames; a
//   battle royale when a death leaves one hero or none, or at its time (the heroes still in get places by kills, and
//   their players the dead frame: the client's royale end). EndGrace ms after its end the room closes its players' sockets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Threading;

namespace GameServerStub
{
    public class Food
    {
        public int Id;
        public float X, Y;
        /// <summary>Experience it gives; 0 once eaten (sent like that for a while, so every client removes it).</summary>
        public int Count;
        public long EatenAt;
    }

    public partial class GameServer
    {
        /// <summary>Milliseconds a dead hero stays out of the room.</summary>
        public int RespawnDelay = 1000;
        public int SpawnSafe = 5000;
        /// <summary>Whether a room gets bots in the seats no player fills, and food on its map.</summary>
        public bool Bots = true;
        public float Reach = 3f, Sight = 8f, HitPerSecond = 20f, HitPerLevel = 5f, BotSpeed = 2f, FoodReach = 1.5f, Area = 10f;
        public int KillExp = 10, FoodExp = 2, FoodCount = 20, MaxLevel = 30, EndGrace = 1500;

        private readonly Dictionary<Hero, long> m_deadSince = new Dictionary<Hero, long>();
        private readonly Random m_random = new Random();
        private int m_nextBot = 1;

        /// <summary>Whether the hero is dead now (under Lock); a hero dead for RespawnDelay respawns.</summary>
        public bool IsDead(Hero hero)
        {
            if (hero.Hp > 0)
            {
                m_deadSince.Remove(hero);
                return false;
            }
            if (RoyalePlace.ContainsKey(hero.EntityId)) return true;   // out of a battle royale for good (BattleRoyale.cs)
            long since;
            if (!m_deadSince.TryGetValue(hero, out since)) m_deadSince[hero] = since = NowMs();
            if (NowMs() - since < RespawnDelay) return true;
            m_deadSince.Remove(hero);
            hero.Hp = hero.HpMax;
            hero.Dead = false;
            hero.LastHitter = null;
            hero.SafeUntil = NowMs() + SpawnSafe;
            hero.X = RandomSpot();
            hero.Y = RandomSpot();
            return false;
        }

        private float RandomSpot()
        {
            return (float)(m_random.NextDouble() * 2 - 1) * Area;
        }

        /// <summary>A joined player's hero or a bot.</summary>
        private static bool InRoom(Hero h)
        {
            return h.Bot || h.Socket != null;
        }

        /// <summary>Experience needed at this level to reach the next one (LevelManager.m_expList).</summary>
        public static int LevelExp(int level)
        {
            return 5 + 5 * level;
        }

        public void AddExp(Hero h, int exp)
        {
            h.Exp += exp;
            while (h.Level < MaxLevel && h.Exp >= LevelExp(h.Level))
            {
                h.Exp -= LevelExp(h.Level);
                h.Level++;
            }
        }

        /// <summary>Fills the room's empty seats up to seats with bots of the given side (null: each its own side;
        /// a side of 0 or 1: entity ids of that parity).</summary>
        public void FillBots(Room room, int seats, int? side = null)
        {
            if (!Bots) return;
            int have = room.Heros.Count(h => side == null || h.Side == side);
            for (int i = have; i < seats; i++)
            {
                Hero bot = new Hero();
                bot.Bot = true;
                bot.EntityId = side == null ? m_nextEntityId++ : m_nextEntityId++ * 2 + side.Value;
                bot.Side = side ?? bot.EntityId;
                bot.NickName = "Bot" + m_nextBot++;
                bot.SkinId = BotSkins[m_random.Next(BotSkins.Length)];
                bot.X = RandomSpot();
                bot.Y = RandomSpot();
                room.Heros.Add(bot);
            }
            while (room.Foods.Count < FoodCount) room.Foods.Add(NewFood(room));
        }

        /// <summary>The skins bots wear: the ids of the client's skin_config (its results look each hero's skin up).</summary>
        private int[] BotSkins
        {
            get
            {
                if (m_botSkins == null)
                    m_botSkins = Rows(CsvFile("skin_config"))
                        .Select(c => int.TryParse(c[0], out int id) ? id : 0).Where(id => id > 0).DefaultIfEmpty(1).ToArray();
                return m_botSkins;
            }
        }
        private int[] m_botSkins;

        private Food NewFood(Room room)
        {
            return new Food { Id = room.NextFood++, X = RandomSpot(), Y = RandomSpot(), Count = FoodExp };
        }

        /// <summary>One tick of the rule (under Lock): bots walk, heroes hit, the dead die, food is eaten, the end.</summary>
        private void Fight(Room room)
        {
            long now = NowMs();
            float dt = Math.Min(0.5f, (now - room.LastTick) / 1000f);
            room.LastTick = now;
            if (room.EndTime != 0) return;
            List<Hero> alive = room.Heros.Where(h => InRoom(h) && !IsDead(h)).ToList();
            Func<Hero, Hero, bool> enemies = (a, b) => a.Side != b.Side && b.SafeUntil <= now;
            foreach (Hero bot in alive.Where(h => h.Bot))
            {
                Hero target = alive.Where(h => enemies(bot, h) && Dist(bot, h.X, h.Y) <= Sight).OrderBy(h => Dist(bot, h.X, h.Y)).FirstOrDefault();
                Food food = room.Foods.Where(f => f.Count > 0).OrderBy(f => Dist(bot, f.X, f.Y)).FirstOrDefault();
                float tx = target != null ? target.X : food != null ? food.X : bot.X;
                float ty = target != null ? target.Y : food != null ? food.Y : bot.Y;
                float d = Dist(bot, tx, ty);
                float step = Math.Min(BotSpeed * dt, target != null ? Math.Max(0, d - Reach * 0.8f) : d);
                if (d > 0 && step > 0)
                {
                    bot.X += (tx - bot.X) / d * step;
                    bot.Y += (ty - bot.Y) / d * step;
                }
                bot.Moving = step > 0;
            }
            List<KeyValuePair<Hero, Hero>> hits = new List<KeyValuePair<Hero, Hero>>();
            foreach (Hero h in alive)
            {
                Hero target = alive.Where(t => enemies(h, t) && Dist(h, t.X, t.Y) <= Reach).OrderBy(t => Dist(h, t.X, t.Y)).FirstOrDefault();
                if (target != null && h.SafeUntil <= now) hits.Add(new KeyValuePair<Hero, Hero>(h, target));
            }
            foreach (KeyValuePair<Hero, Hero> hit in hits)
            {
                hit.Value.Hp = Math.Max(0, hit.Value.Hp - (HitPerSecond + HitPerLevel * (hit.Key.Level - 1)) * dt);
                hit.Value.LastHitter = hit.Key;
            }
            foreach (Hero h in room.Heros.Where(h => h.Hp <= 0 && !h.Dead).ToList()) Kill(room, h, h.LastHitter);
            foreach (Hero h in alive.Where(h => h.Hp > 0))
                foreach (Food f in room.Foods.Where(f => f.Count > 0 && Dist(h, f.X, f.Y) <= FoodReach))
                {
                    AddExp(h, f.Count);
                    f.Count = 0;
                    f.EatenAt = now;
                }
            room.Foods.RemoveAll(f => f.Count == 0 && now - f.EatenAt > 1000);
            if (Bots) while (room.Foods.Count(f => f.Count > 0) < FoodCount) room.Foods.Add(NewFood(room));

            if (room.PairType == PAIR_TYPE_BATTLE_ROYALE && room.Feed.Count > 0 && RoyaleAlive(room) <= 1 || TimeUp(room))
            {
                room.EndTime = now;
                room.Open = false;
                int place = 1;   // a royale's heroes still in: places by kills, then HP
                if (room.PairType == PAIR_TYPE_BATTLE_ROYALE)
                    foreach (Hero h in room.Heros.Where(h => h.Hp > 0 && !RoyalePlace.ContainsKey(h.EntityId)).OrderByDescending(h => h.Kills).ThenByDescending(h => h.Hp).ToList())
                        RoyalePlace[h.EntityId] = place++;
            }
        }

        private static float Dist(Hero h, float x, float y)
        {
            return (float)Math.Sqrt((h.X - x) * (h.X - x) + (h.Y - y) * (h.Y - y));
        }

        /// <summary>Whether a timed room's time is over (timed battle, team battle, 5v5, battle royale, ranked).</summary>
        public bool TimeUp(Room room)
        {
            bool timed = room.PairType != 0 && room.PairType != 2 && room.PairType < 8;
            return (timed || IsTeam5Room(room)) && NowMs() >= room.CreateTime + RoomOpenTime * 1000L;
        }

        /// <summary>A 5v5 or ranked team's room.</summary>
        private bool IsTeam5Room(Room room)
        {
            return Teams.Values.Any(t => (t.Five || t.Id.StartsWith("Q")) && t.Room == room);
        }

        /// <summary>
        /// The hero is dead (under Lock): its player gets the dead frame, every player of the room the kill broadcast
        /// (type 1 with the killer, 5 without: the poison), the killer the kill and the experience.
        /// </summary>
        public void Kill(Room room, Hero victim, Hero killer)
        {
            if (victim.Dead) return;
            if (room.PairType == PAIR_TYPE_BATTLE_ROYALE && !RoyalePlace.ContainsKey(victim.EntityId))
                RoyalePlace[victim.EntityId] = RoyaleAlive(room) + (victim.Hp > 0 ? 0 : 1);   // the living and itself
            victim.Hp = 0;
            victim.Dead = true;
            victim.DeadFrames = victim.Socket != null ? 2 : 0;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(victim.EntityId);
            WriteName(w, victim.NickName);
            w.Write((byte)(killer != null ? 1 : 5));
            if (killer != null)
            {
                killer.Kills++;
                AddExp(killer, KillExp);
                w.Write(killer.EntityId);
                WriteName(w, killer.NickName);
            }
            w.Flush();
            room.Feed.Add(ms.ToArray());
        }

        /// <summary>The dead frame: "Da" and code 11 (BattleManager hands it to EnemyManager.playPlayerDead).</summary>
        private static readonly byte[] DeadFrame = { (byte)'D', (byte)'a', 11, 0, 0 };

        /// <summary>
        /// The room's tick: the rule, then each joined player's frame; EndGrace after the end the sockets are closed.
        /// With no player joined any more the tick stops (a player's reconnect starts it again) and pairing passes
        /// the room by.
        /// </summary>
        private void Tick(Room room)
        {
            if (!Monitor.TryEnter(room)) return;   // the last tick is still sending
            try
            {
                List<Hero> targets;
                List<WebSocket> close = null;
                lock (Lock)
                {
                    Fight(room);
                    targets = room.Heros.Where(h => h.Socket != null && h.Socket.State == WebSocketState.Open).ToList();
                    if (room.EndTime != 0 && NowMs() - room.EndTime >= EndGrace || targets.Count == 0)
                    {
                        if (room.Ticker != null) room.Ticker.Dispose();
                        room.Ticker = null;
                        room.Open = false;   // over, or left by its players: pairing opens another
                        if (targets.Count > 0) close = targets.Select(h => h.Socket).ToList();
                        targets.Clear();
                    }
                }
                foreach (Hero to in targets)
                {
                    byte[] frame;
                    lock (Lock)
                    {
                        if (to.DeadFrames == 1)
                        {
                            frame = DeadFrame;
                            to.DeadFrames = 0;
                        }
                        else if (room.PairType == PAIR_TYPE_BATTLE_ROYALE && room.EndTime != 0 && to.Hp > 0 && !to.Dead && NowMs() - room.EndTime >= 2 * SnapshotInterval)
                        {
                            frame = DeadFrame;   // the last one, once it had the frame with its place
                            to.Dead = true;
                        }
                        else
                        {
                            if (to.DeadFrames == 2) to.DeadFrames = 1;   // first a frame without its hero, with its royale place
                            frame = Snapshot(room, to);
                        }
                    }
                    if (!to.SendLock.Wait(0)) continue;
                    try
                    {
                        to.Socket.SendAsync(new ArraySegment<byte>(frame), WebSocketMessageType.Binary, true, CancellationToken.None).GetAwaiter().GetResult();
                    }
                    catch (Exception) { }
                    finally { to.SendLock.Release(); }
                }
                if (close != null)
                    foreach (WebSocket socket in close)
                    {
                        try { socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "room over", CancellationToken.None).Wait(1000); }
                        catch (Exception) { }
                    }
            }
            finally { Monitor.Exit(room); }
        }
    }
}
