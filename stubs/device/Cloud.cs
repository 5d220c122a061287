// Stand-in for the vendor's cloud service: POST /gateway/api (msgTypes 104, 111, 113, 310, 311, 321, 330, 331, 332, 340), /log/upload, update files and share links.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace DeviceStub;

public static class Cloud
{
    static Uri Base;
    static string UpdateDir, LogDir;
    static readonly ConcurrentDictionary<string, string> SentCodes = new();   // areaCode+phone -> code "sent" by SMS

    public static void Init(Uri cloud)
    {
        Base = cloud;
        UpdateDir = Path.Combine(Store.Dir, "cloud", "update");
        LogDir = Path.Combine(Store.Dir, "cloud", "logs");
        Directory.CreateDirectory(UpdateDir);
        Directory.CreateDirectory(LogDir);
    }

    static string R(int code, params (string, object)[] more) => Js.Obj(false, new (string, object)[] { ("code", code) }.Concat(more).ToArray());

    /// <summary>Lenient read of a key in the head or body part (the client's bodies are not always valid JSON).</summary>
    static string Get(string text, string key)
    {
        var m = Regex.Match(text, "\"" + key + "\"\\s*:\\s*(?:\"((?:[^\"\\\\]|\\\\.)*)\"|([^,}\\]]*))");
        return !m.Success ? "" : m.Groups[1].Success ? Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1") : m.Groups[2].Value.Trim();
    }

    public static async Task Gateway(HttpContext c)
    {
        string text = await new StreamReader(c.Request.Body, Encoding.UTF8).ReadToEndAsync();
        int at = text.IndexOf("\"body\"", StringComparison.Ordinal);
        string head = at < 0 ? text : text[..at], body = at < 0 ? "" : text[at..];
        string B(string k) => Get(body, k);
        string session = Get(head, "sessionId");
        string phone;
        lock (Store.Lock) phone = Store.S.Sessions.GetValueOrDefault(session ?? "");
        string reply = Get(head, "msgType") switch
        {
            "104" => Version(),
            "111" => R(404),
            "113" => Stats(body),
            "321" => R(200, ("data", new Raw(Js.Obj(false, ("isInternal", 0))))),
            "310" => SendCode(B("areaCode") + B("account")),
            "311" => Register(B("areaCode"), B("account"), B("verifyCode"), session, phone),
            "330" => phone == null ? R(300) : CreateShare(body, phone),
            "331" => phone == null ? R(300) : ListShares(B("deviceSn"), phone),
            "332" => phone == null ? R(300) : CancelShares(body, phone),
            "340" => phone == null ? R(407) : Bind(B("deviceSn"), B("localAccount"), phone),
            _ => R(400)
        };
        c.Response.ContentType = "application/json; charset=utf-8";
        await c.Response.WriteAsync(reply);
    }

    // ---------- update check: the newest client is the one file in cloud/update (its name's digits give the version) ----------
    static string Version()
    {
        var f = new DirectoryInfo(UpdateDir).EnumerateFiles().Where(x => x.Name != "desc.txt").OrderByDescending(x => x.LastWriteTimeUtc).FirstOrDefault();
        if (f == null) return R(404);
        var digits = Regex.Matches(f.Name, @"\d+").Select(m => m.Value).Concat(Enumerable.Repeat("0", 4)).Take(4);
        string desc = File.Exists(Path.Combine(UpdateDir, "desc.txt")) ? File.ReadAllText(Path.Combine(UpdateDir, "desc.txt")).Trim() : "";
        string md5;
        using (var s = f.OpenRead()) md5 = Convert.ToHexStringLower(MD5.HashData(s));
        return R(200, ("data", new Raw(Js.Obj(false, ("versionCode", string.Join(".", digits)), ("versionDesc", desc.Replace(",", " ")),
            ("firmwareMd5", md5), ("firmwareUrl", new Uri(Base, "/update/" + Uri.EscapeDataString(f.Name)).ToString()), ("firmwareSize", f.Length)))));
    }

