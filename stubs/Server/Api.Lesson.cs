// Stand-in for the game's API servers: the answer logs of the lesson parts (DataManager.PostUserLogNew), kept in memory per user and printed.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace StandInServer
{
    public partial class Api
    {
        // user id -> the rows of every log the user uploaded, in order
        readonly Dictionary<string, JsonArray> m_AnswersLogs = new Dictionary<string, JsonArray>();

        /// <summary>
        /// POST /user/index/uploadlogfile, multipart user_id and file (an AnswersDataList: allAnswersDatas[] {LogType,
        /// LevelNum, AnswersName, AnswersValue, TriggerTime, TriggerUtcTime, TriggerDevice}): the rows are kept.
        /// </summary>
        Reply AnswerLesson(HttpRequest req, string path, byte[] body)
        {
            if (path != "/user/index/uploadlogfile")
                return null;
            Dictionary<string, byte[]> form = ReadForm(req.ContentType, body);
            JsonArray rows = null;
            try
            {
                if (form.ContainsKey("file"))
                    rows = JsonNode.Parse(Encoding.UTF8.GetString(form["file"]).TrimStart('\uFEFF'))?["allAnswersDatas"] as JsonArray;
            }
            catch (JsonException)
            {
            }
            string user = form.ContainsKey("user_id") ? Encoding.UTF8.GetString(form["user_id"]) : "";
            if (user.Length == 0 || rows == null)
                return Json(400, Envelope(400, "no user or log", null));
            lock (m_Lock)
            {
                if (!m_AnswersLogs.ContainsKey(user))
                    m_AnswersLogs[user] = new JsonArray();
                foreach (JsonNode row in rows)
                    m_AnswersLogs[user].Add(row?.DeepClone());
            }
            Site.Log("  answer log of user " + user + ": " + rows.Count + " rows");
            return Ok(null);
        }

        /// <summary>The answer log rows a user uploaded, as JSON ("[]" when none).</summary>
        public string AnswersLogOf(string user)
        {
            lock (m_Lock)
                return m_AnswersLogs.TryGetValue(user, out JsonArray rows) ? rows.ToJsonString(s_Out) : "[]";
        }

        static Dictionary<string, byte[]> ReadForm(string contentType, byte[] body)
        {
            Dictionary<string, byte[]> form = new Dictionary<string, byte[]>();
            if (!MediaTypeHeaderValue.TryParse(contentType, out MediaTypeHeaderValue type) || type.Boundary.Length == 0)
                return form;
            MultipartReader reader = new MultipartReader(HeaderUtilities.RemoveQuotes(type.Boundary).Value, new MemoryStream(body));
            MultipartSection section;
            while ((section = reader.ReadNextSectionAsync().GetAwaiter().GetResult()) != null)
            {
                ContentDispositionHeaderValue disposition;
                if (!ContentDispositionHeaderValue.TryParse(section.ContentDisposition, out disposition))
                    continue;
                MemoryStream data = new MemoryStream();
                section.Body.CopyTo(data);
                form[HeaderUtilities.RemoveQuotes(disposition.Name).Value] = data.ToArray();
            }
            return form;
        }
    }
}
