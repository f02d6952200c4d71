// Stands in for the game server's smaller requests: first charge (111: whether the player paid yet, and the bonus
// diamonds of the first paid order, Orders.cs) and today's free videos (110). Notices, update tips and the marquee are in
// Notice.cs, team invitations in Team.cs, the new-player card (131) in Store.cs.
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
        }
    }
}
