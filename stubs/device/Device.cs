// Stand-in for the storage device's REST API (rest/1.0 and rest/1.1: login, config, quota, file, task) over folders in the data folder.
using System.Collections.Concurrent;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace DeviceStub;

public record Disk(string Uuid, string DevPath, string Type, string Name, string Root);

public static class Device
{
    const int MaxTries = 5;
    static string LanIp;
    static readonly ConcurrentDictionary<string, long> Tokens = new();   // md5(code+time) -> login time
    static readonly ConcurrentDictionary<int, (int Code, long Size)> TaskResults = new();
    static readonly ConcurrentQueue<string> Log = new();
    static int lastTask, tries = MaxTries;
    static long lockedUntil;
    public static List<Disk> Disks;

    public static void Init(string lanIp, Uri cloud)
    {
        LanIp = lanIp;
        string d = Path.Combine(Store.Dir, "disks");
        Disks = new() { new("uuid-" + Store.S.Serial + "-1", "/mnt/disk_a1", "disk_a", "Disk1", Path.Combine(d, "disk_a1")),
                        new("uuid-" + Store.S.Serial + "-2", "/mnt/share", "share", "Share", Path.Combine(d, "share")) };
        foreach (var k in Disks) Directory.CreateDirectory(k.Root);
        Directory.CreateDirectory(Path.Combine(Store.Dir, "thumbs"));
    }

    // ---------- discovery (the answer the SADP stand-in asks for; no token) ----------
    public static Task Discover(HttpContext c) => Reply(c, Js.Obj(false, ("product_model", Store.S.Model), ("serial_number", Store.S.Serial),
        ("mac", Store.S.Mac), ("version", Store.S.Version), ("activated", Store.S.Activated), ("uid", Store.S.Uid), ("ip", LanIp)));

    public static async Task Handle(HttpContext c, string ver, string file)
    {
        var q = c.Request.Query;
        string action = q["action"];
        Remember(c.Request.Method + " " + file + " " + action + " " + q["path"]);
        if (file == "login" && action is "login" or "set_account" or "change_account")
        {
            string body = await new StreamReader(c.Request.Body, Encoding.UTF8).ReadToEndAsync();
            await Reply(c, Account(action, body));
            return;
        }
        if (!Tokens.ContainsKey(q["access_token"].ToString().Split(':')[0]))
        {
            await Reply(c, Js.Obj(true, ("code", -1004), ("msg", "Access_token invalid!")));
            return;
        }
        string r = (file, action) switch
        {
            ("login", "look_single_user") => LookUser(),
            ("login", "logout") => Logout(q["access_token"]),
            ("config", "get_sys_info") => SysInfo(),
            ("config", "get_cap_info") => Js.Obj(true, ("code", 0), ("rconn_type", "TUTK"), ("wifi", 0)),
            ("config", "get_qrcode_info") => Js.Obj(true, ("code", 0), ("v", "1"), ("sn", Store.S.Serial), ("vn", Store.S.Version),
                ("mac", Store.S.Mac), ("model", Store.S.Model), ("info", Store.S.Uid)),
            ("config", "get_eth_info") => Js.Obj(true, ("code", 0), ("ip", LanIp), ("mac", Store.S.Mac)),
            ("config", "format") => Format(q["disk_uuid"], q["disk_type"]),
            ("config", "get_yunlog") => YunLog(q["checkid"]),
            ("quota", "get_space") => Space(),
            ("file", "get_list") => List(q["path"]),
            ("file", "get_info") => Info(q["path"]),
            ("file", "count_dir") => CountDir(q["path"]),
            ("file", "get_backup_upload_path") => BackupPath(q["dir_name"]),
            ("file", "get_share_link_list_dl_count") => Cloud.DownloadCounts(Store.S.Serial),
            ("file", "mkdir") => Mkdir(q["path"]),
            ("file", "rename") => Rename(q["old_name"], q["new_name"]),
            ("file", "delete") => Delete(q["path"], q["recycle"]),
            ("file", "recycle_get_list") => RecycleList(),
            ("file", "file_recovery") => Recover(q["recyclepath"]),
            ("file", "recycle_file_delete") => RecycleDelete(q["recyclepath"]),
            ("file", "recycle_clear") => RecycleClear(),
            ("file", "upload") => await Upload(c, q["path"], q["temp_suffix"], q["mtime"]),
            ("file", "upload_thumbnail") => await UploadThumb(c, q["path"], q["quality"]),
            ("file", "download") => await Download(c, q["path"], q["offset"]),
            ("file", "get_thumbnail") => await Thumb(c, q["path"], q["quality"], false),
            ("file", "moviethumb_download") => await Thumb(c, q["path"], "3", true),
            ("task", "add_multi_task") => AddTasks(await new StreamReader(c.Request.Body, Encoding.UTF8).ReadToEndAsync()),
            ("task", "get_task_process") => TaskProcess(q["task_id"]),
            ("task", "get_task_status") => Js.Obj(true, ("errmsg", 0)),
            _ => Js.Obj(true, ("code", -2605))
        };
        if (r != null) await Reply(c, r);
    }

