// Stand-in for the game's API servers: the student app's start-up, log-in and account answers, accounts kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    /// <summary>
    /// data/student.json gives the configuration, cards, WeChat list, invite codes and first accounts;
    /// data/student_settings.json the switches of the update check. An account is found by its phone,
    /// WeChat unionid, Huawei id or, for a guest, the device; a guest is an account with none of the three.
    /// The login answers carry the account as a JSON string in data, message "登陆" (it was there) or "注册".
    /// </summary>
    public partial class Api
    {
        JsonObject m_Student;
        JsonObject m_Switches;
        readonly List<JsonObject> m_Accounts = new List<JsonObject>();
        int m_NextStudent = 100101;

        void LoadStudent(string dataDir)
        {
            m_Student = ReadJson(Path.Combine(dataDir, "student.json")).AsObject();
            m_Switches = ReadJson(Path.Combine(dataDir, "student_settings.json")).AsObject();
            foreach (JsonNode a in m_Student["accounts"].AsArray())
                m_Accounts.Add((JsonObject)a.DeepClone());
        }

        /// <summary>Sets one of the update check's switches until the server stops ("1" on, "0" off).</summary>
        public void SetSwitch(string name, string value)
        {
            lock (m_Lock)
                m_Switches[name] = value;
        }

        void AddSwitches(JsonObject data)
        {
            lock (m_Lock)
                foreach (KeyValuePair<string, JsonNode> kv in m_Switches)
                    data[kv.Key] = kv.Value.DeepClone();
        }

        Reply AnswerStudent(HttpRequest req, string path, JsonObject body)
        {
            string device = Str(body, "device_id");
            lock (m_Lock)
            {
                switch (path)
                {
                    case "/login/index/deviceactivate":
                        return Ok(null);
                    case "/index/index/alldata":
                        return Ok(m_Student["config"].DeepClone());
                    case "/report/report/getallcards":
                        return Ok(m_Student["cards"].DeepClone());
                    case "/v2_revision/get_lesson_wechat":
                        return Ok(new JsonObject { ["wechat_list"] = m_Student["wechat_list"].DeepClone() });
                    case "/login/index/invitevalidate":
                        return m_Student["invite_codes"].AsArray().Any(c => (string)c == Str(body, "code"))
                            ? Ok(null) : Json(200, Envelope(400, "邀请码不存在，请重新输入", null));
                    case "/login/index/mobilevalidate":
                        return SendStudentCode(Str(body, "mobile") ?? req.Query["mobile"].ToString());
                    case "/user/index/mobilevalidate":
                        return UserMobileValidate(Str(body, "mobile"), Str(body, "id"));
                    case "/login/index/mobilelogin":
                        return MobileLogin(body, device);
                    case "/user/index/mobilebind":
                        return MobileBind(body);
                    case "/user/index/wechatbind":
                        return WechatBind(body);
                    case "/login/index/wechatValidate":
                        return LogIn(Find("unionid", Str(body, "unionid")), body, device, "unionid", Str(body, "unionid"));
                    case "/user/index/huaweiBind":
                        return HuaweiBind(body);
                    case "/login/index/huaweiLogin":
                        return LogIn(Find("huawei", Str(body, "unionid")), body, device, "huawei", Str(body, "unionid"));
                    case "/login/index/onekeylogin":
                        return OnekeyLogin(body, device);
                    case "/user/index/edit":
                        return EditInfo(body);
                }
            }
            return null;
        }

        // ---- codes ----

        /// <summary>A four-digit log-in code (RegisterPager takes exactly four), printed as the SMS.</summary>
        Reply SendStudentCode(string mobile)
        {
            if (!IsPhone(mobile))
                return Json(200, Envelope(400, "手机号格式不正确", null));
            string code = RandomNumberGenerator.GetInt32(0, 10000).ToString("D4", CultureInfo.InvariantCulture);
            m_Codes[mobile] = code;
            Site.Log("  SMS to " + mobile + " (student): your log-in code is " + code);
            return Ok("验证码已发送");
        }

        bool CodeRight(string mobile, string code)
        {
            if (mobile == null || code == null || !m_Codes.TryGetValue(mobile, out string sent) || sent != code)
                return false;
            m_Codes.Remove(mobile);
            return true;
        }

        /// <summary>
        /// A code to bind the phone to account id (code 200), unless the phone is another account's:
        /// then code 303, and the log-in page logs in to that account instead.
        /// </summary>
        Reply UserMobileValidate(string mobile, string id)
        {
            JsonObject owner = Find("phone", mobile);
            if (owner != null && (string)owner["id"] != id)
                return Json(200, Envelope(303, "该手机号已注册", null));
            return SendStudentCode(mobile);
        }

        // ---- log-in ----

        /// <summary>Without a phone: the device's guest account. With one: its account, made when new.</summary>
        Reply MobileLogin(JsonObject body, string device)
        {
            string mobile = Str(body, "mobile");
            if (string.IsNullOrEmpty(mobile))
            {
                JsonObject guest = m_Accounts.FirstOrDefault(a => device != null && (string)a["device"] == device && IsGuest(a));
                return LogIn(guest, body, device, "device", device);
            }
            if (!CodeRight(mobile, Str(body, "code")))
                return Json(200, Envelope(400, "验证码错误", null));
            return LogIn(Find("phone", mobile), body, device, "phone", mobile);
        }

        /// <summary>The carrier gives the phone of the token's device (stand-in: a number made from the token).</summary>
        Reply OnekeyLogin(JsonObject body, string device)
        {
            string token = Str(body, "token");
            if (string.IsNullOrEmpty(token))
                return Json(200, Envelope(400, "一键登录失败", null));
            byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(token));
            string mobile = "170" + (BitConverter.ToUInt32(hash, 0) % 100000000).ToString("D8", CultureInfo.InvariantCulture);
            return LogIn(Find("phone", mobile), body, device, "phone", mobile);
        }

        /// <summary>Logs in to the account (message "登陆"), or registers one with key = value and the posted profile ("注册").</summary>
        Reply LogIn(JsonObject account, JsonObject body, string device, string key, string value)
        {
            if (string.IsNullOrEmpty(value))
                return Json(200, Envelope(400, "参数错误", null));
            if (account != null)
                return Json(200, Envelope(200, "登陆", AccountText(account)));
            account = new JsonObject
            {
                ["id"] = (m_NextStudent++).ToString(CultureInfo.InvariantCulture),
                ["device"] = device ?? "",
                ["baby_name"] = Str(body, "babyname") ?? "",
                ["sex"] = Str(body, "sex") ?? "1",
                ["birthday"] = double.TryParse(Str(body, "birthday"), NumberStyles.Float, CultureInfo.InvariantCulture, out double b) ? (long)b : 0,
                ["invite_code"] = Str(body, "invite") ?? "",
                ["app_v"] = Str(body, "app_v") ?? "",
                ["nickname"] = Str(body, "nickname") ?? "",
                // As the game parses it (Global.GetUserCreateTime).
                ["create_time"] = DateTimeOffset.UtcNow.ToOffset(TimeSpan.FromHours(8)).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            };
            account[key] = value;
            m_Accounts.Add(account);
            return Json(200, Envelope(200, "注册", AccountText(account)));
        }

        // ---- bindings ----

        /// <summary>
        /// Binds the phone to the account of the posted unionid (a WeChat or Huawei sign-up) or id. No
        /// phone: nothing to bind, code 200 (the bind page's skip). Code 304: the phone is another account's.
        /// </summary>
        Reply MobileBind(JsonObject body)
        {
            string union = Str(body, "unionid");
            JsonObject account = Find("unionid", union) ?? Find("huawei", union) ?? Find("id", Str(body, "id"));
            if (account == null)
                return Json(200, Envelope(400, "用户不存在", null));
            string mobile = Str(body, "mobile");
            if (string.IsNullOrEmpty(mobile))
                return Json(200, Envelope(200, "ok", AccountText(account)));
            if (!CodeRight(mobile, Str(body, "code")))
                return Json(200, Envelope(400, "验证码错误", null));
            JsonObject owner = Find("phone", mobile);
            if (owner != null && owner != account)
                return Json(200, Envelope(304, "该手机号已绑定其他账号", null));
            account["phone"] = mobile;
            return Json(200, Envelope(200, "绑定成功", AccountText(account)));
        }

        /// <summary>
        /// Binds the WeChat account to the signed-up account id (200, data {nickname, unionid}). A guest,
        /// or a unionid of another account, is refused (303; the log-in page then logs in with WeChat).
        /// </summary>
        Reply WechatBind(JsonObject body)
        {
            string union = Str(body, "unionid");
            JsonObject account = Find("id", Str(body, "id"));
            JsonObject owner = Find("unionid", union);
            string text = new JsonObject { ["unionid"] = union ?? "" }.ToJsonString(s_Out);
            if (account == null || IsGuest(account) || (owner != null && owner != account))
                return Json(200, Envelope(303, "请先登录", text));
            if (!string.IsNullOrEmpty((string)account["unionid"]) && owner != account)
                return Json(200, Envelope(304, "该账号已绑定其他微信", text));
            account["unionid"] = union;
            account["nickname"] = Str(body, "nickname") ?? "";
            return Json(200, Envelope(200, "绑定成功", new JsonObject { ["nickname"] = (string)account["nickname"], ["unionid"] = union }.ToJsonString(s_Out)));
        }

        /// <summary>As WechatBind for a Huawei id (the device's signed-in user, posted as unionid); refused: huaweiLogin follows.</summary>
        Reply HuaweiBind(JsonObject body)
        {
            string huawei = Str(body, "unionid");
            JsonObject account = Find("id", Str(body, "user_id"));
            JsonObject owner = Find("huawei", huawei);
            if (string.IsNullOrEmpty(huawei) || account == null || IsGuest(account) || (owner != null && owner != account))
                return Json(200, Envelope(303, "请先登录", null));
            if (!string.IsNullOrEmpty((string)account["huawei"]) && owner != account)
                return Json(200, Envelope(304, "该账号已绑定其他华为账号", null));
            account["huawei"] = huawei;
            return Json(200, Envelope(200, "绑定成功", new JsonObject { ["nickname"] = (string)account["nickname"] ?? "" }.ToJsonString(s_Out)));
        }

        /// <summary>Keeps the posted password hash or profile fields (babyname, school or "shcool" as posted).</summary>
        Reply EditInfo(JsonObject body)
        {
            JsonObject account = Find("id", Str(body, "id"));
            if (account == null)
                return Json(200, Envelope(400, "用户不存在", null));
            foreach (string key in new[] { "password", "sex", "birthday", "babyname", "school", "shcool", "province", "city", "district" })
            {
                string value = Str(body, key);
                if (value != null)
                    account[key == "babyname" ? "baby_name" : key == "shcool" ? "school" : key] = value;
            }
            return Json(200, Envelope(200, "修改成功", AccountText(account)));
        }

        // ---- accounts ----

        JsonObject Find(string key, string value)
        {
            return string.IsNullOrEmpty(value) ? null : m_Accounts.FirstOrDefault(a => (string)a[key] == value);
        }

        static bool IsGuest(JsonObject account)
        {
            return new[] { "phone", "unionid", "huawei" }.All(k => string.IsNullOrEmpty((string)account[k]));
        }

        /// <summary>getuserinfo's userinfo for a student's id, or null for any other user.</summary>
        JsonObject StudentInfo(string user)
        {
            lock (m_Lock)
            {
                JsonObject account = Find("id", user);
                return account == null ? null : Profile(account);
            }
        }

        /// <summary>The fields the game reads from an account, "" where it has none, with what /api/users/&lt;id&gt;/ kept.</summary>
        JsonObject Profile(JsonObject account)
        {
            JsonObject p = new JsonObject();
            foreach (string key in new[] { "id", "sex", "baby_name", "nickname", "invite_code", "create_time", "app_v", "channel", "unionid",
                "file_path", "phone", "study_stage", "true_stage", "first_stage", "first_true_stage", "rec_id", "birthday", "password",
                "province", "city", "district", "school", "user_icon_image", "mskk_openid" })
                p[key] = account[key]?.DeepClone() ?? "";
            if (m_Profiles.TryGetValue((string)account["id"], out JsonObject saved))
                foreach (KeyValuePair<string, JsonNode> kv in saved)
                    p[kv.Key] = kv.Value?.DeepClone();
            return p;
        }

        string AccountText(JsonObject account)
        {
            return Profile(account).ToJsonString(s_Out);
        }
    }
}
