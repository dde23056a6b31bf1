// The game-server stand-in: stands in for the game's HTTP servers (account API api/user, api/server,
// api/role; game.jsp, tips.jsp, duankou.jsp) and its two TCP servers (business and walk server).
// A plain stand-in: it knows no game rules and answers only from the reply script named on its
// command line, printing every request it gets and every reply it sends. It listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class HttpRule
{
    public string Method;
    public string Target;
    public int Status;
    public string Body;
}

class TcpRule
{
    public int Port;
    public string Prefix;
    public List<string> Payloads = new List<string>();
}

static class Program
{
    static readonly List<int> httpPorts = new List<int>();
    static readonly List<int> tcpPorts = new List<int>();
    static readonly List<HttpRule> httpRules = new List<HttpRule>();
    static readonly List<TcpRule> tcpRules = new List<TcpRule>();
    static readonly Encoding utf8 = new UTF8Encoding(false);
    static readonly object printLock = new object();

    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: mono GameServer.exe SCRIPT");
            return 2;
        }
        Console.OutputEncoding = utf8;
        try
        {
            ReadScript(args[0]);
            foreach (int port in httpPorts)
            {
                Listen(port, ServeHttp, "http");
            }
            foreach (int port in tcpPorts)
            {
                Listen(port, ServeTcp, "tcp");
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return 2;
        }
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    /// <summary>
    /// One rule a line; '#' starts a comment line, blank lines are skipped:
    ///   http PORT                        an HTTP port (the game's proxy)
    ///   tcp PORT                         a TCP port with no rules of its own
    ///   tcp PORT PREFIX => P1 ;; P2      a request line starting with PREFIX gets the payloads P1, P2
    ///   METHOD TARGET STATUS BODY        an HTTP reply; BODY is the rest of the line
    /// </summary>
    static void ReadScript(string path)
    {
        string[] lines = File.ReadAllLines(path, utf8);
        for (int n = 0; n < lines.Length; n++)
        {
            string line = lines[n].Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            string[] words = line.Split(new[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
            int port, status;
            if (words[0] == "http" && words.Length == 2 && int.TryParse(words[1], out port))
            {
                httpPorts.Add(port);
            }
            else if (words[0] == "tcp" && words.Length >= 2 && int.TryParse(words[1], out port))
            {
                if (!tcpPorts.Contains(port))
                {
                    tcpPorts.Add(port);
                }
                if (words.Length == 2)
                {
                    continue;
                }
                string rest = line.Substring(line.IndexOf(words[1], 3) + words[1].Length);
                int arrow = rest.IndexOf("=>");
                if (arrow < 0)
                {
                    throw new Exception(string.Format("{0} line {1}: tcp rule without =>", path, n + 1));
                }
                TcpRule rule = new TcpRule { Port = port, Prefix = rest.Substring(0, arrow).Trim() };
                foreach (string payload in rest.Substring(arrow + 2).Split(new[] { ";;" }, StringSplitOptions.None))
                {
                    if (payload.Trim().Length > 0)
                    {
                        rule.Payloads.Add(payload.Trim());
                    }
                }
                tcpRules.Add(rule);
            }
            else if (words.Length >= 3 && int.TryParse(words[2], out status))
            {
                // The body is the rest of the line as written, inner spaces kept.
                httpRules.Add(new HttpRule { Method = words[0], Target = words[1], Status = status, Body = words.Length == 4 ? words[3].TrimStart() : "" });
            }
            else
            {
                throw new Exception(string.Format("{0} line {1}: not a rule: {2}", path, n + 1, line));
            }
        }
        if (httpPorts.Count == 0 && tcpPorts.Count == 0)
        {
            throw new Exception(path + ": names no http or tcp port");
        }
    }

    static void Print(string format, params object[] args)
    {
        lock (printLock)
        {
            Console.WriteLine(format, args);
        }
    }

    static void Listen(int port, Action<TcpClient, int> serve, string kind)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Print("[{0} {1}] listening on 127.0.0.1:{1}", kind, port);
        Thread accept = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread worker = new Thread(() =>
                {
                    try
                    {
                        serve(client, port);
                    }
                    catch (Exception e)
                    {
                        Print("[{0} {1}] connection error: {2}", kind, port, e.Message);
                    }
                    finally
                    {
                        client.Close();
                    }
                });
                worker.IsBackground = true;
                worker.Start();
            }
        });
        accept.IsBackground = true;
        accept.Start();
    }

    /// <summary>
    /// One request per connection: the request line (an absolute URL when the game uses this port as
    /// its proxy, else a path with the Host header), headers, a Content-Length body; then "Connection: close".
    /// </summary>
    static void ServeHttp(TcpClient client, int port)
    {
        NetworkStream stream = client.GetStream();
        string[] request = ReadHeaderLine(stream).Split(' ');
        if (request.Length < 2)
        {
            return;
        }
        string method = request[0];
        string target = request[1];
        string host = "";
        int length = 0;
        string header;
        while ((header = ReadHeaderLine(stream)).Length > 0)
        {
            int colon = header.IndexOf(':');
            if (colon < 0)
            {
                continue;
            }
            string name = header.Substring(0, colon).Trim().ToLowerInvariant();
            string value = header.Substring(colon + 1).Trim();
            if (name == "host")
            {
                host = value;
            }
            else if (name == "content-length")
            {
                length = int.Parse(value);
            }
            else if (name == "expect" && value.ToLowerInvariant() == "100-continue")
            {
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            }
        }
        byte[] body = new byte[length];
        for (int read = 0; read < length;)
        {
            int got = stream.Read(body, read, length - read);
            if (got <= 0)
            {
                break;
            }
            read += got;
        }
        string url = target.StartsWith("http://") ? target : "http://" + host + target;
        string path = url.IndexOf('/', 7) < 0 ? "/" : url.Substring(url.IndexOf('/', 7));
        Print("[http {0}] < {1} {2}", port, method, url);
        if (length > 0)
        {
            Print("[http {0}] < body: {1}", port, utf8.GetString(body));
        }

        HttpRule match = null;
        foreach (HttpRule rule in httpRules)
        {
            string against = rule.Target.StartsWith("http://") ? url : path;
            if (!rule.Target.Contains("?") && against.Contains("?"))
            {
                against = against.Substring(0, against.IndexOf('?'));
            }
            if (rule.Method == method && rule.Target == against)
            {
                match = rule;
                break;
            }
        }
        int status = match == null ? 404 : match.Status;
        byte[] reply = utf8.GetBytes(match == null ? "" : match.Body);
        Print("[http {0}] > {1} {2}", port, status, match == null ? "(no rule)" : match.Body);
        Write(stream, string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n",
            status, (HttpStatusCode)status, reply.Length));
        stream.Write(reply, 0, reply.Length);
    }

    static string ReadHeaderLine(Stream stream)
    {
        List<byte> bytes = new List<byte>();
        int b;
        while ((b = stream.ReadByte()) >= 0 && b != '\n')
        {
            if (b != '\r')
            {
                bytes.Add((byte)b);
            }
        }
        return utf8.GetString(bytes.ToArray());
    }

    static void Write(Stream stream, string text)
    {
        byte[] bytes = utf8.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Reads the client's command lines; the first rule of this port whose prefix starts the line
    /// sends its payloads, each as one frame.
    /// </summary>
    static void ServeTcp(TcpClient client, int port)
    {
        NetworkStream stream = client.GetStream();
        StreamReader reader = new StreamReader(stream, utf8, false);
        Print("[tcp {0}] connected", port);
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            Print("[tcp {0}] < {1}", port, line);
            TcpRule match = tcpRules.Find(rule => rule.Port == port && line.StartsWith(rule.Prefix, StringComparison.Ordinal));
            if (match == null)
            {
                Print("[tcp {0}] (no rule)", port);
                continue;
            }
            foreach (string payload in match.Payloads)
            {
                string frame = Frame(payload);
                Print("[tcp {0}] > {1}", port, frame);
                Write(stream, frame);
            }
        }
        Print("[tcp {0}] closed", port);
    }

    /// <summary>
    /// "len|payload" as SimpleSocket.RetriveMessage reads it: len counts the whole frame in
    /// characters, its own digits and the '|' included ("abc" gives "5|abc", a 9-char payload "11|...").
    /// </summary>
    static string Frame(string payload)
    {
        int rest = payload.Length + 1;
        int len = rest + 1;
        while (len != rest + len.ToString().Length)
        {
            len = rest + len.ToString().Length;
        }
        return len + "|" + payload;
    }
}
