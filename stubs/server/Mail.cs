// Stands in for the game server's mail requests: 138 the mail box (ids, re-fetched and new mail), 139 the new-mail
// count and time; and for its operators' mail tool (/operator/mail).
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public partial class GameServer
    {
        public const int GET_EMAIL_DATA = 138;
        public const int GET_NEW_EMAIL = 139;

        /// <summary>How long a mail lives before the client drops it (ms).</summary>
        public long MailLifetime = 30L * 24 * 3600 * 1000;
        private int m_nextMailId = 1;

        private void RegisterMail()
        {
            On(GET_EMAIL_DATA, OnGetEmailData);
            On(GET_NEW_EMAIL, OnGetNewEmail);
        }

        /// <summary>Puts a mail in the player's box; reward is "propId:num,..." or empty.</summary>
        public Mail SendMail(Player p, string title, string content, string reward = "")
        {
            Mail m = new Mail();
            m.id = m_nextMailId++;
            m.title = title;
            m.content = content;
            m.reward = reward ?? string.Empty;
            m.time = NowMs();
            p.Mails.Add(m);
            return m;
        }

        /// <summary>The operators' mail tool: /operator/mail?title=..&amp;content=.. puts the mail in every player's box.</summary>
        private JsonObject OperatorMail(Request req)
        {
            string title, content;
            req.Query.TryGetValue("title", out title);
            req.Query.TryGetValue("content", out content);
            lock (Lock)
            {
                Log.Add("operator mail");
                foreach (Player p in Players.Values) SendMail(p, title, content);
            }
            return Reply(-1, 0, null);
        }

        private JsonObject MailJson(Mail m, int langId)
        {
            JsonObject o = new JsonObject();
            o["mailID"] = m.id;
            o["title"] = m.title;
            o["content"] = m.content;
            o["rewardStr"] = m.reward;
            o["status"] = m.received ? 2 : m.read ? 1 : 0;
            o["createTime"] = m.time;
            o["destoryTime"] = m.time + MailLifetime;
            o["version"] = "1";
            o["langID"] = langId;
            o["langIDs"] = langId.ToString();
            return o;
        }

        /// <summary>
        /// {langID, recivetime, mailIDs, channelID}: data {recivetime (newest mail time), mailIDs (every mail id),
        /// mailById (the asked ids again), mailContent (mail newer than recivetime)}.
        /// </summary>
        private JsonObject OnGetEmailData(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            int lang = req.Int("langID");
            long since = req.Int("recivetime");
            JsonNode sinceNode = req.Content["recivetime"];
            if (sinceNode is JsonValue v && v.TryGetValue(out long l)) since = l;
            string[] asked = req.Str("mailIDs").Split(',');
            JsonArray byId = new JsonArray();
            JsonArray fresh = new JsonArray();
            foreach (Mail m in p.Mails)
            {
                if (asked.Contains(m.id.ToString())) byId.Add(MailJson(m, lang));
                if (m.time > since) fresh.Add(MailJson(m, lang));
            }
            JsonObject data = new JsonObject();
            data["recivetime"] = p.Mails.Count > 0 ? p.Mails.Max(m => m.time) : since;
            data["mailIDs"] = string.Join(",", p.Mails.Select(m => m.id));
            data["mailById"] = byId;
            data["mailContent"] = fresh;
            return Ok(req, data);
        }

        /// <summary>{channelID}: data {recivetime (newest mail time, 0 for none), num (mail count)}.</summary>
        private JsonObject OnGetNewEmail(Request req)
        {
            Player p = PlayerFor(req);
            if (p == null) return Reply(req.Key, -22, null, "no user");
            JsonObject data = new JsonObject();
            data["recivetime"] = p.Mails.Count > 0 ? p.Mails.Max(m => m.time) : 0L;
            data["num"] = p.Mails.Count;
            return Ok(req, data);
        }
    }
}
