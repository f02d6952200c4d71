// Stands in for the game server's player records: one account's state, kept in memory only.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public class Mail
    {
        public int id;
        public string title = string.Empty;
        public string content = string.Empty;
        /// <summary>Reward as "propId:num,propId:num" (401 coins, 402 diamonds), empty for none.</summary>
        public string reward = string.Empty;
        public bool read;
        public bool received;
        public long time;
    }

    public class Player
    {
        public int UserId;
        public string HardId = string.Empty;
        public string NickName = string.Empty;
        public int Coin;
        public int Diamond;
        public HashSet<int> Skins = new HashSet<int> { 1 };
        public int CurrentSkinId = 1;
        /// <summary>Prop id -> count.</summary>
        public Dictionary<int, int> Props = new Dictionary<int, int>();
        public List<Mail> Mails = new List<Mail>();
        /// <summary>0 while the player is new, 1 once the account has played (kept: it never goes back to 0).</summary>
        public int IsNewUser;
        /// <summary>0 until the player's first purchase (the client shows the first-charge offer while it is 0), 1 after.</summary>
        public int FirstCharge;
        /// <summary>The last arenaData list the client synced, sent back as it is.</summary>
        public JsonArray Arena = new JsonArray();
        /// <summary>Ranked score, never below the client's floor of 1.</summary>
        public int QualifyingScore = 1;
        public bool AwardAccepted;
        public int GiftBoxes;
        /// <summary>Days left on the common and the advanced week card (0: not owned).</summary>
        public int WeekCardCommonDays;
        public int WeekCardAdvanceDays;
        /// <summary>The seven-day login event: days logged in (up to 7), the last of them, the days claimed (bit d-1 for
        /// day d) and how many.</summary>
        public int LoginDays;
        public System.DateTime LastLoginDay;
        public int SevenDrawRecord;
        public int SevenDraws;

        public string SkinList()
        {
            return string.Join(",", Skins.OrderBy(s => s));
        }

        /// <summary>"propId:num,..." with the coin (401) and diamond (402) balances first.</summary>
        public string PropAllStr()
        {
            IEnumerable<string> rest = Props.Where(p => p.Value > 0).OrderBy(p => p.Key).Select(p => p.Key + ":" + p.Value);
            return string.Join(",", new[] { "401:" + Coin, "402:" + Diamond }.Concat(rest));
        }
    }

    public partial class GameServer
    {
        /// <summary>Coins and diamonds a newly registered player starts with.</summary>
        public int NewPlayerCoin = 500;
        public int NewPlayerDiamond = 100;

        public readonly Dictionary<int, Player> Players = new Dictionary<int, Player>();
        private int m_nextUserId = 10001;

        public Player NewPlayer(string hardId)
        {
            Player p = new Player();
            int testId;
            p.UserId = TestAccounts.TryGetValue(DeviceOf(hardId), out testId) ? testId : m_nextUserId++;   // Settings.cs
            p.HardId = hardId ?? string.Empty;
            p.Coin = NewPlayerCoin;
            p.Diamond = NewPlayerDiamond;
            Players[p.UserId] = p;
            return p;
        }

        /// <summary>
        /// The player a request is for: content userId, else the &amp;user= of the tail. A positive id the server does
        /// not know (it keeps nothing across runs) gets a fresh account under that id.
        /// </summary>
        public Player PlayerFor(Request req)
        {
            int id = req.Int("userId", -1);
            if (id <= 0)
            {
                string user;
                if (req.Query.TryGetValue("user", out user)) int.TryParse(user, out id);
            }
            if (id <= 0) return null;
            Player p;
            if (!Players.TryGetValue(id, out p))
            {
                p = new Player();
                p.UserId = id;
                p.Coin = NewPlayerCoin;
                p.Diamond = NewPlayerDiamond;
                Players[id] = p;
                if (id >= m_nextUserId) m_nextUserId = id + 1;
            }
            return p;
        }

        /// <summary>Adds (or with a negative num takes) a prop; 401 and 402 are the coin and diamond balances.</summary>
        public void AddProp(Player p, int propId, int num)
        {
            if (propId == 401) { p.Coin += num; return; }
            if (propId == 402) { p.Diamond += num; return; }
            int have;
            p.Props.TryGetValue(propId, out have);
            p.Props[propId] = have + num;
        }
    }
}
