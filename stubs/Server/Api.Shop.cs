// Stand-in for the game's API servers: the student app's shop, coupons, week plan and payment checks, from data/shop.json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    /// <summary>
    /// The school grade's home (courses, what the school has bought, offers and coupons), each student's
    /// coupons (those of data/shop.json and the one a share wins, once), the week plan. A payment is never
    /// made here: get_lesson_buy always answers false (not paid).
    /// </summary>
    public partial class Api
    {
        readonly JsonObject m_Shop;
        readonly HashSet<string> m_ShareCoupon = new HashSet<string>();

        Reply AnswerShop(HttpRequest req, string path, JsonObject body)
        {
            string user = Str(body, "user_id");
            lock (m_Lock)
            {
                switch (path)
                {
                    case "/api/school/grade":
                        return Ok(Dated(m_Shop["home"]));
                    case "/pay/pay/getallcoupons":
                        JsonArray coupons = Dated(m_Shop["coupons"]).AsArray();
                        if (user != null && m_ShareCoupon.Contains(user))
                            coupons.Add(Dated(m_Shop["share_coupon"]));
                        return Ok(new JsonObject { ["list_coupons"] = coupons });
                    case "/pay/pay/getnewcoupon":
                        if (string.IsNullOrEmpty(user) || !m_ShareCoupon.Add(user))
                        {
                            // ShareInfoPager reads the text under this spelling.
                            JsonObject refused = Envelope(400, "优惠券已经领取过了", null);
                            refused["messgae"] = "优惠券已经领取过了";
                            return Json(200, refused);
                        }
                        return Ok(Dated(m_Shop["share_coupon"]).ToJsonString(s_Out));
                    case "/v2_revision/get_lesson_buy":
                        return Ok(false);
                    case "/week_plan_times_new":
                        return Ok(new JsonObject { ["planning_time"] = m_Shop["planning_time"].DeepClone() });
                }
            }
            return null;
        }

        /// <summary>A copy in which each key "x_days" is the time x, that many days from now (Unix seconds).</summary>
        static JsonNode Dated(JsonNode node)
        {
            JsonNode copy = node.DeepClone();
            foreach (JsonObject o in Objects(copy).ToList())
                foreach (KeyValuePair<string, JsonNode> kv in o.ToList().Where(kv => kv.Key.EndsWith("_days")))
                {
                    o.Remove(kv.Key);
                    o[kv.Key.Substring(0, kv.Key.Length - 5)] = Now() + (long)(double)kv.Value * 86400;
                }
            return copy;
        }

        static IEnumerable<JsonObject> Objects(JsonNode node)
        {
            if (node is JsonObject o)
                yield return o;
            IEnumerable<JsonNode> children = node is JsonObject obj ? obj.Select(kv => kv.Value) : node is JsonArray a ? a : Enumerable.Empty<JsonNode>();
            foreach (JsonNode child in children.Where(c => c != null))
                foreach (JsonObject inner in Objects(child))
                    yield return inner;
        }
    }
}
