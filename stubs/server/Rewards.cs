// Stands in for the game server's reward requests: battle coin limit (109), the after-battle gift box (112), the
// new money-system award (113), the week cards (129 state, 130 daily reward).
using System;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int LIMIT_OVER = 109;
        public const int OPEN_GIFT_BOX = 112;
        public const int ACCEPT_AWARD = 113;
        public const int WEEK_CARD_STATE = 129;
        public const int WEEK_CARD_REWARD = 130;

        /// <summary>Coins a gift box gives (twice that after a video).</summary>
        public int GiftBoxCoin = 20;
        /// <summary>Diamonds of the one-time new money-system award.</summary>
        public int AwardDiamond = 200;
        /// <summary>Diamonds a week card gives a day (common, advanced).</summary>
        public int WeekCardCommonDiamond = 20;
        public int WeekCardAdvanceDiamond = 50;

        private void RegisterRewards()
        {
            On(LIMIT_OVER, OnLimitOver);
            On(OPEN_GIFT_BOX, OnOpenGiftBox);
            On(ACCEPT_AWARD, OnAcceptAward);
            On(WEEK_CARD_STATE, OnWeekCardState);
            On(WEEK_CARD_REWARD, OnWeekCardReward);
        }

        private int BattleCoinToday(Player p)
        {
            int today;
            m_battleCoinToday.TryGetValue(p.UserId, out today);
            return today;
        }

        /// <summary>{userId}: data {coinLimit, coinDayNum, upperLimit}.</summary>
        private JsonObject OnLimitOver(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int today = BattleCoinToday(p);
            return Ok(req, new JsonObject { ["coinLimit"] = BattleDayLimit, ["coinDayNum"] = today, ["upperLimit"] = today >= BattleDayLimit });
        }

        /// <summary>{userId, video (1 yes, 2 no), pairType...}: adds the box's coins within the day limit; data GiftBoxData.</summary>
        private JsonObject OnOpenGiftBox(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int today = BattleCoinToday(p);
            int add = Math.Max(0, Math.Min(GiftBoxCoin * (req.Int("video") == 1 ? 2 : 1), BattleDayLimit - today));
            p.Coin += add;
            m_battleCoinToday[p.UserId] = today + add;
            p.GiftBoxes++;
            long now = NowMs();
            return Ok(req, new JsonObject
            {
                ["coin"] = p.Coin, ["coinLimit"] = BattleDayLimit, ["coinRewardNum"] = add, ["coinTotal"] = today + add,
                ["diamond"] = p.Diamond, ["diamondLimit"] = 0, ["diamondRewardNum"] = 0, ["diamondTotal"] = 0,
                ["id"] = p.GiftBoxes, ["created"] = now, ["modified"] = now, ["reward"] = 1, ["userId"] = p.UserId,
                ["watchNum"] = req.Int("video") == 1 ? 1 : 0, ["boxTime"] = 0
            });
        }

        /// <summary>{userId}: the one-time award's diamonds; data {diamond}, code -1 once taken.</summary>
        private JsonObject OnAcceptAward(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            if (p.AwardAccepted) return Reply(req.Key, -1, null, "award already accepted");
            p.AwardAccepted = true;
            p.Diamond += AwardDiamond;
            return Ok(req, new JsonObject { ["diamond"] = p.Diamond });
        }

        /// <summary>data {perpetual, common, commonRemain, advance, advanceRemain} (Store.cs WeekCardFields).</summary>
        private JsonObject OnWeekCardState(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            JsonObject d = new JsonObject();
            WeekCardFields(p, d);
            return Ok(req, d);
        }

        /// <summary>{userId, type (1 common, 2 advanced)}: today's diamonds of the card; data {diamond, type}, code -1 without the
        /// card or once taken today.</summary>
        private JsonObject OnWeekCardReward(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int type = req.Int("type") == 2 ? 2 : 1;
            if (!ClaimWeekCard(p, type))   // Store.cs: once a day while the card has days left
                return Reply(req.Key, -1, null, "no week card reward today");
            p.Diamond += type == 2 ? WeekCardAdvanceDiamond : WeekCardCommonDiamond;
            return Ok(req, new JsonObject { ["diamond"] = p.Diamond, ["type"] = type });
        }
    }
}
