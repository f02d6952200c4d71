// Stands in for the game server's seven-day login event: the seven days' awards and the player's login days and
// claims (sent with the account sync), and the claim of a day's award, which the client sends as a coin change
// (106) of type 55 (coins) or 56 (diamonds) with the day in its business field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    /// <summary>A day's award: Type 2 coins, 3 diamonds.</summary>
    public class SevenLoginAward
    {
        public int Day;
        public int Type;
        public int Num;
    }

    public partial class GameServer
    {
        public const int SEVEN_LOGIN_COIN = 55;
        public const int SEVEN_LOGIN_DIAMOND = 56;

        public readonly List<SevenLoginAward> SevenLoginAwards = new List<SevenLoginAward>
        {
            new SevenLoginAward { Day = 1, Type = 2, Num = 100 },
            new SevenLoginAward { Day = 2, Type = 3, Num = 10 },
            new SevenLoginAward { Day = 3, Type = 2, Num = 200 },
            new SevenLoginAward { Day = 4, Type = 3, Num = 20 },
            new SevenLoginAward { Day = 5, Type = 2, Num = 300 },
            new SevenLoginAward { Day = 6, Type = 3, Num = 30 },
            new SevenLoginAward { Day = 7, Type = 3, Num = 50 },
        };

        /// <summary>The first sync of a day is a login day, up to seven.</summary>
        private void CountLoginDay(Player p)
        {
            if (p.LastLoginDay == DateTime.Now.Date) return;
            p.LastLoginDay = DateTime.Now.Date;
            if (p.LoginDays < 7) p.LoginDays++;
        }

        /// <summary>The sync's sevenLoginConfigs (a JSON text: [{day, type, coinNum, diamondNum, skinId, gameCoinNum}],
        /// every value a string), userSevenLoginCount, userSevenDrawLoginCount and userSevenDrawLoginRecord.</summary>
        private void SevenLoginFields(Player p, JsonObject d)
        {
            JsonArray days = new JsonArray();
            foreach (SevenLoginAward a in SevenLoginAwards)
                days.Add(new JsonObject
                {
                    ["day"] = a.Day.ToString(), ["type"] = a.Type.ToString(),
                    ["coinNum"] = (a.Type == 2 ? a.Num : 0).ToString(), ["diamondNum"] = (a.Type == 3 ? a.Num : 0).ToString(),
                    ["skinId"] = "0", ["gameCoinNum"] = "0"
                });
            d["sevenLoginConfigs"] = days.ToJsonString();
            d["userSevenLoginCount"] = p.LoginDays;
            d["userSevenDrawLoginCount"] = p.SevenDraws;
            d["userSevenDrawLoginRecord"] = p.SevenDrawRecord;
        }

        /// <summary>
        /// business {day}: the day's award, given when the day is one the player has logged in for, not claimed yet,
        /// and the claims are fewer than the login days. data: {coin, diamond, op_code (0 given, -1 refused), day,
        /// userSevenDrawLoginCount, userSevenDrawLoginRecord}.
        /// </summary>
        private JsonObject OnSevenLoginClaim(Request req, Player p)
        {
            int day = BusinessInt(req, "day");
            SevenLoginAward award = SevenLoginAwards.FirstOrDefault(a => a.Day == day);
            int op = -1;
            if (award != null && day <= p.LoginDays && p.SevenDraws < p.LoginDays && (p.SevenDrawRecord & (1 << (day - 1))) == 0)
            {
                AddProp(p, award.Type == 3 ? 402 : 401, award.Num);
                p.SevenDrawRecord |= 1 << (day - 1);
                p.SevenDraws++;
                op = 0;
            }
            JsonObject data = new JsonObject();
            data["coin"] = p.Coin;
            data["diamond"] = p.Diamond;
            data["op_code"] = op;
            data["day"] = day;
            data["userSevenDrawLoginCount"] = p.SevenDraws;
            data["userSevenDrawLoginRecord"] = p.SevenDrawRecord;
            return Ok(req, data);
        }
    }
}
