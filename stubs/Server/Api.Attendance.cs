// Stand-in for the game's API servers: the attendance of a class's lesson (Http.Url_attendData), kept in memory per schedule.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public partial class Api
    {
        // schedule id -> student pk -> (state, Unix seconds it was marked)
        readonly Dictionary<int, Dictionary<int, KeyValuePair<string, long>>> m_Attendance = new Dictionary<int, Dictionary<int, KeyValuePair<string, long>>>();

        /// <summary>
        /// GET ?schedule=: every student of the schedule's class {student (pk, as the game posts it), state
        /// ("checked", "leave" or ""), attend_time}. POST {schedule, checked[], leave[]}: keeps those marks.
        /// </summary>
        Reply AnswerAttendance(HttpRequest req, string path, JsonObject body)
        {
            if (path != "/api/school/attend_class_info")
                return null;
            if (UserOf(req) == null)
                return Locked();
            bool get = HttpMethods.IsGet(req.Method);
            int schedule;
            if (!int.TryParse(get ? req.Query["schedule"].ToString() : Str(body, "schedule"), NumberStyles.Integer, CultureInfo.InvariantCulture, out schedule))
                return NotFound();
            JsonNode grade = m_School["grades"].AsArray().FirstOrDefault(g => g["current_schedule"].AsArray().Any(s => (int)s["id"] == schedule));
            if (grade == null)
                return NotFound();
            lock (m_Lock)
            {
                if (!m_Attendance.TryGetValue(schedule, out var marks))
                    m_Attendance[schedule] = marks = new Dictionary<int, KeyValuePair<string, long>>();
                if (get)
                {
                    JsonArray list = new JsonArray();
                    foreach (JsonNode student in grade["student"].AsArray())
                    {
                        int pk = (int)student["pk"];
                        bool marked = marks.TryGetValue(pk, out var mark);
                        list.Add(new JsonObject { ["student"] = pk, ["state"] = marked ? mark.Key : "", ["attend_time"] = marked ? mark.Value : null });
                    }
                    return Ok(list);
                }
                foreach (string state in new[] { "checked", "leave" })
                    foreach (JsonNode pk in body[state]?.AsArray() ?? new JsonArray())
                        marks[(int)pk] = new KeyValuePair<string, long>(state, Now());
                Site.Log("  attendance of schedule " + schedule + ": " + string.Join(", ", marks.Select(m => m.Key + " " + m.Value.Key)));
                return Ok(null);
            }
        }
    }
}
