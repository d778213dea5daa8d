// Stand-in for the remote servers the app's configurations name. One HTTP proxy on 127.0.0.1
// answers by the request's host:
//   content.example, news.example, calc.example: GET fileadmin/Content/json/NAME.json from data/
//   news-feed.example: GET index.php/?id=ID&json=1[&page=N], pages of 10 built from data/news.json
//   grossnet-api.example (https, CONNECT then TLS): POST api/grossnet, see GrossNet.cs
//   anything else: 404
// Usage: Servers PORT_FILE CERT_FILE. It listens on a free port, writes the port to PORT_FILE and
// the certificate it makes for grossnet-api.example to CERT_FILE (point SSL_CERT_FILE there).
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;

var dataDir = Path.Combine(AppContext.BaseDirectory, "data");
var certificate = MakeCertificate("grossnet-api.example");
File.WriteAllText(args[1], certificate.ExportCertificatePem());
var listener = new TcpListener(IPAddress.Loopback, 0);
listener.Start();
File.WriteAllText(args[0], ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
Console.WriteLine($"[servers] listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client));
}

async Task Serve(TcpClient client)
{
    using (client)
    {
        try
        {
            Stream stream = client.GetStream();
            var request = await Request.Read(stream);
            if (request == null) return;
            if (request.Method == "CONNECT")
            {
                var tunnelHost = request.Target.Split(':')[0];
                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                if (tunnelHost != "grossnet-api.example")
                {
                    return;
                }
                var ssl = new SslStream(stream);
                await ssl.AuthenticateAsServerAsync(certificate);
                stream = ssl;
                request = await Request.Read(stream);
                if (request == null) return;
            }
            var (status, type, body) = Answer(request);
            var head = $"HTTP/1.1 {status} {(status == 200 ? "OK" : "Not Found")}\r\nContent-Type: {type}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
            await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
            await stream.WriteAsync(body);
            await stream.FlushAsync();
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is System.Security.Authentication.AuthenticationException)
        {
        }
    }
}

(int, string, byte[]) Answer(Request request)
{
    var uri = request.Target.StartsWith("http") ? new Uri(request.Target) : new Uri($"https://{request.Headers.GetValueOrDefault("host")}{request.Target}");
    var notFound = (404, "text/plain", Encoding.UTF8.GetBytes("not found"));
    switch (uri.Host)
    {
        case "content.example":
        case "news.example":
        case "calc.example":
            var prefix = "/fileadmin/Content/json/";
            var name = uri.AbsolutePath.StartsWith(prefix) ? uri.AbsolutePath.Substring(prefix.Length) : "";
            var file = Path.Combine(dataDir, name);
            if (request.Method != "GET" || name.Contains('/') || !name.EndsWith(".json") || !File.Exists(file)) return notFound;
            return (200, "application/json", File.ReadAllBytes(file));
        case "news-feed.example":
            var query = System.Web.HttpUtility.ParseQueryString(uri.Query);
            var page = NewsFeed.Page(Path.Combine(dataDir, "news.json"), query["id"], int.TryParse(query["page"], out var p) ? p : 1);
            if (request.Method != "GET" || uri.AbsolutePath != "/index.php/" || query["json"] != "1" || page == null) return notFound;
            return (200, "application/json", Encoding.UTF8.GetBytes(page));
        case "grossnet-api.example":
            if (request.Method != "POST" || uri.AbsolutePath != "/api/grossnet") return notFound;
            return (200, "application/json", Encoding.UTF8.GetBytes(GrossNet.Calculate(JsonNode.Parse(request.Body)).ToJsonString()));
        default:
            return notFound;
    }
}

static X509Certificate2 MakeCertificate(string host)
{
    using var key = RSA.Create(2048);
    var certRequest = new CertificateRequest($"CN={host}", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    var names = new SubjectAlternativeNameBuilder();
    names.AddDnsName(host);
    certRequest.CertificateExtensions.Add(names.Build());
    certRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
    using var made = certRequest.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
    return X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
}

class Request
{
    public string Method, Target, Body;
    public Dictionary<string, string> Headers = new();

    public static async Task<Request> Read(Stream stream)
    {
        var head = new List<byte>();
        var one = new byte[1];
        while (!(head.Count >= 4 && head[^1] == '\n' && head[^2] == '\r' && head[^3] == '\n' && head[^4] == '\r'))
        {
            if (await stream.ReadAsync(one) == 0) return null;
            head.Add(one[0]);
        }
        var lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
        var first = lines[0].Split(' ');
        var request = new Request { Method = first[0], Target = first[1] };
        foreach (var line in lines.Skip(1).Where(l => l.Contains(':')))
        {
            request.Headers[line.Substring(0, line.IndexOf(':')).Trim().ToLowerInvariant()] = line.Substring(line.IndexOf(':') + 1).Trim();
        }
        var body = new byte[int.Parse(request.Headers.GetValueOrDefault("content-length", "0"))];
        for (var read = 0; read < body.Length;)
        {
            var n = await stream.ReadAsync(body.AsMemory(read));
            if (n == 0) break;
            read += n;
        }
        request.Body = Encoding.UTF8.GetString(body);
        return request;
    }
}
