// Stands in for the game server's notice board (137), update tips (114) and marquee (115): the notices under a
// version, the newest client version with its tips, the marquee line. Registered after Misc's defaults.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServerStub
{
    public class Notice
    {
        public string title = string.Empty;
        public string content = string.Empty;
    }

    public partial class GameServer
    {
        /// <summary>The notice board's version: a client that sends it back gets no tabs (nothing new).</summary>
        public string NoticeVersion = "1";
        public readonly List<Notice> Notices = new List<Notice>
        {
            new Notice { title = "Welcome", content = "Welcome to the arena!" },
            new Notice { title = "Weekend event", content = "Battle royale matches earn weekend event points." },
        };

        /// <summary>The newest client version ("1.1"), or null: no update tips.</summary>
        public string LatestClientVersion;
        public string UpdateTitle = "New version";
        public string UpdateContent = "A new version is out.";
        public string UpdateDownloadUrl = "http://127.0.0.1/download";

        /// <summary>The marquee line ({lan, key "pmd"}: data {value}), empty for none.</summary>
        public string MarqueeText = string.Empty;

        private void RegisterNotice()
        {
            On(NEW_NOTICE, OnNotice);
            On(UPDATE_TIPS2, OnUpdateTips);
            On(MARQUEE, req => Ok(req, new JsonObject { ["value"] = MarqueeText }));
        }

        /// <summary>
        /// {userId, channelId, language, clientVersion, version}: data {version, tabs [{title, content}]}, tabs left
        /// out when the client has this version already or the board is empty.
        /// </summary>
        private JsonObject OnNotice(Request req)
        {
            JsonObject data = new JsonObject();
            data["version"] = NoticeVersion;
            if (req.Str("version") != NoticeVersion && Notices.Count > 0)
            {
                JsonArray tabs = new JsonArray();
                foreach (Notice n in Notices)
                    tabs.Add(new JsonObject { ["title"] = n.title, ["content"] = n.content });
                data["tabs"] = tabs;
            }
            return Ok(req, data);
        }

        /// <summary>{userId, channelId, language}: data {clientVersion, title, content, channelDownload, quantum}, none without a newer version.</summary>
        private JsonObject OnUpdateTips(Request req)
        {
            if (LatestClientVersion == null) return Ok(req, null);
            return Ok(req, new JsonObject
            {
                ["clientVersion"] = LatestClientVersion, ["title"] = UpdateTitle, ["content"] = UpdateContent,
                ["channelDownload"] = UpdateDownloadUrl, ["quantum"] = 0
            });
        }
    }
}
