// Stands in for the game server's diamond operations (107): buy coins with diamonds, the ad reward, unlock a skin,
// revive with diamonds; the coin products it sells (the game's CSV/gold_config table); a free-video reward uses up one of
// today's videos (AdVideoTimes, Misc.cs); the new-player trial card (131);
// the double-recharge switch the sync reply carries; the week cards' state and daily reward (Rewards.cs answers
// 129/130 with it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int OPERATE_DIAMOND = 107;

        public const int DIAMOND_FREE_AD = 1001;
        public const int DIAMOND_BUY_COIN = 2001;
        public const int DIAMOND_COST_UNLOCK_SKIN = 2002;

        /// <summary>Coin products: pid -> (coins, diamond price).</summary>
        public readonly Dictionary<string, int[]> CoinProducts = new Dictionary<string, int[]>();

        /// <summary>Reads the gold_config table (tab separated, a header line; id, count, consumeDiamond...).</summary>
        public void LoadGoldConfig(string path)
        {
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].TrimEnd('\r').Split('\t');
                int count, price;
                if (cols.Length < 3 || cols[0].Length == 0) continue;
                if (!int.TryParse(cols[1], out count) || !int.TryParse(cols[2], out price)) continue;
                CoinProducts[cols[0]] = new[] { count, price };
            }
        }

        /// <summary>The new-player trial card (gold_skins_trial_card) activity is running (off unless set), and how long a
        /// bought card lasts.</summary>
        public bool TrialCardActivity;
        public long TrialCardMs = 3L * 24 * 3600 * 1000;
        /// <summary>Players who bought the trial card -> when it ends (ms since 1970, local time, as the client counts).</summary>
        public readonly Dictionary<int, long> TrialCardEnds = new Dictionary<int, long>();

        public static long LocalNowMs()
        {
            return (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        /// <summary>A paid order of the trial card, as the billing server records it.</summary>
        public void BuyTrialCard(Player p)
        {
            lock (Lock) TrialCardEnds[p.UserId] = LocalNowMs() + TrialCardMs;
        }

        /// <summary>{userId}: data {activityStatus, cardStatus (0 may be bought, 1 bought and running, 4 ended), endtime,
        /// remainingtime (ms, as text)}. The client (UserDataManager.ActivityNewPlayerCardIsOpen) opens the card for any
        /// activityStatus but 1, and for 1 only while cardStatus is 0 or 1: so the stand-in sends 1, and while the activity
        /// is off a player without a running card gets 4 (the offer is over for them).</summary>
        private JsonObject OnNewPlayerCard(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            long end, left = 0;
            int card = 0;
            if (TrialCardEnds.TryGetValue(p.UserId, out end))
            {
                left = Math.Max(0, end - LocalNowMs());
                card = left > 0 ? 1 : 4;
            }
            if (!TrialCardActivity && card == 0) card = 4;
            return Ok(req, new JsonObject
            {
                ["activityStatus"] = 1, ["cardStatus"] = card,
                ["endtime"] = end.ToString(), ["remainingtime"] = left.ToString()
            });
        }

        /// <summary>The double-recharge event is running (sent in the sync reply as rechargeDouble): its panel shows once a day
        /// and the store's packs carry their bonus labels.</summary>
        public bool DoubleRecharge;

        /// <summary>Week cards whose reward was taken today: "userId:type" (1 common, 2 advanced).</summary>
        private readonly HashSet<string> m_weekCardClaimed = new HashSet<string>();

        /// <summary>A paid order of a week card (1 common, 2 advanced), as the billing server records it: 7 daily rewards.</summary>
        public void BuyWeekCard(Player p, int type)
        {
            lock (Lock)
            {
                if (type == 2) p.WeekCardAdvanceDays = 7;
                else p.WeekCardCommonDays = 7;
                m_weekCardClaimed.Remove(p.UserId + ":" + type);
            }
        }

        /// <summary>Takes today's reward of a card: false without days left or once taken today.</summary>
        private bool ClaimWeekCard(Player p, int type)
        {
            if ((type == 2 ? p.WeekCardAdvanceDays : p.WeekCardCommonDays) <= 0 || !m_weekCardClaimed.Add(p.UserId + ":" + type))
                return false;
            if (type == 2) p.WeekCardAdvanceDays--;
            else p.WeekCardCommonDays--;
            return true;
        }

        /// <summary>
        /// The week cards as the client reads them (sync and 129): common/advance 1 while today's reward may be taken;
        /// commonRemain/advanceRemain the days left after today's reward, -1 when the card is not owned (it may be bought).
        /// </summary>
        public void WeekCardFields(Player p, JsonObject d)
        {
            d["perpetual"] = 0;
            for (int type = 1; type <= 2; type++)
            {
                int days = type == 2 ? p.WeekCardAdvanceDays : p.WeekCardCommonDays;
                bool taken = m_weekCardClaimed.Contains(p.UserId + ":" + type);
                string name = type == 2 ? "advance" : "common";
                d[name] = days > 0 && !taken ? 1 : 0;
                d[name + "Remain"] = taken ? days : days > 0 ? days - 1 : -1;
            }
        }

        private void RegisterStore()
        {
            On(OPERATE_DIAMOND, OnOperateDiamond);
            string table = CsvFile("gold_config");
            if (File.Exists(table)) LoadGoldConfig(table);
            LoadOrderTables();   // Orders.cs
        }

        private static string SourceFile([CallerFilePath] string path = "")
        {
            return path;
        }

        /// <summary>A sheet of the repo's Resources/CSV, found from this source file's place (stubs/server/Store.cs).</summary>
        private static string CsvFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(SourceFile()), "..", "..", "Resources", "CSV", name);
        }

        /// <summary>
        /// {operateType, type (0 spend, 1 add), num, business}. data: {operateType, op_code (0; -1 not enough
        /// diamonds; -2 skin already owned; -3 unknown product;
        /// -4 no free video left today), pid, diamond, coin, skinId, utc}.
        /// </summary>
        private JsonObject OnOperateDiamond(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int operateType = req.Int("operateType");
            int type = req.Int("type");
            int num = req.Int("num");
            int op = 0;
            JsonObject data = new JsonObject();
            data["operateType"] = operateType;
            if (operateType == DIAMOND_BUY_COIN)
            {
                Request business = new Request();
                business.Content = ParseContent(req.Str("business"));
                string pid = business.Str("pid");
                data["pid"] = pid;
                int[] product;
                if (!CoinProducts.TryGetValue(pid, out product))
                    op = -3;
                else if (p.Diamond < product[1])
                    op = -1;
                else
                {
                    p.Diamond -= product[1];
                    p.Coin += product[0];
                }
            }
            else if (type == 1)
            {
                if (operateType == DIAMOND_FREE_AD && AdVideoTimes <= 0)
                    op = -4;
                else
                {
                    if (operateType == DIAMOND_FREE_AD) AdVideoTimes--;
                    p.Diamond += num;
                }
            }
            else
            {
                int skinId = operateType == DIAMOND_COST_UNLOCK_SKIN ? BusinessInt(req, "skinId") : 0;
                if (skinId > 0)
                {
                    data["skinId"] = skinId;
                    if (p.Skins.Contains(skinId)) op = -2;
                }
                if (op == 0 && p.Diamond < num)
                    op = -1;
                else if (op == 0)
                {
                    p.Diamond -= num;
                    if (skinId > 0) p.Skins.Add(skinId);
                }
            }
            data["op_code"] = op;
            data["diamond"] = p.Diamond;
            data["coin"] = p.Coin;
            data["utc"] = NowMs();
            return Ok(req, data);
        }
    }
}
