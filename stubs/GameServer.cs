// Stand-in for the game's server: device registration and statistics upload, over HTTP on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class GameServer
{
    /// <summary>One form the server received, with the reply it gave.</summary>
    public sealed class Request
    {
        public string Path;
        public Dictionary<string, string> Form;
        public string Reply;
    }

    /// <summary>Everything received, in order (lock it while reading from another thread).</summary>
    public static readonly List<Request> Received = new List<Request>();
    static readonly Dictionary<string, int> devices = new Dictionary<string, int>();
    static int nextId = 2; // the scripts read ids 0 and 1 as failures
    static HttpListener listener;
    static int port;

    /// <summary>Setting GAME_SERVER_PORT: the port the server listens on (default: a free port chosen by Start).</summary>
    public static int Port => port > 0 ? port : int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out var p) ? p : 0;

    /// <summary>Starts the server once (later calls keep it) and returns its port.</summary>
    public static int Start()
    {
        lock (Received)
        {
            if (listener != null) return port;
            int p = Port;
            if (p == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                p = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
            listener.Start();
            port = p;
            new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
            Console.WriteLine("[server] listening on 127.0.0.1:" + port);
            return port;
        }
    }

    static void Serve()
    {
        while (true)
        {
            var context = listener.GetContext();
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            var query = System.Web.HttpUtility.ParseQueryString(body, Encoding.UTF8);
            var form = query.AllKeys.Where(k => k != null).ToDictionary(k => k, k => query[k]);
            var path = context.Request.Url.AbsolutePath;
            string reply;
            lock (Received)
            {
                reply = Answer(path, form);
                Received.Add(new Request { Path = path, Form = form, Reply = reply });
            }
            Console.WriteLine("[server] " + path + " -> " + (reply ?? "404"));
            context.Response.StatusCode = reply == null ? 404 : 200;
            var bytes = Encoding.UTF8.GetBytes(reply ?? "Not Found");
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    static string Answer(string path, Dictionary<string, string> form)
    {
        switch (path)
        {
            case "/PeldeVex/InsVsGvdvv.php":
                // "label:id_note_code": a known device gets its id again with code 23000 (already registered).
                form.TryGetValue("CdMy", out var device);
                device ??= "";
                if (devices.TryGetValue(device, out var known)) return "id:" + known + "_registered_23000";
                devices[device] = nextId;
                return "id:" + nextId++ + "_new_0";
            case "/PeldeVex/gvdvv.php":
                // Statistics are kept, nothing is due back: "label:device_gift:0".
                form.TryGetValue("dvmy", out var id);
                return "saved:" + id + "_gift:0";
            default:
                return null;
        }
    }
}
