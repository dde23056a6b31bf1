// Stand-in for Unity's engine (UnityEngine): WWW and WWWForm doing real HTTP through HttpWebRequest (which
// follows http_proxy), in the background; a coroutine that yields a WWW resumes once it is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly StringBuilder body = new StringBuilder();
        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e)
        {
            if (body.Length > 0) body.Append('&');
            body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public byte[] data { get { return Encoding.UTF8.GetBytes(body.ToString()); } }
        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        volatile bool done;
        byte[] result = new byte[0];
        string failure;

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            ThreadPool.QueueUserWorkItem(_ => Fetch(postData, headers));
        }

        void Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                if (headers != null) foreach (var h in headers) { if (h.Key == "Content-Type") request.ContentType = h.Value; else request.Headers[h.Key] = h.Value; }
                if (postData != null)
                {
                    request.Method = "POST";
                    using (Stream s = request.GetRequestStream()) s.Write(postData, 0, postData.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (MemoryStream m = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(m);
                    result = m.ToArray();
                }
            }
            catch (WebException e)
            {
                HttpWebResponse r = e.Response as HttpWebResponse;
                failure = r != null ? (int)r.StatusCode + " " + r.StatusDescription : e.Message;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            done = true;
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        /// <summary>
        /// Progress is only ever 0 or 1 here and jumps when the download ends, unlike Unity's WWW,
        /// which reports intermediate values while downloading.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        public string error { get { return done ? failure : null; } }
        public string text { get { return done ? Encoding.UTF8.GetString(result) : ""; } }
        public byte[] bytes { get { return done ? result : new byte[0]; } }
        /// <summary>
        /// This stub always returns a new empty Texture2D named after the url and ignores the
        /// downloaded bytes, unlike Unity, which builds the texture from the downloaded image.
        /// </summary>
        public Texture2D texture { get { return new Texture2D { name = url }; } }
        public override bool keepWaiting { get { return !done; } }
        /// <summary>
        /// This stub's Dispose does nothing, so a running download still finishes and sets its
        /// result, unlike Unity, which aborts the download.
        /// </summary>
        public void Dispose() { }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }
}

namespace UnityEngine
{
    /// <summary>Pings an address in the background; time is the round trip in milliseconds, -1 when it failed.</summary>
    public sealed class Ping
    {
        volatile bool done;
        public Ping(string address)
        {
            ip = address;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    var reply = new System.Net.NetworkInformation.Ping().Send(address, 1000);
                    time = reply.Status == System.Net.NetworkInformation.IPStatus.Success ? (int)reply.RoundtripTime : -1;
                }
                catch (Exception)
                {
                    time = -1;
                }
                done = true;
            });
        }
        public string ip { get; private set; }
        public int time { get; private set; }
        public bool isDone { get { return done; } }
    }
}
