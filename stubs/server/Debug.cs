// Stands in for the game server's test requests that the lobby's test hooks send: test buy (145, adds props to the
// account) and the protocol-216 test (216).
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int TEST_BUY = 145;
        public const int TEST_216 = 216;

        /// <summary>The "index" values the 216 test requests carried, in order.</summary>
        public readonly System.Collections.Generic.List<string> Test216Indexes = new System.Collections.Generic.List<string>();

        private void RegisterDebug()
        {
            // {propId, num} -> the player gets num of the prop (the client reads nothing of the reply)
            On(TEST_BUY, req =>
            {
                Player p = PlayerFor(req);
                if (p == null) return Reply(req.Key, -22, null, "no user");
                AddProp(p, req.Int("propId"), req.Int("num"));
                return Ok(req, new JsonObject());
            });
            // {user, index}: recorded
            On(TEST_216, req =>
            {
                Test216Indexes.Add(req.Str("index"));
                return Ok(req, new JsonObject());
            });
        }
    }
}