    public static IResult UpdateFile(string name)
    {
        string p = Path.Combine(UpdateDir, Path.GetFileName(name));
        return File.Exists(p) ? Results.File(p, "application/octet-stream") : Results.NotFound();
    }

    // ---------- statistics and logs ----------
    static string Stats(string body)
    {
        lock (Store.Lock) File.AppendAllText(Path.Combine(Store.Dir, "cloud", "statistics.log"), DateTime.Now.ToString("s") + " " + body.Trim() + "\n");
        return R(200);
    }

    public static void SaveLog(string name, string text) => File.WriteAllText(Path.Combine(LogDir, name), text);

    public static async Task LogUpload(HttpContext c)
    {
        string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff");
        if (!c.Request.HasFormContentType)
        {
            await using (var fs = File.Create(Path.Combine(LogDir, stamp + ".bin"))) await c.Request.Body.CopyToAsync(fs);
            await c.Response.WriteAsync(R(200));
            return;
        }
        var form = await c.Request.ReadFormAsync();
        SaveLog(stamp + ".txt", string.Join("\n", form.Select(kv => kv.Key + "=" + kv.Value)) + "\n");
        foreach (var f in form.Files)
        {
            await using var fs = File.Create(Path.Combine(LogDir, stamp + "-" + Path.GetFileName(f.FileName)));
            await f.CopyToAsync(fs);
        }
        await c.Response.WriteAsync(R(200));
    }

    // ---------- phone registration (the SMS code is written to the console instead of being sent) ----------
    static string SendCode(string who)
    {
        if (who.Length < 3) return R(501);
        string code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
        SentCodes[who] = code;
        Console.WriteLine("cloud: SMS code for " + who + " is " + code);
        return R(200);
    }

    static string Register(string area, string account, string verify, string session, string sessionPhone)
    {
        if (string.IsNullOrEmpty(verify))
            return sessionPhone != null ? R(200, ("data", new Raw(Js.Obj(false, ("sessionId", session))))) : R(300);
        if (!SentCodes.TryGetValue(area + account, out string sent) || sent != verify) return R(406);
        SentCodes.TryRemove(area + account, out _);
        string id = Store.RandomString(32);
        lock (Store.Lock) { Store.S.Sessions[id] = area + "|" + account; Store.Save(); }
        return R(200, ("data", new Raw(Js.Obj(false, ("sessionId", id)))));
    }

    // ---------- device binding ----------
    static string Bind(string sn, string local, string phone)
    {
        lock (Store.Lock)
        {
            string key = sn + "/" + local;
            if (Store.S.Bindings.TryGetValue(key, out string was)) return R(was == phone ? 405 : 600);
            Store.S.Bindings[key] = phone;
            Store.Save();
        }
        return R(200);
    }

    /// <summary>Area code and phone bound to a device account ("" when none); the device reports them at login.</summary>
    public static (string area, string phone) BoundPhone(string sn, string local)
    {
        lock (Store.Lock)
        {
            if (!Store.S.Bindings.TryGetValue(sn + "/" + local, out string p)) return ("", "");
            int i = p.IndexOf('|');
            return (p[..i], p[(i + 1)..]);
        }
    }

    // ---------- share links ----------
    static long Ms => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

