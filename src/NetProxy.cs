/*
 * Keeps one TCP connection, opened lazily on the first send. Requests are written on the caller's
 * thread. A background thread for each connection queues received lines tagged with their client,
 * and Update drains that queue into events on the main thread. A null line ends a connection, and
 * only the current connection's marker closes it. The pending counter rises per send, falls per
 * reply and is zeroed by close.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using SimpleJSON;
using UnityEngine;

namespace Net
{
    /// <summary>
    /// 与服务器的连接：每个请求一行 JSON {"code":"A-B","data":...}；回包在网络线程入队，
    /// 主线程 Update 时转成事件 Php_A_B（状态非 0 时再发 Php_A_B_error），推送转成 Socket_A_B
    /// </summary>
    public class NetProxy
    {
        private MainCore _root;
        private TcpClient client;
        private StreamWriter writer;
        private ConcurrentQueue<KeyValuePair<TcpClient, string>> inbox = new ConcurrentQueue<KeyValuePair<TcpClient, string>>();
        private int pending;

        public NetProxy(MainCore root)
        {
            _root = root;
        }

        /// <summary>
        /// 已发出还没收到回包的请求数
        /// </summary>
        public int Pending
        {
            // Adds lines still queued, so the value stays above zero until Update has drained
            // every reply, push and end marker; e.g. two requests sent with one reply queued gives
            // 2 + 1 = 3.
            get { return Volatile.Read(ref pending) + inbox.Count; }
        }

        /// <summary>
        /// 发送请求；flag 原是"显示等待/屏蔽输入"，这里没有等待界面
        /// </summary>
        public void send_to_socket_php(JSONNode req, bool flag = false)
        {
            try
            {
                connect();
                // Counted before writing; if the write throws, close in the catch zeroes the
                // counter anyway.
                Interlocked.Increment(ref pending);
                writer.WriteLine(req.ToString());
            }
            catch (System.Exception e)
            {
                Debug.Log("NetProxy: " + e.Message);
                // Dropping the connection lets the next send reconnect; the failed request is not
                // resent.
                close();
            }
        }

        private void connect()
        {
            if (client != null)
            {
                return;
            }
            client = new TcpClient();
            client.Connect(_root.Settings["host"].Value, _root.Settings["port"].AsInt);
            NetworkStream stream = client.GetStream();
            writer = new StreamWriter(stream) { AutoFlush = true };
            StreamReader reader = new StreamReader(stream);
            // The thread keeps its own client, not the field, so its lines stay tagged with this
            // connection after close or a reconnect.
            TcpClient self = client;
            Thread thread = new Thread(() => receive(self, reader));
            thread.IsBackground = true;
            thread.Start();
        }

        private void receive(TcpClient self, StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    inbox.Enqueue(new KeyValuePair<TcpClient, string>(self, line));
                }
            }
            catch (System.Exception)
            {
            }
            // Reached at end of stream or on any read error, including the one raised when close
            // shuts the socket.
            inbox.Enqueue(new KeyValuePair<TcpClient, string>(self, null));
        }

        /// <summary>
        /// 断开连接，未回的请求不再等待；下次发送时重连
        /// </summary>
        public void close()
        {
            if (client != null)
            {
                client.Close();
            }
            client = null;
            writer = null;
            // Replies already in the inbox are still dispatched; Update's greater-than-zero check
            // keeps them from driving the counter negative.
            Volatile.Write(ref pending, 0);
        }

        /// <summary>
        /// 主线程每帧调用（SceneConfig.Update）
        /// </summary>
        public void Update()
        {
            KeyValuePair<TcpClient, string> item;
            while (inbox.TryDequeue(out item))
            {
                if (item.Value == null)
                {
                    // An end marker from an older connection is ignored so it cannot close the
                    // current one.
                    if (item.Key == client)
                    {
                        close();
                    }
                    continue;
                }
                JSONNode msg = JSON.Parse(item.Value);
                JSONNode content = msg["content"];
                if (content == null)
                {
                    content = new JSONClass();
                }
                string code = msg["code"].Value;
                // For example code "shop-buy" gives the events Php_shop_buy and, on failure,
                // Php_shop_buy_error.
                string evt = code.Replace('-', '_');
                if (msg["type"].Value == "push")
                {
                    JSONNode push = new JSONClass();
                    push["code"] = "0";
                    push["content"] = content;
                    push["requestcode"] = code;
                    EventCenter.instance().asyn_send(this, "Socket_" + evt, push);
                    continue;
                }
                if (Volatile.Read(ref pending) > 0)
                {
                    Interlocked.Decrement(ref pending);
                }
                JSONNode data = new JSONClass();
                data["code"] = msg["status"].Value;
                data["content"] = content;
                data["requestcode"] = code;
                EventCenter.instance().asyn_send(this, "Php_" + evt, data);
                // A status read as 0, including a missing or non-numeric one, raises only the
                // normal event; the error event gets the same data object after it.
                if (data["code"].AsInt != 0)
                {
                    EventCenter.instance().asyn_send(this, "Php_" + evt + "_error", data);
                }
            }
        }
    }
}
