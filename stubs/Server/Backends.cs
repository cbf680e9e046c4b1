// Stand-in for the app's backend servers: the handlers and the in-memory state of the passport
// api (/api/*), the bookstore api (/bookstore/bookstore/*, /common/upload/token), the upload server
// (/fileinfo, /upload, /files/*), the store (/card/*, /Common/*), hot update
// (/hotupdate/info), WeiDu (/weidu/*) and the test-only calls (/__test/*) that nothing in the app makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace MirenorServer
{
    public class Goods { public int id, book_id; public string name, introduce, price, product_id; }
    public class TaskDef { public int id, book_id, score; public string name, type; }
    public class Notice { public int id; public string title, describe, image, page; }
    public class Banner { public int id; public string image; }
    public class Card { public int card_id, enabled; public string full_str, type_name; }
    public class Activity { public int id; public Card[] card_list; }
    public class Catalog { public Goods[] goods; public TaskDef[] tasks; public Notice[] notifications; public Banner[] banners; public Activity[] activities; }

    class User { public int Uid; public string Mobile, Password, Nickname; public bool Guest; }
    class Order { public string Id, TradeNo; public int Uid; public Goods Goods; public bool Paid; }
    class GalleryItem { public int Id, Uid, BookId, RoleId, ThumbsUp, Report; public string Src; }

    public static class Backends
    {
        // Bookstore http_code values (the comments in HttpResponse.VerifyErrorCode); 999 = session expired.
        const int Ok200 = 200, ArgsInvalid = 10001, NotFound = 10002, OutOfRange = 10003, Denied = 40002, Repeat = 40003, PayFailed = 90001, Expired = 999;
        // The app id and key the app signs a story download with (IAPContentDownloader); a link lives an hour.
        const string MusicAppId = "YOUR_APP_ID", MusicAppKey = "YOUR_APP_KEY";
        const int MusicLinkSeconds = 3600;

        static readonly object Gate = new object();
        static readonly Random Rng = new Random();
        static readonly Dictionary<string, Func<Req, object>> Routes = new Dictionary<string, Func<Req, object>>(StringComparer.OrdinalIgnoreCase);
        static string resRoot;
        static Catalog catalog;

        static int nextUid = 10001, nextOrder = 1, nextGallery = 1, pushes;
        static readonly Dictionary<int, User> users = new Dictionary<int, User>();
        static readonly Dictionary<string, User> byMobile = new Dictionary<string, User>();
        static readonly Dictionary<string, User> guestByDevice = new Dictionary<string, User>();
        static readonly Dictionary<string, int> tokens = new Dictionary<string, int>();
        static readonly Dictionary<string, string> smsCodes = new Dictionary<string, string>();
        static readonly HashSet<string> owned = new HashSet<string>(), doneTasks = new HashSet<string>(), likes = new HashSet<string>(),
            reports = new HashSet<string>(), received = new HashSet<string>(), uploadTokens = new HashSet<string>();
        static readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
        static readonly Dictionary<int, GalleryItem> gallery = new Dictionary<int, GalleryItem>();
        static readonly Dictionary<string, KeyValuePair<string, byte[]>> files = new Dictionary<string, KeyValuePair<string, byte[]>>();
        static readonly Dictionary<int, int[]> weiduLimits = new Dictionary<int, int[]>();

        public static void Init(string res)
        {
            resRoot = res;
            string path = Environment.GetEnvironmentVariable("MIRENOR_SERVER_CATALOG");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(AppContext.BaseDirectory, "catalog.json");
            catalog = JsonSerializer.Deserialize<Catalog>(File.ReadAllText(path),
                new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip });

            // Passport: replies {error_code, ...}.
            Routes["/api/sendMsg"] = SendMsg;
            Routes["/api/register"] = Register;
            Routes["/api/login"] = PassportLogin;
            Routes["/api/virtualLogin"] = VirtualLogin;
            Routes["/api/changePasswd"] = ChangePasswd;
            Routes["/api/forget"] = Forget;
            Routes["/api/getUserAvatar"] = r => { var u = Session(r); return u == null ? PFail(62002, "token expired") : POk("avatar", r.Host + "/media/avatar_" + u.Uid + ".png"); };
            // Bookstore: replies {http_code, msg, data}; every call needs a live uid + token.
            string bs = "/bookstore/bookstore/";
            Book(bs + "login", (r, u) => Ok(new { uid = u.Uid }));
            Book(bs + "goodsList", (r, u) => Ok(catalog.goods.Where(g => g.book_id == r.Int("book_id")).Select(g => GoodsJson(g, u, r.Host)).ToArray()));
            Book(bs + "createOrder", CreateOrder);
            Book(bs + "payRecheck", PayRecheck);
            Book(bs + "getResourceLinks", ResourceLinks);
            Book(bs + "galleryOperation", GalleryOperation);
            Book(bs + "galleryList", GalleryList);
            Book(bs + "getGallery", (r, u) => { GalleryItem g; return gallery.TryGetValue(r.Int("gallery_id"), out g) ? Ok(GalleryJson(g, u, r.Host)) : Fail(NotFound, "no such card"); });
            Book(bs + "notificationList", (r, u) => Ok(catalog.notifications.Select(n => new { n.id, n.title, n.describe, img_src = r.Host + "/media/" + n.image, content_url = r.Host + "/media/" + n.page }).ToArray()));
            Book(bs + "taskList", (r, u) => Ok(catalog.tasks.Where(t => t.book_id == 0 || t.book_id == r.Int("book_id"))
                .Select(t => new { t.id, t.book_id, t.name, t.score, t.type, is_done = doneTasks.Contains(u.Uid + "/" + t.id) }).ToArray()));
            Book(bs + "doneTask", DoneTask);
            Book(bs + "scoreQuery", (r, u) => Ok(new { score = catalog.tasks.Where(t => doneTasks.Contains(u.Uid + "/" + t.id)).Sum(t => t.score) }));
            Book(bs + "versionConfig", VersionConfig);
            Book(bs + "bannerList", (r, u) => Ok(catalog.banners.Select(b => new { b.id, src = r.Host + "/media/" + b.image }).ToArray()));
            Book(bs + "codeInfo", (r, u) => Fail(NotFound, "unknown QR code"));
            Book(bs + "deviceActivation", (r, u) => Fail(OutOfRange, "no devices left for this code"));
            Book("/common/upload/token", (r, u) => { string t = NewToken(); uploadTokens.Add(t); return Ok(new { uploadToken = t }); });
            Routes["/content/music"] = Music;
            // Upload server: replies {hash, ext} or {error, error_code}.
            Routes["/fileinfo"] = r => { KeyValuePair<string, byte[]> f; string h = (r["sha1"] ?? "").ToLowerInvariant();
                return files.TryGetValue(h, out f) ? (object)new { hash = h, ext = f.Key } : new { error = "file not exist", error_code = 60006 }; };
            Routes["/upload"] = Upload;
            // Store (market base): gift activities.
            Book("/card/activity/getNewArActivity", (r, u) => Ok(catalog.activities.Where(a => !received.Contains(u.Uid + "/" + a.id)).Select(a => new { activity_id = a.id }).ToArray()));
            Book("/Common/GameCard/getActivity", (r, u) => { var a = catalog.activities.FirstOrDefault(x => x.id == r.Int("activity_id"));
                return a == null ? Fail(NotFound, "no such activity") : Ok(new { activity = new { a.id, a.card_list } }); });
            Book("/card/activity/receiveCardActivity", ReceiveActivity);
            Routes["/hotupdate/info"] = HotUpdateInfo;
            // WeiDu: the assist login (the limits a parent set for the user) and the statistics push.
            Routes["/weidu/assist"] = r =>
            {
                var u = Session(r);
                if (u == null)
                    return Fail(Expired, "token invalid");
                int[] l;
                if (!weiduLimits.TryGetValue(u.Uid, out l))
                    return Fail(NotFound, "no limits set for this user");
                return Ok(new { play_times = l[0], game_times = l[1], lock_time = l[2] });
            };
            Routes["/weidu/push"] = r => string.IsNullOrEmpty(r["sign"]) || string.IsNullOrEmpty(r["game_id"]) ? Fail(ArgsInvalid, "sign and game_id required") : Ok(new { received = ++pushes });
            // Test-only: nothing in the app calls these.
            Routes["/__test/pay"] = TestPay;
            Routes["/__test/code"] = r => { string c; return smsCodes.TryGetValue(r["mobile"] + "|" + r["action"], out c) ? Ok(new { code = c }) : Fail(NotFound, "no code sent"); };
            Routes["/__test/weidu/limits"] = r => { weiduLimits[r.Int("uid")] = new[] { r.Int("play_times", 0), r.Int("game_times", 0), r.Int("lock_time", 5) }; return Ok(new { uid = r.Int("uid") }); };
        }

        public static object Handle(Req r)
        {
            lock (Gate)
            {
                Func<Req, object> h;
                if (Routes.TryGetValue(r.Path.TrimEnd('/'), out h))
                    return h(r);
                if (r.Path.StartsWith("/files/"))
                {
                    KeyValuePair<string, byte[]> f;
                    string name = r.Path.Substring(7);
                    if (files.TryGetValue(Path.GetFileNameWithoutExtension(name).ToLowerInvariant(), out f))
                        return new Raw { Type = "image/" + f.Key, Bytes = f.Value };
                }
                if (r.Path.StartsWith("/media/"))
                    return Media(r.Path.Substring(7));
                return new Raw { Status = 404, Type = "text/plain", Bytes = Encoding.UTF8.GetBytes("no handler for " + r.Path) };
            }
        }

        // ---- helpers ----
        static void Book(string path, Func<Req, User, object> h)
        {
            Routes[path] = r => { var u = Session(r); return u == null ? Fail(Expired, "login expired, please log in again") : h(r, u); };
        }

        static User Session(Req r)
        {
            int uid;
            User u;
            return r["token"] != null && tokens.TryGetValue(r["token"], out uid) && uid == r.Int("uid") && users.TryGetValue(uid, out u) ? u : null;
        }

        static object Ok(object data) { return new Dictionary<string, object> { { "http_code", Ok200 }, { "msg", "ok" }, { "data", data } }; }
        static object Fail(int code, string msg) { return new Dictionary<string, object> { { "http_code", code }, { "msg", msg } }; }
        static Dictionary<string, object> POk(params object[] kv)
        {
            var d = new Dictionary<string, object> { { "error_code", 0 } };
            for (int i = 0; i + 1 < kv.Length; i += 2)
                d[(string)kv[i]] = kv[i + 1];
            return d;
        }
        static object PFail(int code, string msg) { return new Dictionary<string, object> { { "error_code", code }, { "error", msg } }; }
        static Raw Text(string type, string text) { return new Raw { Type = type, Bytes = Encoding.UTF8.GetBytes(text) }; }
        static string NewToken() { return Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant(); }
        static int Now() { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        static bool IsPhone(string m) { return m != null && m.Length == 11 && m.All(char.IsDigit); }
        static Goods FindGoods(int id) { return catalog.goods.FirstOrDefault(g => g.id == id); }

        static object PasswordProblem(string once, string twice)
        {
            if (once != twice)
                return PFail(61004, "passwords differ");
            if (once == null || once.Length < 6 || once.Length > 16)
                return PFail(61013, "password must be 6-16 characters");
            return null;
        }

        static bool TakeCode(string mobile, string action, string code)
        {
            string key = mobile + "|" + action, sent;
            if (code == null || !smsCodes.TryGetValue(key, out sent) || sent != code)
                return false;
            smsCodes.Remove(key);
            return true;
        }

        static object NewSession(User u)
        {
            string t = NewToken();
            tokens[t] = u.Uid;
            return POk("uid", u.Uid.ToString(), "token", t, "nickname", u.Nickname, "expire_time", Now() + 30 * 86400, "refresh_token", NewToken());
        }

        static void Revoke(int uid)
        {
            foreach (var t in tokens.Where(p => p.Value == uid).Select(p => p.Key).ToList())
                tokens.Remove(t);
        }

        // ---- passport ----
        static object SendMsg(Req r)
        {
            string mobile = r["mobile"], action = r["action"];
            if (!IsPhone(mobile))
                return PFail(60100, "bad phone number");
            if (action == "register" && byMobile.ContainsKey(mobile))
                return PFail(61005, "phone already registered");
            if ((action == "forget" || action == "checkoldphone") && !byMobile.ContainsKey(mobile))
                return PFail(61002, "no such user");
            string code = Rng.Next(100000, 1000000).ToString();
            smsCodes[mobile + "|" + action] = code;
            Console.WriteLine("[server] verify code for " + mobile + " (" + action + "): " + code);
            return POk();
        }

        static object Register(Req r)
        {
            string mobile = r["mobile"];
            if (!IsPhone(mobile))
                return PFail(60100, "bad phone number");
            if (byMobile.ContainsKey(mobile))
                return PFail(61005, "phone already registered");
            var bad = PasswordProblem(r["passwd_once"], r["passwd_twice"]);
            if (bad != null)
                return bad;
            if (!TakeCode(mobile, "register", r["code"]))
                return PFail(61008, "wrong verify code");
            var u = new User { Uid = nextUid++, Mobile = mobile, Password = r["passwd_once"], Nickname = mobile.Substring(0, 3) + "****" + mobile.Substring(7) };
            users[u.Uid] = u;
            byMobile[mobile] = u;
            return POk("uid", u.Uid.ToString(), "mobile", mobile);
        }

        static object PassportLogin(Req r)
        {
            User u;
            if (!IsPhone(r["mobile"]))
                return PFail(60100, "bad phone number");
            if (!byMobile.TryGetValue(r["mobile"], out u))
                return PFail(61002, "no such user");
            return u.Password == r["passwd"] ? NewSession(u) : PFail(61003, "wrong password");
        }

        static object VirtualLogin(Req r)
        {
            string device = r["device_id"];
            if (string.IsNullOrEmpty(device))
                return PFail(62001, "device_id missing");
            User u;
            if (!guestByDevice.TryGetValue(device, out u))
            {
                u = new User { Uid = nextUid++, Guest = true };
                u.Nickname = "guest_" + u.Uid;
                users[u.Uid] = u;
                guestByDevice[device] = u;
            }
            return NewSession(u);
        }

        static object ChangePasswd(Req r)
        {
            var u = Session(r);
            if (u == null || u.Guest)
                return PFail(62002, "token expired");
            if (u.Password != r["old_passwd"])
                return PFail(61003, "wrong password");
            var bad = PasswordProblem(r["passwd_once"], r["passwd_twice"]);
            if (bad != null)
                return bad;
            u.Password = r["passwd_once"];
            Revoke(u.Uid);
            return POk();
        }

        static object Forget(Req r)
        {
            User u;
            if (!byMobile.TryGetValue(r["mobile"] ?? "", out u))
                return PFail(61002, "no such user");
            var bad = PasswordProblem(r["passwd_once"], r["passwd_twice"]);
            if (bad != null)
                return bad;
            if (!TakeCode(u.Mobile, "forget", r["code"]))
                return PFail(61008, "wrong verify code");
            u.Password = r["passwd_once"];
            Revoke(u.Uid);
            return POk();
        }

        // ---- bookstore: goods and payment ----
        static object GoodsJson(Goods g, User u, string host)
        {
            return new
            {
                g.id, g.book_id, g.name, icon = host + "/media/goods_" + g.id + ".png", g.introduce, g.price, music = g.id + ".mp3",
                audition = host + "/media/goods_" + g.id + "_audition.mp3", g.product_id,
                buy_count = orders.Values.Count(o => o.Paid && o.Goods == g), status = 1, user_goods = owned.Contains(u.Uid + "/" + g.id)
            };
        }

        static object CreateOrder(Req r, User u)
        {
            string type = r["pay_type"];
            var g = type == "apple" ? catalog.goods.FirstOrDefault(x => x.product_id == r["product_id"]) : FindGoods(r.Int("goods_id"));
            if (g == null)
                return Fail(NotFound, "no such goods");
            if (owned.Contains(u.Uid + "/" + g.id))
                return Fail(Repeat, "already bought");
            string payType = type == "WX_APP" ? "wxpay" : type;
            if (payType != "wxpay" && payType != "alipay" && payType != "mirenor" && payType != "apple")
                return Fail(ArgsInvalid, "unknown pay_type");
            var o = new Order { Id = "MO" + (nextOrder++).ToString("D8"), Uid = u.Uid, Goods = g, TradeNo = r["trade_no"] };
            orders[o.Id] = o;
            var data = new Dictionary<string, object> { { "goods_id", g.id }, { "price", g.price }, { "order_id", o.Id }, { "product_id", g.product_id }, { "pay_type", payType } };
            if (payType == "wxpay")
                data["orderInfo"] = new { appid = "wx-stand-in", partnerid = "stand-in", prepayid = o.Id, package = "Sign=WXPay", noncestr = NewToken(), timestamp = Now().ToString(), sign = NewToken() };
            else if (payType == "alipay")
                data["orderInfo"] = "out_trade_no=" + o.Id + "&total_amount=" + g.price + "&subject=" + Uri.EscapeDataString(g.name);
            else if (payType == "mirenor")
                data["orderInfo"] = new { order_id = o.Id, price = g.price, subject = g.name };
            return Ok(data);
        }

        static object PayRecheck(Req r, User u)
        {
            Order o;
            if (!orders.TryGetValue(r["order_id"] ?? "", out o))
                return Fail(NotFound, "no such order");
            if (o.Uid != u.Uid)
                return Fail(Denied, "not your order");
            // An order turns paid here only through /__test/pay (TestPay), never from a notice
            // sent by WeChat Pay, Alipay or Apple as with a real payment backend.
            return o.Paid ? Ok(new { goods_id = o.Goods.id, trade_no = o.TradeNo }) : Fail(PayFailed, "order not paid");
        }

        static object TestPay(Req r)
        {
            Order o;
            if (!orders.TryGetValue(r["order_id"] ?? "", out o))
                return Fail(NotFound, "no such order");
            if (o.Paid)
                return Fail(Repeat, "already paid");
            o.Paid = true;
            o.TradeNo = o.TradeNo ?? "T" + o.Id;
            owned.Add(o.Uid + "/" + o.Goods.id);
            Console.WriteLine("[server] order " + o.Id + " paid: uid " + o.Uid + " owns goods " + o.Goods.id);
            return Ok(new { order_id = o.Id, goods_id = o.Goods.id, trade_no = o.TradeNo });
        }

        static object ResourceLinks(Req r, User u)
        {
            var g = FindGoods(r.Int("goods_id"));
            if (g == null)
                return Fail(NotFound, "no such goods");
            if (!owned.Contains(u.Uid + "/" + g.id))
                return Fail(Denied, "goods not bought");
            return Ok(new { baseLink = r.Host + "/content/music", source = "goods_" + g.id, music = g.id + ".mp3", time = Now() });
        }

        /// <summary>The signed full-story download: sign is the MD5 of the query before it plus the app's key,
        /// as the app makes it; time is the link's, at most an hour old; only for a user who owns the goods
        /// named in source.</summary>
        static object Music(Req r)
        {
            string source = r["source"] ?? "", query = "app_id=" + r["app_id"] + "&source=" + source + "&time=" + r["time"] + "&user_id=" + r["user_id"];
            string sign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(query + MusicAppKey))).ToLowerInvariant();
            int age = Now() - r.Int("time");
            if (r["app_id"] != MusicAppId || r["sign"] != sign || age < 0 || age > MusicLinkSeconds)
                return new Raw { Status = 403, Type = "text/plain", Bytes = Encoding.UTF8.GetBytes("bad sign or expired link") };
            if (!source.StartsWith("goods_") || !owned.Contains(r["user_id"] + "/" + source.Substring(6)))
                return new Raw { Status = 403, Type = "text/plain", Bytes = Encoding.UTF8.GetBytes("not bought") };
            // The reply is a short text labelled audio/mpeg rather than the story's mp3, so a
            // player handed this body gets no playable audio.
            return Text("audio/mpeg", "stand-in full story " + source);
        }

        // ---- bookstore: gallery ----
        static object GalleryJson(GalleryItem g, User u, string host)
        {
            User owner;
            users.TryGetValue(g.Uid, out owner);
            return new
            {
                id = g.Id, uid = g.Uid, nickname = owner != null ? owner.Nickname : "", book_id = g.BookId, role_id = g.RoleId, src = host + "/files/" + g.Src,
                thumbs_up = g.ThumbsUp, report = g.Report, has_thumbs_up = likes.Contains(u.Uid + "/" + g.Id), has_report = reports.Contains(u.Uid + "/" + g.Id)
            };
        }

        static object GalleryOperation(Req r, User u)
        {
            string op = r["operation"];
            if (op == "add")
            {
                string src = r["src"] ?? "";
                if (!files.ContainsKey(Path.GetFileNameWithoutExtension(src).ToLowerInvariant()))
                    return Fail(NotFound, "file not uploaded");
                var item = new GalleryItem { Id = nextGallery++, Uid = u.Uid, BookId = r.Int("book_id"), RoleId = r.Int("role_id"), Src = src, ThumbsUp = Math.Max(0, r.Int("thumbs_up", 0)) };
                gallery[item.Id] = item;
                return Ok(new { gallery_id = item.Id });
            }
            GalleryItem g;
            if (!gallery.TryGetValue(r.Int("id"), out g))
                return Fail(NotFound, "no such card");
            string key = u.Uid + "/" + g.Id;
            if (op == "thumbs_up")
            {
                if (!likes.Add(key))
                    return Fail(Repeat, "already liked");
                g.ThumbsUp++;
                return Ok(new { id = g.Id, thumbs_up = g.ThumbsUp });
            }
            if (op == "report")
            {
                if (!reports.Add(key))
                    return Fail(Repeat, "already reported");
                g.Report++;
                return Ok(new { id = g.Id, report = g.Report });
            }
            if (op == "delete")
            {
                if (g.Uid != u.Uid)
                    return Fail(Denied, "not your card");
                gallery.Remove(g.Id);
                return Ok(new { id = g.Id });
            }
            return Fail(ArgsInvalid, "unknown operation");
        }

        static object GalleryList(Req r, User u)
        {
            int role = r.Int("role_id"), offset = Math.Max(0, r.Int("offset", 0)), size = Math.Max(1, r.Int("page_size", 10));
            IEnumerable<GalleryItem> all = gallery.Values.Where(g => g.RoleId == role);
            Func<GalleryItem, int> by = r["sort"] == "thumbs_up" ? (Func<GalleryItem, int>)(g => g.ThumbsUp) : g => g.Id;
            all = r["sort_type"] == "asc" ? all.OrderBy(by).ThenBy(g => g.Id) : all.OrderByDescending(by).ThenByDescending(g => g.Id);
            var list = all.ToList();
            var page = list.Skip(offset).Take(size).Select(g => GalleryJson(g, u, r.Host)).ToArray();
            return Ok(new { total_count = list.Count, offset, page_size = size, next_offset = offset + page.Length, list = page });
        }

        // ---- bookstore: tasks, books, store gifts ----
        static object DoneTask(Req r, User u)
        {
            var t = catalog.tasks.FirstOrDefault(x => x.id == r.Int("task_id"));
            if (t == null)
                return Fail(NotFound, "no such task");
            if (!doneTasks.Add(u.Uid + "/" + t.id))
                return Fail(Repeat, "task already done");
            return Ok(new { task_id = t.id, t.score });
        }

        static object VersionConfig(Req r, User u)
        {
            int book = r.Int("book_id");
            if (!Directory.Exists(Path.Combine(resRoot, "books", book.ToString())))
                return Fail(NotFound, "no resources for book " + book);
            return Ok(new { book_id = book, version = r["version"], source_url = r.Host + "/res/books/" + book });
        }

        static object ReceiveActivity(Req r, User u)
        {
            var a = catalog.activities.FirstOrDefault(x => x.id == r.Int("activity_id"));
            if (a == null)
                return Fail(NotFound, "no such activity");
            if (!received.Add(u.Uid + "/" + a.id))
                return Fail(Repeat, "already received");
            return Ok(new { activity_id = a.id });
        }

        // ---- upload server ----
        static object Upload(Req r)
        {
            byte[] data;
            if (!uploadTokens.Contains(r["uploadToken"] ?? ""))
                return new { error = "upload token invalid", error_code = 60001 };
            if (!r.Files.TryGetValue("file", out data))
                return new { error = "file missing", error_code = 60002 };
            string hash = Convert.ToHexString(SHA1.HashData(data)).ToLowerInvariant();
            if (!string.IsNullOrEmpty(r["sha1"]) && !string.Equals(r["sha1"], hash, StringComparison.OrdinalIgnoreCase))
                return new { error = "sha1 mismatch", error_code = 60003 };
            string ext = Path.GetExtension(r["filename"] ?? r.FileNames["file"]).TrimStart('.').ToLowerInvariant();
            files[hash] = new KeyValuePair<string, byte[]>(ext.Length > 0 ? ext : "png", data);
            return new { hash, ext = files[hash].Key };
        }

        // ---- hot update ----
        static object HotUpdateInfo(Req r)
        {
            if (string.IsNullOrEmpty(r["gameid"]) || string.IsNullOrEmpty(r["version_res"]))
                return new { http_code = ArgsInvalid.ToString(), msg = "gameid and version_res required" };
            string dir = Path.Combine(resRoot, "hotupdate"), res = r.Host + "/res";
            // Every asked version is known; its files (if any) are under <res>/hotupdate/version_<v>/brararix/.
            var versions = (Directory.Exists(dir) ? Directory.GetDirectories(dir, "version_*").Select(d => Path.GetFileName(d).Substring(8)) : new string[0])
                .Append(r["version_res"]).Distinct().OrderBy(v => v).ToArray();
            string latest = versions.Last();
            var resource = versions.Select(v => new { version_res_current = v, version_res_next = latest, path_resource = "hotupdate", force_update = false, status = "1", data_custom = "" }).ToArray();
            return new
            {
                http_code = Ok200.ToString(), msg = "ok",
                data = new { name = r["gameid"], version_latest = string.Join(".", latest.ToCharArray()), ver_res_latest = latest,
                    server_resource_online = res, server_resource_online_ip = res, server_resource_local_ip = res, resource }
            };
        }

        /// <summary>A version with no hot-update folder has nothing new: an empty resconfig.</summary>
        public static Raw EmptyHotUpdateConfig(string relative)
        {
            var parts = relative.Split('/');
            if (parts.Length != 4 || parts[0] != "hotupdate" || !parts[1].StartsWith("version_") || parts[3] != "resconfig.xml")
                return null;
            return Text("text/xml", "<config res_version=\"" + parts[1].Substring(8) + "\"></config>");
        }

        // ---- blank media: images, sounds and web pages that real servers would host ----
        static Raw Media(string name)
        {
            // Every .png or .jpg name gets the same one-pixel PNG, typed image/png even for .jpg,
            // where a real host serves the named picture.
            if (name.EndsWith(".png") || name.EndsWith(".jpg"))
                return new Raw { Type = "image/png", Bytes = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==") };
            if (name.EndsWith(".html"))
                return Text("text/html", "<html><body><p>stand-in page " + name + "</p></body></html>");
            return Text(name.EndsWith(".mp3") ? "audio/mpeg" : "application/octet-stream", "stand-in media " + name);
        }
    }
}
