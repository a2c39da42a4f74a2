// Stand-in for the game's API servers and download host: the API answers (update check, teacher log-in, school, courses, cloud save), kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    /// <summary>
    /// Answers in the game's envelope {code, message, msg, data} with code a JSON number. Data comes from
    /// data/school.json (the school, its teacher and classes) and data/lessons.json (the course catalogue);
    /// codes, tokens, profiles and cloud saves live in memory until the server stops.
    /// </summary>
    public partial class Api
    {
        readonly JsonObject m_School;
        readonly JsonArray m_Lessons;
        readonly object m_Lock = new object();
        readonly Dictionary<string, string> m_Codes = new Dictionary<string, string>();
        readonly Dictionary<string, string> m_TokenUser = new Dictionary<string, string>();
        readonly Dictionary<string, string> m_PhoneUser = new Dictionary<string, string>();
        readonly Dictionary<string, JsonObject> m_Profiles = new Dictionary<string, JsonObject>();
        readonly Dictionary<string, string> m_Saves = new Dictionary<string, string>();
        int m_NextUser = 20001;

        static readonly JsonSerializerOptions s_Out = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };
        static readonly JsonDocumentOptions s_In = new JsonDocumentOptions
        {
            CommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
        };

        public Api(string dataDir)
        {
            m_School = ReadJson(Path.Combine(dataDir, "school.json")).AsObject();
            m_Lessons = ReadJson(Path.Combine(dataDir, "lessons.json"))["lessons"].AsArray();
            m_Pages = Path.Combine(dataDir, "pages");
            LoadStudent(dataDir);
            m_Shop = ReadJson(Path.Combine(dataDir, "shop.json")).AsObject();
            LoadCourse(dataDir);
            LoadParkour(dataDir);
        }

        static JsonNode ReadJson(string file)
        {
            return JsonNode.Parse(File.ReadAllText(file), null, s_In);
        }

        /// <summary>The answer for an API path, or null when the path is none of the API's.</summary>
        public Reply Answer(HttpRequest req, string path, byte[] bodyBytes)
        {
            JsonObject body = ParseBody(bodyBytes);
            switch (path)
            {
                case "/api/get_version_info":
                    return VersionInfo(req);
                case "/api/get_code":
                    return GetCode(req.Query["mobile"].ToString(), req.Query["role"].ToString());
                case "/api/teacher_login":
                    return TeacherLogin(Str(body, "mobile"), Str(body, "code"));
                case "/api/refresh_token":
                    return RefreshToken(req);
                case "/user/index/getuserinfo":
                    return UserInfo(Str(body, "user_id") ?? UserOf(req));
                case "/user/data/uploaddata":
                    return Upload(Str(body, "user_id") ?? UserOf(req), Str(body, "data"));
                case "/user/data/getalldata":
                    return Download(Str(body, "user_id") ?? UserOf(req));
                case "/api/school/teacher_home":
                    return UserOf(req) == null ? Locked() : TeacherHome();
                case "/api/school/lesson":
                    return UserOf(req) == null ? Locked() : LessonList();
            }
            if (path.StartsWith("/api/school/lesson/", StringComparison.Ordinal))
                return UserOf(req) == null ? Locked() : Lesson(path.Substring("/api/school/lesson/".Length));
            if (path.StartsWith("/api/users/", StringComparison.Ordinal))
                return SaveProfile(path.Substring("/api/users/".Length), body);
            return AnswerAttendance(req, path, body)
                ?? AnswerFeedback(req, path, body)
                ?? AnswerPages(req, path, body)
                ?? AnswerStudent(req, path, body)
                ?? AnswerUploads(req, path, bodyBytes)
                ?? AnswerShop(req, path, body)
                ?? AnswerParents(req, path, body)
                ?? AnswerLesson(req, path, bodyBytes)
                ?? AnswerCourse(req, path, body)
                ?? AnswerParkour(req, path, body)
                ?? AnswerReports(req, path, body);
        }

        // ---- start-up ----

        /// <summary>Code 200: the three API hosts are this server, the time is now, no update is offered.</summary>
        Reply VersionInfo(HttpRequest req)
        {
            string self = req.Scheme + "://" + req.Host.Value;
            JsonObject data = new JsonObject
            {
                ["urls"] = new JsonObject { ["url1"] = self, ["url2"] = self, ["url3"] = self },
                ["serverts"] = Now(),
                ["forceswitch"] = "0",
                ["noticeswitch"] = "0",
                ["link"] = "",
                ["desc"] = "",
                ["prefix"] = self + "/newreconline",
                ["prefix1"] = self + "/newreconline",
            };
            AddSwitches(data);
            return Ok(data);
        }

        // ---- teacher log-in ----

        /// <summary>Makes a six-digit code for the phone and prints it: the stand-in for the SMS.</summary>
        Reply GetCode(string mobile, string role)
        {
            if (!IsPhone(mobile))
                return Json(200, Envelope(400, "手机号格式不正确", "手机号格式不正确"));
            string code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6", CultureInfo.InvariantCulture);
            lock (m_Lock)
                m_Codes[mobile] = code;
            Site.Log("  SMS to " + mobile + " (" + (string.IsNullOrEmpty(role) ? "no role" : role) + "): your log-in code is " + code);
            return Ok("验证码已发送");
        }

        public string CodeSentTo(string mobile)
        {
            lock (m_Lock)
                return mobile != null && m_Codes.TryGetValue(mobile, out string code) ? code : null;
        }

        /// <summary>
        /// Right code: the phone's teacher account (made on first log-in; every phone is a teacher of the
        /// school in school.json) and a new token. Wrong code: code 400 with the text in data, which
        /// TC_Login shows.
        /// </summary>
        Reply TeacherLogin(string mobile, string code)
        {
            lock (m_Lock)
            {
                if (mobile == null || code == null || !m_Codes.TryGetValue(mobile, out string sent) || sent != code)
                    return Json(200, Envelope(400, "验证码错误", "验证码错误"));
                m_Codes.Remove(mobile);
                if (!m_PhoneUser.TryGetValue(mobile, out string user))
                {
                    user = (m_NextUser++).ToString(CultureInfo.InvariantCulture);
                    m_PhoneUser[mobile] = user;
                }
                string token = NewToken();
                m_TokenUser[token] = user;
                return Ok(new JsonObject { ["user_id"] = int.Parse(user, CultureInfo.InvariantCulture), ["token"] = token });
            }
        }

        /// <summary>A known Bearer token stays valid (code 200, data.token); an unknown one is expired (code 401).</summary>
        Reply RefreshToken(HttpRequest req)
        {
            string token = Bearer(req);
            if (UserOf(req) == null)
                return Json(200, Envelope(401, "登录信息过期", "登录信息过期"));
            return Ok(new JsonObject { ["token"] = token });
        }

        /// <summary>The profile of the user the request names (userinfo.id echoes it); no VIP.</summary>
        Reply UserInfo(string user)
        {
            if (string.IsNullOrEmpty(user))
                return Json(200, Envelope(301, "请重新登录", "请重新登录"));
            JsonObject info = StudentInfo(user) ?? new JsonObject
            {
                ["id"] = user,
                ["unionid"] = "",
                ["sex"] = "1",
                ["baby_name"] = (string)m_School["name"],
                ["nickname"] = (string)m_School["name"],
                ["province"] = "",
                ["user_icon_image"] = "",
                ["city"] = "",
                ["district"] = "",
                ["birthday"] = 0,
                ["phone"] = PhoneOf(user),
                ["school"] = (string)m_School["school_short_name"],
                ["invite_code"] = "",
                ["create_time"] = CreateTime(),
                ["app_v"] = "",
                ["channel"] = "",
                ["mskk_openid"] = "",
                ["first_true_stage"] = "",
                ["study_stage"] = "",
                ["first_stage"] = "",
                ["true_stage"] = "",
            };
            lock (m_Lock)
            {
                // Fields the game posted to /api/users/<id>/ come back here.
                if (m_Profiles.TryGetValue(user, out JsonObject saved))
                    foreach (KeyValuePair<string, JsonNode> kv in saved)
                        info[kv.Key] = kv.Value == null ? null : kv.Value.DeepClone();
            }
            return Ok(new JsonObject { ["userinfo"] = info, ["vip"] = null, ["trialvip"] = null, ["sha1"] = null });
        }

        /// <summary>POST /api/users/&lt;id&gt;/ (DataManager.SaveUserMulti_Data): keeps the posted fields.</summary>
        Reply SaveProfile(string user, JsonObject body)
        {
            lock (m_Lock)
            {
                if (!m_Profiles.TryGetValue(user, out JsonObject saved))
                    m_Profiles[user] = saved = new JsonObject();
                if (body != null)
                    foreach (KeyValuePair<string, JsonNode> kv in body)
                        saved[kv.Key] = kv.Value == null ? null : kv.Value.DeepClone();
            }
            return Ok(null);
        }

        // ---- cloud save of the GameFramework preferences ----

        Reply Upload(string user, string data)
        {
            if (string.IsNullOrEmpty(user))
                return Json(200, Envelope(400, "no user", "no user"));
            lock (m_Lock)
                m_Saves[user] = data ?? "";
            return Ok(null);
        }

        Reply Download(string user)
        {
            string data = "";
            lock (m_Lock)
            {
                if (user != null && m_Saves.TryGetValue(user, out string saved))
                    data = saved;
            }
            return Ok(data);
        }

        // ---- school and courses ----

        /// <summary>
        /// The school and its classes from school.json. Each class's current_schedule entry names a
        /// lecture of its course (the grade's "lesson") by order_index; the answer carries that lecture
        /// as lecture_data, the class's entry before it as pre_schedule (what the class reviews), and
        /// start_time/start_timestamp worked out from start_offset_minutes (minutes from now) when the
        /// entry has no start_timestamp.
        /// </summary>
        Reply TeacherHome()
        {
            JsonObject data = (JsonObject)m_School.DeepClone();
            foreach (JsonNode grade in data["grades"].AsArray())
            {
                int lesson = (int)grade["lesson"];
                JsonObject pre = null;
                foreach (JsonNode item in grade["current_schedule"].AsArray())
                {
                    JsonObject s = item.AsObject();
                    if (s["start_timestamp"] == null)
                    {
                        // From now rounded down to five minutes, so times read like a timetable's.
                        long ts = Now() / 300 * 300 + 60L * (long)s["start_offset_minutes"];
                        s["start_timestamp"] = ts;
                        s.Remove("start_offset_minutes");
                    }
                    if (s["start_time"] == null)
                        s["start_time"] = WallTime((long)s["start_timestamp"]);
                    if (s["lecture_data"] == null)
                        s["lecture_data"] = Lecture(lesson, (int)s["order_index"]);
                    if (s["pre_schedule"] == null)
                        s["pre_schedule"] = pre == null ? new JsonObject() : new JsonObject { ["id"] = pre["id"].DeepClone(), ["lecture_data"] = pre["lecture_data"].DeepClone() };
                    pre = s;
                }
            }
            return Ok(data);
        }

        /// <summary>The catalogue, three "data" deep as TC_CourseMgr reads it: {id, new_lessons, name} per course.</summary>
        Reply LessonList()
        {
            JsonArray list = new JsonArray();
            foreach (JsonNode l in m_Lessons)
                list.Add(new JsonObject { ["id"] = l["id"].DeepClone(), ["new_lessons"] = l["new_lessons"].DeepClone(), ["name"] = l["name"].DeepClone() });
            return Ok(new JsonObject { ["data"] = new JsonObject { ["data"] = list } });
        }

        /// <summary>One course: is_trial_lesson, image, chapters[{name, lectures[]}].</summary>
        Reply Lesson(string id)
        {
            JsonNode course = m_Lessons.FirstOrDefault(l => l["id"].ToString() == id);
            if (course == null)
                return NotFound();
            JsonArray chapters = (JsonArray)course["chapters"].DeepClone();
            foreach (JsonNode chapter in chapters)
                foreach (JsonNode lecture in chapter["lectures"].AsArray())
                    FillLectureInfo(lecture.AsObject());
            return Ok(new JsonObject
            {
                ["is_trial_lesson"] = course["is_trial_lesson"]?.DeepClone() ?? false,
                ["image"] = course["image"]?.DeepClone() ?? "",
                ["chapters"] = chapters,
            });
        }

        JsonObject Lecture(int lesson, int orderIndex)
        {
            JsonNode course = m_Lessons.FirstOrDefault(l => (int)l["id"] == lesson);
            JsonNode found = course?["chapters"].AsArray()
                .SelectMany(c => c["lectures"].AsArray())
                .FirstOrDefault(l => (int)l["order_index"] == orderIndex);
            if (found == null)
                throw new InvalidDataException("school.json: course " + lesson + " has no lecture " + orderIndex + " in lessons.json");
            JsonObject lecture = (JsonObject)found.DeepClone();
            FillLectureInfo(lecture);
            return lecture;
        }

        /// <summary>lecture_info has the keys "1".."7", each {is_paired, data[{data_1, data_2}]}; missing ones are empty.</summary>
        static void FillLectureInfo(JsonObject lecture)
        {
            if (!(lecture["lecture_info"] is JsonObject info))
                lecture["lecture_info"] = info = new JsonObject();
            for (int i = 1; i <= 7; i++)
            {
                string key = i.ToString(CultureInfo.InvariantCulture);
                if (info[key] == null)
                    info[key] = new JsonObject { ["is_paired"] = false, ["data"] = new JsonArray() };
            }
        }

        // ---- helpers ----

        /// <summary>HTTP 423: log-in no longer valid (TC_Hall logs out and opens TC_Login).</summary>
        Reply Locked()
        {
            return Json(423, Envelope(423, "登录已失效，请重新登录", "登录已失效，请重新登录"));
        }

        public static Reply NotFound()
        {
            return Json(404, new JsonObject { ["code"] = 404 });
        }

        static Reply Ok(JsonNode data)
        {
            return Json(200, Envelope(200, "ok", data));
        }

        public static JsonObject Envelope(int code, string message, JsonNode data)
        {
            return new JsonObject { ["code"] = code, ["message"] = message, ["msg"] = message, ["data"] = data };
        }

        public static Reply Json(int status, JsonNode node)
        {
            return new Reply { Status = status, Body = Encoding.UTF8.GetBytes(node.ToJsonString(s_Out)) };
        }

        static JsonObject ParseBody(byte[] bytes)
        {
            if (bytes.Length == 0)
                return null;
            try
            {
                return JsonNode.Parse(bytes) as JsonObject;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>A body field as text (numbers too), or null.</summary>
        static string Str(JsonObject body, string key)
        {
            JsonNode n = body?[key];
            if (n == null)
                return null;
            return n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
        }

        static string Bearer(HttpRequest req)
        {
            string auth = req.Headers["Authorization"].ToString();
            return auth.StartsWith("Bearer ", StringComparison.Ordinal) ? auth.Substring(7).Trim() : null;
        }

        /// <summary>The user whose token the request carries, or null.</summary>
        string UserOf(HttpRequest req)
        {
            string token = Bearer(req);
            lock (m_Lock)
                return token != null && m_TokenUser.TryGetValue(token, out string user) ? user : null;
        }

        string PhoneOf(string user)
        {
            lock (m_Lock)
                return m_PhoneUser.FirstOrDefault(kv => kv.Value == user).Key ?? "";
        }

        static bool IsPhone(string mobile)
        {
            return mobile != null && mobile.Length == 11 && mobile.All(char.IsAsciiDigit);
        }

        static string NewToken()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
        }

        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>Now as an account's create_time, which the game reads as "yyyy-MM-dd HH:mm:ss" (UTC+8).</summary>
        static string CreateTime()
        {
            return DateTimeOffset.UtcNow.ToOffset(TimeSpan.FromHours(8)).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>Unix seconds as the game shows times: wall time in UTC+8.</summary>
        static string WallTime(long unix)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unix).ToOffset(TimeSpan.FromHours(8)).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        }
    }
}
