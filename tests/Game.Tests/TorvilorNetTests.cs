/*
 * Tests HttpManager and Connector against real loopback servers. The HTTP tests run a local
 * HttpListener that echoes the method, body and Token header. They plug in a converter that turns
 * a package's API into the request body and stores the reply text in the receive package, then
 * step frames until callbacks arrive. Dispose resets the static HttpManager settings so one test's
 * responser and converter do not carry into the next. The socket tests connect a Connector to a
 * TcpListener and poll a lock-guarded receiver from the test thread with SpinWait, without
 * stepping frames.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TORVILOR;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TorvilorNetTests : World
    {
        class Rev : HttpRevPackage { public string Text; }
        class Send : HttpSendPackage
        {
            public string Api = "/echo";
            public Rev Rev = new Rev();
            public override string MessageAPI { get { return Api; } }
            public override HttpRevPackage RelevantRevPackage { get { return Rev; } }
        }
        class Convertor : IHttpDataConvertor
        {
            public byte[] ConvertSendNetDataToBytes(HttpSendPackage p, Dictionary<string, string> header)
            {
                return Encoding.UTF8.GetBytes("body of " + p.MessageAPI);
            }
            public void FillRevNetData(HttpRevPackage rev, string text, Dictionary<string, string> headers)
            {
                ((Rev)rev).Text = text;
            }
        }
        class Responser : IHttpResponser
        {
            /// <summary>
            /// Each field sets what the matching hook returns; the failure hook shares After with
            /// the success hook.
            /// </summary>
            public HttpResponseResult Before = HttpResponseResult.CONTINUE, After = HttpResponseResult.CONTINUE;
            public override HttpResponseResult OnNotifyBeforePost(HttpSendPackage p) { return Before; }
            public override HttpResponseResult OnNotifyResponseSucceed(HttpSession s) { return After; }
            public override HttpResponseResult OnNotifyResponseFailed(string e, HttpSendPackage p) { return After; }
        }

        /// <summary>Answers "/echo" with the request's method, body and token header; anything else with 404.</summary>
        static HttpListener Serve(out string host, List<string> order)
        {
            int port;
            // Binding port 0 lets the system pick a free port, which is released again so the
            // HttpListener can take it.
            using (var probe = new TcpListener(IPAddress.Loopback, 0)) { probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop(); }
            host = "http://127.0.0.1:" + port;
            HttpListener l = new HttpListener();
            l.Prefixes.Add(host + "/");
            l.Start();
            new Thread(() =>
            {
                while (l.IsListening)
                {
                    HttpListenerContext c;
                    // GetContext throws once the listener is stopped or disposed, which ends the
                    // serving thread.
                    try { c = l.GetContext(); } catch { return; }
                    string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                    // order is read by the test thread, so every add is locked; it records which
                    // paths actually reached the server.
                    lock (order) order.Add(c.Request.Url.AbsolutePath);
                    // Any path starting with /echo gets 200, so /echo/killed would succeed too if
                    // it were sent.
                    c.Response.StatusCode = c.Request.Url.AbsolutePath.StartsWith("/echo") ? 200 : 404;
                    // The reply joins method, body and Token header with spaces, for example POST
                    // body of /echo t1.
                    byte[] reply = Encoding.UTF8.GetBytes(c.Request.HttpMethod + " " + body + " " + c.Request.Headers["Token"]);
                    c.Response.OutputStream.Write(reply, 0, reply.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return l;
        }

        public override void Dispose()
        {
            // Pending sessions are killed and one frame stepped before the static responser and
            // converter are reset.
            HttpManager.KillAllSession();
            Host.Step();
            HttpManager.HttpResponser = null;
            HttpManager.DataConvertor = null;
            base.Dispose();
        }

        [Fact]
        public void HttpManagerPostsInOrderAndCallsBack()
        {
            var order = new List<string>();
            string host;
            using (HttpListener server = Serve(out host, order))
            {
                HttpManager.HTTP_HOST_IP = host;
                HttpManager.DataConvertor = new Convertor();
                HttpManager.HTTPHeader = new Dictionary<string, string> { { "Token", "t1" } };
                Send first = new Send(), missing = new Send { Api = "/missing" };
                HttpRevPackage got = null;
                string failed = null;
                HttpManager.POST(first, r => got = r);
                HttpManager.POST(missing, null, e => failed = e);

                // Posting creates a manager object under this name, flagged NotEditable.
                GameObject manager = GameObject.Find("_torvilor_http_request");
                Assert.NotNull(manager);
                Assert.Equal(HideFlags.NotEditable, manager.hideFlags);

                // Both callbacks need real round trips, so frames are stepped until both fired or
                // five seconds pass.
                Assert.True(StepUntil(() => got != null && failed != null));
                Assert.Same(first.Rev, got);
                // The text holds the method, the converter's body and the Token header taken from
                // HTTPHeader.
                Assert.Equal("POST body of /echo t1", first.Rev.Text);
                Assert.StartsWith("404", failed);
                // Requests reach the server in the order they were posted.
                Assert.Equal(new[] { "/echo", "/missing" }, order.ToArray());
            }
        }

        [Fact]
        public void ResponserAndKillDropResults()
        {
            var order = new List<string>();
            string host;
            using (HttpListener server = Serve(out host, order))
            {
                HttpManager.HTTP_HOST_IP = host;
                HttpManager.DataConvertor = new Convertor();
                Responser responser = new Responser { Before = IHttpResponser.HttpResponseResult.BREAK };
                HttpManager.HttpResponser = responser;
                int calls = 0;
                HttpManager.POST(new Send(), r => calls++);
                // With Before set to BREAK, the post never reaches the server, even after ten
                // frames.
                for (int i = 0; i < 10; i++) Host.Step();
                Assert.Empty(order);

                responser.Before = IHttpResponser.HttpResponseResult.CONTINUE;
                responser.After = IHttpResponser.HttpResponseResult.BREAK;
                Send quiet = new Send();
                HttpManager.POST(quiet, r => calls++);
                // With After set to BREAK, the reply is still converted into quiet.Rev, but the
                // callback is skipped, as calls stays 0 below.
                Assert.True(StepUntil(() => quiet.Rev.Text != null));

                responser.After = IHttpResponser.HttpResponseResult.CONTINUE;
                HttpManager.POST(new Send { Api = "/echo/killed" }, r => calls++);
                // Killing by API before any frame runs drops the request, so order holds only the
                // quiet request and no callback ran.
                HttpManager.KillSession("/echo/killed");
                for (int i = 0; i < 10; i++) Host.Step();
                Assert.Equal(0, calls);
                Assert.Single(order);
            }
        }

        class Reciever : IMsgReciever
        {
            public readonly List<string> Events = new List<string>();
            public readonly MemoryStream Read = new MemoryStream();
            public byte[] Hello;
            /// <summary>
            /// The test thread polls Events and Read with SpinWait while the connector reports, so
            /// every access locks Events; when Hello is set, it is sent from inside OnConnected.
            /// </summary>
            public void OnConnected(Connector c, bool result) { lock (Events) Events.Add("connected " + result); if (Hello != null) c.Send(Hello); }
            public void OnMsgReaded(Connector c, byte[] data) { lock (Events) Read.Write(data, 0, data.Length); }
            public void OnSended(Connector c, int bytes) { lock (Events) Events.Add("sent " + bytes); }
            public void OnBroken(Connector c, string e) { lock (Events) Events.Add("broken " + e); }
            public bool Has(string prefix) { lock (Events) return Events.Exists(e => e.StartsWith(prefix)); }
        }

        static bool Wait(System.Func<bool> f)
        {
            return SpinWait.SpinUntil(f, 5000);
        }

        static string ReadExactly(TcpClient peer, int count)
        {
            byte[] buf = new byte[count];
            int n = 0, r = 1;
            while (n < count && r > 0) n += r = peer.GetStream().Read(buf, n, count - n);
            return Encoding.ASCII.GetString(buf, 0, n);
        }

        [Fact]
        public void ConnectorSendsReceivesAndReportsABrokenPeer()
        {
            Reciever rec = new Reciever();
            Connector connector = new Connector();
            connector.Initialize(rec);
            connector.Send(new byte[] { 1 });
            // Sending before Connect logs an error tagged [Socket].
            Assert.True(Logged(LogType.Error, "[Socket]"));

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            connector.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                Assert.True(Wait(() => rec.Has("connected True")));
                connector.Send(Encoding.ASCII.GetBytes("ping"));
                Assert.Equal("ping", ReadExactly(peer, 4));
                Assert.True(Wait(() => rec.Has("sent 4")));

                // A second send while the first still waits for the peer to read.
                peer.ReceiveTimeout = 5000;
                // 32 << 20 is 33,554,432 bytes, so with tail the peer must read 33,554,436 bytes
                // in all.
                byte[] big = new byte[32 << 20];
                connector.Send(big);
                connector.Send(Encoding.ASCII.GetBytes("tail"));
                Assert.Equal(big.Length + 4, ReadExactly(peer, big.Length + 4).Length);
                Assert.True(Wait(() => rec.Has("sent " + big.Length)));
                Assert.False(rec.Has("broken"));

                peer.GetStream().Write(Encoding.ASCII.GetBytes("pong"), 0, 4);
                Assert.True(Wait(() => { lock (rec.Events) return rec.Read.Length == 4; }));
                Assert.Equal("pong", Encoding.ASCII.GetString(rec.Read.ToArray()));
            }
            // Closing the peer at the end of the using block makes the connector report a break
            // for session 1, the first connection; the failure message lists all events.
            Assert.True(Wait(() => rec.Has("broken [Socket]  [SessionID:1]")), string.Join("|", rec.Events));
            listener.Stop();
        }

        class TwiceConnector : Connector
        {
            /// <summary>
            /// Reports a break for the session before the current one, as the first socket would
            /// after a reconnect.
            /// </summary>
            public void OldSocketBreaks() { OnBroken(mSessionId - 1, "old socket broken"); }
        }

        [Fact]
        public void ConnectorSendsFromItsConnectedCallbackAndIgnoresTheOldSocket()
        {
            Reciever rec = new Reciever { Hello = Encoding.ASCII.GetBytes("hi") };
            TwiceConnector connector = new TwiceConnector();
            connector.Initialize(rec);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            connector.Connect("127.0.0.1", port);
            using (TcpClient old = listener.AcceptTcpClient())
            {
                // A second Connect while the first client is still open starts a new session on a
                // new accepted client.
                connector.Connect("127.0.0.1", port);
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    peer.ReceiveTimeout = 5000;
                    // hi comes from the receiver's OnConnected, so a send made inside the
                    // connected callback goes out on the new socket.
                    Assert.Equal("hi", ReadExactly(peer, 2));
                    // A break reported for the old session is ignored: no broken event appears and
                    // sends still reach the new peer.
                    connector.OldSocketBreaks();
                    connector.Send(Encoding.ASCII.GetBytes("ping"));
                    Assert.Equal("ping", ReadExactly(peer, 4));
                    Assert.False(rec.Has("broken"));
                }
            }
            listener.Stop();
        }
    }
}
