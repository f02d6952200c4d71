// Stands in for the game server: HTTP on 127.0.0.1 (HttpListener), the request kinds keyed by HttpTaskType, the
// hot-update files and the battle WebSocket. Each area adds its handlers in its own file (Account.cs, Store.cs...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace GameServerStub
{
    /// <summary>One HTTP request: the task type (&key=), the content JSON and the other query/body fields.</summary>
    public class Request
    {
        public string Path;
        public int Key = -1;
        public JsonObject Content = new JsonObject();
        public Dictionary<string, string> Query = new Dictionary<string, string>();

        public int Int(string name, int def = 0)
        {
            JsonNode n = Content[name];
            if (n == null) return def;
            try
            {
                if (n is JsonValue v)
                {
                    if (v.TryGetValue(out int i)) return i;
                    if (v.TryGetValue(out long l)) return (int)l;
                    if (v.TryGetValue(out double d)) return (int)d;
                    if (v.TryGetValue(out string s) && int.TryParse(s, out i)) return i;
                }
            }
            catch (Exception) { }
            return def;
        }

        public string Str(string name, string def = "")
        {
            JsonNode n = Content[name];
            if (n == null) return def;
            if (n is JsonValue v && v.TryGetValue(out string s)) return s;
            return n.ToJsonString();
        }
    }

    public partial class GameServer
    {
        /// <summary>Folder whose files are served as they are (files.txt, the version folders).</summary>
        public string FilesRoot;
        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port; } }
        /// <summary>Every handled request, in order: (key or -1, path).</summary>
        public readonly List<string> Log = new List<string>();

        /// <summary>Handlers by HttpTaskType value; the area files register theirs in the constructor.</summary>
        private readonly Dictionary<int, Func<Request, JsonObject>> m_handlers = new Dictionary<int, Func<Request, JsonObject>>();
        /// <summary>Held while a handler reads or changes the state.</summary>
        public readonly object Lock = new object();

        private HttpListener m_listener;
        private CancellationTokenSource m_cts;

        public GameServer(string filesRoot = null)
        {
            FilesRoot = filesRoot;
            RegisterAccount();
            RegisterStore();
            RegisterBattle();
            RegisterTeam();
            RegisterMail();
            RegisterMisc();
            RegisterTeamMates();
            RegisterNotice();
            RegisterQualifying();
            RegisterRewards();
            RegisterDebug();
            RegisterBattleRoyale();
            RegisterHeroes();
            RegisterEvents();
        }

        protected void On(int key, Func<Request, JsonObject> handler)
        {
            m_handlers[key] = handler;
        }

        /// <summary>Binds http://127.0.0.1:port/ (a free port when 0) and returns the base URL.</summary>
        public string Start(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            m_cts = new CancellationTokenSource();
            Task.Run(AcceptLoop);
            return Url;
        }

        public void Stop()
        {
            if (m_listener == null) return;
            m_cts.Cancel();
            StopBattles();
            try { m_listener.Stop(); m_listener.Close(); } catch (Exception) { }
            m_listener = null;
        }

        private async Task AcceptLoop()
        {
            HttpListener listener = m_listener;
            while (!m_cts.IsCancellationRequested)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { break; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            try
            {
                string raw = ctx.Request.RawUrl ?? "/";
                int q = raw.IndexOf('?');
                string path = q >= 0 ? raw.Substring(0, q) : raw;
                if (ctx.Request.IsWebSocketRequest)
                {
                    ServeBattleSocket(ctx, path);
                    return;
                }
                string body = string.Empty;
                if (ctx.Request.HasEntityBody)
                {
                    using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        body = r.ReadToEnd();
                }
                Request req = Parse(path, q >= 0 ? raw.Substring(q + 1) : string.Empty, body);
                JsonObject reply;
                if (path == "/arrowAgent/report" || path == "/watch.jsp")
                {
                    // 网络/耗时上报: the key names the reported request, not a request to run
                    lock (Lock) Log.Add("report " + req.Key);
                    reply = Reply(req.Key, 0, null);
                }
                else if (path == "/feedback/report")
                    reply = Feedback(body);
                else if (path == "/operator/mail")
                    reply = OperatorMail(req);
                else if (req.Key < 0 && path != "/arrow/operation")
                {
                    ServeFile(ctx, path);
                    return;
                }
                else
                    reply = Dispatch(req);
                Write(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply.ToJsonString()));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[server] " + e);
                try { Write(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); } catch (Exception) { }
            }
        }

        /// <summary>Runs the handler of the request's key; an unknown key gets code -1.</summary>
        public JsonObject Dispatch(Request req)
        {
            Func<Request, JsonObject> handler;
            lock (Lock)
            {
                Log.Add(req.Key + " " + req.Path);
                if (!m_handlers.TryGetValue(req.Key, out handler))
                    return Reply(req.Key, -1, null, "unknown key " + req.Key);
                return handler(req);
            }
        }

        private static void Write(HttpListenerContext ctx, int status, string type, byte[] bytes)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
        }

        private void ServeFile(HttpListenerContext ctx, string path)
        {
            string rel = Uri.UnescapeDataString(path).TrimStart('/');
            if (FilesRoot != null && !rel.Contains(".."))
            {
                string file = System.IO.Path.Combine(FilesRoot, rel);
                if (File.Exists(file))
                {
                    Write(ctx, 200, "application/octet-stream", File.ReadAllBytes(file));
                    return;
                }
            }
            Write(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }

        /// <summary>
        /// The query is "content=&lt;json&gt;&amp;key=..&amp;protocolVer=..&amp;user=.." (the JSON is not escaped by the
        /// game, so the tail starts at the last "&amp;key="), or plain "key=..&amp;..". A report sends the same form in the body.
        /// Values are form-decoded ('+' is a space: the game form-encodes the nickname inside the JSON).
        /// </summary>
        public static Request Parse(string path, string query, string body)
        {
            Request req = new Request();
            req.Path = path;
            ParseFields(req, query);
            if (body.StartsWith("content=")) ParseFields(req, body);
            string key;
            if (req.Query.TryGetValue("key", out key)) int.TryParse(key, out req.Key);
            return req;
        }

        private static void ParseFields(Request req, string s)
        {
            if (string.IsNullOrEmpty(s)) return;
            string tail = s;
            if (s.StartsWith("content="))
            {
                int k = s.LastIndexOf("&key=", StringComparison.Ordinal);
                string content = k >= 0 ? s.Substring(8, k - 8) : s.Substring(8);
                tail = k >= 0 ? s.Substring(k + 1) : string.Empty;
                req.Content = ParseContent(WebUtility.UrlDecode(content));
            }
            foreach (string part in tail.Split('&'))
            {
                if (part.Length == 0) continue;
                int eq = part.IndexOf('=');
                string name = eq >= 0 ? part.Substring(0, eq) : part;
                string value = eq >= 0 ? WebUtility.UrlDecode(part.Substring(eq + 1)) : string.Empty;
                req.Query[name] = value;
            }
        }

        /// <summary>JSON, or the pairing's {userId:1,w:2} form with bare keys.</summary>
        public static JsonObject ParseContent(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return new JsonObject();
            try { return JsonNode.Parse(text) as JsonObject ?? new JsonObject(); }
            catch (Exception) { }
            try
            {
                string quoted = Regex.Replace(text, @"([{,]\s*)([A-Za-z_][A-Za-z0-9_]*)\s*:", "$1\"$2\":");
                quoted = Regex.Replace(quoted, @":\s*([,}])", ":\"\"$1");
                return JsonNode.Parse(quoted) as JsonObject ?? new JsonObject();
            }
            catch (Exception) { }
            return new JsonObject();
        }

        /// <summary>The reply every kind shares: {"key","code","message","data"}.</summary>
        public static JsonObject Reply(int key, int code, JsonNode data, string message = "")
        {
            JsonObject o = new JsonObject();
            o["key"] = key;
            o["code"] = code;
            o["message"] = message;
            if (data != null) o["data"] = data;
            return o;
        }

        public static JsonObject Ok(Request req, JsonNode data)
        {
            return Reply(req.Key, 0, data);
        }

        public static long NowMs()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
