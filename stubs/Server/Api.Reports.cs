// Stand-in for the game's API servers: an episode's report, the uploaded teach-back recording and homework photos, and the energy for a shared card, kept in memory.
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public partial class Api
    {
        readonly HashSet<string> m_SharedCards = new HashSet<string>();

        Reply AnswerReports(HttpRequest req, string path, JsonObject body)
        {
            string user = Str(body, "user_id");
            lock (m_Lock)
            {
                switch (path)
                {
                    case "/report/report/getreport":
                        // The report's knowledge points and thinking skills, each a list of {name}.
                        JsonNode r = m_Course["reports"][Str(body, "world_num") ?? ""];
                        if (r == null)
                            return Json(200, Envelope(400, "没有报告", null));
                        return Ok(new JsonObject { ["knowledgepoint"] = Names(r["knowledgepoint"]), ["siweinengli"] = Names(r["siwei"]) });
                    case "/v2_revision/user_upload_file":
                        // The teach-back recording of an episode: its Qiniu path becomes the episode's voice_speak.
                        JsonObject info = body?["info"] as JsonObject;
                        string voice = Str(body?["content"] as JsonObject, "file_voice");
                        if (WorldInfo(Str(info, "world_num")) is not JsonObject world || string.IsNullOrEmpty(voice))
                            return Json(200, Envelope(400, "参数错误", null));
                        world["voice_speak"] = voice;
                        world["voice_time"] = Now();
                        Site.Log("  teach-back of user " + user + ", episode " + Str(info, "world_num") + ": " + voice);
                        return Ok(null);
                    case "/report/report/uploadexercise":
                        // The homework photos of an episode (names under BookPicture/, comma-separated).
                        string pics = Str(body, "pics");
                        if (WorldInfo(Str(body, "world_num")) is not JsonObject book || string.IsNullOrEmpty(pics))
                            return Json(200, Envelope(400, "参数错误", null));
                        book["exercise_read"] = pics;
                        book["exercise_time"] = Now();
                        m_Course["reports"][Str(body, "world_num")]["exerciseupload"] = "1";
                        Site.Log("  homework of user " + user + ", episode " + Str(body, "world_num") + ": " + pics);
                        return Ok(null);
                    case "/moshu_energy":
                    case "/v2_revision/new_share_energy":
                        // A card shared the first time for an episode earns the share energy, once.
                        int add = m_SharedCards.Add(user + "/" + path + "/" + Str(body, "chapter")) ? (int)m_Course["share_energy"] : 0;
                        Energy(user)[0] += add;
                        Site.Log("  share energy of user " + user + ": +" + add + ", " + Energy(user)[0] + " in all");
                        return Ok(new JsonObject { ["new_energy"] = add });
                    case "/index/index/addshare":
                        Site.Log("  share logged: " + Str(body, "page"));
                        return Ok(null);
                }
            }
            return null;
        }

        static JsonArray Names(JsonNode list)
        {
            JsonArray names = new JsonArray();
            foreach (JsonNode n in list.AsArray())
                names.Add(new JsonObject { ["name"] = n.DeepClone() });
            return names;
        }

        /// <summary>The course info's uploads of a world number (1 on), or null.</summary>
        JsonObject WorldInfo(string number)
        {
            JsonArray worlds = m_Course["course_info"][0]["zhangjie_info"][0]["world_info"].AsArray();
            return int.TryParse(number, out int n) && n >= 1 && n <= worlds.Count ? worlds[n - 1] as JsonObject : null;
        }
    }
}
