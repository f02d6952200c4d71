// Stands in for the game server's order check: after a paid store purchase the billing platform reports the order
// (CheckOrder(userId, productId, orderId), with the user id the game gave CMPInitPurchase / CMPBuyProduct); the server
// records it on the account and answers what the platform hands the game's payCallBack: {status (100 recorded,
// 202 refused: no such user or product, or an order id already recorded), productId, orderId, count (the diamonds the
// account now holds)}. A diamond pack (CSV/diamond_config) adds its diamonds, and its bonus (CSV/tb_z_rechange_extra_num)
// while the double recharge runs; the first paid order (not the trial card or the one-dollar offer) adds the first-charge
// bonus diamonds and skin (skin_config's buy 3 row) and sets FirstCharge; week cards, the trial card and hero_<id> are
// kept as Store.cs and Heroes.cs keep them. Nothing here pays: the billing stand-in answers every purchase unpaid, so
// only a test's own call, playing the platform's part, reports a paid order; no request of the client or the host reaches it.
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int PAY_SUCCESS = 100;
        public const int PAY_REFUSED = 202;

        /// <summary>Diamonds added by the first paid order, on top of the product's own.</summary>
        public int FirstChargeBonus = 120;
        /// <summary>The first-charge skin (the skin table's buy 3 row), 0 when none.</summary>
        public int FirstChargeSkin;
        /// <summary>Diamond products: id -> diamonds (diamond_config), and the double recharge's bonus by id.</summary>
        public readonly Dictionary<string, int> DiamondProducts = new Dictionary<string, int>();
        public readonly Dictionary<string, int> RechargeExtra = new Dictionary<string, int>();
        private readonly HashSet<string> m_orders = new HashSet<string>();

        private void LoadOrderTables()
        {
            foreach (string[] cols in Rows(CsvFile("diamond_config")))
            {
                int count;
                if (cols.Length > 1 && int.TryParse(cols[1], out count)) DiamondProducts[cols[0]] = count;
            }
            foreach (string[] cols in Rows(CsvFile("tb_z_rechange_extra_num")))
            {
                int extra;
                if (cols.Length > 2 && int.TryParse(cols[2], out extra)) RechargeExtra[cols[0]] = extra;
            }
            foreach (string[] cols in Rows(CsvFile("skin_config")))
            {
                int id;
                if (cols.Length > 7 && cols[7] == "3" && int.TryParse(cols[0], out id)) FirstChargeSkin = id;
            }
        }

        private static IEnumerable<string[]> Rows(string path)
        {
            if (!File.Exists(path)) yield break;
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].TrimEnd('\r').Split('\t');
                if (cols[0].Length > 0) yield return cols;
            }
        }

        public JsonObject CheckOrder(string user, string productId, string orderId)
        {
            JsonObject reply = new JsonObject { ["status"] = PAY_REFUSED, ["productId"] = productId, ["orderId"] = orderId };
            int id, heroId = 0;
            bool card = productId == "common_weekly_card" || productId == "senior_weekly_card" || productId == "gold_skins_trial_card";
            Player p;
            lock (Lock)
            {
                Log.Add("order " + productId + " " + orderId);
                if (!int.TryParse(user, out id) || !Players.TryGetValue(id, out p) || string.IsNullOrEmpty(orderId)) return reply;
                bool hero = productId != null && productId.StartsWith("hero_") && int.TryParse(productId.Substring(5), out heroId);
                if (!hero && !card && (productId == null || !DiamondProducts.ContainsKey(productId))) return reply;
                if (!m_orders.Add(orderId)) return reply;
            }
            if (productId == "common_weekly_card") BuyWeekCard(p, 1);
            else if (productId == "senior_weekly_card") BuyWeekCard(p, 2);
            else if (productId == "gold_skins_trial_card") BuyTrialCard(p);
            lock (Lock)
            {
                if (heroId > 0) p.Skins.Add(heroId);
                else if (!card)
                {
                    int extra;
                    p.Diamond += DiamondProducts[productId];
                    if (DoubleRecharge && RechargeExtra.TryGetValue(productId, out extra)) p.Diamond += extra;
                }
                if (p.FirstCharge == 0 && productId != "gold_skins_trial_card" && productId != "yiyuan_activity")
                {
                    p.FirstCharge = 1;
                    p.Diamond += FirstChargeBonus;
                    if (FirstChargeSkin > 0) p.Skins.Add(FirstChargeSkin);
                }
                reply["status"] = PAY_SUCCESS;
                reply["count"] = p.Diamond;
            }
            return reply;
        }
    }
}
