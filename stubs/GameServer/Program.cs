// Plain stand-in of the Feudals 2 game server (not the real server, which cannot be had): it keeps no game rules.
// wrapper2.php answers a request with getter id N from the data folder's N.json; map_db.php answers a WorldMapRequest
// with the WorldMapAnswer of map.json; the websocket /wsttt/ sends Server messages: a pong first, each answered
// event reported finished, and any message dropped into the data folder's push/ as JSON.
// Usage: GameServer [dataFolder] [--port N]   (default: stubs/GameServer/data, port 80, on 127.0.0.1 only)
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace GameServer
{
    public static class Program
    {
        static string dataDir;
        static int nextEventId = 1000;
        static readonly ConcurrentQueue<byte[]> finishedEvents = new ConcurrentQueue<byte[]>();

        public static void Main(string[] args)
        {
            int port = 80;
            dataDir = Path.Combine("stubs", "GameServer", "data");
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else dataDir = args[i];
            }
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();
            app.UseWebSockets();
            app.MapPost("/wrapper2.php", Wrapper);
            app.MapPut("/map_db.php", Map);
            app.Map("/wsttt/", Socket);
            Console.Error.WriteLine("GameServer: data " + Path.GetFullPath(dataDir) + ", port " + port);
            app.Run();
        }

        // One answer per request; the answer is the data file of its getter, with $event_id, $param1..4 and $user_id filled in.
        static string Answer(IFormCollection form, string prefix)
        {
            string id = form[prefix + "id"];
            string file = Path.Combine(dataDir, id + ".json");
            Console.Error.WriteLine("GameServer: getter " + id + " " + string.Join(" ",
                new[] { "param1", "param2", "param3", "param4" }.Select(p => form[prefix + p].ToString())));
            if (!File.Exists(file)) return "{\"error\":\"no data for getter " + id + "\"}";
            string text = File.ReadAllText(file);
            for (int p = 1; p <= 4; p++) text = text.Replace("$param" + p, JsonEscape(form[prefix + "param" + p]));
            text = text.Replace("$user_id", JsonEscape(form[prefix + "user_id"]));
            while (text.Contains("\"$event_id\""))
            {
                int eventId = Interlocked.Increment(ref nextEventId);
                int at = text.IndexOf("\"$event_id\"");
                text = text.Substring(0, at) + eventId + text.Substring(at + "\"$event_id\"".Length);
                finishedEvents.Enqueue(ProtoJson.ToBytes("Server", JsonNode.Parse(
                    "{\"Events\":[{\"EventId\":" + eventId + ",\"Status\":\"SES_EXECUTED\"}]}")));
            }
            return ProtoJson.InlineMessages(text);
        }

        static string JsonEscape(string s)
        {
            string quoted = System.Text.Json.JsonSerializer.Serialize(s ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }

        static async Task Wrapper(HttpContext context)
        {
            var form = await context.Request.ReadFormAsync();
            // several requests in one POST (PostWorker): fields "{i}_id" ..., "multi" = their count; the answers as an array
            string answer = form.ContainsKey("multi")
                ? "[" + string.Join(",", Enumerable.Range(0, int.Parse(form["multi"])).Select(i => Answer(form, i + "_"))) + "]"
                : Answer(form, string.Empty);
            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(answer);
        }

        static async Task Map(HttpContext context)
        {
            var body = new MemoryStream();
            await context.Request.Body.CopyToAsync(body);
            var request = Com.synelix.proto.WorldMapRequest.fromByteArray(body.ToArray());
            Console.Error.WriteLine("GameServer: map request, " + request.ClientSectors.Count + " sectors known");
            string file = Path.Combine(dataDir, "map.json");
            byte[] answer = ProtoJson.ToBytes("WorldMapAnswer", JsonNode.Parse(File.Exists(file) ? File.ReadAllText(file) : "{}"));
            context.Response.ContentType = "application/octet-stream";
            await context.Response.Body.WriteAsync(answer);
        }

        static async Task Socket(HttpContext context)
        {
            if (!context.WebSockets.IsWebSocketRequest) { context.Response.StatusCode = 400; return; }
            using WebSocket socket = await context.WebSockets.AcceptWebSocketAsync();
            Console.Error.WriteLine("GameServer: websocket open");
            var reading = Task.Run(async () =>
            {
                var buffer = new byte[8192];
                while (socket.State == WebSocketState.Open)
                {
                    var got = await socket.ReceiveAsync(buffer, CancellationToken.None);
                    if (got.MessageType == WebSocketMessageType.Close) break;
                    Console.Error.WriteLine("GameServer: websocket got " + (got.MessageType == WebSocketMessageType.Text
                        ? Encoding.UTF8.GetString(buffer, 0, got.Count) : got.Count + " bytes"));
                }
            });
            // the pong carries the server's time in milliseconds: the clock of the data's 2001.json where there is one
            string clock = Path.Combine(dataDir, "2001.json");
            long now = File.Exists(clock) ? (long)JsonNode.Parse(File.ReadAllText(clock))["time"] : DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            await Send(socket, ProtoJson.ToBytes("Server", JsonNode.Parse("{\"Pong\":" + now + "}")));
            string pushDir = Path.Combine(dataDir, "push");
            while (socket.State == WebSocketState.Open && !reading.IsCompleted)
            {
                while (finishedEvents.TryDequeue(out byte[] message)) await Send(socket, message);
                if (Directory.Exists(pushDir))
                    foreach (string file in Directory.GetFiles(pushDir, "*.json"))
                    {
                        string text = File.ReadAllText(file);
                        File.Move(file, file + ".sent", true);
                        if (text.Contains("\"drop\"")) { await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "drop", CancellationToken.None); break; }
                        await Send(socket, ProtoJson.ToBytes("Server", JsonNode.Parse(text)));
                        Console.Error.WriteLine("GameServer: pushed " + Path.GetFileName(file));
                    }
                await Task.Delay(200);
            }
            Console.Error.WriteLine("GameServer: websocket closed");
        }

        static Task Send(WebSocket socket, byte[] message)
        {
            return socket.SendAsync(message, WebSocketMessageType.Binary, true, CancellationToken.None);
        }
    }
}
