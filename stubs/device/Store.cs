// Stand-in for the device's and the cloud's own storage: persisted state (state.json in the data folder) and the reply writer.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace DeviceStub;

public class RecycleItem
{
    public string RecyclePath, SrcPath;
    public long DelTime, MTime, Size;
    public int IsDir;
}

public class Share
{
    public string ShareId, DeviceSn, LocalAccount, Phone, Title, Url, Password;
    public int Type, Folder, LivePhoto, Browse, Downloads;
    public long Size, UpdateTime, CreateTime, ExpireTime;
    public List<string> Files = new();
}

public class State
{
    public string User = "", Password = "";
    public bool Activated;
    public string Model = "H100", Serial, Mac, Uid, Version = "V1.6.6 Build 200101";
    public List<RecycleItem> Recycle = new();
    public Dictionary<string, string> Sessions = new();   // cloud sessionId -> areaCode+phone
    public Dictionary<string, string> Bindings = new();   // deviceSn/localAccount -> areaCode+phone
    public List<Share> Shares = new();
}

public static class Store
{
    static readonly JsonSerializerOptions Opt = new() { IncludeFields = true, WriteIndented = true };
    public static readonly object Lock = new();
    public static string Dir;
    public static State S;

    public static void Load(string dir)
    {
        Dir = Path.GetFullPath(dir);
        Directory.CreateDirectory(Dir);
        string f = Path.Combine(Dir, "state.json");
        S = File.Exists(f) ? JsonSerializer.Deserialize<State>(File.ReadAllText(f), Opt) : new State();
        S.Serial ??= S.Model + "SN" + RandomNumberGenerator.GetInt32(100000, 999999);
        S.Mac ??= string.Join(":", RandomNumberGenerator.GetBytes(6).Select((b, i) => (i == 0 ? (byte)(b & 0xFC) : b).ToString("X2")));
        S.Uid ??= RandomString(20, "ABCDEFGHJKLMNPQRSTUVWXYZ0123456789");
        Save();
    }

    public static void Save()
    {
        lock (Lock)
        {
            string f = Path.Combine(Dir, "state.json");
            File.WriteAllText(f + ".tmp", JsonSerializer.Serialize(S, Opt));
            File.Move(f + ".tmp", f, true);
        }
    }

    public static string RandomString(int n, string chars = "abcdefghijklmnopqrstuvwxyz0123456789")
    {
        var sb = new StringBuilder();
        for (int i = 0; i < n; i++) sb.Append(chars[RandomNumberGenerator.GetInt32(chars.Length)]);
        return sb.ToString();
    }

    public static string Md5Hex(string s) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s)));

    public static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
}

/// <summary>A raw JSON fragment put into a reply as it is (arrays, nested objects).</summary>
public record Raw(string Text);

/// <summary>
/// Writes the compact, ordered JSON the client's text parsers need. Device replies escape '/' as '\/';
/// cloud replies do not (the client reads URLs from them as they stand).
/// </summary>
public static class Js
{
    public static string Obj(bool slash, params (string Key, object Val)[] kv)
    {
        var sb = new StringBuilder("{");
        foreach (var (k, v) in kv)
        {
            if (sb.Length > 1) sb.Append(',');
            sb.Append('"').Append(k).Append("\":").Append(Val(v, slash));
        }
        return sb.Append('}').ToString();
    }

    public static Raw Arr(IEnumerable<string> items) => new("[" + string.Join(",", items) + "]");

    static string Val(object v, bool slash) => v switch
    {
        null => "null",
        Raw r => r.Text,
        bool b => b ? "1" : "0",
        string s => Str(s, slash),
        _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)
    };

    public static string Str(string s, bool slash)
    {
        var sb = new StringBuilder("\"");
        foreach (char c in s)
        {
            if (c == '"' || c == '\\') sb.Append('\\').Append(c);
            else if (c == '/' && slash) sb.Append("\\/");
            else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
            else sb.Append(c);
        }
        return sb.Append('"').ToString();
    }
}
