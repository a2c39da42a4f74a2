// Stand-in for the game's web pages (user agreement, privacy policy, help) that its web views open: plain pages from data/pages.
using System.IO;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public partial class Api
    {
        string m_Pages;

        /// <summary>GET of a path that data/pages holds as &lt;path&gt;.html: that page, whatever the query.</summary>
        Reply AnswerPages(HttpRequest req, string path, JsonObject body)
        {
            string file = Path.Combine(m_Pages, path.TrimStart('/') + ".html");
            if (!HttpMethods.IsGet(req.Method) || !File.Exists(file))
                return null;
            return new Reply { ContentType = "text/html; charset=utf-8", Body = File.ReadAllBytes(file) };
        }
    }
}
