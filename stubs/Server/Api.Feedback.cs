// Stand-in for the game's API servers: the teacher's feedback (TC_Setting.PostFeedback), kept in memory and printed.
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public partial class Api
    {
        readonly List<KeyValuePair<string, string>> m_Feedback = new List<KeyValuePair<string, string>>();

        /// <summary>POST /api/school/feedback/ {content}: kept with the teacher's user id.</summary>
        Reply AnswerFeedback(HttpRequest req, string path, JsonObject body)
        {
            if (path != "/api/school/feedback")
                return null;
            string user = UserOf(req);
            if (user == null)
                return Locked();
            string content = Str(body, "content") ?? "";
            lock (m_Lock)
                m_Feedback.Add(new KeyValuePair<string, string>(user, content));
            Site.Log("  feedback from teacher " + user + ": " + content);
            return Ok(null);
        }
    }
}
