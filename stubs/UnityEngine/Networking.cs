// Stand-in for the Unity engine: WWW, WWWForm and UnityEngine.Networking.UnityWebRequest. Real HTTP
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
        public bool NetworkError;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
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
        internal static void Start(string method, string url, byte[] body, IDictionary<string, string> headers, int timeoutSeconds,
            CancellationToken cancel, Action<HttpResult> done)
        {
            EngineHost.NetStarted();
            Task.Run(async () =>
            {
                var r = new HttpResult();
                try
                {
                    var local = url == null ? null : LocalPath(url);
                    if (url == null) { r.Error = "URL is null"; r.NetworkError = true; }
                    else if (local != null)
                    {
                        if (File.Exists(local)) { r.Body = File.ReadAllBytes(local); r.Status = 200; }
                        else { r.Error = "Couldn't open file " + local; r.NetworkError = true; }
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
                        using (var cts = CancellationTokenSource.CreateLinkedTokenSource(cancel))
                        {
                            if (timeoutSeconds > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
                            using (var resp = await s_Client.SendAsync(req, cts.Token).ConfigureAwait(false))
                            {
                                r.Status = (long)resp.StatusCode;
                                r.Headers["STATUS"] = "HTTP/" + resp.Version + " " + r.Status + " " + resp.ReasonPhrase;
                                foreach (var h in resp.Headers.Concat(resp.Content.Headers)) r.Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                                r.Body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                                if (r.Status < 200 || r.Status >= 300) r.Error = r.Status + " " + resp.ReasonPhrase;
                            }
                        }
                    }
                }
                catch (OperationCanceledException) { r.NetworkError = true; r.Error = cancel.IsCancellationRequested ? "Request aborted" : "Request timeout"; }
                catch (Exception e)
                {
                    r.NetworkError = true;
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
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            var h = headers == null ? new Dictionary<string, string>() : new Dictionary<string, string>(headers);
            if (postData != null && !h.Keys.Any(k => k.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)))
                h["Content-Type"] = "application/x-www-form-urlencoded";
            HttpCore.Start(postData != null ? "POST" : "GET", url, postData, h, 0, m_Cancel.Token, r => m_Result = r);
        }


        public string url { get { return m_Url; } }
        public bool isDone { get { return m_Result != null; } }
        public override bool keepWaiting { get { return m_Result == null; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public int bytesDownloaded { get { return isDone ? m_Result.Body.Length : 0; } }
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
        public Dictionary<string, string> responseHeaders
        {
            get { var r = m_Result; return r == null ? new Dictionary<string, string>() : new Dictionary<string, string>(r.Headers, StringComparer.OrdinalIgnoreCase); }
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
        public static string EscapeURL(string s, Encoding e) { return s == null ? null : WebUtility.UrlEncode(s); }
    }

    public class WWWForm
    {
        class Field { public string Name, FileName, Mime; public byte[] Data; public bool Binary; }
        readonly List<Field> m_Fields = new List<Field>();
        readonly string m_Boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16);
        bool m_Multipart;

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { m_Fields.Add(new Field { Name = fieldName, Data = e.GetBytes(value ?? "") }); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Multipart = true;
            m_Fields.Add(new Field { Name = fieldName, Data = contents ?? new byte[0], FileName = fileName ?? fieldName + ".dat", Mime = mimeType ?? "application/octet-stream", Binary = true });
        }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Content-Type", m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded" }
                };
            }
        }

        public byte[] data
        {
            get
            {
                if (!m_Multipart)
                    return Encoding.UTF8.GetBytes(string.Join("&", m_Fields.Select(f => WWW.EscapeURL(f.Name) + "=" + WebUtility.UrlEncode(Encoding.UTF8.GetString(f.Data)))));
                var ms = new MemoryStream();
                Action<string> w = s => { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); };
                foreach (var f in m_Fields)
                {
                    w("--" + m_Boundary + "\r\n");
                    if (f.Binary)
                        w("Content-Disposition: form-data; name=\"" + f.Name + "\"; filename=\"" + f.FileName + "\"\r\nContent-Type: " + f.Mime + "\r\n\r\n");
                    else
                        w("Content-Disposition: form-data; name=\"" + f.Name + "\"\r\nContent-Type: text/plain; charset=\"utf-8\"\r\n\r\n");
                    ms.Write(f.Data, 0, f.Data.Length);
                    w("\r\n");
                }
                w("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public float progress { get { return 1f; } }
        public void Dispose() { }
    }
    public sealed class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { this.data = data; } }

    public class DownloadHandler : IDisposable
    {
        protected byte[] m_Data;
        public bool isDone { get; internal set; }
        public byte[] data { get { return m_Data; } }
        public string text
        {
            get
            {
                if (m_Data == null) return null;
                int skip = m_Data.Length >= 3 && m_Data[0] == 0xEF && m_Data[1] == 0xBB && m_Data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Data, skip, m_Data.Length - skip);
            }
        }
        internal virtual void Receive(byte[] body) { m_Data = body; isDone = true; }
        public void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        public DownloadHandlerFile(string path) { m_Path = path; }
        internal override void Receive(byte[] body)
        {
            var dir = Path.GetDirectoryName(m_Path);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(m_Path, body);
            isDone = true;
        }
    }
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public DownloadHandlerTexture() { }
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture { get { var t = new Texture2D(2, 2); if (m_Data != null) t.LoadImage(m_Data); return t; } }
        public static Texture2D GetContent(UnityWebRequest www) { return ((DownloadHandlerTexture)www.downloadHandler).texture; }
    }
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        AssetBundle m_Bundle;
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        public DownloadHandlerAssetBundle(string url, uint version, uint crc) { }
        public DownloadHandlerAssetBundle(string url, Hash128 hash, uint crc) { }
        public AssetBundle assetBundle { get { if (m_Bundle == null && m_Data != null) m_Bundle = AssetBundle.LoadFromMemory(m_Data); return m_Bundle; } }
        public static AssetBundle GetContent(UnityWebRequest www) { return ((DownloadHandlerAssetBundle)www.downloadHandler).assetBundle; }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbDELETE = "DELETE";
        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        volatile HttpResult m_Result;
        UnityWebRequestAsyncOperation m_Op;

        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler d, UploadHandler u) : this(url, method) { downloadHandler = d; uploadHandler = u; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Put(string uri, byte[] body) { return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(body)); }
        public static UnityWebRequest Put(string uri, string body) { return Put(uri, Encoding.UTF8.GetBytes(body ?? "")); }
        public static UnityWebRequest Post(string uri, string postData)
        {
            var u = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), u);
        }
        public static UnityWebRequest Post(string uri, WWWForm form)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(form.data));
            foreach (var h in form.headers) r.SetRequestHeader(h.Key, h.Value);
            return r;
        }
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var f = new WWWForm();
            foreach (var kv in formFields) f.AddField(kv.Key, kv.Value);
            return Post(uri, f);
        }

        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }
        public string GetResponseHeader(string name) { string v; var r = m_Result; return r != null && r.Headers.TryGetValue(name, out v) ? v : null; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Op != null) return m_Op;
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Op.m_Poll = () => m_Result != null;
            var headers = new Dictionary<string, string>(m_Headers);
            byte[] body = uploadHandler != null ? uploadHandler.data : null;
            if (uploadHandler != null && uploadHandler.contentType != null && !headers.ContainsKey("Content-Type")) headers["Content-Type"] = uploadHandler.contentType;
            HttpCore.Start(method, url, body, headers, timeout, m_Cancel.Token, r =>
            {
                if (downloadHandler != null && !r.NetworkError)
                {
                    try { downloadHandler.Receive(r.Body); }
                    catch (Exception e) { r.Error = e.Message; r.NetworkError = true; }
                }
                m_Result = r;
            });
            return m_Op;
        }
        public AsyncOperation Send() { return SendWebRequest(); }
        public void Abort() { m_Cancel.Cancel(); }

        public bool isDone { get { return m_Result != null; } }
        public bool isNetworkError { get { var r = m_Result; return r != null && r.NetworkError; } }
        public bool isHttpError { get { var r = m_Result; return r != null && !r.NetworkError && r.Status >= 400; } }
        public string error { get { var r = m_Result; return r == null ? null : r.Error; } }
        public long responseCode { get { var r = m_Result; return r == null ? 0 : r.Status; } }
        public float downloadProgress { get { return isDone ? 1f : 0f; } }
        public ulong downloadedBytes { get { var r = m_Result; return r == null ? 0UL : (ulong)r.Body.Length; } }
        public static string EscapeURL(string s) { return WWW.EscapeURL(s); }
        public void Dispose() { if (m_Result == null) m_Cancel.Cancel(); }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null); }
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return GetTexture(uri); }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri) { return GetAssetBundle(uri, 0u); }
        public static UnityWebRequest GetAssetBundle(string uri, uint crc) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null); }
        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc) { return GetAssetBundle(uri, crc); }
    }
}
