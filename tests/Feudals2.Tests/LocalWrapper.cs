using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using feudals2;
using SynelixFeudals;
using Xunit;

namespace Feudals2.Tests
{
    // A wrapper2.php on 127.0.0.1 (a free port) for the tests: PostWorker is pointed at it; it answers each form POST
    // with answer(fields) and keeps the fields it got. Pump runs the game's main coroutines (API.mainThread).
    public sealed class LocalWrapper : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<Dictionary<string, string>, string> answer;
        public readonly ConcurrentQueue<Dictionary<string, string>> Got = new ConcurrentQueue<Dictionary<string, string>>();

        public LocalWrapper(Func<Dictionary<string, string>, string> answer)
        {
            this.answer = answer;
            // Binding to port 0 lets the OS pick an unused port; it is read, released, then
            // claimed by the HttpListener.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread, so a test that ends without Dispose does not keep the process
            // alive.
            new Thread(Serve) { IsBackground = true }.Start();
            // An existing Yielder is kept, so coroutines queued by an earlier test stay on the
            // same one.
            if (API.mainThread == null) API.mainThread = new Yielder();
            PostWorker.GlobalUrl = PostWorker.LocalUrl = "http://127.0.0.1:" + port + "/wrapper2.php";
            PostWorker.ShoodSend = true;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Once Dispose closes the listener, GetContext throws and the thread returns.
                try { context = listener.GetContext(); } catch (Exception) { return; }
                var fields = new Dictionary<string, string>();
                foreach (string pair in new StreamReader(context.Request.InputStream).ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split('=');
                    // '+' becomes a space before unescaping, as in form encoding.
                    fields[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = Uri.UnescapeDataString(kv[1].Replace('+', ' '));
                }
                string text;
                if (!fields.ContainsKey("multi")) text = Answer(fields);
                else
                {
                    // several requests in one POST: request i's fields are prefixed "{i}_"; the answer is the array of answers
                    var answers = new List<string>();
                    // With multi=2, fields "0_id=12" and "1_id=2001" become two requests {id=12}
                    // and {id=2001}, answered as "[a,b]".
                    for (int i = 0; i < int.Parse(fields["multi"]); i++)
                    {
                        var one = new Dictionary<string, string>();
                        foreach (var field in fields)
                            if (field.Key.StartsWith(i + "_")) one[field.Key.Substring((i + "_").Length)] = field.Value;
                        answers.Add(Answer(one));
                    }
                    text = "[" + string.Join(",", answers) + "]";
                }
                byte[] body = System.Text.Encoding.UTF8.GetBytes(text);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private string Answer(Dictionary<string, string> fields)
        {
            // Each request, including each part of a batch, is recorded before it is answered.
            Got.Enqueue(fields);
            return answer(fields);
        }

        public static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                API.mainThread.ProcessCoroutines();
                Thread.Sleep(5);
            }
            Assert.True(done(), "timed out");
        }

        // pumps until a request with this getter id has come, and returns its fields
        public Dictionary<string, string> WaitFor(string id)
        {
            Dictionary<string, string> found = null;
            Pump(() =>
            {
                // The whole queue is scanned on each pump, so this returns the earliest request
                // with that id, even one an earlier WaitFor already found.
                foreach (var fields in Got)
                    if (found == null && fields.TryGetValue("id", out string got) && got == id) found = fields;
                return found != null;
            });
            return found;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
