// Stand-in for the game's news site: a small HTTP server on 127.0.0.1 that serves /news/raw and
// /version/raw from two text files. It answers requests in proxy form too
// (GET http://news.example/news/raw), so that http_proxy=http://127.0.0.1:PORT points the game's
// fixed news address at this machine.
// Usage: NewsServer [PORT] [NEWS_FILE] [VERSION_FILE]
using System.Net;
using System.Net.Sockets;
using System.Text;

int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
string newsFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "news.txt");
string versionFile = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "version.txt");

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("News server on 127.0.0.1:" + port);
while (true)
{
    using TcpClient client = listener.AcceptTcpClient();
    using NetworkStream stream = client.GetStream();
    var reader = new StreamReader(stream, Encoding.ASCII);
    string[] request = (reader.ReadLine() ?? "").Split(' ');
    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
    string path = request.Length > 1 ? request[1] : "/";
    if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && uri.Scheme.StartsWith("http")) path = uri.AbsolutePath;
    string file = path == "/news/raw" ? newsFile : path == "/version/raw" ? versionFile : null;
    byte[] body = Encoding.UTF8.GetBytes(file != null ? File.ReadAllText(file) : "Not found");
    string head = $"HTTP/1.1 {(file != null ? "200 OK" : "404 Not Found")}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
    stream.Write(Encoding.ASCII.GetBytes(head));
    stream.Write(body);
}
