// Stand-in for the game's API servers and download host: routes each request on its path alone, whatever host the game named, and logs it.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace StandInServer
{
    /// <summary>
    /// Start: <c>dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080</c> (that address is also
    /// the default); <c>--data DIR</c> reads another data folder than the one beside the program.
    /// </summary>
    public static class Program
    {
        static Site s_Site;

        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            WebApplication app = Start(args);
            Console.WriteLine("Stand-in server (not the game's real servers) listening on " + string.Join(", ", app.Urls));
            Console.WriteLine("Start the game against it: GAME_WEB_HOST=" + app.Urls.First() + " dotnet run --project Launch");
            app.WaitForShutdown();
            return 0;
        }

        /// <summary>Builds and starts the server (arguments as on the command line); tests stop it with StopAsync.</summary>
        public static WebApplication Start(string[] args)
        {
            string data = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data")
                    data = args[i + 1];
            }
            data = Path.GetFullPath(data ?? Path.Combine(AppContext.BaseDirectory, "data"));

            WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args,
                ContentRootPath = AppContext.BaseDirectory,
            });
            builder.Logging.ClearProviders();
            if (!args.Contains("--urls") && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ASPNETCORE_URLS")))
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            WebApplication app = builder.Build();
            Site site = new Site(data);
            s_Site = site;
            app.Run(site.Handle);
            app.Start();
            return app;
        }

        /// <summary>The last log-in code sent to a phone (what the server printed as the SMS), or null.</summary>
        public static string CodeSentTo(string mobile)
        {
            return s_Site == null ? null : s_Site.Api.CodeSentTo(mobile);
        }

        /// <summary>The answer log rows a user uploaded (JSON), which the server keeps until it stops.</summary>
        public static string AnswersLogOf(string user)
        {
            return s_Site.Api.AnswersLogOf(user);
        }

        /// <summary>Sets a switch of the update check's answer (data/student_settings.json) until the server stops.</summary>
        public static void SetSwitch(string name, string value)
        {
            s_Site.Api.SetSwitch(name, value);
        }
    }

    /// <summary>One reply: status, content type, body.</summary>
    public class Reply
    {
        public int Status = 200;
        public string ContentType = "application/json; charset=utf-8";
        public byte[] Body = new byte[0];
        public string SetCookie;
    }

    /// <summary>Reads the request, routes it to the API or the download host, and logs both.</summary>
    public class Site
    {
        public readonly Api Api;
        readonly Downloads m_Downloads;
        static readonly object s_LogLock = new object();

        public Site(string dataDir)
        {
            m_Downloads = new Downloads(dataDir);
            Api = new Api(dataDir);
        }

        public async Task Handle(HttpContext ctx)
        {
            HttpRequest req = ctx.Request;
            MemoryStream body = new MemoryStream();
            await req.Body.CopyToAsync(body);
            byte[] bytes = body.ToArray();

            // The path as the game sent it, with doubled slashes collapsed ("//api/..." is real) and
            // without the trailing slash, so "/api/x/" and "/api/x" are one route.
            string raw = req.Path.Value ?? "/";
            string path = "/" + string.Join("/", raw.Split('/', StringSplitOptions.RemoveEmptyEntries));
            string host = req.Headers["X-Forwarded-Host"].ToString();

            Reply reply;
            try
            {
                reply = Route(req, path, bytes);
            }
            catch (Exception e)
            {
                Log("  ! " + e);
                reply = Api.Json(500, Api.Envelope(500, "server error", null));
            }

            Log(req.Method + " " + (host.Length > 0 ? host : "") + raw + req.QueryString.Value
                + (bytes.Length > 0 ? "  " + Summary(bytes) : "")
                + "\n  -> " + reply.Status + " " + Summary(reply));

            ctx.Response.StatusCode = reply.Status;
            ctx.Response.ContentType = reply.ContentType;
            if (reply.SetCookie != null)
                ctx.Response.Headers.SetCookie = reply.SetCookie;
            ctx.Response.ContentLength = reply.Body.Length;
            if (!HttpMethods.IsHead(req.Method))
                await ctx.Response.Body.WriteAsync(reply.Body, 0, reply.Body.Length);
        }

        Reply Route(HttpRequest req, string path, byte[] body)
        {
            // The download host: <prefix>/Android/<AbPath>, e.g. /newreconline/Android/Csvs/AndroidAbMd5.csv.
            int android = path.IndexOf("/Android/", StringComparison.Ordinal);
            if (android >= 0)
                return m_Downloads.Get(path.Substring(android + "/Android/".Length)) ?? Api.NotFound();

            Reply api = Api.Answer(req, path, body);
            if (api != null)
                return api;

            // Images and sounds under Http.PicPrefix (avatars, logos, covers, lecture pages).
            Reply media = Downloads.Placeholder(path);
            if (media != null)
                return media;
            return Api.NotFound();
        }

        static string Summary(byte[] bytes)
        {
            if (bytes.Length > 0 && bytes.Take(Math.Min(bytes.Length, 256)).Any(b => b == 0))
                return "(" + bytes.Length + " bytes)";
            string text = Encoding.UTF8.GetString(bytes).Replace("\r", " ").Replace("\n", " ");
            return text.Length > 300 ? text.Substring(0, 300) + "... (" + bytes.Length + " bytes)" : text;
        }

        static string Summary(Reply reply)
        {
            if (reply.ContentType.StartsWith("application/json", StringComparison.Ordinal) || reply.ContentType.StartsWith("text/", StringComparison.Ordinal))
                return Summary(reply.Body);
            return reply.ContentType + " (" + reply.Body.Length + " bytes)";
        }

        public static void Log(string line)
        {
            lock (s_LogLock)
                Console.WriteLine(line);
        }
    }
}
