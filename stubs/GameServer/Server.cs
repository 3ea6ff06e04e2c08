// Stand-in for the game's server: a loopback TCP program answering each request line with what a replies
// file holds for its code (one JSON object per line each way). It computes nothing of the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SimpleJSON;

namespace GameServer
{
    public class Server
    {
        private readonly JSONNode replies;
        private readonly Dictionary<string, int> answered = new Dictionary<string, int>();
        private readonly List<JSONNode> received = new List<JSONNode>();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly object sync = new object();
        private TcpListener listener;

        /// <summary>Called with each request ("&lt;- ...") and reply/push ("-&gt; ...") line; null = silent.</summary>
        public Action<string> Log;

        /// <summary>replies: { "30-1": {"status":0,"content":{...},"push":[{"code":"43-1","content":{...}}]}, "38-20": [ reply, reply ] }</summary>
        public Server(JSONNode replies) { this.replies = replies ?? new JSONClass(); }
        public Server(string repliesJson) : this(JSON.Parse(repliesJson)) { }

        /// <summary>Every request received so far, parsed (a snapshot).</summary>
        public List<JSONNode> Received { get { lock (sync) return new List<JSONNode>(received); } }

        /// <summary>Listens on 127.0.0.1:port (0 = a free port) and returns the port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var t = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" };
            t.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            if (listener != null) listener.Stop();
            lock (sync)
            {
                foreach (TcpClient c in clients) c.Close();
                clients.Clear();
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    lock (sync) clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true, Name = "GameServer client" }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { } // stopped before or while accepting
        }

        private void Serve(TcpClient client)
        {
            try
            {
                var enc = new UTF8Encoding(false);
                client.NoDelay = true; // a push goes out at once after its reply, not held back for the reply's acknowledgement
                NetworkStream stream = client.GetStream();
                var reader = new StreamReader(stream, enc);
                var writer = new StreamWriter(stream, enc) { NewLine = "\n" };
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    if (Log != null) Log("<- " + line);
                    JSONNode req;
                    try { req = JSON.Parse(line); }
                    catch (FormatException e) { if (Log != null) Log("bad request: " + e.Message); continue; }
                    lock (sync) received.Add(req);
                    foreach (string outLine in Answer(req["code"].Value))
                    {
                        if (Log != null) Log("-> " + outLine);
                        writer.WriteLine(outLine);
                    }
                    writer.Flush(); // the reply and its pushes leave together
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { } // closed by Stop
            finally
            {
                lock (sync) clients.Remove(client);
                client.Close();
            }
        }

        /// <summary>The reply line for the code, then one line per listed push.</summary>
        private List<string> Answer(string code)
        {
            var lines = new List<string>();
            JSONNode entry = replies[code];
            if (entry is JSONArray)
            {
                int n;
                lock (sync)
                {
                    answered.TryGetValue(code, out n);
                    answered[code] = n + 1;
                }
                entry = entry.Count == 0 ? null : entry[Math.Min(n, entry.Count - 1)];
            }

            var reply = new JSONClass();
            reply["type"] = "reply";
            reply["code"] = code;
            if (entry == null || !(entry is JSONClass))
            {
                reply["status"] = "1";
                reply["content"] = new JSONClass();
                lines.Add(reply.ToString());
                return lines;
            }
            reply["status"] = entry["status"] == null ? "0" : entry["status"].Value;
            reply["content"] = entry["content"] == null ? new JSONClass() : entry["content"];
            lines.Add(reply.ToString());

            JSONArray pushes = entry["push"] as JSONArray;
            if (pushes != null)
            {
                foreach (JSONNode p in pushes)
                {
                    if (!(p is JSONClass)) continue;
                    var push = new JSONClass();
                    push["type"] = "push";
                    push["code"] = p["code"].Value;
                    push["content"] = p["content"] == null ? new JSONClass() : p["content"];
                    lines.Add(push.ToString());
                }
            }
            return lines;
        }
    }
}
