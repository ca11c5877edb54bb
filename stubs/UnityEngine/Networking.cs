// Stand-in for Unity's WWW and WWWForm: real HTTP to 127.0.0.1 (the game server's host is mapped there), files for jar:/file: addresses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking { internal static class Imported { } }

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    /// <summary>Done when constructed: the request runs at once with a short timeout. Any host other than
    /// 127.0.0.1, localhost or the mapped game server host answers as an offline device would.</summary>
    public class WWW : CustomYieldInstruction
    {
        /// <summary>Setting GAME_SERVER_HOST: the host name in the game's code that is sent to the server stand-in on 127.0.0.1.</summary>
        public static string ServerHost => Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "unidesgame.example";
        /// <summary>
        /// Unity's WWW sets no timeout of its own. Here a request still unanswered after five
        /// seconds ends with the same connect error as a refused one, and any system proxy is
        /// bypassed.
        /// </summary>
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(5) };

        public bool isDone { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public string error { get; private set; }
        public override bool keepWaiting => !isDone;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            try
            {
                if (url.StartsWith("jar:")) ReadFile(Path.Combine(Application.streamingAssetsPath, url.Substring(url.IndexOf("!/assets/") + "!/assets/".Length)));
                else if (url.StartsWith("file:")) ReadFile(new Uri(url).LocalPath);
                else Request(url, form);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is UriFormatException)
            {
                error = e.Message;
            }
            isDone = true;
        }

        void ReadFile(string path)
        {
            if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            else error = "Cannot read file " + path;
        }

        void Request(string url, WWWForm form)
        {
            var uri = new UriBuilder(url);
            string to = uri.Host == "127.0.0.1" || uri.Host == "localhost" ? uri.Host + ":" + uri.Port : null;
            if (string.Equals(uri.Host, ServerHost, StringComparison.OrdinalIgnoreCase))
            {
                var port = global::GameServer.Port;
                if (port > 0) { uri.Host = "127.0.0.1"; uri.Port = port; to = "127.0.0.1:" + port; }
            }
            var method = form == null ? "GET" : "POST";
            if (to == null)
            {
                error = "Cannot resolve destination host";
                Console.WriteLine("[net] " + method + " " + url + ": offline (only the game server is reachable)");
                return;
            }
            var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, uri.Uri);
            if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
            try
            {
                using var response = client.Send(request);
                using var body = new MemoryStream();
                response.Content.ReadAsStream().CopyTo(body);
                bytes = body.ToArray();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                Console.WriteLine("[net] " + method + " " + url + " -> " + to + ": " + (error ?? "200 OK"));
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
            {
                error = "Cannot connect to destination host";
                Console.WriteLine("[net] " + method + " " + url + " -> " + to + ": " + error);
            }
        }
    }
}
