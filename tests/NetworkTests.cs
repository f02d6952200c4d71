/*
 * Sends one real request through NetManager to a throwaway HttpListener on a free loopback port.
 * The listener records the method, path and two query values, then answers with a fixed JSON body.
 * Call points the static NetConfig.HttpUrl at the listener, runs OnInit, sends a SyncData request
 * with an empty Serialize, and waits for the handler's NetData. It restores the URL and unloads
 * the manager in a finally block.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// A game request the way the program sends it: NetManager.call -> GameNetSDKBridge -> the native stand-in
/// libu2netsdk.so (stubs/u2netsdk) -> HTTP, and the reply back through the bridge's polling to the handler.
/// NetConfig reads GAME_SERVER once (static), so the tests point NetConfig.HttpUrl at their own port.
/// </summary>
public class NetworkTests
{
    [Fact]
    public void Call_ReachesTheServerAndItsReplyReachesTheHandler()
    {
        int port = FreePort();
        using (HttpListener server = new HttpListener())
        {
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            string seen = null;
            // GetContextAsync is awaited once, so only the first request is served.
            server.GetContextAsync().ContinueWith(t =>
            {
                // If the listener is disposed before any request arrives, the task does not
                // complete normally, and reading t.Result would throw.
                if (t.Status != TaskStatus.RanToCompletion)
                    return;
                HttpListenerContext ctx = t.Result;
                seen = ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + ctx.Request.QueryString["content"] + " " + ctx.Request.QueryString["key"];
                byte[] reply = Encoding.UTF8.GetBytes("{\"code\":0,\"coin\":123}");
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            });

            NetData got = Call("http://127.0.0.1:" + port);

            // Reading seen after Call returns shows the listener thread wrote it before the reply
            // was sent.
            Assert.Equal("POST /arrow/operation {} 40", seen);
            Assert.True(got._isSuccess);
            // _errorCode carries the HTTP status, not the body's "code" field.
            Assert.Equal(200, got._errorCode);
            Assert.Equal("{\"code\":0,\"coin\":123}", got._data);
        }
    }

    static NetData Call(string serverUrl)
    {
        // NetConfig is static, so the URL is restored in finally; otherwise later tests in the
        // process would target this closed port.
        string saved = NetConfig.HttpUrl;
        TestEnv.Fresh();
        NetManager net = NetManager.Instance;
        try
        {
            NetConfig.HttpUrl = serverUrl;
            net.OnInit();
            NetData got = null;
            net.call(NetConfig.HttpTaskType.HttpTaskType_SyncData, new Serialize(), data => got = data);
            // The wait's own result is not asserted; NotNull gives the failure instead.
            TestEnv.Until(() => got != null);
            Assert.NotNull(got);
            return got;
        }
        finally
        {
            // Unloading stops this manager so that it does not keep handling work into later
            // tests.
            net.Unload();
            NetConfig.HttpUrl = saved;
        }
    }

    static int FreePort()
    {
        // Port 0 makes the OS pick a free port. It is released before HttpListener binds it, so
        // another process could take it in between.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}
