// Stand-in for the Unity engine: WWW and WWWForm. Real HTTP
// through HttpClient on a background task (never blocking a frame), file:// URLs and plain paths read
// from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal sealed class HttpResult
    {
        public long Status;
        public byte[] Body = new byte[0];
        public string Error;
    }

    internal static class HttpCore
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true, UseCookies = false })
        {
            Timeout = System.Threading.Timeout.InfiniteTimeSpan
        };

        internal static string LocalPath(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                var p = Uri.UnescapeDataString(url.Substring(7));
                if (p.StartsWith("/") && p.Length > 2 && p[2] == ':') p = p.Substring(1);
                return p;
            }
            if (url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase)) return LocalPath(url.Substring(4));
            if (url.Contains("://")) return null;
            return url;
        }

        /// <summary>Runs the request on a background task; the result arrives through done.</summary>
        internal static void Start(string method, string url, byte[] body, IDictionary<string, string> headers,
            CancellationToken cancel, Action<HttpResult> done)
        {
            EngineHost.NetStarted();
            Task.Run(async () =>
            {
                var r = new HttpResult();
                try
                {
                    var local = url == null ? null : LocalPath(url);
                    if (url == null) r.Error = "URL is null";
                    else if (local != null)
                    {
                        if (File.Exists(local)) { r.Body = File.ReadAllBytes(local); r.Status = 200; }
                        else r.Error = "Couldn't open file " + local;
                    }
                    else
                    {
                        var req = new HttpRequestMessage(new HttpMethod(method), url);
                        if (body != null) req.Content = new ByteArrayContent(body);
                        if (headers != null)
                            foreach (var h in headers)
                            {
                                if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase) && req.Content != null)
                                { req.Content.Headers.Remove("Content-Type"); req.Content.Headers.TryAddWithoutValidation("Content-Type", h.Value); }
                                else if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                                    req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                        using (var resp = await s_Client.SendAsync(req, cancel).ConfigureAwait(false))
                        {
                            r.Status = (long)resp.StatusCode;
                            r.Body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                            if (r.Status < 200 || r.Status >= 300) r.Error = r.Status + " " + resp.ReasonPhrase;
                        }
                    }
                }
                catch (OperationCanceledException) { r.Error = "Request aborted"; }
                catch (Exception e)
                {
                    var inner = e.InnerException ?? e;
                    r.Error = "Cannot connect to destination host (" + inner.Message + ")";
                }
                try { done(r); }
                finally { EngineHost.NetFinished(); }
            });
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string m_Url;
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        volatile HttpResult m_Result;
        AssetBundle m_Bundle;

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            var h = headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers);
            if (postData != null && !h.Keys.Any(k => k.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)))
                h["Content-Type"] = "application/x-www-form-urlencoded";
            HttpCore.Start(postData != null ? "POST" : "GET", url, postData, h, m_Cancel.Token, r => m_Result = r);
        }


        public bool isDone { get { return m_Result != null; } }
        public override bool keepWaiting { get { return m_Result == null; } }
        /// <summary>
        /// Progress jumps from 0 to 1 when the result arrives, unlike Unity, whose WWW reports
        /// fractional download progress while the transfer runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        /// <summary>Null on success; a message on failure, including non-2xx statuses ("404 Not Found").</summary>
        public string error { get { var r = m_Result; return r == null ? null : r.Error; } }
        public byte[] bytes { get { var r = m_Result; return r == null ? new byte[0] : r.Body; } }
        public string text
        {
            get
            {
                var b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        public AudioClip audioClip { get { return AudioClip.FromBytes(Path.GetFileNameWithoutExtension(m_Url ?? ""), bytes); } }
        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && isDone && error == null) m_Bundle = AssetBundle.LoadFromMemory(bytes);
                return m_Bundle;
            }
        }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
        public void Dispose() { if (m_Result == null) m_Cancel.Cancel(); }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        /// <summary>
        /// The Encoding argument is ignored and WebUtility.UrlEncode always escapes the UTF-16
        /// string as UTF-8, unlike Unity, which escapes the string using the given encoding.
        /// </summary>
        public static string EscapeURL(string s, Encoding e) { return s == null ? null : WebUtility.UrlEncode(s); }
    }

    public class WWWForm
    {
        class Field { public string Name; public byte[] Data; }
        readonly List<Field> m_Fields = new List<Field>();

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { m_Fields.Add(new Field { Name = fieldName, Data = e.GetBytes(value ?? "") }); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Content-Type", "application/x-www-form-urlencoded" }
                };
            }
        }

        public byte[] data
        {
            get
            {
                // Each field's bytes are decoded as UTF-8 and re-escaped as UTF-8 text, so a
                // different encoding passed to AddField does not reach the body, unlike Unity,
                // which escapes the stored bytes as they are.
                return Encoding.UTF8.GetBytes(string.Join("&", m_Fields.Select(f => WWW.EscapeURL(f.Name) + "=" + WebUtility.UrlEncode(Encoding.UTF8.GetString(f.Data)))));
            }
        }
    }
}

// The app's files import this namespace; nothing in it is called.
namespace UnityEngine.Networking
{
}
