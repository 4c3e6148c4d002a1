// Stand-in of the Unity engine (UnityEngine): WWW, a real HTTP GET or form POST (System.Net.Http), or a file read for
// file:// and plain paths; a coroutine that yields it goes on once isDone.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();

        readonly string url;
        readonly Task task;
        byte[] _bytes;
        string _error;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            if (url.StartsWith("http://") || url.StartsWith("https://")) task = request(form);
            else
            {
                try { _bytes = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url); }
                catch (Exception e) { _error = e.Message; }
                task = Task.CompletedTask;
            }
        }

        async Task request(WWWForm form)
        {
            try
            {
                HttpResponseMessage response = form == null
                    ? await client.GetAsync(url).ConfigureAwait(false)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                _bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                _error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }

        public bool isDone { get { return task.IsCompleted; } }

        // read before isDone, these wait for the answer
        public byte[] bytes { get { task.Wait(); return _bytes; } }
        public string text { get { task.Wait(); return _bytes == null ? "" : Encoding.UTF8.GetString(_bytes); } }
        public string error { get { task.Wait(); return _error; } }

        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }
}
