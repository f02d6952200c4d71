// Stands in for the game server's hero requests: combine a skin from its shards (143), by the game's
// CSV/skin_piece_config table (skinId, pieceId, pieceNum); today's limited-time hero, sent with the account sync
// (Account.cs). Buying a skin with coins (106) or diamonds (107) is in Account.cs / Store.cs.
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int SYNTHESIS_SKIN = 143;

        /// <summary>Today's limited-time hero (a skin id sold only for money, buy 4 in skin_config; product "hero_&lt;id&gt;"),
        /// offered for an hour from each account sync; 0 = no offer.</summary>
        public int LimitHeroToday;

        /// <summary>Shard prop id -> (skin id, shards needed).</summary>
        public readonly Dictionary<int, int[]> SkinPieces = new Dictionary<int, int[]>();

        /// <summary>Reads the skin_piece_config table (tab separated, a header line; skinId, pieceId, pieceNum).</summary>
        public void LoadSkinPieceConfig(string path)
        {
            string[] lines = File.ReadAllLines(path);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].TrimEnd('\r').Split('\t');
                int skinId, pieceId, pieceNum;
                if (cols.Length < 3 || !int.TryParse(cols[0], out skinId) || !int.TryParse(cols[1], out pieceId)
                    || !int.TryParse(cols[2], out pieceNum)) continue;
                SkinPieces[pieceId] = new[] { skinId, pieceNum };
            }
        }

        private void RegisterHeroes()
        {
            On(SYNTHESIS_SKIN, OnSynthesisSkin);
            string table = CsvFile("skin_piece_config");
            if (File.Exists(table)) LoadSkinPieceConfig(table);
        }

        /// <summary>
        /// {pieceId}. data: {code (1 combined; 0 unknown shard, too few shards or the skin already owned), skinId,
        /// changeValue "pieceId:-pieceNum" (what the client adds to its held counts), finalValue (all props)}.
        /// </summary>
        private JsonObject OnSynthesisSkin(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int pieceId = req.Int("pieceId");
            JsonObject data = new JsonObject();
            int[] piece;
            int have;
            p.Props.TryGetValue(pieceId, out have);
            if (!SkinPieces.TryGetValue(pieceId, out piece) || have < piece[1] || p.Skins.Contains(piece[0]))
            {
                data["code"] = 0;
                data["skinId"] = piece != null ? piece[0] : 0;
                data["changeValue"] = string.Empty;
            }
            else
            {
                AddProp(p, pieceId, -piece[1]);
                p.Skins.Add(piece[0]);
                data["code"] = 1;
                data["skinId"] = piece[0];
                data["changeValue"] = pieceId + ":" + (-piece[1]);
            }
            data["finalValue"] = p.PropAllStr();
            return Ok(req, data);
        }
    }
}
