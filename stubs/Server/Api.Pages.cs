// Stand-in for the game's web pages (user agreement, privacy policy, help) that its web views open: plain pages from data/pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;

namespace StandInServer
{
    public partial class Api
    {
        string m_Pages;

        /// <summary>
        /// GET of a path that data/pages holds as &lt;path&gt;.html: that page, whatever the query; {{key}} in
        /// the page is the query's value of key, as a page's script reads its own address.
        /// </summary>
        Reply AnswerPages(HttpRequest req, string path, JsonObject body)
        {
            string file = Path.Combine(m_Pages, path.TrimStart('/') + ".html");
            if (!HttpMethods.IsGet(req.Method) || !File.Exists(file))
                return null;
            string page = File.ReadAllText(file);
            foreach (KeyValuePair<string, StringValues> q in req.Query)
                page = page.Replace("{{" + q.Key + "}}", Uri.EscapeDataString(q.Value.ToString()));
            return new Reply { ContentType = "text/html; charset=utf-8", Body = Encoding.UTF8.GetBytes(page) };
        }
    }
}
