/*
 * Sends HTTP requests through Unity coroutines hosted on API.instance and reports their results
 * through an event. SendData adds escaped query parameters to the URL, starts Send, and returns at
 * once. The response text or an error string arrives later through EndSendDataEvent, so callers
 * subscribe before sending.
 */
using feudals2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class NetAPIScript
{
    /// <summary>
    /// Raised once per finished request with the body on success or ErrorList.Get(1, error) on
    /// failure; without subscribers the result is dropped.
    /// </summary>
    public event Action<string> EndSendDataEvent;

    private bool isOnline;
    public bool IsOnline { get { return this.isOnline; } }    

    public NetAPIScript()
    {
        API.instance.StartCoroutine(this.StartPing());
    }

    public string SendData(string url, Dictionary<string, string> getParams, Dictionary<string, string> postParams)
    {
        // When offline, the error string is returned synchronously and no coroutine starts.
        if (!this.IsOnline) { return ErrorList.Get(0); }

        if (getParams != null && getParams.Any())
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (KeyValuePair<string, string> keyValuePair in getParams)
            {
                // Example: {"a":"1","b":null} yields "a=1&b=&"; null values become empty and the
                // trailing & stays.
                stringBuilder.Append(string.Format("{0}={1}&", Uri.EscapeDataString(keyValuePair.Key), Uri.EscapeDataString(keyValuePair.Value ?? string.Empty)));
            }

            url += "?" + stringBuilder.ToString();
        }
        API.instance.StartCoroutine(this.Send(url, postParams));

        // "ok" only means the request coroutine was started.
        return "ok";
    }


    public IEnumerator Send(string path, Dictionary<string, string> postData)
    {
        var form = new WWWForm();

        if (postData != null && postData.Any())
        {
            foreach (var entry in postData)
            {
                form.AddField(entry.Key, entry.Value);
            }
        }

        Log.d(form.ToString());
        WWW www = new WWW(path, form);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (this.EndSendDataEvent != null)
                this.EndSendDataEvent(www.text);
        }
        else
        {
            if (this.EndSendDataEvent != null)
                this.EndSendDataEvent(ErrorList.Get(1, www.error));
        }
    }

    public IEnumerator StartPing()
    {
        bool isping = true;
        yield return (isping);

    }

}
