// Stand-in for the game's API servers: the student's course, energy, gift box, reports and practice counts, energy kept in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    /// <summary>
    /// data/student_course.json gives the course's worlds and levels (added to alldata's configuration), the
    /// home's course data (the class every student has, no coupons), each world's uploads, the energy steps, each account's energy (all it has earned and what the mascot drank), the gift box, the
    /// reports per world number, the practice counts and the cloud saves there are.
    /// </summary>
    public partial class Api
    {
        JsonObject m_Course;
        readonly Dictionary<string, int[]> m_Energy = new Dictionary<string, int[]>();

        void LoadCourse(string dataDir)
        {
            m_Course = ReadJson(Path.Combine(dataDir, "student_course.json")).AsObject();
            JsonObject config = m_Student["config"].AsObject();
            config["worlddata"] = m_Course["worlds"].DeepClone();
            config["alllevels"] = m_Course["levels"].DeepClone();
            foreach (KeyValuePair<string, JsonNode> kv in m_Course["energy"].AsObject())
                m_Energy[kv.Key] = new[] { (int)kv.Value["energy"], (int)kv.Value["keke_energy"] };
            foreach (KeyValuePair<string, JsonNode> kv in m_Course["saves"].AsObject())
                m_Saves[kv.Key] = kv.Value.ToJsonString(s_Out);
        }

        /// <summary>A student's energy: all earned (less what was spent), and what the mascot has drunk of it.</summary>
        int[] Energy(string user)
        {
            if (!m_Energy.TryGetValue(user ?? "", out int[] energy))
                m_Energy[user ?? ""] = energy = new int[2];
            return energy;
        }

        Reply AnswerCourse(HttpRequest req, string path, JsonObject body)
        {
            string user = Str(body, "user_id") ?? req.Query["user_id"].ToString();
            lock (m_Lock)
            {
                int[] energy = Energy(user);
                switch (path)
                {
                    case "/energy_grade":
                        return Ok(new JsonObject
                        {
                            ["energy_small"] = m_Course["energy_small"].DeepClone(),
                            ["keke_energy"] = energy[1],
                            ["energy"] = energy[0],
                        });
                    case "/drink_energy":
                        // The mascot drinks all the energy not drunk yet.
                        energy[1] = energy[0];
                        return Ok(new JsonObject { ["energy"] = energy[1] });
                    case "/gift_view_new":
                        JsonObject gifts = (JsonObject)m_Course["gifts"].DeepClone();
                        gifts["total"] = new JsonObject { ["energy"] = energy[0], ["msb"] = gifts["msb"].DeepClone() };
                        return Ok(gifts);
                    case "/report/report/getcard":
                        return Report(Str(body, "card_num"), user);
                    case "/v2_revision/get_course_info":
                        return Ok(new JsonObject { ["course_info"] = m_Course["course_info"].DeepClone() });
                    case "/v2_revision/learn_about_practice":
                        JsonObject practice = (JsonObject)m_Course["practice"].DeepClone();
                        practice["create_time"] = Now();
                        return Ok(practice);
                }
            }
            return null;
        }

        /// <summary>The reports' world numbers that pass, as the game's list "1#,2#,".</summary>
        string Studied(System.Func<JsonNode, bool> pass)
        {
            return string.Concat(m_Course["reports"].AsObject().Where(kv => pass(kv.Value)).Select(kv => kv.Key + "#,"));
        }

        /// <summary>The report of a world number (monster reports end in "_M"), or code 400 when there is none.</summary>
        Reply Report(string card, string user)
        {
            JsonNode r = card == null ? null : m_Course["reports"][card.Replace("_M", "")];
            if (r == null)
                return Json(200, Envelope(400, "没有报告", null));
            return Ok(new JsonObject
            {
                ["prefix"] = "http://httpdownload.learnapp.example",
                ["user_name"] = (string)StudentInfo(user)?["baby_name"] ?? "",
                ["siwei"] = string.Join(",", r["siwei"].AsArray().Select(n => (string)n)),
                ["knowledgepoint"] = string.Join("，", r["knowledgepoint"].AsArray().Select(n => (string)n)),
                ["study_lessons_array"] = Studied(_ => true),
                ["study_lessons_sum"] = Studied(_ => true),
                ["do_exercise_array"] = Studied(n => (string)n["exerciseupload"] == "1"),
                ["card"] = new JsonObject { ["cardcontentimage"] = "/card/" + card + "_content.png" },
                ["wx_img"] = "",
                ["stage"] = r["stage"].DeepClone(),
                ["siweiper"] = r["siweiper"].DeepClone(),
                ["new_study_level"] = r["new_study_level"].DeepClone(),
                ["exercise"] = new JsonObject
                {
                    ["id"] = card,
                    ["reportread"] = r["reportread"].DeepClone(),
                    ["exerciseupload"] = r["exerciseupload"].DeepClone(),
                    ["number"] = r["number"].DeepClone(),
                },
            });
        }
    }
}
