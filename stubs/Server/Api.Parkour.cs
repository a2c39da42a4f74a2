// Stand-in for the game's API servers: the PK race's answers (player records, results, rank list, energy spent and won), kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    /// <summary>
    /// Each player's PK record (runner, roles, level and stars, best time and progress per room) lives
    /// in memory, first from data/parkour.json. The rank list holds the players with a kept result, by level,
    /// stars and best time. The GET of the rank list names no user: the posts of a player set the cookie
    /// pk_user, which the device sends back. Energy is the student's one store (Api.Course.cs).
    /// </summary>
    public partial class Api
    {
        const int Rooms = 5;
        JsonObject m_Parkour;
        readonly Dictionary<string, JsonObject> m_PkRecords = new Dictionary<string, JsonObject>();

        void LoadParkour(string dataDir)
        {
            m_Parkour = ReadJson(Path.Combine(dataDir, "parkour.json")).AsObject();
            foreach (KeyValuePair<string, JsonNode> r in m_Parkour["records"].AsObject())
                m_PkRecords[r.Key] = (JsonObject)r.Value.DeepClone();
        }

        Reply AnswerParkour(HttpRequest req, string path, JsonObject body)
        {
            string user = Str(body, "user_id") ?? req.Query["user_id"].ToString();
            lock (m_Lock)
            {
                switch (path)
                {
                    case "/api/parkour/parkour_user_info":
                        return PkUserInfo(user);
                    case "/api/parkour/parkour_user_info_update":
                        return PkPost(user, r => Update(r, body));
                    case "/api/parkour/best_result_upload":
                        return PkPost(user, r => KeepResult(r, body));
                    case "/api/parkour/parkour_user_ranking":
                        return Ranking(req.Cookies["pk_user"] ?? UserOf(req));
                    case "/v2_revision/add_used":
                        return PkPost(user, r => AddEnergy(user, (int)Num(body, "number")));
                }
                return null;
            }
        }

        /// <summary>The record of a student account or of a player that has one; null for anyone else.</summary>
        JsonObject Record(string user)
        {
            if (string.IsNullOrEmpty(user))
                return null;
            if (m_PkRecords.TryGetValue(user, out JsonObject r))
                return r;
            JsonObject account = Find("id", user);
            if (account == null)
                return null;
            r = new JsonObject
            {
                ["level_num"] = 0,
                ["stars"] = 0,
                ["roles"] = new JsonArray(1),
                ["current_role"] = 1,
                // The account's sex "0" is a girl (Sex_Type.Girl = 1).
                ["role_gender"] = Str(account, "sex") == "0" ? 1 : 0,
                ["best_results"] = new JsonArray(Enumerable.Repeat(0, Rooms).Select(v => (JsonNode)v).ToArray()),
            };
            m_PkRecords[user] = r;
            return r;
        }

        Reply PkUserInfo(string user)
        {
            JsonObject r = Record(user);
            if (r == null)
                return Json(200, Envelope(400, "用户不存在", null));
            JsonObject data = (JsonObject)r.DeepClone();
            JsonObject profile = StudentInfo(user);
            string icon = profile == null ? "" : (string)profile["user_icon_image"];
            data["baby_info"] = new JsonObject { ["baby_name"] = profile == null ? "" : (string)profile["baby_name"], ["user_icon_image"] = icon };
            data["avatar"] = icon;
            JsonArray progress = new JsonArray();
            for (int i = 0; i < Rooms; i++)
                progress.Add(r["progress"]?[i.ToString(CultureInfo.InvariantCulture)]?.DeepClone() ?? new JsonArray(0, 0));
            data["progress"] = progress;
            return Ok(data);
        }

        /// <summary>A post of the player's own (user_id added by the game): changes the record, answers code 200 and names the player in the cookie.</summary>
        Reply PkPost(string user, Func<JsonObject, Reply> change)
        {
            JsonObject r = Record(user);
            if (r == null)
                return Json(200, Envelope(400, "用户不存在", null));
            Reply reply = change(r);
            reply.SetCookie = "pk_user=" + user + "; Path=/";
            return reply;
        }

        /// <summary>One of role_gender, level_num and stars, roles, current_role.</summary>
        static Reply Update(JsonObject r, JsonObject body)
        {
            foreach (string key in new[] { "role_gender", "level_num", "stars", "roles", "current_role" })
                if (body?[key] != null)
                    r[key] = body[key].DeepClone();
            return Ok(null);
        }

        /// <summary>The room's progress; with a score, a race: the level, and the time when it is the room's best.</summary>
        static Reply KeepResult(JsonObject r, JsonObject body)
        {
            int stage = (int)Num(body, "stage");
            if (stage < 0 || stage >= Rooms)
                return Json(200, Envelope(400, "参数错误", null));
            if (!(r["progress"] is JsonObject progress))
                r["progress"] = progress = new JsonObject();
            progress[stage.ToString(CultureInfo.InvariantCulture)] = new JsonArray((int)Num(body, "progress"), (int)Num(body, "current_progress"));
            if (body["score"] != null)
            {
                double score = Num(body, "score");
                JsonArray best = r["best_results"].AsArray();
                if (score > 0 && (D(best[stage]) == 0 || score < D(best[stage])))
                    best[stage] = score;
                r["level_num"] = (int)Num(body, "level_num");
            }
            return Ok(null);
        }

        /// <summary>Energy won (a positive number) or spent (negative; refused when there is too little).</summary>
        Reply AddEnergy(string user, int number)
        {
            int[] energy = Energy(user);
            if (number == 0 || energy[0] + number < 0)
                return Json(200, Envelope(400, "魔数能量不足", null));
            energy[0] += number;
            return Ok(new JsonObject { ["energy"] = energy[0] });
        }

        /// <summary>The players with a kept time, best first; current_rank is the asker's place, "0" when not on it.</summary>
        Reply Ranking(string user)
        {
            List<KeyValuePair<string, JsonObject>> ranked = m_PkRecords
                .Where(kv => kv.Value["best_results"].AsArray().Any(t => D(t) > 0))
                .OrderByDescending(kv => D(kv.Value["level_num"]))
                .ThenByDescending(kv => D(kv.Value["stars"]))
                .ThenBy(kv => kv.Value["best_results"].AsArray().Select(D).Where(t => t > 0).Min())
                .ToList();
            JsonArray tops = new JsonArray();
            foreach (KeyValuePair<string, JsonObject> kv in ranked)
            {
                JsonObject profile = StudentInfo(kv.Key);
                tops.Add(new JsonObject
                {
                    ["user_id"] = kv.Key,
                    ["baby_name"] = profile == null ? "" : (string)profile["baby_name"],
                    ["avatar"] = profile == null ? "" : (string)profile["user_icon_image"],
                    ["level_num"] = kv.Value["level_num"].DeepClone(),
                    ["stars"] = kv.Value["stars"].DeepClone(),
                });
            }
            int place = ranked.FindIndex(kv => kv.Key == user) + 1;
            return Ok(new JsonObject { ["user_rank"] = new JsonObject { ["current_rank"] = place.ToString(CultureInfo.InvariantCulture), ["tops"] = tops } });
        }

        static double Num(JsonObject body, string key)
        {
            return D(body?[key]);
        }

        /// <summary>A number kept or posted (as a number or as text), 0 when there is none.</summary>
        static double D(JsonNode n)
        {
            return double.TryParse(n?.ToJsonString().Trim('"'), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0;
        }
    }
}
