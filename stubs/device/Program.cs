// Stand-in for the storage device (LAN and tunnel ports) and the vendor's cloud service: settings, certificate and listeners.
using System.IO.Pipelines;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using DeviceStub;
using Microsoft.AspNetCore.Connections;

// A setting is "--name value" on the command line, else the env var SOLDEMEX_<NAME>, else the default.
string Setting(string name, string def)
{
    int i = Array.IndexOf(args, "--" + name);
    if (i >= 0 && i + 1 < args.Length) return args[i + 1];
    return Environment.GetEnvironmentVariable("SOLDEMEX_" + name.ToUpperInvariant().Replace('-', '_')) ?? def;
}

Store.Load(Setting("data", "./device-data"));
string activated = Setting("activated", "");
if (activated.Contains(':') && !Store.S.Activated)
{
    Store.S.User = activated[..activated.IndexOf(':')];
    Store.S.Password = activated[(activated.IndexOf(':') + 1)..];
    Store.S.Activated = true;
    Store.Save();
}
string lanIp = Setting("lan-ip", "127.0.0.2");
string cloudServer = Setting("cloud-server", "127.0.0.1:18090");
var cloud = new Uri(cloudServer.Contains("://") ? cloudServer : "http://" + cloudServer);
Device.Init(lanIp, cloud);
Cloud.Init(cloud);

using var rsa = RSA.Create(2048);
var req = new CertificateRequest("CN=" + lanIp, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
using var made = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5));
var cert = X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);

var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders();
builder.Logging.AddSimpleConsole(o => o.SingleLine = true).SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(k =>
{
    k.Limits.MaxRequestBodySize = null;
    k.Limits.MinRequestBodyDataRate = null;
    k.Limits.MinResponseDataRate = null;
    void Https(string ip, string port) => k.Listen(IPAddress.Parse(ip), int.Parse(port), l => l.UseHttps(cert));
    void Http(string ip, string port) => k.Listen(IPAddress.Parse(ip), int.Parse(port));
    Https(lanIp, Setting("lan-https", "20443"));
    Http(lanIp, Setting("lan-http", "80"));
    string remoteIp = Setting("remote-ip", "127.0.0.1");
    if (remoteIp != "none")
    {
        Https(remoteIp, Setting("remote-https", "20444"));
        Http(remoteIp, Setting("remote-http", "18080"));
    }
    // The client calls the cloud as "https://" + host; the same port also answers plain http.
    k.Listen(IPAddress.Parse(cloud.Host), cloud.Port, l => l.Use(next => ctx => TlsOrPlain(ctx, next, cert)));
});
var app = builder.Build();

app.Map("/rest/{ver}/{file}", Device.Handle);
app.MapPost("/gateway/api", Cloud.Gateway);
app.MapPost("/log/upload", Cloud.LogUpload);
app.MapGet("/update/{name}", Cloud.UpdateFile);
app.MapGet("/s/{id}", Cloud.ShareDownload);
app.MapGet("/sadp", Device.Discover);
app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("device stand-in ready: lan " + lanIp + ", cloud " + cloud + ", data " + Store.Dir));
app.Run();

// Looks at the first byte: a TLS handshake (0x16) is wrapped in an SslStream, anything else goes on as plain HTTP.
static async Task TlsOrPlain(ConnectionContext ctx, ConnectionDelegate next, X509Certificate2 cert)
{
    var input = ctx.Transport.Input;
    var r = await input.ReadAsync();
    bool tls = !r.Buffer.IsEmpty && r.Buffer.FirstSpan[0] == 0x16;
    input.AdvanceTo(r.Buffer.Start);
    if (!tls) { await next(ctx); return; }
    var transport = ctx.Transport;
    await using var ssl = new SslStream(new DuplexStream(input.AsStream(true), transport.Output.AsStream(true)));
    try { await ssl.AuthenticateAsServerAsync(cert); } catch { return; }
    ctx.Transport = new Duplex(PipeReader.Create(ssl), PipeWriter.Create(ssl));
    try { await next(ctx); } finally { ctx.Transport = transport; }
}

record Duplex(PipeReader Input, PipeWriter Output) : IDuplexPipe;

class DuplexStream(Stream read, Stream write) : Stream
{
    public override bool CanRead => true;
    public override bool CanWrite => true;
    public override bool CanSeek => false;
    public override long Length => throw new NotSupportedException();
    public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public override int Read(byte[] b, int o, int c) => read.Read(b, o, c);
    public override ValueTask<int> ReadAsync(Memory<byte> m, CancellationToken t = default) => read.ReadAsync(m, t);
    public override Task<int> ReadAsync(byte[] b, int o, int c, CancellationToken t) => read.ReadAsync(b, o, c, t);
    public override void Write(byte[] b, int o, int c) => write.Write(b, o, c);
    public override ValueTask WriteAsync(ReadOnlyMemory<byte> m, CancellationToken t = default) => write.WriteAsync(m, t);
    public override Task WriteAsync(byte[] b, int o, int c, CancellationToken t) => write.WriteAsync(b, o, c, t);
    public override void Flush() => write.Flush();
    public override Task FlushAsync(CancellationToken t) => write.FlushAsync(t);
    public override long Seek(long o, SeekOrigin s) => throw new NotSupportedException();
    public override void SetLength(long v) => throw new NotSupportedException();
}
