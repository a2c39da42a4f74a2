// Stand-in for the game's API servers: the student account's jobs in the parents' area (unbinding, feedback, rewards, deletion), kept in memory.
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

        Reply AnswerParents(HttpRequest req, string path, JsonObject body)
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
                }
            }
            return null;
        }

        /// <summary>A task's energy reward (data/student.json extra_energy), added to the student's energy; data.energy is the reward.</summary>
        Reply ExtraEnergy(JsonObject account, string task)
        {
            JsonNode reward = task == null ? null : m_Student["extra_energy"]?[task];
            if (account == null || reward == null)
                return Json(200, Envelope(400, "没有该奖励", null));
            int[] energy = Energy((string)account["id"]);
            energy[0] += (int)reward;
            Site.Log("  energy for student " + account["id"] + " (" + task + "): +" + reward + ", now " + energy[0]);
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

        static string Sha1(string text)
        {
            return System.Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
        }
    }
}
