// Replacement of BestHTTP (HTTPRequest): sends the request with System.Net.Http and calls back on the main thread.
// Threading, as in BestHTTP: Send() runs the request on a task; when it ends, the callback is queued and invoked
// by HTTPUpdateDelegator.Update, a MonoBehaviour on a game object "HTTP Update Delegator" made on the first Send,
// so the callback runs in a frame of the engine, on the main thread. resp is null when no answer came (then Exception says why).
// AddBinaryData's bytes are sent as the raw request body (the code sets Content-Type application/octet-stream), not as a form.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace BestHTTP
{
    public class HTTPRequest
    {
        private static readonly HttpClient client = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.All });

        private readonly Uri uri;
        private readonly HTTPMethods method;
        private readonly Action<HTTPRequest, HTTPResponse> callback;
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private byte[] data;

        public Exception Exception { get; private set; }

        public HTTPRequest(Uri uri, HTTPMethods methodType, Action<HTTPRequest, HTTPResponse> callback)
        {
            this.uri = uri;
            this.method = methodType;
            this.callback = callback;
        }

        /// <summary>The name may end with ':' as the code writes it ("Content-Type:"); the colon is dropped.</summary>
        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name.Trim().TrimEnd(':').Trim(), value));
        }

        public void AddBinaryData(string fieldName, byte[] content)
        {
            data = content;
        }

        public void Send()
        {
            HTTPUpdateDelegator.CheckInstance();
            Task.Run(async () =>
            {
                HTTPResponse response = null;
                try
                {
                    HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method.ToString().ToUpperInvariant()), uri);
                    if (data != null)
                        message.Content = new ByteArrayContent(data);
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
                            message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    using (HttpResponseMessage answer = await client.SendAsync(message))
                    {
                        response = new HTTPResponse(await answer.Content.ReadAsByteArrayAsync());
                    }
                }
                catch (Exception e)
                {
                    Exception = e;
                }
                HTTPUpdateDelegator.Enqueue(() => callback(this, response));
            });
        }
    }
}
