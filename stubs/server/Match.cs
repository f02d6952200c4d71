// Stands in for the game server's side of a hero's death and revive in a battle room: a hero with no HP left (Hero.Hp)
// is out of the room's snapshots (the client sees its own hero gone and opens the revive panel); a paid revive - diamonds
// (107, operateType 2003) or coins (106) while the hero is dead - brings it back with full HP in the next snapshot.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int DIAMOND_COST_RELIVE = 2003;

        private void RegisterMatch()
        {
            Func<Request, JsonObject> diamond = m_handlers[OPERATE_DIAMOND];
            Func<Request, JsonObject> coin = m_handlers[COIN_CHANGE];
            On(OPERATE_DIAMOND, req => ReviveIfPaid(req, diamond(req), req.Int("operateType") == DIAMOND_COST_RELIVE));
            On(COIN_CHANGE, req => ReviveIfPaid(req, coin(req), true));
        }

        /// <summary>A reply with code 0 and op_code 0 (or none) revives the player's dead heros.</summary>
        private JsonObject ReviveIfPaid(Request req, JsonObject reply, bool revive)
        {
            JsonObject data = reply["data"] as JsonObject;
            bool paid = (int)reply["code"] == 0 && (data == null || data["op_code"] == null || (int)data["op_code"] == 0);
            Player p = PlayerFor(req);
            if (revive && paid && p != null)
                foreach (Hero h in Rooms.Values.SelectMany(r => r.Heros).Where(h => h.UserId == p.UserId && h.Hp <= 0))
                    h.Hp = h.HpMax;
            return reply;
        }
    }
}
