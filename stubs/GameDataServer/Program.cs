// Stand-in for the game's news/data server (gamedata.example, www.game-news.example).
// The game reaches it through http_proxy, so requests arrive in proxy form
// ("GET http://gamedata.example/gamedata/internetmessage.php?d=... HTTP/1.1").
// It listens on 127.0.0.1 only, prints "METHOD path?query" for every request,
// and answers the message pages with the text of the messages file.
// HttpListener is not used: on loopback it only matches Host 127.0.0.1, and a
// wildcard prefix would listen on all interfaces.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameDataServer
{
    public static class Program
    {
        private static string messagesFile;

        public static int Main(string[] args)
        {
            int port = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") int.TryParse(args[i + 1], out port);
                else if (args[i] == "--messages") messagesFile = args[i + 1];
            }
            if (port <= 0 || port > 65535 || messagesFile == null)
            {
                Console.Error.WriteLine("usage: GameDataServer --port N --messages FILE");
                return 2;
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            try { listener.Start(); }
            catch (SocketException e)
            {
                Console.Error.WriteLine("cannot listen on 127.0.0.1:" + port + ": " + e.Message);
                return 1;
            }
            WriteLine("listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Task.Run(() => Handle(client));
            }
        }

        private static void Handle(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    client.ReceiveTimeout = 10000;
                    StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                    string requestLine = reader.ReadLine();
                    if (string.IsNullOrEmpty(requestLine)) return;
                    // Read the headers to the blank line; none of them is needed.
                    string header;
                    while (!string.IsNullOrEmpty(header = reader.ReadLine())) { }

                    // "METHOD target HTTP/1.1"; the target may hold raw spaces.
                    int first = requestLine.IndexOf(' ');
                    int last = requestLine.LastIndexOf(' ');
                    if (first < 0) return;
                    string method = requestLine.Substring(0, first);
                    string target = (last > first && requestLine.Substring(last + 1).StartsWith("HTTP/"))
                        ? requestLine.Substring(first + 1, last - first - 1)
                        : requestLine.Substring(first + 1);
                    target = StripSchemeAndHost(target);
                    WriteLine(method + " " + target);

                    int q = target.IndexOf('?');
                    string path = q < 0 ? target : target.Substring(0, q);
                    if (path.EndsWith("/gamedata/internetmessage.php") || path.EndsWith("/gamedata/internetmessage2.php"))
                    {
                        string text;
                        try { text = File.ReadAllText(messagesFile, Encoding.UTF8); }
                        catch (IOException e)
                        {
                            Console.Error.WriteLine("cannot read " + messagesFile + ": " + e.Message);
                            Send(stream, "500 Internal Server Error", "");
                            return;
                        }
                        Send(stream, "200 OK", text);
                    }
                    else if (path.EndsWith("/gamedata/betalog.php"))
                        Send(stream, "200 OK", "ok");
                    else
                        Send(stream, "404 Not Found", "not found");
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException)
            {
                // The client went away or timed out; nothing to answer.
            }
        }

        // "http://gamedata.example/gamedata/x.php?d=1" -> "/gamedata/x.php?d=1"
        private static string StripSchemeAndHost(string target)
        {
            int scheme = target.IndexOf("://");
            if (scheme < 0 || target.StartsWith("/")) return target;
            int slash = target.IndexOf('/', scheme + 3);
            return slash < 0 ? "/" : target.Substring(slash);
        }

        private static void Send(NetworkStream stream, string status, string body)
        {
            byte[] bodyBytes = Encoding.UTF8.GetBytes(body);
            string head = "HTTP/1.1 " + status + "\r\n"
                + "Content-Type: text/plain; charset=utf-8\r\n"
                + "Content-Length: " + bodyBytes.Length + "\r\n"
                + "Connection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(bodyBytes, 0, bodyBytes.Length);
        }

        private static void WriteLine(string line)
        {
            Console.Out.WriteLine(line);
            Console.Out.Flush();
        }
    }
}
