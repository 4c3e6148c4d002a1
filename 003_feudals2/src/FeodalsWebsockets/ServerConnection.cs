/*
 * Keeps one messenger websocket per ServerConnection: Connect bumps a generation number, aborts
 * the previous socket and runs the connect-and-read loop on a pool thread. Binary messages may
 * span several frames and are gathered before parsing, while text messages are only logged. A
 * failed attempt makes the next one wait two seconds, and only the newest attempt may report the
 * link as down.
 */
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Synelix;
using feudals2;

namespace FeodalsWebsockets
{
    // The client of the messenger websocket (/wsttt/): reads the server's protobuf Server messages and hands them to
    // onDataArriveEvent (on its own thread; PhpServerData queues them for its coroutines). The ConnectionState messenger
    // trigger is set while the link is open and reset when it closes or cannot open; PhpServerData reconnects on the reset.
    // On opening, the client first sends who it is: {"user_id","token","locale"}; the server answers with a pong (its time).
    public class ServerConnection : ServerConnectionInfo
    {
        public volatile bool doWork = true;

        public event Action<object, Com.synelix.proto.Server> onDataArriveEvent;

        private readonly ConnectionState connectionState;
        private ClientWebSocket socket;
        /// <summary>
        /// Lets each run know whether a newer Connect has superseded it.
        /// </summary>
        private int generation = 0;
        /// <summary>
        /// Counts consecutive failed attempts and is reset to 0 on a successful connect.
        /// </summary>
        private int failures = 0;
        private int lastMessageId = 0;

        public ServerConnection(ConnectionState connectionState)
        {
            this.connectionState = connectionState;
        }

        public static void Connect(ServerConnectionInfo info)
        {
            ServerConnection conn = (ServerConnection)info;
            int gen = Interlocked.Increment(ref conn.generation);
            ClientWebSocket old = conn.socket;
            // Aborting makes the old run's pending await throw, which ends that run.
            if (old != null) old.Abort();
            // an attempt: whichever way it ends is reported to the trigger
            conn.connectionState.messengerState.Undefined = conn.connectionState.messengerState.State;
            Task.Run(() => conn.run(gen));
        }

        public static void Reconnect(ServerConnection conn)
        {
            Connect(conn);
        }

        public static int SendManagedCustomMessage(ServerConnection conn, string message)
        {
            ClientWebSocket ws = conn.socket;
            // Returns -1 without sending when no socket exists yet or it is not open; otherwise
            // ids start at 1 and keep growing across reconnects.
            if (ws == null || ws.State != WebSocketState.Open) return -1;
            send(ws, message);
            return Interlocked.Increment(ref conn.lastMessageId);
        }

        private static void send(ClientWebSocket ws, string message)
        {
            // ClientWebSocket allows only one send in flight at a time, so the lock serialises the
            // hello with sends from other threads; Wait blocks the caller until the frame is
            // written.
            lock (ws)
            {
                ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }
        }

        private async Task run(int gen)
        {
            if (failures > 0) await Task.Delay(2000);
            ClientWebSocket ws = new ClientWebSocket();
            socket = ws;
            try
            {
                await ws.ConnectAsync(new Uri(WssUrl), CancellationToken.None);
                failures = 0;
                connectionState.messengerState.UpdateState = true;
                JSONObject hello = new JSONObject();
                hello.put("user_id", UserId);
                hello.put("token", Token ?? string.Empty);
                hello.put("locale", UserLocale ?? string.Empty);
                send(ws, hello.ToString());

                // ReceiveAsync fills at most 8192 bytes per call, and chunks accumulate until
                // EndOfMessage, so a 20000-byte message may arrive as 8192 + 8192 + 3616.
                byte[] buffer = new byte[8192];
                MemoryStream message = new MemoryStream();
                while (doWork && ws.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult got = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (got.MessageType == WebSocketMessageType.Close) break;
                    message.Write(buffer, 0, got.Count);
                    if (!got.EndOfMessage) continue;
                    if (got.MessageType == WebSocketMessageType.Binary)
                    {
                        try
                        {
                            Com.synelix.proto.Server serverMessage = Com.synelix.proto.Server.fromByteArray(message.ToArray());
                            Action<object, Com.synelix.proto.Server> handler = onDataArriveEvent;
                            // Copying the delegate first avoids a null between the check and the
                            // call; handlers run on this pool thread, not on Unity's main thread.
                            if (handler != null) handler(this, serverMessage);
                        }
                        catch (Exception e)
                        {
                            Log.e("ServerConnection", "bad message", e);
                        }
                    }
                    else
                    {
                        Log.d("ServerConnection", Encoding.UTF8.GetString(message.ToArray()));
                    }
                    message.SetLength(0);
                }
            }
            catch (Exception e)
            {
                failures++;
                Log.w("ServerConnection", WssUrl + ": " + e.Message);
            }
            // A superseded run, or a shutdown with doWork cleared, leaves the trigger alone; a
            // normal close by the server also reaches here and counts as down.
            if (gen == generation && doWork) connectionState.messengerState.UpdateState = false;
        }
    }
}
