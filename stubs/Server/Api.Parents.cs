// Stand-in for the game's API servers: the student account's jobs in the parents' area (unbinding, feedback, rewards, deletion, progress file), kept in memory.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public partial class Api
    {
        readonly List<KeyValuePair<string, string>> m_StudentFeedback = new List<KeyValuePair<string, string>>();
        readonly Dictionary<string, byte[]> m_ProgressFiles = new Dictionary<string, byte[]>();

        Reply AnswerParents(HttpRequest req, string path, JsonObject body, byte[] bytes)
        {
            lock (m_Lock)
            {
                JsonObject account = Find("id", Str(body, "id"));
                switch (path)
                {
                    case "/user/index/mobileunbind":
                        if (account == null || (string)account["phone"] != Str(body, "mobile"))
                            return Json(200, Envelope(400, "该手机号未绑定", null));
                        if (!CodeRight(Str(body, "mobile"), Str(body, "code")))
                            return Json(200, Envelope(400, "验证码错误", null));
                        account["phone"] = "";
                        return Ok(null);
                    case "/user/index/wechatunbind":
                        if (account == null || string.IsNullOrEmpty(Str(body, "unionid")) || (string)account["unionid"] != Str(body, "unionid"))
                            return Json(200, Envelope(400, "未绑定该微信", null));
                        account["unionid"] = "";
                        account["nickname"] = "";
                        return Ok(null);
                    case "/user/index/feedback":
                        if (account == null)
                            return Json(200, Envelope(400, "用户不存在", null));
                        m_StudentFeedback.Add(new KeyValuePair<string, string>((string)account["id"], Str(body, "content") ?? ""));
                        Site.Log("  feedback from student " + account["id"] + ": " + Str(body, "content"));
                        return Ok(null);
                    case "/extra_energy":
                        return ExtraEnergy(Find("id", Str(body, "user_id")), Str(body, "name"));
                    case "/user/index/deleteuser":
                        return DeleteUser(Str(body, "sha1"));
                    case "/user/index/uploaduserfile":
                        return KeepProgressFile(Parts(req, bytes));
                }
            }
            return null;
        }

        /// <summary>A task's energy reward (data/student.json extra_energy), added to the account's energy; data.energy is the reward.</summary>
        Reply ExtraEnergy(JsonObject account, string task)
        {
            JsonNode reward = task == null ? null : m_Student["extra_energy"]?[task];
            if (account == null || reward == null)
                return Json(200, Envelope(400, "没有该奖励", null));
            account["energy"] = ((int?)account["energy"] ?? 0) + (int)reward;
            Site.Log("  energy for student " + account["id"] + " (" + task + "): +" + reward + ", now " + account["energy"]);
            return Ok(new JsonObject { ["energy"] = (int)reward });
        }

        /// <summary>Deletes the account whose sha1(id + the deletion salt) was posted, with its profile and saves.</summary>
        Reply DeleteUser(string sha1)
        {
            JsonObject account = m_Accounts.FirstOrDefault(a => Sha1((string)a["id"] + "<DELETE_ACCOUNT_SALT>") == sha1);
            if (account == null)
                return Json(200, Envelope(400, "用户不存在", null));
            string id = (string)account["id"];
            m_Accounts.Remove(account);
            m_Profiles.Remove(id);
            m_Saves.Remove(id);
            Site.Log("  account " + id + " deleted");
            return Ok(null);
        }

        /// <summary>The device's progress file (multipart user_id, file), kept under a key that data.key answers.</summary>
        Reply KeepProgressFile(Dictionary<string, byte[]> form)
        {
            if (!form.TryGetValue("user_id", out byte[] user) || !form.TryGetValue("file", out byte[] file))
                return Json(200, Envelope(400, "参数错误", null));
            string key = "userfile/" + Encoding.UTF8.GetString(user) + "/__data";
            m_ProgressFiles[key] = file;
            Site.Log("  progress file kept: " + key + " (" + file.Length + " bytes)");
            return Ok(new JsonObject { ["key"] = key });
        }

        static string Sha1(string text)
        {
            return System.Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
        }
    }
}
