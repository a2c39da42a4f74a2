using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Game.Tests
{
    /// <summary>
    /// A loopback web host for the game's requests: while it lives, GAME_WEB_HOST points every request
    /// of the game at it. It records each request and answers by path (exact, or the last segment)
    /// from Answers with 200; any other path gets Status and Answer.
    /// </summary>
    internal sealed class WebHost : IDisposable
    {
        /// <summary>One request as the host read it.</summary>
        public sealed class Request
        {
            public string Path, Body;
        }

        readonly HttpListener listener = new HttpListener();
        readonly List<Request> requests = new List<Request>();

        public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
        public string Answer = "";
        public int Status = 200;
        public readonly string Url;

        public WebHost()
        {
            Url = "http://127.0.0.1:" + FreePort();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("GAME_WEB_HOST", Url);
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>The requests so far, in order.</summary>
        public Request[] Requests
        {
            get
            {
                lock (requests)
                    return requests.ToArray();
            }
        }

        public int Count(string path)
        {
            lock (requests)
                return requests.FindAll(r => r.Path == path).Count;
        }

        /// <summary>The body of the first request to the path.</summary>
        public string Body(string path)
        {
            lock (requests)
                return requests.Find(r => r.Path == path).Body;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                HttpListenerRequest request = context.Request;
                // Doubled slashes collapsed, as the stand-in server does: a base URL ending in "/" (the game's
                // default apanserverUrl) makes "//moshu_energy".
                string path = "/" + string.Join("/", request.Url.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries));
                string body;
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                string text;
                int status = 200;
                lock (requests)
                {
                    requests.Add(new Request { Path = path, Body = body });
                    string last = path.TrimEnd('/');
                    last = last.Substring(last.LastIndexOf('/') + 1);
                    if (!Answers.TryGetValue(path, out text) && !Answers.TryGetValue(last, out text))
                    {
                        text = Answer;
                        status = Status;
                    }
                }
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                try
                {
                    context.Response.StatusCode = status;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The host stopped while answering (the test ended): the game's request goes unanswered.
                    return;
                }
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_WEB_HOST", null);
            listener.Close();
        }
    }
}