    static string CreateShare(string body, string phone)
    {
        string B(string k) => Get(body, k);
        int list = body.IndexOf("\"shareFileList\"", StringComparison.Ordinal);
        var files = Regex.Matches(list < 0 ? "" : body[list..], "\"path\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"").Select(m => Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1")).ToList();
        if (files.Count == 0 && B("shareUrl") != "") files.Add(B("shareUrl"));
        if (files.Count == 0) return R(403);
        int.TryParse(B("shareValidity"), out int days);
        long.TryParse(B("shareSize"), out long size);
        long.TryParse(B("shareUpdateTime"), out long upd);
        var s = new Share { ShareId = Store.RandomString(12), DeviceSn = B("deviceSn"), LocalAccount = B("localAccount"), Phone = phone,
            Title = B("shareTitle"), Url = B("shareUrl"), Password = Store.RandomString(4), Type = int.TryParse(B("shareType"), out int t) ? t : 4,
            Folder = B("shareFolder") == "1" ? 1 : 0, LivePhoto = B("livePhoto") == "1" ? 1 : 0, Size = size, UpdateTime = upd, CreateTime = Ms, Files = files };
        s.ExpireTime = days > 0 ? s.CreateTime + days * 86400000L : -1;
        lock (Store.Lock) { Store.S.Shares.Add(s); Store.Save(); }
        return R(200, ("data", new Raw(Js.Obj(false, ("linkUrl", Link(s)), ("linkPassword", s.Password)))));
    }

    static string Link(Share s) => new Uri(Base, "/s/" + s.ShareId).ToString();

    static string ListShares(string sn, string phone)
    {
        List<Share> mine;
        lock (Store.Lock) mine = Store.S.Shares.Where(s => s.Phone == phone && (sn == "" || s.DeviceSn == sn)).ToList();
        var items = mine.Select(s => Js.Obj(false, ("shareId", s.ShareId), ("shareType", s.Type), ("expireTime", s.ExpireTime), ("createTime", s.CreateTime),
            ("linkUrl", Link(s)), ("linkPassword", s.Password), ("browseNumber", s.Browse), ("downloadNumber", s.Downloads), ("shareTitle", s.Title),
            ("shareUrl", s.Url), ("shareFolder", s.Folder), ("shareUpdateTime", s.UpdateTime), ("shareSize", s.Size), ("livePhoto", s.LivePhoto)));
        return R(200, ("data", new Raw(Js.Obj(false, ("currentTime", Ms), ("shareRecordList", Js.Arr(items))))), ("success", new Raw("true")));
    }

    static string CancelShares(string body, string phone)
    {
        int at = body.IndexOf("\"shareIdList\"", StringComparison.Ordinal);
        string list = at < 0 ? "" : body[at..(body.IndexOf(']', at) + 1)];
        var ids = Regex.Matches(list, "\"([^\"]+)\"").Select(m => m.Groups[1].Value).Skip(1).ToHashSet();
        lock (Store.Lock) { Store.S.Shares.RemoveAll(s => s.Phone == phone && ids.Contains(s.ShareId)); Store.Save(); }
        return R(200);
    }

    /// <summary>The device's get_share_link_list_dl_count: its live share links and their download counts.</summary>
    public static string DownloadCounts(string sn)
    {
        List<Share> mine;
        lock (Store.Lock) mine = Store.S.Shares.Where(s => s.DeviceSn == sn && (s.ExpireTime < 0 || s.ExpireTime > Ms)).ToList();
        return Js.Obj(false, ("code", 0), ("msg", ""), ("shareLinkNumber", mine.Count),
            ("shareLinkDownloadCountList", Js.Arr(mine.Select(s => Js.Obj(false, ("shareId", s.ShareId), ("downloadNumber", s.Downloads))))));
    }

    /// <summary>A share link: /s/ID?pwd=PASSWORD[&amp;i=N] sends the N-th shared file from the device's disk and counts the download.</summary>
    public static IResult ShareDownload(string id, string pwd, int? i)
    {
        Share s;
        lock (Store.Lock) s = Store.S.Shares.FirstOrDefault(x => x.ShareId == id);
        if (s == null || (s.ExpireTime > 0 && s.ExpireTime < Ms)) return Results.NotFound();
        lock (Store.Lock) { s.Browse++; Store.Save(); }
        if (pwd != s.Password) return Results.Text("password required: ?pwd=\n", statusCode: 403);
        int n = i ?? 0;
        string local = n >= 0 && n < s.Files.Count ? Device.ReadableShareFile(s.Files[n]) : null;
        if (local == null) return Results.Text(string.Join("\n", s.Files.Select((f, k) => k + " " + f)) + "\n");
        lock (Store.Lock) { s.Downloads++; Store.Save(); }
        return Results.File(local, "application/octet-stream", Path.GetFileName(local));
    }
}
