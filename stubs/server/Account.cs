// Stands in for the game server's account requests: register (10), game config (63), account sync (40), coin change
// (106; the seven-day claims in SevenLogin.cs), heartbeat (64), check time (152).
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int REGISTER = 10;
        public const int CONFIG = 63;
        public const int SYNC_DATA = 40;
        public const int COIN_CHANGE = 106;
        public const int USER_ALIVE = 64;
        public const int CHECK_TIME = 152;

        /// <summary>The game config version the client is told (it stores the config under it and keeps the stored
        /// skills while the version is the same, so a changed config takes a new version).</summary>
        public int ConfigVersion = 26;

        private void RegisterAccount()
        {
            On(REGISTER, OnRegister);
            On(CONFIG, OnConfig);
            On(SYNC_DATA, OnSync);
            On(COIN_CHANGE, OnCoinChange);
            On(CHECK_TIME, req => Ok(req, NowMs()));
        }

        /// <summary>{userId, hardid, nickName} -> data: the user id (the known one, or the hardid's, or a new one).</summary>
        private JsonObject OnRegister(Request req)
        {
            int id = req.Int("userId", -1);
            string hardId = req.Str("hardid");
            Player p = null;
            if (id > 0) Players.TryGetValue(id, out p);
            if (p == null && hardId.Length > 0)
            {
                foreach (Player one in Players.Values)
                {
                    if (one.HardId == hardId) { p = one; break; }
                }
            }
            if (p == null) p = id > 0 ? PlayerFor(req) : NewPlayer(hardId);
            if (p.HardId.Length == 0) p.HardId = hardId;
            string nick = req.Str("nickName");
            if (nick.Length > 0) p.NickName = nick;
            return Ok(req, p.UserId);
        }

        /// <summary>data: {version, skillDatas[], ad timing, home mode, revive and battle-royale values}. The skills are the
        /// ids (ESkillType) whose effect SkillController applies: the cases of switchSkillType (1-167) and the damage
        /// taken that updateBaseAttributes reads (176-178), each with its icon skill_id and the values its case reads.</summary>
        private JsonObject OnConfig(Request req)
        {
            JsonArray skills = new JsonArray();
            for (int type = 1; type <= 178; type++)
            {
                if (type > 167 && type < 176) continue;   // random-again and three weapons: no case applies them
                double[] values = SkillValues(type);
                JsonObject s = new JsonObject();
                s["type"] = type;
                s["ContentID"] = type;
                s["ModiHit"] = 1.0;
                s["ModiDefence"] = 1.0;
                s["ModiSpeed"] = 1.0;
                s["ModiDistance"] = 1.0;
                s["ModiArrowSpeed"] = 1.0;
                s["ModiHitInter"] = type >= 19 && type <= 21 ? 1.2 : 1.0;   // Ability_HitInterval: a shorter interval
                s["ModiHP"] = 0.0;
                s["rate"] = 0.1;
                s["maxLevel"] = 5;
                s["value1"] = values[0];
                s["value2"] = values[1];
                s["value3"] = values[2];
                s["value4"] = 0.0;
                s["repel"] = 1.0;
                s["arrowScale"] = 1.0;
                s["icon"] = "skill_" + type;
                s["level"] = 1;
                s["path"] = string.Empty;
                s["skillList"] = new JsonArray();
                skills.Add(s);
            }
            JsonObject data = new JsonObject();
            data["version"] = ConfigVersion;
            data["skillDatas"] = skills;
            data["insertScreenInterval"] = 3;
            data["insertScreenValidTime"] = 3600;
            data["insertScreenAdOverTime"] = 5;
            data["homeModeRun"] = 1;   // the start button plays the online endless mode (eOneUnlimited)
            data["reliveLevel"] = 1;
            data["reliveByAdVideoIndex"] = 1;
            data["reliveTimesInOneRound"] = 1;
            data["reviveTimeout"] = 60;   // s; the revive panel allows ReviveTimeout - 30 s to choose online
            data["battleRoyaleCDTime"] = BattleRoyaleCDTime;   // BattleRoyale.cs
            return Ok(req, data);
        }

        // first id, last id, value1, value2, value3: what SkillController's case of these skills reads
        private static readonly double[][] SkillValueRows =
        {
            new double[] { 1, 5, 20, 0, 0 },        // Ability_AddMaxHp: max HP
            new double[] { 6, 11, 2, 0, 0 },        // Ability_AddHit: hit
            new double[] { 12, 15, 1, 0, 0 },       // Ability_AddDistance: distance
            new double[] { 16, 18, 2, 0, 0 },       // Ability_AddDefence: defence
            new double[] { 22, 26, 2, 0, 0 },       // Ability_ArrowSpeed: arrow speed
            new double[] { 30, 31, 1, 0, 0 },       // Special_HPDouble: HP back a second
            new double[] { 32, 33, 0.2, 0, 0 },     // Special_ExpUp: more experience
            new double[] { 35, 36, 0.1, 0, 0 },     // Special_Crit: crit rate
            new double[] { 39, 39, 0.1, 0, 0 },     // Special_Vampire
            new double[] { 40, 40, 0.3, 0, 0 },     // Special_ReboundHit
            new double[] { 95, 97, 0.5, 0, 0 },     // Ability_Speed: move speed
            new double[] { 111, 113, 1, 0, 0 },     // Barrage_AutoArrow, AK47, Gatlin: seconds between shots
            new double[] { 120, 120, 2, 0, 0 },     // Scale_Big2Small: hit
            new double[] { 123, 123, 5, 0, 0 },     // Special_ADHD: the nails' hit (Get_Nail)
            new double[] { 127, 127, 0.9, 0, 0 },   // Special_NoBurden: damage taken
            new double[] { 129, 130, 1.5, 0, 0 },   // Special_Magnet: eating range
            new double[] { 145, 145, 1.2, 0, 0 },   // Ability_CoinAdd: coins
            new double[] { 149, 150, 1, 0.5, 0 },   // Ability_AllUp: hit, distance
            new double[] { 153, 153, 1, 0, 0 },     // Ability_AddDistance33
            new double[] { 154, 154, 0.2, 0, 0 },   // Special_Challenge
            new double[] { 155, 155, 1, 0, 0 },     // Special_Continue3: charge seconds
            new double[] { 156, 158, 0.2, 0, 0 },   // Dec_Throw, Melee, Trap: damage cut
            new double[] { 159, 160, 30, 1.2, 1.2 },   // Special_Coward: below this HP, speed and hit up
            new double[] { 162, 163, 1, 0, 0 },     // Special_BlueHP: blue HP bars
            new double[] { 164, 164, 10, 0, 0 },    // Special_KillAddHP
            new double[] { 176, 178, 0.9, 0, 0 },   // Special_Unfetter, NoScratches, NoBurden_31: damage taken
        };

        private static double[] SkillValues(int type)
        {
            foreach (double[] row in SkillValueRows)
            {
                if (type >= row[0] && type <= row[1]) return new[] { row[2], row[3], row[4] };
            }
            return new double[3];
        }

        /// <summary>
        /// The client sends its account (SendUserDataContent); the server keeps its own coins, diamonds, skins and
        /// props, takes the arena records, and answers with the account (RecvUserDataContent): isNewUser 0 until the
        /// account has played, 1 from then on.
        /// </summary>
        private JsonObject OnSync(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            JsonObject arena = req.Content["arenaData"] as JsonObject;
            if (arena != null && arena["list"] is JsonArray list)
                p.Arena = (JsonArray)list.DeepClone();
            // new until the account has played: a game in its arena records, a battle result (Battle.cs), or the
            // client's own flag that it is no longer new
            if (req.Int("isNewUser") != 0 || Played(p.Arena)) p.IsNewUser = 1;
            int skin = req.Int("currentSkinId", -1);
            if (skin > 0 && p.Skins.Contains(skin)) p.CurrentSkinId = skin;
            if (SeasonEnded && m_seasonEndedFor.Add(p.UserId)) QualifyingSeasonRewardDue.Add(p.UserId);   // Settings.cs
            CountLoginDay(p);
            return Ok(req, AccountData(p));
        }

        private static bool Played(JsonArray arena)
        {
            foreach (JsonNode a in arena)
                if (a is JsonObject o && o["gameNumber"] != null && o["gameNumber"].GetValue<int>() > 0) return true;
            return false;
        }

        /// <summary>The RecvUserDataContent fields the sync handler reads.</summary>
        public JsonObject AccountData(Player p)
        {
            JsonObject game = new JsonObject();
            game["coin"] = p.Coin;
            game["diamond"] = p.Diamond;
            game["arenaList"] = string.Empty;
            game["skinList"] = p.SkinList();

            JsonArray skinData = new JsonArray();
            foreach (string id in p.SkinList().Split(','))
            {
                JsonObject s = new JsonObject();
                s["id"] = int.Parse(id);
                s["unlock"] = 1;
                skinData.Add(s);
            }

            JsonObject d = new JsonObject();
            d["gamedata"] = game;
            d["arenaData"] = p.Arena.DeepClone();
            d["skinData"] = skinData;
            d["firstCharge"] = p.FirstCharge;
            if (DoubleRecharge) d["rechargeDouble"] = new JsonObject { ["rechargeIsActive"] = 1, ["panelIsActive"] = 1 };   // Store.cs
            d["isFirstLogin"] = 0;
            d["boxTimeOver"] = 10;   // after-battle chests left today
            d["videoTimeOver"] = 3;   // chest videos left today
            d["levelLimit"] = 0;
            WeekCardFields(p, d);   // perpetual, common, commonRemain, advance, advanceRemain (Store.cs)
            d["isNewUser"] = p.IsNewUser;
            d["adDiamondNum"] = 2;
            d["limitHeroToday"] = LimitHeroToday;
            d["limitHeroRemainSecond"] = LimitHeroToday > 0 ? 3600 : 0;
            d["limitHeroProductCode"] = LimitHeroToday > 0 ? "hero_" + LimitHeroToday : string.Empty;
            d["limitHeroStatus"] = LimitHeroToday > 0 ? 1 : 0;
            d["loginRewardTimesDiamond"] = 0;
            d["loginRewardTimesCoin"] = 0;
            d["loginRewardTimesOffer"] = 0;
            d["qualifyingOpenTime"] = "0";
            d["qualifyingScoreRank"] = "0";
            d["qualifyingGameScoreDan"] = "[[0,100,200,300],[400,600,800,1000],[1200,1500,1800,2100]]";
            d["qualifyingGameSeasonReward"] = QualifyingSeasonRewardTable;
            d["qualifyingGameMatchTimeOut"] = 15000;
            d["qualifyingScore"] = p.QualifyingScore;
            d["canReceiveSeasonReward"] = QualifyingSeasonRewardDue.Contains(p.UserId) ? 1 : 0;
            d["qualifyingKilledNum"] = 0;
            d["qualifyingUserCount"] = Team5Size;   // players a side (the ranked scoreboard waits for both full sides)
            d["qualifyingSettleSecond"] = 0;
            d["battleReviveType"] = 0;
            d["reviveNumEveryBattle"] = 1;
            d["revivePow"] = 1.5;
            d["reviveBaseDiamond"] = 10.5;
            d["reviveBaseCoin"] = 25;
            d["settlementCoinMultiple"] = 3;
            SevenLoginFields(p, d);   // sevenLoginConfigs, userSevenLoginCount, userSevenDrawLoginCount, userSevenDrawLoginRecord
            d["summerOpen"] = 0;
            d["propAllStr"] = p.PropAllStr();
            EventFields(p, d);   // boxIsActive, boxContent, petBoxContent (Events.cs)
            d["battleRewardStarRemaining"] = 0;
            return d;
        }

        /// <summary>
        /// CoinChangeData: type 2 only asks for the balance; otherwise operateType 2001 (unlock a skin with coins,
        /// business {"skinId"}) spends num coins. data: {coin, op_code (0, -1 not enough, -2 already owned), skinId}.
        /// </summary>
        private JsonObject OnCoinChange(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int type = req.Int("type");
            if (type == SEVEN_LOGIN_COIN || type == SEVEN_LOGIN_DIAMOND) return OnSevenLoginClaim(req, p);
            JsonObject data = new JsonObject();
            int op = 0;
            if (type != 2)
            {
                int num = req.Int("num");
                int skinId = BusinessInt(req, "skinId");
                if (skinId > 0)
                {
                    data["skinId"] = skinId;
                    if (p.Skins.Contains(skinId)) op = -2;
                }
                if (op == 0 && type == 1)
                    p.Coin += num;
                else if (op == 0 && p.Coin < num)
                    op = -1;
                else if (op == 0)
                {
                    p.Coin -= num;
                    if (skinId > 0) p.Skins.Add(skinId);
                }
            }
            data["coin"] = p.Coin;
            data["diamond"] = p.Diamond;
            data["op_code"] = op;
            return Ok(req, data);
        }

        /// <summary>A number from the request's "business" field, itself a JSON text.</summary>
        public static int BusinessInt(Request req, string name)
        {
            Request inner = new Request();
            inner.Content = ParseContent(req.Str("business"));
            return inner.Int(name);
        }
    }
}
