// Stands in for the game server's events: the capsule draw (pools sent with the account sync, draws 133/134, buying
// tokens 142), by the game's CSV/box_limit_config and CSV/pet_box_config tables (token prop, free draws, prices);
// the point events (weekend 1, double egg 2: sent with the sync, their points 132, the event shop 140) by
// CSV/integral_config (what each exchange costs and gives); the Nian beast event (sent with the sync, its kill counts
// 135, its rewards 136) by CSV/dragon_activity_reward; the holiday gift's login rewards (11); the event achievements'
// progress (counted by play, sent with the points 132) and rewards (141) by CSV/achievement_config.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    /// <summary>One capsule pool: a row of box_limit_config (eggType 1) or pet_box_config (eggType 2).</summary>
    public class EggBox
    {
        public int BoxId;
        public int EggType = 1;
        /// <summary>Open when true and the server's clock is between Start and End.</summary>
        public bool Active = true;
        public DateTime Start = DateTime.Now.Date.AddDays(-1);
        public DateTime End = DateTime.Now.Date.AddDays(7);
        /// <summary>The prop spent on a draw (500 for the capsules, 501/502 for the pet pools).</summary>
        public int TokenId = 500;
        public int CostTokens = 1;
        /// <summary>Free draws a day by video and by coins.</summary>
        public int AdvLimit;
        public int CoinLimit;
        /// <summary>Diamonds a token; coins a coin draw; the shop id that sells this pool's tokens.</summary>
        public int DiamondNum;
        public int CoinEggNum;
        public int ShopId;

        public bool IsOpen()
        {
            DateTime now = DateTime.Now;
            return Active && now >= Start && now <= End;
        }
    }

    /// <summary>A point event: its points are spent in its shop; activityGame is the mode that earns them.</summary>
    public class PointEvent
    {
        public int Id;
        public bool Active = true;
        /// <summary>The shop; closed unless a test opens it: while a shop is open the lobby opens the event screen by
        /// itself once a day (UserDataManager.IsShowActivityPanel), over the lobby other areas start from.</summary>
        public bool ExchangeActive;
        public DateTime Start = DateTime.Now.Date.AddDays(-1);
        public DateTime End = DateTime.Now.Date.AddDays(7);
        public int ScoreLimit = 1000;
        public int Game;

        public bool IsOpen()
        {
            DateTime now = DateTime.Now;
            return Active && now >= Start && now <= End;
        }
    }

    /// <summary>A row of integral_config: pay Price points (prop PriceProp) for PropNum of PropId, LimitNum times.</summary>
    public class PointExchange
    {
        public int Id;
        public int PriceProp;
        public int Price;
        public int PropId;
        public int PropNum;
        public int LimitType;
        public int LimitNum;
        public int ActivityId;
    }

    public partial class GameServer
    {
        public const int GET_ACTIVITY_DATA = 132;
        public const int EXCHANGE_PROP = 140;

        /// <summary>The weekend event (mode 9, the battle royale) and the double egg event (mode 3, the timed battle).</summary>
        public readonly List<PointEvent> PointEvents = new List<PointEvent> { new PointEvent { Id = 1, Game = 9 }, new PointEvent { Id = 2, Game = 3 } };
        public readonly List<PointExchange> PointExchanges = new List<PointExchange>();
        /// <summary>Points: "userId:activityId" -> score; exchanges taken: "userId:exchangeId" -> count.</summary>
        public readonly Dictionary<string, int> EventScores = new Dictionary<string, int>();
        private readonly Dictionary<string, int> m_exchanged = new Dictionary<string, int>();

        public int EventScore(Player p, int activityId)
        {
            int score;
            EventScores.TryGetValue(p.UserId + ":" + activityId, out score);
            return score;
        }

        public int Exchanged(Player p, int exchangeId)
        {
            int n;
            m_exchanged.TryGetValue(p.UserId + ":" + exchangeId, out n);
            return n;
        }

        public void LoadPointExchanges(string path)
        {
            if (!File.Exists(path)) return;
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] c = lines[i].TrimEnd('\r').Split('\t');
                if (c.Length < 8 || c[0].Length == 0) continue;
                PointExchanges.Add(new PointExchange
                {
                    Id = int.Parse(c[0]), PriceProp = int.Parse(c[1]), Price = int.Parse(c[2]), PropId = int.Parse(c[3]),
                    PropNum = int.Parse(c[4]), LimitType = int.Parse(c[5]), LimitNum = int.Parse(c[6]), ActivityId = int.Parse(c[7])
                });
            }
        }

        /// <summary>The sync's activityList: each point event with its dates, switches, the player's points and its shop.</summary>
        public JsonArray ActivityList(Player p)
        {
            JsonArray list = new JsonArray();
            foreach (PointEvent e in PointEvents)
            {
                JsonObject o = new JsonObject();
                o["activityId"] = e.Id;
                o["activityType"] = e.Id;
                o["activityIsActive"] = e.IsOpen() ? 1 : 0;
                o["exchangeIsActive"] = e.ExchangeActive ? 1 : 0;
                o["score"] = EventScore(p, e.Id);
                o["scoreLimit"] = e.ScoreLimit;
                o["activityGame"] = e.Game;
                o["startDate"] = e.Start.ToString("yyyy-MM-dd HH:mm:ss");
                o["endDate"] = e.End.ToString("yyyy-MM-dd HH:mm:ss");
                o["exchangeStartDate"] = e.Start.ToString("yyyy-MM-dd HH:mm:ss");
                o["exchangeEndDate"] = e.End.ToString("yyyy-MM-dd HH:mm:ss");
                JsonArray shop = new JsonArray();
                foreach (PointExchange x in PointExchanges.Where(x => x.ActivityId == e.Id))
                {
                    int taken = Exchanged(p, x.Id);
                    shop.Add(new JsonObject
                    {
                        ["exchangeId"] = x.Id, ["exchangePropId"] = x.PriceProp, ["exchangePropNum"] = x.Price,
                        ["propId"] = x.PropId, ["propNum"] = x.PropNum, ["limitType"] = x.LimitType, ["limitNum"] = x.LimitNum,
                        ["exchangeNum"] = taken, ["exchangeStatus"] = taken >= x.LimitNum ? 2 : 1
                    });
                }
                o["exchangeContent"] = shop;
                list.Add(o);
            }
            return list;
        }

        /// <summary>{user}. data: {activityList: [{activityId, score}], doubleAchievementInfo (the achievements' progress)}.</summary>
        private JsonObject OnGetActivityData(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            JsonArray list = new JsonArray();
            foreach (PointEvent e in PointEvents)
                list.Add(new JsonObject { ["activityId"] = e.Id, ["score"] = EventScore(p, e.Id) });
            return Ok(req, new JsonObject { ["activityList"] = list, ["doubleAchievementInfo"] = AchievementInfo(p) });
        }

        /// <summary>
        /// {user, exchangeId, activityId}: pays the exchange's points for its reward. data: {code (1 done; 0 the shop is
        /// closed, too few points or the limit reached), activityId, exchangeId, totalNum (taken so far), exchangeStatus
        /// (1 more may be taken, 2 the limit is reached), curScore, changeValue, finalValue}.
        /// </summary>
        private JsonObject OnExchangeProp(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int activityId = req.Int("activityId");
            PointEvent e = PointEvents.FirstOrDefault(x => x.Id == activityId);
            PointExchange ex = PointExchanges.FirstOrDefault(x => x.Id == req.Int("exchangeId") && x.ActivityId == activityId);
            if (e == null || ex == null) return Reply(req.Key, -1005, null, "no such exchange");
            int score = EventScore(p, activityId);
            int taken = Exchanged(p, ex.Id);
            JsonObject data = new JsonObject();
            data["activityId"] = activityId;
            data["exchangeId"] = ex.Id;
            if (!e.ExchangeActive || score < ex.Price || taken >= ex.LimitNum)
                data["code"] = 0;
            else
            {
                score -= ex.Price;
                EventScores[p.UserId + ":" + activityId] = score;
                m_exchanged[p.UserId + ":" + ex.Id] = ++taken;
                AddProp(p, ex.PropId, ex.PropNum);
                data["code"] = 1;
                data["changeValue"] = ex.PropId + ":" + ex.PropNum;
            }
            data["totalNum"] = taken;
            data["exchangeStatus"] = taken >= ex.LimitNum ? 2 : 1;
            data["curScore"] = score;
            data["finalValue"] = p.PropAllStr();
            return Ok(req, data);
        }

        public const int GET_NIAN_SHOU_DATA = 135;
        public const int GET_NIAN_SHOU_REWARD = 136;

        /// <summary>The Nian beast event: its kill phase and its reward phase, the kills of all players.</summary>
        public bool NianShouActive = true;
        public bool NianShouRewardActive = true;
        public int NianShouGlobalKills;
        /// <summary>Each player's own kills; the rewards taken ("userId" -> reward ids).</summary>
        public readonly Dictionary<int, int> NianShouKills = new Dictionary<int, int>();
        private readonly Dictionary<int, List<int>> m_nianShouTaken = new Dictionary<int, List<int>>();
        /// <summary>dragon_activity_reward rows: id -> (reward, kills needed, type 1 all players / 2 own).</summary>
        private readonly Dictionary<int, Tuple<string, int, int>> m_nianShouRewards = new Dictionary<int, Tuple<string, int, int>>();

        public void LoadNianShouRewards(string path)
        {
            if (!File.Exists(path)) return;
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] c = lines[i].TrimEnd('\r').Split('\t');
                if (c.Length < 5 || c[0].Length == 0) continue;
                m_nianShouRewards[int.Parse(c[0])] = Tuple.Create(c[1], int.Parse(c[2]), int.Parse(c[4]));
            }
        }

        /// <summary>The sync's dragonActivity: the two phases' switches and dates.</summary>
        public JsonObject DragonActivity()
        {
            string start = DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
            string end = DateTime.Now.Date.AddDays(7).ToString("yyyy-MM-dd HH:mm:ss");
            return new JsonObject
            {
                ["activityIsActive"] = NianShouActive ? 1 : 0, ["rewardIsActive"] = NianShouRewardActive ? 1 : 0,
                ["startDate"] = start, ["endDate"] = end, ["rewardStartDate"] = start, ["rewardEndDate"] = end
            };
        }

        private List<int> NianShouTaken(Player p)
        {
            List<int> taken;
            if (!m_nianShouTaken.TryGetValue(p.UserId, out taken)) m_nianShouTaken[p.UserId] = taken = new List<int>();
            return taken;
        }

        /// <summary>data: {localProcess (own kills), globalProcess (all players' kills), rewardIds (taken, "1,2"), num (players)}.</summary>
        private JsonObject OnGetNianShouData(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int kills;
            NianShouKills.TryGetValue(p.UserId, out kills);
            return Ok(req, new JsonObject
            {
                ["localProcess"] = kills, ["globalProcess"] = NianShouGlobalKills,
                ["rewardIds"] = string.Join(",", NianShouTaken(p)), ["num"] = Players.Count
            });
        }

        /// <summary>
        /// {rewardId}. data: {code (1 given; 0 the reward phase is closed, an unknown reward, its kills not reached or
        /// taken already), rewardId, changeValue, finalValue}.
        /// </summary>
        private JsonObject OnGetNianShouReward(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int id = req.Int("rewardId");
            Tuple<string, int, int> r;
            int kills;
            NianShouKills.TryGetValue(p.UserId, out kills);
            List<int> taken = NianShouTaken(p);
            JsonObject data = new JsonObject { ["rewardId"] = id };
            if (!NianShouRewardActive || !m_nianShouRewards.TryGetValue(id, out r) || taken.Contains(id)
                || (r.Item3 == 1 ? NianShouGlobalKills : kills) < r.Item2)
                data["code"] = 0;
            else
            {
                foreach (string item in r.Item1.Split(','))
                {
                    string[] pr = item.Split(':');
                    AddProp(p, int.Parse(pr[0]), int.Parse(pr[1]));
                }
                taken.Add(id);
                data["code"] = 1;
                data["changeValue"] = r.Item1;
            }
            data["finalValue"] = p.PropAllStr();
            return Ok(req, data);
        }

        public const int ACHIEVEMENT_PROP = 141;

        /// <summary>Event achievements' progress: "userId:achievementId" -> count.</summary>
        public readonly Dictionary<string, int> AchievementProgress = new Dictionary<string, int>();
        private readonly HashSet<string> m_achievementsTaken = new HashSet<string>();
        /// <summary>achievement_config rows: id -> (count needed, activity id, reward, type).</summary>
        private readonly Dictionary<int, Tuple<int, int, string, int>> m_achievements = new Dictionary<int, Tuple<int, int, string, int>>();

        public void LoadAchievements(string path)
        {
            if (!File.Exists(path)) return;
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] c = lines[i].TrimEnd('\r').Split('\t');
                if (c.Length < 5 || c[0].Length == 0) continue;
                m_achievements[int.Parse(c[0])] = Tuple.Create(int.Parse(c[2]), int.Parse(c[3]), c[4], int.Parse(c[1]));
            }
        }

        /// <summary>What play an achievement type counts: 1 a finished match (its result, 108), 2 a finished battle royale
        /// (its reward, 128).</summary>
        public const int ACHIEVE_MATCHES = 1;
        public const int ACHIEVE_ROYALES = 2;

        /// <summary>One more of what the achievements of this type count.</summary>
        private void CountAchievements(Player p, int type)
        {
            foreach (KeyValuePair<int, Tuple<int, int, string, int>> a in m_achievements)
            {
                if (a.Value.Item4 != type) continue;
                int progress;
                AchievementProgress.TryGetValue(p.UserId + ":" + a.Key, out progress);
                AchievementProgress[p.UserId + ":" + a.Key] = progress + 1;
            }
        }

        /// <summary>The points' doubleAchievementInfo: {doubleEggAchievement: [{achievementId, achievementProgress (up
        /// to the count needed), achievementStatus (1 under way, 2 reached, 3 taken), taskList}]}.</summary>
        private JsonObject AchievementInfo(Player p)
        {
            JsonArray list = new JsonArray();
            foreach (KeyValuePair<int, Tuple<int, int, string, int>> a in m_achievements.OrderBy(a => a.Key))
            {
                string key = p.UserId + ":" + a.Key;
                int progress;
                AchievementProgress.TryGetValue(key, out progress);
                list.Add(new JsonObject
                {
                    ["achievementId"] = a.Key, ["achievementProgress"] = Math.Min(progress, a.Value.Item1).ToString(),
                    ["achievementStatus"] = m_achievementsTaken.Contains(key) ? 3 : progress >= a.Value.Item1 ? 2 : 1,
                    ["taskList"] = new JsonArray()
                });
            }
            return new JsonObject { ["doubleEggAchievement"] = list };
        }

        /// <summary>
        /// {user, id, activityId}: an achievement's reward. data: {code (1 given; 0 unknown, not reached or taken
        /// already), achievementId, activityId, changeValue, finalValue}.
        /// </summary>
        private JsonObject OnAchievementProp(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int id = req.Int("id");
            string key = p.UserId + ":" + id;
            int progress;
            AchievementProgress.TryGetValue(key, out progress);
            Tuple<int, int, string, int> a;
            JsonObject data = new JsonObject { ["achievementId"] = id, ["activityId"] = req.Int("activityId") };
            if (!m_achievements.TryGetValue(id, out a) || progress < a.Item1 || m_achievementsTaken.Contains(key))
                data["code"] = 0;
            else
            {
                foreach (string item in a.Item3.Split(','))
                {
                    string[] pr = item.Split(':');
                    AddProp(p, int.Parse(pr[0]), int.Parse(pr[1]));
                }
                m_achievementsTaken.Add(key);
                data["code"] = 1;
                data["changeValue"] = a.Item3;
            }
            data["finalValue"] = p.PropAllStr();
            return Ok(req, data);
        }

        public const int CHRISTMAS_ACTIVITY_DATA = 11;

        /// <summary>The holiday gift (daily and total login rewards); closed: code -101.</summary>
        public bool ChristmasOpen = true;

        /// <summary>
        /// data: {saleActiveUser, saleActiveResource (the window), everyDayLoginLog (today's reward, not taken),
        /// totalLoginLog}; the gift is over: code -101.
        /// </summary>
        private JsonObject OnChristmasActivityData(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            if (!ChristmasOpen) return Reply(req.Key, -101, null, "the holiday gift is over");
            long now = NowMs();
            JsonObject user = new JsonObject { ["userId"] = p.UserId, ["created"] = now, ["lastLoginTime"] = now, ["loginCount"] = 1, ["diffDays"] = 0 };
            JsonObject res = new JsonObject { ["saleType"] = 1, ["startTime"] = now - 86400000L, ["endTime"] = now + 7 * 86400000L, ["flushTime"] = 0, ["icon"] = string.Empty };
            JsonObject day = new JsonObject { ["activeType"] = 1, ["id"] = 1, ["receive"] = 0, ["rewardNum"] = 100, ["rewardType"] = 2, ["totalDays"] = 1, ["userId"] = p.UserId, ["created"] = now };
            JsonObject total = new JsonObject { ["activeType"] = 2, ["id"] = 2, ["receive"] = 0, ["rewardNum"] = 20, ["rewardType"] = 3, ["totalDays"] = 3, ["userId"] = p.UserId, ["created"] = now };
            return Ok(req, new JsonObject
            {
                ["saleActiveUser"] = user, ["saleActiveResource"] = res,
                ["everyDayLoginLog"] = new JsonArray { day }, ["totalLoginLog"] = new JsonArray { total }
            });
        }

        public const int USE_ACTIVITY_EGG = 133;
        public const int USE_ACTIVITY_PET_EGG = 134;
        public const int BUY_SHOP = 142;

        /// <summary>The capsule event's switch (boxIsActive) and its pools.</summary>
        public bool EggEventOpen = true;
        public readonly List<EggBox> EggBoxes = new List<EggBox>();
        /// <summary>What the draws give, in turn ("propId:num").</summary>
        public readonly List<string> EggPrizes = new List<string> { "401:100", "402:5", "401:50" };
        /// <summary>What the pet pools' draws give, in turn: a pet (prop type 9, the pet's id) and five of its shards (type 8,
        /// 800 + its number), for the pets 4001..4020 of CSV/prop_config (4000 every player has).</summary>
        public readonly List<string> PetEggPrizes = Enumerable.Range(4001, 20).SelectMany(id => new[] { id + ":1", (id - 3200) + ":5" }).ToList();

        /// <summary>Free draws used today: "userId:eggType:boxId:adv|coin" -> count; the day they count for.</summary>
        private readonly Dictionary<string, int> m_eggFreeUsed = new Dictionary<string, int>();
        private DateTime m_eggDay = DateTime.Now.Date;
        /// <summary>Draws made: "userId:eggType" -> count (each pool type's prizes go in turn).</summary>
        private readonly Dictionary<string, int> m_eggDraws = new Dictionary<string, int>();

        private void RegisterEvents()
        {
            On(USE_ACTIVITY_EGG, req => OnUseEgg(req, 1));
            On(USE_ACTIVITY_PET_EGG, req => OnUseEgg(req, 2));
            On(BUY_SHOP, OnBuyShop);
            On(GET_ACTIVITY_DATA, OnGetActivityData);
            On(EXCHANGE_PROP, OnExchangeProp);
            On(GET_NIAN_SHOU_DATA, OnGetNianShouData);
            On(GET_NIAN_SHOU_REWARD, OnGetNianShouReward);
            On(CHRISTMAS_ACTIVITY_DATA, OnChristmasActivityData);
            On(ACHIEVEMENT_PROP, OnAchievementProp);
            LoadEggBoxes(CsvFile("box_limit_config"), 1);
            LoadEggBoxes(CsvFile("pet_box_config"), 2);
            LoadPointExchanges(CsvFile("integral_config"));
            LoadNianShouRewards(CsvFile("dragon_activity_reward"));
            LoadAchievements(CsvFile("achievement_config"));
        }

        /// <summary>Columns as the client reads them: 0 boxId, 2 token prop, 4 video draws, 5 coin draws,
        /// 6 tokens a draw, 9 diamonds a token, 10 coins a coin draw, 11 shopId.</summary>
        public void LoadEggBoxes(string path, int eggType)
        {
            if (!File.Exists(path)) return;
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] c = lines[i].TrimEnd('\r').Split('\t');
                if (c.Length < 12 || c[0].Length == 0) continue;
                EggBox b = new EggBox();
                b.EggType = eggType;
                b.BoxId = int.Parse(c[0]);
                b.TokenId = int.Parse(c[2]);
                b.AdvLimit = int.Parse(c[4]);
                b.CoinLimit = int.Parse(c[5]);
                b.CostTokens = int.Parse(c[6]);
                b.DiamondNum = int.Parse(c[9]);
                b.CoinEggNum = int.Parse(c[10]);
                b.ShopId = int.Parse(c[11]);
                // the pet pools stay closed until a test or the settings (Settings.cs) open them
                b.Active = eggType == 1 && b.BoxId == 1;
                EggBoxes.Add(b);
            }
        }

        public EggBox FindEggBox(int boxId, int eggType)
        {
            return EggBoxes.FirstOrDefault(b => b.BoxId == boxId && b.EggType == eggType);
        }

        /// <summary>Free draws of a kind ("adv" or "coin") left today.</summary>
        public int EggFreeLeft(Player p, EggBox b, string kind)
        {
            if (m_eggDay != DateTime.Now.Date) { m_eggFreeUsed.Clear(); m_eggDay = DateTime.Now.Date; }
            int used;
            m_eggFreeUsed.TryGetValue(p.UserId + ":" + b.EggType + ":" + b.BoxId + ":" + kind, out used);
            return Math.Max(0, (kind == "adv" ? b.AdvLimit : b.CoinLimit) - used);
        }

        /// <summary>The sync's event fields: boxIsActive, boxContent and petBoxContent (the open pools), activityList
        /// (the point events), dragonActivity (the Nian beast).</summary>
        public void EventFields(Player p, JsonObject d)
        {
            d["boxIsActive"] = EggEventOpen ? 1 : 0;
            JsonArray boxes = new JsonArray();
            JsonArray pets = new JsonArray();
            foreach (EggBox b in EggBoxes)
            {
                JsonObject o = new JsonObject();
                o["boxId"] = b.BoxId;
                o["startDate"] = b.Start.ToString("yyyy-MM-dd HH:mm:ss");
                o["endDate"] = b.End.ToString("yyyy-MM-dd HH:mm:ss");
                o["isActive"] = EggEventOpen && b.IsOpen() ? 1 : 0;
                o["coinLimit"] = EggFreeLeft(p, b, "coin");
                o["advLimit"] = EggFreeLeft(p, b, "adv");
                o["cost"] = b.DiamondNum;
                o["propId"] = b.TokenId;
                (b.EggType == 2 ? pets : boxes).Add(o);
            }
            d["boxContent"] = boxes;
            d["petBoxContent"] = pets;
            d["activityList"] = ActivityList(p);
            d["dragonActivity"] = DragonActivity();
        }

        /// <summary>
        /// {eggId, boxId, num, openType (1 tokens, 2 video, 3 coins)}. data: {code 1, openType, boxId, lastNum (free
        /// draws of that kind left), rewardValue, exchangeValue (the same: nothing is converted), changeValue, finalValue}.
        /// A closed pool, too few tokens/coins or no free draw left: code 2 without data.
        /// </summary>
        private JsonObject OnUseEgg(Request req, int eggType)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            EggBox b = FindEggBox(req.Int("boxId"), eggType);
            if (b == null || !EggEventOpen || !b.IsOpen()) return Reply(req.Key, 2, null, "event closed");
            int openType = req.Int("openType", 1);
            int num = openType == 1 ? req.Int("num", 1) : 1;
            List<string> change = new List<string>();
            int lastNum = 0;
            if (openType == 1)
            {
                int have;
                p.Props.TryGetValue(b.TokenId, out have);
                if (num <= 0 || have < num * b.CostTokens) return Reply(req.Key, 2, null, "too few tokens");
                AddProp(p, b.TokenId, -num * b.CostTokens);
                change.Add(b.TokenId + ":" + (-num * b.CostTokens));
            }
            else
            {
                string kind = openType == 2 ? "adv" : "coin";
                lastNum = EggFreeLeft(p, b, kind);
                if (lastNum <= 0) return Reply(req.Key, 2, null, "no free draw left");
                if (openType == 3)
                {
                    if (p.Coin < b.CoinEggNum) return Reply(req.Key, 2, null, "too few coins");
                    p.Coin -= b.CoinEggNum;
                    change.Add("401:" + (-b.CoinEggNum));
                }
                string k = p.UserId + ":" + b.EggType + ":" + b.BoxId + ":" + kind;
                int used;
                m_eggFreeUsed.TryGetValue(k, out used);
                m_eggFreeUsed[k] = used + 1;
                lastNum--;
            }
            List<string> rewards = new List<string>();
            List<string> prizes = eggType == 2 ? PetEggPrizes : EggPrizes;
            string drawKey = p.UserId + ":" + eggType;
            int drawn;
            m_eggDraws.TryGetValue(drawKey, out drawn);
            for (int i = 0; i < num; i++)
            {
                string prize = prizes[(drawn + i) % prizes.Count];
                string[] pr = prize.Split(':');
                AddProp(p, int.Parse(pr[0]), int.Parse(pr[1]));
                rewards.Add(prize);
            }
            m_eggDraws[drawKey] = drawn + num;
            change.AddRange(rewards);
            JsonObject data = new JsonObject();
            data["code"] = 1;
            data["openType"] = openType;
            data["boxId"] = b.BoxId;
            data["eggType"] = eggType;
            data["lastNum"] = lastNum;
            data["rewardValue"] = string.Join(",", rewards);
            data["exchangeValue"] = string.Join(",", rewards);
            data["changeValue"] = string.Join(",", change);
            data["finalValue"] = p.PropAllStr() + (p.Props.ContainsKey(b.TokenId) && p.Props[b.TokenId] <= 0 ? "," + b.TokenId + ":0" : "");
            return Ok(req, data);
        }

        /// <summary>
        /// {shopId, num}: buys num tokens of the pool that shopId sells, for its diamond price each. data: {code (1
        /// bought, 2 too few diamonds, 4 unknown shop), shopId, rewardValue, changeValue, finalValue}.
        /// </summary>
        private JsonObject OnBuyShop(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int shopId = req.Int("shopId");
            int num = req.Int("num");
            EggBox b = EggBoxes.FirstOrDefault(x => x.ShopId == shopId);
            JsonObject data = new JsonObject();
            data["shopId"] = shopId;
            int cost = b == null ? 0 : b.DiamondNum * num;
            if (b == null || num <= 0) data["code"] = 4;
            else if (p.Diamond < cost) data["code"] = 2;
            else
            {
                p.Diamond -= cost;
                AddProp(p, b.TokenId, num);
                data["code"] = 1;
                data["rewardValue"] = b.TokenId + ":" + num;
                data["changeValue"] = "402:" + (-cost) + "," + b.TokenId + ":" + num;
            }
            data["finalValue"] = p.PropAllStr();
            return Ok(req, data);
        }
    }
}