    static Task Reply(HttpContext c, string json)
    {
        c.Response.StatusCode = 200;
        c.Response.ContentType = "application/json; charset=utf-8";
        c.Response.Headers.Connection = "close";
        return c.Response.WriteAsync(json + "\n");
    }

    static void Remember(string line)
    {
        Log.Enqueue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + line);
        while (Log.Count > 500) Log.TryDequeue(out _);
    }

    // ---------- login ----------
    static string Field(string body, string key)
    {
        var m = Regex.Match(body, "\"" + key + "\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");
        return m.Success ? Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1") : null;
    }

    static string Account(string action, string body)
    {
        string user = Field(body, "user_name"), pass = Field(body, "password");
        lock (Store.Lock)
        {
            var s = Store.S;
            if (action == "set_account")
            {
                if (s.Activated) return Js.Obj(true, ("code", -1102));
                if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(pass)) return Js.Obj(true, ("code", -1111));
                s.User = user; s.Password = pass; s.Activated = true;
                Store.Save();
                return Js.Obj(true, ("code", 0));
            }
            if (!s.Activated) return Js.Obj(true, ("code", -1100));
            if (user != s.User) return Js.Obj(true, ("code", -1111));
            if (Store.Now < lockedUntil) return Js.Obj(true, ("code", -1104), ("remaining_time", 0));
            if (pass != s.Password)
            {
                if (--tries <= 0) { lockedUntil = Store.Now + 600; tries = MaxTries; return Js.Obj(true, ("code", -1104), ("remaining_time", 0)); }
                return Js.Obj(true, ("code", -1103), ("remaining_time", tries));
            }
            tries = MaxTries;
            if (action == "change_account")
            {
                string nu = Field(body, "new_user_name"), np = Field(body, "new_password");
                if (!string.IsNullOrEmpty(nu)) s.User = nu;
                if (!string.IsNullOrEmpty(np)) s.Password = np;
                Store.Save();
                return Js.Obj(true, ("code", 0));
            }
            string code = Store.RandomString(16), time = Store.Now.ToString();
            Tokens[Store.Md5Hex(code + time)] = Store.Now;
            var (area, phone) = Cloud.BoundPhone(s.Serial, s.User);
            return Js.Obj(true, ("code", 0), ("access_tokencode", code), ("time", long.Parse(time)), ("user_id", 1), ("role", "admin"), ("nickname", s.User),
                ("account_id", phone == "" ? "" : "acc" + phone), ("account_name", phone), ("area_code", area), ("remaining_time", tries));
        }
    }

    static string LookUser()
    {
        var (area, phone) = Cloud.BoundPhone(Store.S.Serial, Store.S.User);
        return Js.Obj(true, ("code", 0), ("account_name", phone), ("nickname", Store.S.User), ("user_id", 1),
            ("account_id", phone == "" ? "" : "acc" + phone), ("area_code", area));
    }

    static string Logout(string token)
    {
        Tokens.TryRemove(token.Split(':')[0], out _);
        return Js.Obj(true, ("code", 0));
    }

    // ---------- config / quota ----------
    static string SysInfo() => Js.Obj(true, ("product_model", Store.S.Model), ("serial_number", Store.S.Serial), ("rcode", ""), ("mac", Store.S.Mac),
        ("wlanmac", ""), ("AP_mac", ""), ("mem_type", "DDR3"), ("mem_size", 1024), ("version", Store.S.Version), ("versionID", "1"),
        ("Cooperative", ""), ("version_code", Regex.Replace(Store.S.Version.Split(' ')[0], "[^0-9]", "")), ("board_type", ""),
        ("disk_info", new Raw(Js.Obj(true, ("model", ""), ("version", "")))));

    static string Space() => Js.Obj(true, ("code", 0), ("disk_list", Js.Arr(Disks.Select(d =>
    {
        long used = DirSize(new DirectoryInfo(d.Root));
        return Js.Obj(true, ("status", "mounted"), ("external_disk", 0), ("major_disk", d.Type == "disk_a" ? 1 : 0), ("disk_type", d.Type),
            ("disk_format", "ext4"), ("disk_name", d.Name), ("disk_nickname", d.Name), ("disk_uuid", d.Uuid), ("disk_path", d.DevPath),
            ("total_space", used + new DriveInfo(d.Root).AvailableFreeSpace), ("used", used));
    }))));

    static string Format(string uuid, string type)
    {
        var d = Disks.FirstOrDefault(x => (!string.IsNullOrEmpty(uuid) && x.Uuid == uuid) || (string.IsNullOrEmpty(uuid) && x.Type == type));
        if (d == null) return Js.Obj(true, ("code", -2005));
        foreach (var e in new DirectoryInfo(d.Root).EnumerateFileSystemInfos()) Remove(e.FullName);
        lock (Store.Lock) { Store.S.Recycle.RemoveAll(r => Map(r.RecyclePath).disk == d); Store.Save(); }
        return Js.Obj(true, ("code", 0));
    }

    static string YunLog(string checkid)
    {
        Cloud.SaveLog("device-" + Store.S.Serial + "-" + Regex.Replace(checkid ?? "", "[^0-9A-Za-z]", "") + ".log", string.Join("\n", Log) + "\n");
        return Js.Obj(true, ("code", 0));
    }

    // ---------- paths ----------
    /// <summary>Device path (/mnt/disk_a1/a/b) to the disk and the real path under the data folder; null when outside any disk.</summary>
    public static (Disk disk, string local) Map(string dev)
    {
        if (string.IsNullOrEmpty(dev)) return (null, null);
        dev = dev.TrimEnd('/');
        foreach (var d in Disks)
        {
            if (dev != d.DevPath && !dev.StartsWith(d.DevPath + "/")) continue;
            var parts = dev[d.DevPath.Length..].Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Any(p => p == ".." || p == ".")) return (null, null);
            return (d, Path.Combine(new[] { d.Root }.Concat(parts).ToArray()));
        }
        return (null, null);
    }

    static string ToDev(Disk d, string local) => d.DevPath + local[d.Root.Length..].Replace(Path.DirectorySeparatorChar, '/');
    public static string ToDev(string local) { var d = Disks.First(x => local.StartsWith(x.Root)); return ToDev(d, local); }

    static bool Exists(string p) => p != null && (File.Exists(p) || Directory.Exists(p));
    static FileSystemInfo Fsi(string p) => Directory.Exists(p) ? new DirectoryInfo(p) : new FileInfo(p);
    static long Unix(DateTime t) => Math.Max(1, new DateTimeOffset(t.ToUniversalTime()).ToUnixTimeSeconds());
    static bool Hidden(FileSystemInfo e) => e.Name == ".recycle" || e.Name.Contains(".temptd_");

    static long DirSize(DirectoryInfo d) =>
        d.EnumerateFiles("*", new EnumerationOptions { RecurseSubdirectories = true, AttributesToSkip = 0 }).Sum(f => f.Length);

    static (string, object)[] Entry(FileSystemInfo e) =>
        new (string, object)[] { ("isdir", e is DirectoryInfo), ("size", e is FileInfo f ? f.Length : 0L), ("ctime", Unix(e.CreationTime)),
            ("mtime", Unix(e.LastWriteTime)), ("writeable", 1) };

    static string Unique(string p)
    {
        if (!Exists(p)) return p;
        string dir = Path.GetDirectoryName(p), ext = Directory.Exists(p) ? "" : Path.GetExtension(p);
        string stem = Path.GetFileName(p)[..^ext.Length];
        for (int i = 1; ; i++)
        {
            string n = Path.Combine(dir, stem + "(" + i + ")" + ext);
            if (!Exists(n)) return n;
        }
    }

    static void Remove(string p)
    {
        if (Directory.Exists(p)) Directory.Delete(p, true);
        else if (File.Exists(p)) File.Delete(p);
    }

    static void MoveTo(string from, string to)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(to));
        if (Directory.Exists(from)) Directory.Move(from, to); else File.Move(from, to);
    }

    static void CopyTo(string from, string to)
    {
        if (File.Exists(from)) { File.Copy(from, to, true); return; }
        Directory.CreateDirectory(to);
        foreach (var e in new DirectoryInfo(from).EnumerateFileSystemInfos()) CopyTo(e.FullName, Path.Combine(to, e.Name));
    }

    // ---------- file: listing and information ----------
    static string List(string path)
    {
        var (d, p) = Map(path);
        if (d == null || !Directory.Exists(p)) return Js.Obj(true, ("code", -2005));
        var items = new DirectoryInfo(p).EnumerateFileSystemInfos().Where(e => !Hidden(e)).OrderBy(e => e is FileInfo).ThenBy(e => e.Name)
            .Select(e => Js.Obj(true, Entry(e).Append(("name", e.Name)).ToArray())).ToList();
        return Js.Obj(true, ("code", 0), ("count", items.Count), ("list", Js.Arr(items)));
    }

    static string Info(string path)
    {
        var (d, p) = Map(path);
        if (!Exists(p)) return Js.Obj(true, ("code", -2005));
        return Js.Obj(true, new (string, object)[] { ("path", ToDev(d, p)) }.Concat(Entry(Fsi(p))).ToArray());
    }

    static string CountDir(string path)
    {
        var (d, p) = Map(path);
        if (!Directory.Exists(p)) return Js.Obj(true, ("code", -2005));
        var all = new DirectoryInfo(p).EnumerateFileSystemInfos("*", new EnumerationOptions { RecurseSubdirectories = true, AttributesToSkip = 0 })
            .Where(e => !e.FullName.Contains("/.recycle") && !e.Name.Contains(".temptd_")).ToList();
        return Js.Obj(true, ("path", ToDev(d, p)), ("dir_count", all.Count(e => e is DirectoryInfo)), ("file_count", all.Count(e => e is FileInfo)),
            ("total_size", all.OfType<FileInfo>().Sum(f => f.Length)));
    }

    static string BackupPath(string dirName)
    {
        var d = Disks[0];
        string name = Regex.Replace(string.IsNullOrEmpty(dirName) ? "PC" : dirName, @"[/\\:,]", "_");
        string p = Path.Combine(d.Root, "Backup", name);
        Directory.CreateDirectory(p);
        return Js.Obj(true, ("code", 0), ("path", ToDev(d, p)));
    }

    // ---------- file: changes ----------
    static string Mkdir(string path)
    {
        var (d, p) = Map(path);
        if (d == null || p == d.Root || !Directory.Exists(Path.GetDirectoryName(p))) return Js.Obj(true, ("code", -2025));
        p = Unique(p);
        var di = Directory.CreateDirectory(p);
        return Js.Obj(true, ("code", 0), ("ctime", Unix(di.CreationTime)), ("mtime", Unix(di.LastWriteTime)), ("path", ToDev(d, p)));
    }

    static string Rename(string oldName, string newName)
    {
        var (d, from) = Map(oldName);
        var (d2, to) = Map(newName);
        // a rename names the entry anew in its own folder; a new name with "/" in it is refused
        if (!Exists(from) || d2 == null || Exists(to) || from == d.Root || Path.GetDirectoryName(to) != Path.GetDirectoryName(from))
            return Js.Obj(true, ("code", -2009));
        MoveTo(from, to);
        return Js.Obj(true, new (string, object)[] { ("code", 0) }.Concat(Entry(Fsi(to))).Append(("path", ToDev(d2, to))).ToArray());
    }

    static string Delete(string path, string recycle)
    {
        var (d, p) = Map(path);
        if (!Exists(p) || p == d.Root) return Js.Obj(true, ("code", -2009));
        if (recycle == "1" && !p.StartsWith(Path.Combine(d.Root, ".recycle")))
        {
            var e = Fsi(p);
            long now = Store.Now;
            string bin = Unique(Path.Combine(d.Root, ".recycle", e.Name + "_" + now));
            var item = new RecycleItem { SrcPath = ToDev(d, p), RecyclePath = ToDev(d, bin), DelTime = now, MTime = Unix(e.LastWriteTime),
                IsDir = e is DirectoryInfo ? 1 : 0, Size = e is FileInfo f ? f.Length : DirSize((DirectoryInfo)e) };
            MoveTo(p, bin);
            lock (Store.Lock) { Store.S.Recycle.Add(item); Store.Save(); }
        }
        else
        {
            Remove(p);
            string dev = ToDev(d, p);
            lock (Store.Lock) { Store.S.Recycle.RemoveAll(r => r.RecyclePath == dev); Store.Save(); }
        }
        return Js.Obj(true, ("code", 0));
    }

    // ---------- recycle bin ----------
    static string RecycleList()
    {
        List<RecycleItem> items;
        lock (Store.Lock) items = Store.S.Recycle.Where(r => Exists(Map(r.RecyclePath).local)).ToList();
        return Js.Obj(true, ("total", items.Count), ("list", Js.Arr(items.Select(r => Js.Obj(true, ("isdir", r.IsDir), ("size", r.Size),
            ("deltime", r.DelTime), ("mtime", r.MTime), ("srcpath", r.SrcPath), ("recyclepath", r.RecyclePath)))))) ;
    }

    static RecycleItem Take(string recyclePath)
    {
        lock (Store.Lock)
        {
            var r = Store.S.Recycle.FirstOrDefault(x => x.RecyclePath == recyclePath?.TrimEnd('/'));
            if (r != null) { Store.S.Recycle.Remove(r); Store.Save(); }
            return r;
        }
    }

    static string Recover(string recyclePath)
    {
        var r = Take(recyclePath);
        string from = r == null ? null : Map(r.RecyclePath).local;
        if (!Exists(from)) return Js.Obj(true, ("code", -2005));
        MoveTo(from, Unique(Map(r.SrcPath).local));
        return Js.Obj(true, ("code", 0));
    }

    static string RecycleDelete(string recyclePath)
    {
        var r = Take(recyclePath);
        if (r == null) return Js.Obj(true, ("code", -2005));
        Remove(Map(r.RecyclePath).local);
        return Js.Obj(true, ("code", 0));
    }

    static string RecycleClear()
    {
        lock (Store.Lock) { Store.S.Recycle.Clear(); Store.Save(); }
        foreach (var d in Disks) Remove(Path.Combine(d.Root, ".recycle"));
        return Js.Obj(true, ("code", 0));
    }

    // ---------- transfers ----------
    static async Task<string> Upload(HttpContext c, string path, string suffix, string mtime)
    {
        var (d, p) = Map(path);
        if (d == null || p == d.Root || !Directory.Exists(Path.GetDirectoryName(p))) return Js.Obj(true, ("code", -2025));
        long? len = c.Request.ContentLength;
        if (len > new DriveInfo(d.Root).AvailableFreeSpace) return Js.Obj(true, ("code", "-2040"));
        string temp = p + ".temptd_" + suffix;
        long got = 0;
        try
        {
            await using var fs = new FileStream(temp, FileMode.Append);
            var buf = new byte[1 << 20];
            int n;
            while ((n = await c.Request.Body.ReadAsync(buf)) > 0) { await fs.WriteAsync(buf.AsMemory(0, n)); got += n; }
        }
        catch (Exception) { return null; }   // the client went away; the temporary file keeps what came, for resuming
        if (len != null && got != len) return null;
        if (c.Request.Query["mode"] == "1" && File.Exists(p)) File.Delete(p);   // cover, else keep both
        string final = Unique(p);
        File.Move(temp, final);
        if (long.TryParse(mtime, out long mt) && mt > 0) File.SetLastWriteTimeUtc(final, DateTimeOffset.FromUnixTimeSeconds(mt).UtcDateTime);
        return Js.Obj(true, ("code", 0), ("path", ToDev(d, final)), ("size", new FileInfo(final).Length));
    }

    static string ThumbFile(string dev, string quality) => Path.Combine(Store.Dir, "thumbs", Store.Md5Hex(dev) + "_" + quality + ".jpg");

    static async Task<string> UploadThumb(HttpContext c, string path, string quality)
    {
        var (d, p) = Map(path);
        if (!File.Exists(p)) return Js.Obj(true, ("code", -2005));
        await using (var fs = File.Create(ThumbFile(ToDev(d, p), quality ?? "3"))) await c.Request.Body.CopyToAsync(fs);
        return Js.Obj(true, ("code", 0));
    }

    static async Task<string> Thumb(HttpContext c, string path, string quality, bool movie)
    {
        var (d, p) = Map(path);
        if (!File.Exists(p)) return Js.Obj(true, ("code", -2005));
        var src = new FileInfo(p);
        // A thumbnail the client uploaded for this file, else (for a picture) the picture itself.
        string t = new[] { quality, "3", "1" }.Select(qq => ThumbFile(ToDev(d, p), qq)).FirstOrDefault(f => File.Exists(f) && File.GetLastWriteTimeUtc(f) >= src.LastWriteTimeUtc);
        if (t == null && movie) return Js.Obj(true, ("code", -2005));
        c.Response.ContentType = "image/jpeg";
        await c.Response.SendFileAsync(t ?? p);
        return null;
    }

    static async Task<string> Download(HttpContext c, string path, string offset)
    {
        var (d, p) = Map(path);
        if (!File.Exists(p)) return Js.Obj(true, ("code", -2005));
        if (string.IsNullOrEmpty(offset))
        {
            await Results.File(p, "application/octet-stream", enableRangeProcessing: true).ExecuteAsync(c);
            return null;
        }
        long len = new FileInfo(p).Length, off = Math.Clamp(long.TryParse(offset, out long o) ? o : 0, 0, len);
        c.Response.ContentType = "application/octet-stream";
        c.Response.ContentLength = len - off;
        await c.Response.SendFileAsync(p, off, len - off);
        return null;
    }

    // ---------- task: server-side move/copy ----------
    static string AddTasks(string body)
    {
        int id = Interlocked.Increment(ref lastTask), code = 0;
        long size = 0;
        string atid = "";
        try
        {
            foreach (var t in JsonDocument.Parse(body).RootElement.GetProperty("task_list").EnumerateArray())
            {
                string S(string k) => t.TryGetProperty(k, out var v) ? v.ToString() : "";
                atid = S("atid");
                var (d1, from) = Map(S("from"));
                var (d2, to) = Map(S("to"));
                if (!Exists(from) || d2 == null || to == d2.Root || to == from || to.StartsWith(from + "/")) { code = -2009; continue; }
                if (Exists(to))
                {
                    if (S("mode") == "2") continue;                 // skip
                    if (S("mode") == "1") Remove(to); else to = Unique(to);   // cover, else keep both
                }
                size += Directory.Exists(from) ? DirSize(new DirectoryInfo(from)) : new FileInfo(from).Length;
                if (S("action") == "move") MoveTo(from, to); else CopyTo(from, to);
            }
        }
        catch (IOException) { code = -2040; }
        catch (Exception) { code = -2009; }
        TaskResults[id] = (code, size);
        return Js.Obj(true, ("code", 0), ("task_id", id), ("atid", atid));
    }

    // The progress stream: the bytes done, then the result, sent together as one chunk.
    static string TaskProcess(string taskId) => TaskResults.TryGetValue(int.TryParse(taskId, out int t) ? t : -1, out var r)
        ? Js.Obj(true, ("complete_size", r.Size), ("size", r.Size)) + "\n" + Js.Obj(true, ("code", r.Code)) : Js.Obj(true, ("code", -2005));

    public static string ReadableShareFile(string dev) { var (_, p) = Map(dev); return File.Exists(p) ? p : null; }
}
