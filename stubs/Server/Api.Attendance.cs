// Stand-in for the game's API servers: a lesson's attendance (Http.Url_attendData), kept in memory per schedule.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public partial class Api
    {
        // schedule id -> student pk -> {state, attend_time}
        readonly Dictionary<int, Dictionary<int, JsonObject>> m_Attendance = new Dictionary<int, Dictionary<int, JsonObject>>();

        /// <summary>
        /// GET ?schedule=: one row per student of the schedule's class, {student (pk), state ("checked",
        /// "leave" or ""), attend_time}. POST {schedule, checked[], leave[]}: keeps those states.
        /// </summary>
        Reply AnswerAttendance(HttpRequest req, string path, JsonObject body)
        {
            if (path != "/api/school/attend_class_info")
                return null;
            if (UserOf(req) == null)
                return Locked();
            bool post = HttpMethods.IsPost(req.Method);
            if (!int.TryParse(post ? Str(body, "schedule") : req.Query["schedule"].ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int schedule))
                return NotFound();
            JsonNode grade = m_School["grades"].AsArray()
                .FirstOrDefault(g => g["current_schedule"].AsArray().Any(s => (int)s["id"] == schedule));
            if (grade == null)
                return NotFound();
            lock (m_Lock)
            {
                if (!m_Attendance.TryGetValue(schedule, out Dictionary<int, JsonObject> marks))
                    m_Attendance[schedule] = marks = new Dictionary<int, JsonObject>();
                if (post)
                {
                    Mark(marks, body["checked"], "checked");
                    Mark(marks, body["leave"], "leave");
                    return Ok(null);
                }
                JsonArray rows = new JsonArray();
                foreach (JsonNode student in grade["student"].AsArray())
                {
                    int pk = (int)student["pk"];
                    JsonObject row = new JsonObject { ["student"] = pk, ["state"] = "", ["attend_time"] = "" };
                    if (marks.TryGetValue(pk, out JsonObject mark))
                        foreach (KeyValuePair<string, JsonNode> kv in mark)
                            row[kv.Key] = kv.Value.DeepClone();
                    rows.Add(row);
                }
                return Ok(rows);
            }
        }

        static void Mark(Dictionary<int, JsonObject> marks, JsonNode pks, string state)
        {
            if (pks is JsonArray list)
                foreach (JsonNode pk in list)
                    marks[(int)pk] = new JsonObject { ["state"] = state, ["attend_time"] = Now() };
        }
    }
}
