// Stand-in for the app's backend servers (bookstore api, passport, store, upload, hot update,
// WeiDu): a loopback HTTP/1.1 server. This file holds the listener, request parsing, the routing
// by path prefix, static file serving under /res/ and the request log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace MirenorServer
{
    /// <summary>One parsed request: query and body fields together (first value wins), uploaded files.</summary>
    public class Req
    {
        public string Method, Path, Host;
        public readonly List<KeyValuePair<string, string>> Fields = new List<KeyValuePair<string, string>>();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly Dictionary<string, string> FileNames = new Dictionary<string, string>();

        public string this[string key]
        {
            get
            {
                foreach (var f in Fields)
                    if (f.Key == key)
                        return f.Value;
                return null;
            }
        }

        public int Int(string key, int fallback = -1)
        {
            int v;
            return int.TryParse(this[key], out v) ? v : fallback;
        }
    }

    /// <summary>A non-JSON answer: raw bytes with a content type and status.</summary>
    public class Raw
    {
        public int Status = 200;
        public string Type = "application/octet-stream";
        public byte[] Bytes;
    }

    public static class Program
    {
        static readonly JsonSerializerOptions JsonOpts = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static string resRoot;

        public static int Main(string[] args)
        {
            string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("PORT");
            int port;
            if (!int.TryParse(portText, out port))
                port = 18080;
            resRoot = Environment.GetEnvironmentVariable("MIRENOR_SERVER_RES");
            if (string.IsNullOrEmpty(resRoot))
                resRoot = Path.Combine(FindRepoRoot() ?? ".", "stubs", "Server", "res");
            resRoot = Path.GetFullPath(resRoot);
            Backends.Init(resRoot);

            // From the port given on, the first that opens; the listening line names it. A taken
            // port throws HttpListenerException; a connection that comes in while Start opens the
            // port makes Start throw ArgumentNullException (inside HttpListener), and the port
            // stays held, so the next one is tried.
            HttpListener listener = null;
            for (int tries = 0; listener == null; tries++)
            {
                listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                try { listener.Start(); }
                catch (Exception e) when (tries < 100 && (e is HttpListenerException || e is ArgumentNullException))
                {
                    listener = null;
                    port++;
                }
            }
            Console.WriteLine("[server] listening on http://127.0.0.1:" + port + "/  res=" + resRoot);
            var stopped = new TaskCompletionSource<bool>();
            Action<PosixSignalContext> stop = c => { c.Cancel = true; stopped.TrySetResult(true); };
            using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, stop);
            using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop);
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = await listener.GetContextAsync(); }
                    catch (Exception) { break; }
                    _ = Task.Run(() => Serve(ctx));
                }
            });
            stopped.Task.Wait();
            listener.Close();
            Console.WriteLine("[server] stopped");
            return 0;
        }

        static string FindRepoRoot()
        {
            string env = Environment.GetEnvironmentVariable("MIRENOR_ROOT");
            if (!string.IsNullOrEmpty(env))
                return env;
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Mirenor.csproj")))
                        return d.FullName;
            return null;
        }

        static void Serve(HttpListenerContext ctx)
        {
            object answer;
            try
            {
                var req = Parse(ctx.Request);
                Log(req);
                answer = req.Path.StartsWith("/res/") ? StaticFile(req.Path.Substring(5)) : Backends.Handle(req);
            }
            catch (Exception e)
            {
                Console.WriteLine("[server] error: " + e);
                answer = new Raw { Status = 500, Type = "text/plain", Bytes = Encoding.UTF8.GetBytes(e.Message) };
            }
            var raw = answer as Raw ?? new Raw { Type = "application/json; charset=utf-8", Bytes = JsonSerializer.SerializeToUtf8Bytes(answer, JsonOpts) };
            try
            {
                ctx.Response.StatusCode = raw.Status;
                ctx.Response.ContentType = raw.Type;
                ctx.Response.ContentLength64 = raw.Bytes.Length;
                ctx.Response.OutputStream.Write(raw.Bytes, 0, raw.Bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("[server] reply failed: " + e.Message);
            }
        }

        static Req Parse(HttpListenerRequest r)
        {
            var req = new Req { Method = r.HttpMethod, Path = r.Url.AbsolutePath, Host = "http://" + r.Url.Authority };
            AddUrlEncoded(req, r.Url.Query.TrimStart('?'));
            byte[] body;
            using (var ms = new MemoryStream())
            {
                r.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            string type = r.ContentType ?? "";
            if (type.StartsWith("multipart/form-data"))
                ParseMultipart(req, body, type.Substring(type.IndexOf("boundary=") + 9).Trim('"'));
            else
            {
                string text = Encoding.UTF8.GetString(body).Trim();
                if (text.StartsWith("{"))
                {
                    using (var doc = JsonDocument.Parse(text))
                        foreach (var p in doc.RootElement.EnumerateObject())
                            req.Fields.Add(new KeyValuePair<string, string>(p.Name, p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText()));
                }
                else
                    AddUrlEncoded(req, text);
            }
            return req;
        }

        static void AddUrlEncoded(Req req, string text)
        {
            foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string k = eq < 0 ? pair : pair.Substring(0, eq), v = eq < 0 ? "" : pair.Substring(eq + 1);
                req.Fields.Add(new KeyValuePair<string, string>(WebUtility.UrlDecode(k), WebUtility.UrlDecode(v)));
            }
        }

        static void ParseMultipart(Req req, byte[] body, string boundary)
        {
            byte[] mark = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(body, mark, 0);
            while (pos >= 0)
            {
                int start = pos + mark.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-')
                    break;
                int next = IndexOf(body, mark, start);
                if (next < 0)
                    break;
                int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headEnd < 0 || headEnd > next)
                    break;
                string head = Encoding.UTF8.GetString(body, start, headEnd - start);
                int dataStart = headEnd + 4, dataEnd = next - 2;
                byte[] data = new byte[Math.Max(0, dataEnd - dataStart)];
                Buffer.BlockCopy(body, dataStart, data, 0, data.Length);
                string name = HeaderParam(head, "name"), fileName = HeaderParam(head, "filename");
                if (name != null && fileName != null)
                {
                    req.Files[name] = data;
                    req.FileNames[name] = fileName;
                }
                else if (name != null)
                    req.Fields.Add(new KeyValuePair<string, string>(name, Encoding.UTF8.GetString(data)));
                pos = next;
            }
        }

        static string HeaderParam(string head, string key)
        {
            int i = head.IndexOf("; " + key + "=\"");
            if (i < 0)
                return null;
            i += key.Length + 4;
            return head.Substring(i, head.IndexOf('"', i) - i);
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from; i <= hay.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && hay[i + j] == needle[j])
                    j++;
                if (j == needle.Length)
                    return i;
            }
            return -1;
        }

        static void Log(Req req)
        {
            var sb = new StringBuilder("[server] " + req.Method + " " + req.Path);
            foreach (var f in req.Fields)
                sb.Append(' ').Append(f.Key).Append('=').Append(f.Value.Length > 80 ? f.Value.Substring(0, 80) + "..." : f.Value);
            foreach (var f in req.Files)
                sb.Append(' ').Append(f.Key).Append("=<").Append(req.FileNames[f.Key]).Append(", ").Append(f.Value.Length).Append(" bytes>");
            Console.WriteLine(sb.ToString());
        }

        /// <summary>Read-only files under the resource folder; anything outside it or missing is a 404.</summary>
        static Raw StaticFile(string relative)
        {
            string path = Path.GetFullPath(Path.Combine(resRoot, Uri.UnescapeDataString(relative)));
            if (!path.StartsWith(resRoot + Path.DirectorySeparatorChar) || !File.Exists(path))
                return Backends.EmptyHotUpdateConfig(relative) ?? new Raw { Status = 404, Type = "text/plain", Bytes = Encoding.UTF8.GetBytes("not found") };
            string type = path.EndsWith(".xml") ? "text/xml" : "application/octet-stream";
            return new Raw { Type = type, Bytes = File.ReadAllBytes(path) };
        }
    }
}
