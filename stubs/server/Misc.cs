// Stands in for the game server's smaller requests: first charge (111: whether the player paid yet, and the bonus
// diamonds of the first paid order, Orders.cs), today's free videos (110), an empty marquee
// (115), team invitations (116-118) and the message server (21-24). Notices and update tips are in Notice.cs, the
// new-player card (131) in Store.cs.
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int GET_VEDIO_COUNT_DOWN = 110;
        public const int FIRST_CHARGE = 111;
        public const int UPDATE_TIPS2 = 114;
        public const int MARQUEE = 115;
        public const int NEW_NOTICE = 137;
        public const int MESSAGE_LIST = 116;
        public const int SEND_INVITE_MATE = 117;
        public const int RECENT_MATE = 118;
        public const int NEW_PLAYER_CARD = 131;
        public const int OT_HTTP_UP_MSG = 21;
        public const int OT_HTTP_ACK = 22;
        public const int OT_HTTP_SYN = 23;
        public const int OT_HTTP_QUERY_PLAYER_PROP = 24;

        /// <summary>Ad videos a player may still watch today.</summary>
        public int AdVideoTimes = 5;

        private void RegisterMisc()
        {
            On(FIRST_CHARGE, req =>
            {
                Player p = PlayerFor(req);
                return p == null ? Reply(req.Key, -22, null, "no user") : Ok(req, new JsonObject { ["firstCharge"] = p.FirstCharge, ["diamond"] = FirstChargeBonus });
            });
            On(NEW_PLAYER_CARD, OnNewPlayerCard);   // Store.cs
            // today's free videos left (Store.cs's free-video reward uses them up)
            On(GET_VEDIO_COUNT_DOWN, req => Ok(req, new JsonObject { ["a_times"] = AdVideoTimes, ["utc"] = NowMs() }));
            // no marquee line (Notice.cs may register its own after this)
            On(MARQUEE, req => Ok(req, new JsonObject { ["value"] = string.Empty }));
            On(MESSAGE_LIST, req => Ok(req, new JsonObject { ["msessage"] = string.Empty }));
            On(SEND_INVITE_MATE, req => Ok(req, new JsonObject()));
            On(RECENT_MATE, req => Ok(req, new JsonObject { ["r_teams"] = string.Empty }));
            On(OT_HTTP_UP_MSG, req => Ok(req, new JsonObject()));
            On(OT_HTTP_ACK, req => Ok(req, new JsonObject()));
            On(OT_HTTP_SYN, req => Ok(req, new JsonObject()));
            On(OT_HTTP_QUERY_PLAYER_PROP, req =>
            {
                Player p = PlayerFor(req);
                return p == null ? Reply(req.Key, -22, null, "no user") : Ok(req, new JsonObject { ["propAllStr"] = p.PropAllStr() });
            });
        }
    }
}
