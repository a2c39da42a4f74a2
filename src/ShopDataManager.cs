/*
 * Loads the shop and membership data from the server, caches it, and answers entitlement questions
 * for the rest of the app. GetShopData is the entry point. It fills ShopJsonData, indexes the
 * pricecomb packages by name, and then derives temporary memberships, the gift flag and
 * firstLesson, all of which read that index. Until a fetch has succeeded, the query methods return
 * null, false or empty results. Package checks compare a package's prefixed course keys with the
 * comma-separated trialvip or VipLevel strings on Global.userInfo. Payment runs through PayNow, an
 * Android bridge and BeginGotoPay, whose result panel calls CheckThePayment to refetch and confirm
 * the purchase.
 */
using DG.Tweening;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Umeng;
using UnityEngine.Networking;
using System.Linq;

/// <summary>
/// Singleton reached through SingleFramework. Its requests run as coroutines on this component, so
/// they stop if its GameObject is disabled or destroyed.
/// </summary>
public class ShopDataManager : SingleFramework<ShopDataManager>
{
    /// <summary>
    /// Points to the same object as ShopJsonData after each successful fetch; GetpackettData
    /// searches its date_list.
    /// </summary>
    public JsonData AllVipJsonData;
    /// <summary>
    /// Maps each pricecomb entry's name to its node and is rebuilt on every successful fetch;
    /// GetPayData, GetVipKeys and all package checks read only this map. A repeated name in the
    /// payload makes Dictionary.Add throw partway through the rebuild.
    /// </summary>
    public Dictionary<string, JsonData> AllPricecombDic = new Dictionary<string, JsonData>();
    public Dictionary<string, JsonData> AllDateListDic = new Dictionary<string, JsonData>();
    /// <summary>
    /// The previous AllVipJsonData, kept one fetch behind; it stays null until a second successful
    /// fetch.
    /// </summary>
    public JsonData LastAllVipJsonData;
    public JsonData ShopJsonData;
    /// <summary>
    /// Set by InitGiftState only when a current time slot is found; otherwise it keeps its earlier
    /// value.
    /// </summary>
    public bool CanGetGift = false;

    /// <summary>
    /// One entry per temporary_list item whose is_pay is false, rebuilt by InitTempVip.
    /// </summary>
    public List<TempVip> TempVips = new List<TempVip>();
    public string CXK = string.Empty;    //出新课key
    /// <summary>
    /// Course keys of the last free, unexpired temporary package. It is null when there is none,
    /// which makes HaveCxk return false.
    /// </summary>
    private string[] Cxk_Keys;

    /// <summary>
    /// 错题本专属会员数量
    /// </summary>
    public int WorldVipNum;

    /// <summary>
    /// Fetches shop data and refreshes every derived field. With clear false and data already
    /// loaded, it skips the request and only runs callAction. On a non-200 response it falls back
    /// to the last cached response text in PlayerPrefs, so the fields are still filled if an
    /// earlier fetch succeeded. Error 423 is shown for a body without code 200, and 470 when the
    /// request failed and there is no cache.
    /// </summary>
    public void GetShopData(Action callAction, bool showtip = true, bool clear = true)
    {
        // The gift_dict_id parameter is always sent. It is empty unless the gift activity exists
        // and its gift_switch is 1.
        Hashtable mHashtable = new Hashtable();
        var GiftJsonData = SingleFramework<DataManager>.Instance.GiftActivityInfo;
        if (GiftJsonData != null)
        {
            if (GiftJsonData["gift_switch"].ToString() == "1")
            {
                U.Log("有礼物");
                mHashtable.Add("gift_dict_id", GiftJsonData["id"].ToString());
            }
            else
            {
                U.Log("无礼物");
                mHashtable.Add("gift_dict_id", string.Empty);
            }
        }
        else
        {
            U.Log("无礼物");
            mHashtable.Add("gift_dict_id", string.Empty);
        }
        // Checked after the parameters are built, so the early return skips only the request.
        if (clear == false && ShopJsonData != null)
        {
            if (callAction != null)
                callAction();
            return;
        }
        StartCoroutine(
            ToolKit.PostHttp(Http.ShopData, mHashtable, (request1) =>
            {
                // Proceeds on success, or on any failure when a cached body exists.
                if (request1.responseCode == 200 || PlayerPrefs.GetString("ShopDataCache", string.Empty) != string.Empty)
                {
                    string m = request1.downloadHandler.text;
                    if (request1.responseCode != 200)
                        m = PlayerPrefs.GetString("ShopDataCache", string.Empty);
                    // The Contains check only rejects bodies that have no data text before the
                    // body is parsed.
                    if (m.Contains("data") && JsonMapper.ToObject(m)["code"].ToString() == "200")
                    {
                        ShopJsonData = JsonMapper.ToObject(m);
                        // Only a body that passed the code check is stored, so the fallback always
                        // replays a response that once had code 200.
                        PlayerPrefs.SetString("ShopDataCache", m);
                        // Overwrites the user's VipLevel, trialvip, sha1 and msb with server
                        // values; the two key strings are the comma-separated lists the membership
                        // checks split.
                        Global.userInfo.VipLevel = ShopJsonData["data"]["vip"]["vip"].ToString();

                        Global.userInfo.trialvip = ShopJsonData["data"]["trialvip"].ToString();
                        Global.userInfo.Sha1 = ShopJsonData["data"]["sha1"].ToString();
                        Global.userInfo.UserMsb = float.Parse(ShopJsonData["data"]["msbdata"]["msb"].ToString());
                        LastAllVipJsonData = AllVipJsonData;
                        AllVipJsonData = ShopJsonData;
                        AllPricecombDic.Clear();
                        AllDateListDic.Clear();
                        // The sunflowerdata node goes into the DataManager HTTP cache under its
                        // own URL only when it is non-empty and carries its own code 200.
                        JsonData sunflolwer = ShopJsonData["data"]["sunflowerdata"];
                        if (ShopJsonData["data"]["sunflowerdata"].ToString() != string.Empty && sunflolwer["code"].ToString() == "200" && sunflolwer["data"].ToString() != string.Empty)
                        {
                            //缓存向日葵练习册数据
                            SingleFramework<DataManager>.Instance.SetHttpCacheDic(Http.sunflowerdata, ShopJsonData["data"]["sunflowerdata"].ToJson(), 200);
                        }
                        // InitGiftState reads only buyclass_info, so it may run before the package
                        // index is built.
                        InitGiftState();
                        // The package index must be filled before InitTempVip and
                        // calculateFirstLesson, because both resolve keys through GetPayData.
                        for (int i = 0; i < AllVipJsonData["data"]["pricecomb"].Count; i++)
                        {
                            AllPricecombDic.Add(AllVipJsonData["data"]["pricecomb"][i]["name"].ToString(), AllVipJsonData["data"]["pricecomb"][i]);
                        }
                        // When temporary_list is empty, InitTempVip is skipped, so TempVips, CXK
                        // and Cxk_Keys keep their values from the previous fetch.
                        if (AllVipJsonData["data"]["temporary_list"].Count > 0)
                        {
                            InitTempVip(AllVipJsonData["data"]["temporary_list"]);
                        }
                        Global.SetUserIsBuyType();

                        calculateFirstLesson();

                        // Both branches broadcast VipUpdate. A supplied callback runs first, so it
                        // sees the new data before the listeners do.
                        if (null == callAction)
                        {
                            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("VipUpdate"));
                        }
                        else
                        {
                            callAction();
                            callAction = null;
                            SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("VipUpdate"));

                        }
                    }
                    else
                    {
                        SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(423, true);
                    }
                }
                else
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(470, true);
                }
            }, showtip)
            );
    }
    /// <summary>
    /// Picks the current gift time slot from buyclass_info. Among slots not yet ended, it keeps the
    /// last one whose start hour has been reached and stops at the first later hour, so slots must
    /// be listed in hour order. Example: slots 9:00, 14:00 and 20:00, all unexpired, at 15:30
    /// select the 14:00 slot, and CanGetGift becomes true if that slot's number is above zero.
    /// </summary>
    void InitGiftState()
    {
        JsonData dataG = ShopJsonData["data"]["buyclass_info"];
        // A non-200 sub-code leaves CanGetGift unchanged.
        if (dataG["code"].ToString() != "200")
            return;
        JsonData whichdataG = null;
        for (int i = 0; i < dataG["data"]["tim"].Count; i++)
        {
            DateTime endtimeG = ToolKit.ConvertStringToDateTime(dataG["data"]["tim"][i]["end_time"].ToString());
            // Expired slots are skipped without ending the loop.
            if (endtimeG > System.DateTime.Now)
            {
                // Only the text before ':' is parsed, so minutes are ignored: a 14:45 slot counts
                // as open from 14:00.
                int tempg = int.Parse(dataG["data"]["tim"][i]["tim"].ToString().Split(':')[0]);
                if (System.DateTime.Now.Hour >= tempg)
                {
                    whichdataG = dataG["data"]["tim"][i];
                }
                else
                {
                    break;
                }
            }
        }
        if (whichdataG != null)
        {
            int gNum = int.Parse(whichdataG["number"].ToString());
            CanGetGift = gNum > 0;
        }
    }

    /// <summary>
    /// Rebuilds TempVips and the free course keys from temporary_list. Unpaid entries become
    /// TempVip items with their end time and course keys; is_pay is compared as text, so only False
    /// or false count as unpaid. Separately, an entry with free_switch 1 whose end time is still
    /// ahead sets CXK and Cxk_Keys, and a later such entry overwrites an earlier one.
    /// </summary>
    void InitTempVip(JsonData tempdata)
    {
        TempVips.Clear();
        // CXK itself is not reset, so it can hold an older package name while Cxk_Keys is null.
        Cxk_Keys = null;
        for (int i = 0; i < tempdata.Count; i++)
        {
            U.Log("tempdata[i][is_pay].ToString()" + tempdata[i]["is_pay"].ToString());
            if (tempdata[i]["is_pay"].ToString() == "False" || tempdata[i]["is_pay"].ToString() == "false")
            {
                TempVip vip = new TempVip();
                vip.temporary_end = ToolKit.ConvertStringToDateTime(tempdata[i]["temporary_end"].ToString());
                vip.temporary_vipkeys = GetVipKeys(tempdata[i]["temporary_vip"].ToString());
                TempVips.Add(vip);
            }
            // The free check does not look at is_pay, so a paid entry can still set the free keys.
            if (tempdata[i]["free_switch"].ToString() == "1" && System.DateTime.Now < ToolKit.ConvertStringToDateTime(tempdata[i]["temporary_end"].ToString()))
            {
                CXK = tempdata[i]["temporary_vip"].ToString();
                Cxk_Keys = GetVipKeys(CXK);
            }
        }

    }

    /// <summary>
    /// 是否有小一出新课
    /// </summary>
    /// <returns></returns>
    public bool HaveCxk(string vipkey)
    {
        // True when every course key of the package (prefix plus each non-empty code) is among the
        // free course keys. An unknown package, or no free package, gives false; a package with no
        // codes gives true. Only the zjs or zjs2 keys are checked, not the ysx keys that
        // GetVipKeys adds.
        JsonData data = GetPayData(vipkey);
        if (data == null)
            return false;
        string[] cxkkeys = Cxk_Keys;
        if (cxkkeys == null)
            return false;
        int count = 0;
        // This list choice is repeated in GetVipKeys, IsBuyPacket, IsHavePacket and GetBuyCount:
        // zjs with zjs_prefix when the app version equals 2.4.5 or zjs2 is empty, otherwise zjs2
        // with zjs_prefix2. Changing one copy without the others makes them disagree.
        if (ToolKit.CompareAppV("2.4.5") == VersionsCompare.与目标版本相同 || data["zjs2"].ToString() == string.Empty)
        {
            foreach (string item in data["zjs"].ToString().Split(','))
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    if (!cxkkeys.Contains(data["zjs_prefix"].ToString() + item))
                        count++;
                }
            }
        }
        else
        {

            foreach (string item in data["zjs2"].ToString().Split(','))
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    if (!cxkkeys.Contains(data["zjs_prefix2"].ToString() + item))
                        count++;
                }
            }
        }
        // count tracks missing keys: codes 1,2 with prefix P need both P1 and P2 among the free
        // keys.
        return count == 0;
    }
    /// <summary>
    /// 获取会员包对应的课程key
    /// </summary>
    /// <returns></returns>
    public string[] GetVipKeys(string vipkey)
    {
        // Builds the full course key list of a package, or returns null if the package is not in
        // the index. Each non-empty code is prefixed, so zjs 3,4 with prefix K gives K3,K4. In the
        // zjs branch, the ysx codes are appended with ysx_zjs_prefix, read from ysx_zjs2 instead
        // of ysx_zjs when the app is newer than 2.3.8. The zjs2 branch returns only its own keys.
        JsonData data = GetPayData(vipkey);
        if (data == null)
            return null;
        List<string> cxkkeys = new List<string>();
        if (ToolKit.CompareAppV("2.4.5") == VersionsCompare.与目标版本相同 || data["zjs2"].ToString() == string.Empty)
        {
            foreach (string item in data["zjs"].ToString().Split(','))
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    cxkkeys.Add(data["zjs_prefix"].ToString() + item);
                }
            }

            var ysx = data["ysx_zjs"].ToString().Split(',');
            if (ToolKit.CompareAppV("2.3.8") == VersionsCompare.比目标版本新)
                ysx = data["ysx_zjs2"].ToString().Split(',');
            foreach (string item in ysx)
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    cxkkeys.Add(data["ysx_zjs_prefix"].ToString() + item);
                }
            }
            return cxkkeys.ToArray();
        }
        else
        {
            foreach (string item in data["zjs2"].ToString().Split(','))
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    cxkkeys.Add(data["zjs_prefix2"].ToString() + item);
                }
            }
            return cxkkeys.ToArray();
        }
    }

    //用试听课key:ceshiguoqu
    public bool IsBuyPacket(string vipkey)
    {
        // True when all of the package's course keys appear in the user's trialvip list; an
        // unknown package gives false. It uses the same zjs or zjs2 choice as HaveCxk and never
        // includes ysx keys.
        JsonData data = GetPayData(vipkey);
        if (data == null)
            return false;
        // trialvip comes from the last shop fetch, so the result reflects the server state at that
        // time.
        string[] trialvip = Global.userInfo.trialvip.Split(',');
        int count = 0;
        if (ToolKit.CompareAppV("2.4.5") == VersionsCompare.与目标版本相同 || data["zjs2"].ToString() == string.Empty)
        {
            foreach (string item in data["zjs"].ToString().Split(','))
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    if (!trialvip.Contains(data["zjs_prefix"].ToString() + item))
                        count++;
                }
            }
        }
        else
        {
            foreach (string item in data["zjs2"].ToString().Split(','))
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    if (!trialvip.Contains(data["zjs_prefix2"].ToString() + item))
                        count++;
                }
            }
        }
        return count == 0;
    }
    /// <summary>
    /// 判断当前阶段课程是否买了
    /// </summary>
    /// <returns></returns>
    public bool IsBuyPacketCurrentStage()
    {
        // Each supported study stage maps to one fixed package key; any other stage reports not
        // bought.
        if (Global.userInfo.StudyStage == "幼升小")
        {
            return IsBuyPacket("YXZXBY");
        }
        else if (Global.userInfo.StudyStage == "一年级")
        {
            return IsBuyPacket("1A1BQTBY");
        }
        else if (Global.userInfo.StudyStage == "二年级")
        {
            return IsBuyPacket("2A2BQTBY");
        }
        return false;
    }
    /// <summary>
    /// 用试听课key:ceshiguoqu
    /// </summary>
    /// <param name="vipkey"></param>
    /// <returns></returns>
    public bool IsHavePacket(string vipkey)
    {
        // Same test as IsBuyPacket but against VipLevel instead of trialvip, so the two can differ
        // when the server lists a key in one field and not the other.
        JsonData data = GetPayData(vipkey);
        if (data == null)
            return false;
        string[] oldvip = Global.userInfo.VipLevel.Split(',');
        int count = 0;
        if (ToolKit.CompareAppV("2.4.5") == VersionsCompare.与目标版本相同 || data["zjs2"].ToString() == string.Empty)
        {
            foreach (string item in data["zjs"].ToString().Split(','))
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    if (!oldvip.Contains(data["zjs_prefix"].ToString() + item))
                        count++;
                }
            }
        }
        else
        {
            foreach (string item in data["zjs2"].ToString().Split(','))
            {
                if (!string.IsNullOrEmpty(item.ToString()))
                {
                    if (!oldvip.Contains(data["zjs_prefix2"].ToString() + item))
                        count++;
                }
            }
        }
        return count == 0;
    }
    /// <summary>
    /// Rebuilds firstLesson as a comma-terminated list of the first course key of each VipLevel
    /// entry that counts as a package. An entry counts when it has no underscore, or when the text
    /// after its first underscore, up to the next one, has no digit (character codes 48 to 57).
    /// Example: VipLevel ABC,X_12,Y_Q checks ABC and Y_Q, skips X_12, and adds only those whose
    /// GetVipKeys result is non-empty.
    /// </summary>
    void calculateFirstLesson()
    {
        string[] trialvip = Global.userInfo.VipLevel.Split(',');
        firstLesson = string.Empty;
        for (int i = 0; i < trialvip.Length; i++)
        {
            if (!string.IsNullOrEmpty(trialvip[i]))
            {
                bool isLesson = true;
                string temp3 = trialvip[i];
                if (trialvip[i].Contains("_"))
                {
                    temp3 = trialvip[i].Split('_')[1];
                }
                else
                {
                    temp3 = string.Empty;
                }
                foreach (var item in temp3)
                {
                    if (item > 47 && item < 58)
                    {
                        isLesson = false;
                    }
                }
                if (isLesson)
                {
                    // GetVipKeys is evaluated up to three times per entry, and each call rebuilds
                    // the list from the index.
                    if (GetVipKeys(trialvip[i]) != null && GetVipKeys(trialvip[i]).Length > 0)
                    {
                        firstLesson += GetVipKeys(trialvip[i])[0] + ",";
                    }
                }
            }
        }
    }

    /// <summary>
    /// 判断
    /// </summary>
    /// <param name="condition"></param>
    /// <returns></returns>
    public bool ConditionJudge(string condition, bool default_bo = false)
    {
        // Tests a rule against trialvip: ';' separates alternatives and ',' separates keys that
        // must all be present. Example: A,B;C is true when the user has both A and B, or has C.
        // Empty alternatives are skipped. An empty rule returns default_bo, while a rule made only
        // of semicolons returns false.
        if (condition == string.Empty)
        {
            return default_bo;
        }
        string[] trialvip = Global.userInfo.trialvip.Split(',');
        string[] ands = condition.Split(';');
        for (int i = 0; i < ands.Length; i++)
        {
            if (string.IsNullOrEmpty(ands[i]))
                continue;
            string[] ors = ands[i].Split(',');
            bool bo = true;
            for (int j = 0; j < ors.Length; j++)
            {
                if (!trialvip.Contains(ors[j]))
                {
                    bo = false;
                }
            }
            if (bo)
                return true;
        }

        return false;
    }

    /// <summary>
    /// 判断
    /// </summary>
    /// <param name="condition"></param>
    /// <returns></returns>
    public bool ConditionJudge_Fake(string condition, bool default_bo = false)
    {
        // Same rule format as ConditionJudge, but checked against VipLevel rather than trialvip.
        if (condition == string.Empty)
        {
            return default_bo;
        }
        string[] trialvip = Global.userInfo.VipLevel.Split(',');
        string[] ands = condition.Split(';');
        for (int i = 0; i < ands.Length; i++)
        {
            if (string.IsNullOrEmpty(ands[i]))
                continue;
            string[] ors = ands[i].Split(',');
            bool bo = true;
            for (int j = 0; j < ors.Length; j++)
            {
                if (!trialvip.Contains(ors[j]))
                {
                    bo = false;
                }
            }
            if (bo)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 获取包购买的数量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    /// <param name="notbuycount"></param>
    public void OnGet_Buy_Count(string id, out int count, out int notbuycount, out JsonData packetdata, out JsonData paydata)
    {
        // The outputs start at zero and null, so an id missing from date_list leaves them that
        // way. Every info entry in every date_list group is scanned without stopping, so when an
        // id repeats, the last match wins. Needs ShopJsonData to be loaded.
        count = 0;
        notbuycount = 0;
        packetdata = null;
        paydata = null;
        for (int j = 0; j < ShopJsonData["data"]["date_list"].Count; j++)
        {
            JsonData info = ShopJsonData["data"]["date_list"][j]["info"];
            for (int i = 0; i < info.Count; i++)
            {
                if (info[i]["id"].ToString() == id)
                {
                    packetdata = info[i];
                    paydata = GetPayData(info[i]["buy_package"].ToString());
                    // paydata is looked up by the entry's buy_package, so the counts come from the
                    // package index, not from the date_list entry.
                    GetBuyCount(paydata, out count, out notbuycount);
                }
            }
        }
    }

    /// <summary>
    /// 获取已购未购小课的数量
    /// </summary>
    /// <param name="data"></param>
    /// <param name="isbuycount"></param>
    /// <param name="isnotbuycount"></param>
    public void GetBuyCount(JsonData data, out int isbuycount, out int isnotbuycount)
    {
        // Splits the package's course codes into bought and not bought by checking each prefixed
        // code against trialvip, using the same list choice as the other checks. Example: codes
        // 1,2,3 with prefix P and trialvip P1,P3 give 2 bought and 1 not bought; empty codes are
        // not counted.
        string[] trialvip = Global.userInfo.trialvip.Split(',');
        string[] list;
        string prefix;
        if (ToolKit.CompareAppV("2.4.5") == VersionsCompare.与目标版本相同 || data["zjs2"].ToString() == string.Empty)
        {
            list = data["zjs"].ToString().Split(',');
            prefix = data["zjs_prefix"].ToString();
        }
        else
        {
            list = data["zjs2"].ToString().Split(',');
            prefix = data["zjs_prefix2"].ToString();
        }
        isbuycount = 0;
        isnotbuycount = 0;
        for (int i = 0; i < list.Length; i++)
        {
            if (!string.IsNullOrEmpty(list[i]))
            {
                if (trialvip.Contains(prefix + list[i]))
                    isbuycount++;
                else
                    isnotbuycount++;
            }
        }
    }
    /// <summary>
    /// 根据buypackage的key获取数据
    /// </summary>
    /// <param name="vipkey"></param>
    /// <returns></returns>
    public JsonData GetPayData(string vipkey)
    {
        // All package lookups go through here. Before the first successful fetch the index is
        // empty, so every key returns null.
        if (AllPricecombDic.ContainsKey(vipkey))
        {
            return AllPricecombDic[vipkey];
        }
        return null;
    }
    /// <summary>
    /// 根据buypackage获取包购买数据
    /// </summary>
    /// <param name="vipkey"></param>
    /// <returns></returns>
    public JsonData GetpackettData(string vipkey)
    {
        // Returns the first date_list info entry whose buy_package matches; null when data is not
        // loaded or nothing matches.
        if (AllVipJsonData == null)
        {
            return null;
        }
        for (int j = 0; j < AllVipJsonData["data"]["date_list"].Count; j++)
        {
            for (int i = 0; i < AllVipJsonData["data"]["date_list"][j]["info"].Count; i++)
            {
                if (AllVipJsonData["data"]["date_list"][j]["info"][i]["buy_package"].ToString() == vipkey)
                {
                    return AllVipJsonData["data"]["date_list"][j]["info"][i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取总计课程字符串
    /// </summary>
    /// <param name="vipkey"></param>
    /// <returns></returns>
    public string PacketZjs(string vipkey)
    {
        JsonData data = GetPayData(vipkey);
        if (data == null)
            return string.Empty;
        // Always the raw zjs text, without prefixes and regardless of the zjs2 rule used by the
        // checks above.
        return data["zjs"].ToString();
    }

    /// <summary>
    /// 获取礼物列表
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="obj"></param>
    /// <param name="isclear"></param>
    public void GetGiftList(Action<HttpCache> callback, GameObject obj, bool isclear = false)
    {
        // Serves the gift view from the DataManager cache when possible. A cached entry is
        // returned at once only if obj is still alive; otherwise the request is made. A response
        // is cached only on status 200, and the callback then receives whatever the cache holds
        // for this URL, which may be an older entry or null. In Unity a destroyed GameObject
        // compares equal to null, so obj drops the callback once its owner is gone.
        HttpGetMode hgm = new HttpGetMode(Http.gift_view);
        hgm.addParam("user_id", Global.userInfo.UID);
        string url = hgm.Url;
        HttpCache hc = SingleFramework<DataManager>.Instance.CheckHttpCacheDic(url, isclear, false);
        if (hc != null && obj != null)
        {
            callback(hc);
            return;
        }
        StartCoroutine(ToolKit.GetHttp(url, (request1) =>
        {
            if (request1.responseCode == 200)
            {
                SingleFramework<DataManager>.Instance.SetHttpCacheDic(url, request1);
            }
            if (obj != null)
            {
                callback(SingleFramework<DataManager>.Instance.CheckHttpCacheDic(url, false, false));
            }
        }, true));
    }
    public void GetGiftTipData(Action<List<JsonData>> callback)
    {
        // Users who have bought nothing get null without any request.
        if (Global.UserIsBuy() == false)
        {
            callback(null);
            return;
        }
        // Passes this manager's own GameObject as obj and never forces a refetch, so a cached gift
        // list is reused.
        GetGiftList((request) =>
        {
            if (request != null && request.responseCode == 200)
            {
                JsonData data = JsonMapper.ToObject(request.receivetext);
                // The total energy is also stored on DataManager as energy_now, whether or not any
                // item qualifies.
                float ee = float.Parse(data["data"]["total"]["energy"].ToString());
                SingleFramework<DataManager>.Instance.energy_now = ee;
                float mm = float.Parse(data["data"]["total"]["msb"].ToString());
                List<JsonData> returnd = new List<JsonData>();
                for (int i = 0; i < data["data"]["commodity"].Count; i++)
                {
                    JsonData item = data["data"]["commodity"][i];
                    // Items are kept only when switched on and when all three costs are non-zero.
                    if (item["switch"].ToString() == "0")
                        continue;
                    float msb = float.Parse(item["one_msb"].ToString());
                    float energy1 = float.Parse(item["one_energy"].ToString());
                    float energy2 = float.Parse(item["single_energy"].ToString());
                    if (msb == 0 || energy1 == 0 || energy2 == 0)
                        continue;
                    // An item qualifies by single energy alone, or by the one-item energy together
                    // with enough msb. Example: energy 50 and msb 10, with single_energy 100,
                    // one_energy 30 and one_msb 5, fails the first test but passes the second.
                    if (ee >= energy2)
                    {
                        returnd.Add(item);
                    }
                    else if (ee >= energy1 && mm >= msb)
                    {
                        returnd.Add(item);
                    }
                }
                callback(returnd);
            }
            else
            {
                callback(null);
            }
        }, gameObject, false);
    }

    /// <summary>
    /// Coupon list from the last successful GetAllCoupons. GetPayUICouponList filters it and
    /// returns nothing while it is null.
    /// </summary>
    JsonData CouponData;
    /// <summary>
    /// 获取优惠券列表
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="obj"></param>
    /// <param name="isclear"></param>
    public void GetAllCoupons(Action<HttpCache> callback, GameObject obj, bool isclear = false)
    {
        // Same cache-first pattern as GetGiftList, but the request is a POST with validate set to
        // 1. The cache and CouponData are updated only when the body's code is 200, and the
        // callback is never called when the HTTP status is not 200.
        string url = Http.getAllCouponsUrl;
        HttpCache hc = SingleFramework<DataManager>.Instance.CheckHttpCacheDic(url, isclear, false);
        if (hc != null && obj != null)
        {
            callback(hc);
            return;
        }
        Hashtable hashtable = new Hashtable();
        hashtable.Add("validate", 1);
        StartCoroutine(ToolKit.PostHttp(Http.getAllCouponsUrl, hashtable, (request) =>
        {
            if (request.responseCode == 200)
            {
                string data = request.downloadHandler.text;
                JsonData Jdata = JsonMapper.ToObject(data);
                // code is cast straight to int here, so it must arrive as a JSON integer rather
                // than text.
                if ((int)Jdata["code"] == 200)
                {
                    SingleFramework<DataManager>.Instance.SetHttpCacheDic(url, request);
                    CouponData = Jdata["data"]["list_coupons"];
                }
                if (obj != null)
                {
                    callback(SingleFramework<DataManager>.Instance.CheckHttpCacheDic(url, false, false));
                }
            }
        }, true));
    }
    /// <summary>
    /// 获取支付界面优惠券列表
    /// </summary>
    /// <param name="paydata"></param>
    public List<string> GetPayUICouponList(JsonData paydata)
    {
        // Lists, as JSON text, the coupons that apply to a package: inside their start and end
        // time, not used, limited to this package name when limit_p is set, meeting the minimum
        // spend, and not version 1. An empty list is returned when paydata is null or coupons have
        // not been loaded.
        List<string> list = new List<string>();
        if (paydata == null)
            return list;
        if (CouponData != null)
        {
            JsonData data = CouponData;
            float value = float.Parse(paydata["discount"].ToString());
            string name = paydata["name"].ToString();
            float startvalue = float.Parse(paydata["value"].ToString());
            for (int i = 0; i < data.Count; i++)
            {
                DateTime endtime = ToolKit.ConvertStringToDateTime(data[i]["end_time"].ToString());
                DateTime starttime = ToolKit.ConvertStringToDateTime(data[i]["start_time"].ToString());
                if (DateTime.Now > endtime)
                    continue;
                if (DateTime.Now < starttime)
                    continue;
                if (data[i]["used"].ToString() == "1")
                    continue;
                string limit = data[i]["limit_p"].ToString();
                if ((limit != string.Empty && limit.Contains(name) == false))
                    continue;
                float limitvalue = float.Parse(data[i]["limit_value"].ToString());
                // Minimum spend is measured after the package discount. Value 100 with discount 20
                // gives 80, which passes a limit of 50 but not 90; a limit of 0 or less means no
                // minimum.
                if ((limitvalue > 0 && startvalue - value < limitvalue))
                {
                    continue;
                }
                if (data[i]["version"].ToString() == "1")
                    continue;
                list.Add(data[i].ToJson());
            }
            return list;
        }
        return list;
    }
    /// <summary>
    ///  错题本入口标记用于返回正确的界面
    /// </summary>
    public string WorldVipKey
    {
        get { return worldVipKey; }
        set { worldVipKey = value; }
    }


    /// <summary>
    /// Creates an order on the server and starts the matching client payment. The selected package,
    /// its course count and name, and the coupon state are stored first for the rest of the flow;
    /// with no PayInfoData, goods id 1 is sent. A non-200 code shows the server message and returns
    /// before the analytics event, and an HTTP failure shows a network tip.
    /// </summary>
    public void PayNow(Action HidePayTipObj,
        float realityPayNum, string pay_type, JsonData PayInfoData,
        string trade_type = "APP", JsonData SeleJsonData = null,
        string PayName = "1A", int msb = 0, int with_book = 0, string market = "")
    {
        if (SeleJsonData != null)
        {
            isUseCoupon = true;
        }
        PayClassCount = PayInfoData == null ? 0 : PayInfoData["zjs"].ToString().Split(',').Length;
        PayClassName = PayInfoData == null ? string.Empty : PayInfoData["display_name"].ToString();
        SelePayInfoData = PayInfoData;
        is_gifts = false;
        Hashtable mHashtable = new Hashtable();
        mHashtable.Add("user_id", Global.userInfo.UID);
        mHashtable.Add("msb", msb);
        mHashtable.Add("with_book", with_book);
        mHashtable.Add("market_name", "app");
        if (market != string.Empty)
        {
            mHashtable.Add("market", market);
        }
        if (SeleJsonData != null)
        {
            mHashtable.Add("coupon_id", SeleJsonData["id"].ToString());
        }
        if (PayInfoData == null)
        {
            mHashtable.Add("goods_id", "1");
        }
        else
        {
            mHashtable.Add("goods_id", PayInfoData["id"].ToString());
        }
        mHashtable.Add("pay_type", pay_type);
        mHashtable.Add("trade_type", trade_type);
        StartCoroutine(
                    ToolKit.PostHttp(Http.PayUrl, mHashtable,
                    (request) =>
                    {
                        Debug.Log(request.downloadHandler.text);
                        if (request.responseCode == 200)
                        {
                            string heightdata = request.downloadHandler.text;
                            JsonData jsonData = JsonMapper.ToObject(heightdata);
                            if (jsonData["code"].ToString() != "200")
                            {
                                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jsonData["message"].ToString(), 1.5f);
                                return;
                            }
                            // is_gifts is reset before the request and set from the response, so
                            // it describes the latest accepted order.
                            is_gifts = jsonData["data"]["is_gifts"].ToString() == "1";
                            string orderid = string.Empty;
                            // For APP, the server amount replaces realityPayNum and payinfo goes
                            // to the Android bridge. MWEB passes code_url instead. Any other trade
                            // type only stores the order id and code_url for the caller and hides
                            // the tip.
                            if (pay_type == "ali")
                            {
                                Debug.Log(">>>>>>>>支付宝支付");
                                if (trade_type == "APP")
                                {
                                    orderid = jsonData["data"]["out_trade_no"].ToString();
                                    order_id = orderid;
                                    realityPayNum = float.Parse(jsonData["data"]["money"].ToString());
                                    // ali passes payinfo's string value, while wx and hw pass the
                                    // payinfo node serialized as JSON; the result of the ali
                                    // bridge is not checked.
                                    ACysalix(jsonData["data"]["payinfo"].ToString());

                                    //点击后, 直接跳转支付页面
                                    BeginGotoPay(PayName, orderid, 2, realityPayNum, HidePayTipObj);

                                }
                                else if (trade_type == "MWEB")
                                {
                                    order_id = jsonData["data"]["out_trade_no"].ToString();
                                    ACysalix(jsonData["data"]["code_url"].ToString());
                                    BeginGotoPay(PayName, orderid, 2, realityPayNum, HidePayTipObj);

                                }
                                else
                                {
                                    order_id = jsonData["data"]["out_trade_no"].ToString();
                                    code_url = jsonData["data"]["code_url"].ToString();
                                    if (HidePayTipObj != null)
                                        HidePayTipObj();
                                }
                            }
                            else if (pay_type == "wx")
                            {
                                if (trade_type == "APP")
                                {
                                    Debug.Log(">>>>>>>>微信支付");
                                    orderid = jsonData["data"]["out_trade_no"].ToString();
                                    order_id = orderid;
                                    realityPayNum = float.Parse(jsonData["data"]["money"].ToString());
                                    string wxResult = WCysalix(jsonData["data"]["payinfo"].ToJson());
                                    // The wx and hw bridges return ok on success; any other text
                                    // is shown to the user, and the result panel is not opened.
                                    if (wxResult == "ok")
                                    {
                                        //点击后, 直接跳转支付页面
                                        this.BeginGotoPay(PayName, orderid, 21, realityPayNum, HidePayTipObj);
                                    }
                                    else
                                    {
                                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage(wxResult, null,"支付失败","知道了");
                                    }

                                }
                                else if (trade_type == "MWEB")
                                {
                                    order_id = jsonData["data"]["out_trade_no"].ToString();
                                    string wxWebResult = WCysalix(jsonData["data"]["code_url"].ToString());
                                    if (wxWebResult == "ok")
                                    {
                                        //点击后, 直接跳转支付页面
                                        this.BeginGotoPay(PayName, orderid, 21, realityPayNum, HidePayTipObj);
                                    }
                                    else
                                    {
                                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage(wxWebResult, null, "支付失败", "知道了");
                                    }
                                }
                                else
                                {
                                    order_id = jsonData["data"]["out_trade_no"].ToString();
                                    code_url = jsonData["data"]["code_url"].ToString();
                                    if (HidePayTipObj != null)
                                        HidePayTipObj();
                                }
                            }
                            else if (pay_type == "hw")
                            {
                                Debug.Log(">>>>>>>>华为支付");
                                orderid = jsonData["data"]["out_trade_no"].ToString();
                                order_id = orderid;
                                realityPayNum = float.Parse(jsonData["data"]["money"].ToString());
                                string hwResult = HCysalix(jsonData["data"]["payinfo"].ToJson());
                                if (hwResult == "ok")
                                {
                                    //点击后, 直接跳转支付页面
                                    this.BeginGotoPay(PayName, orderid, 21, realityPayNum, HidePayTipObj);
                                }
                                else
                                {
                                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage(hwResult,null,"支付失败","知道了");
                                }
                            }
                            // The submit event is sent for every server-accepted order, after
                            // whichever branch ran, with the stored order_id and the amount, which
                            // the server may have updated.
                            Dictionary<string, string> Data = new Dictionary<string, string>();
                            Data.Add("userid", Global.userInfo.UID);
                            Data.Add("orderid", order_id);
                            Data.Add("item", "VIP");
                            Data.Add("amount", realityPayNum.ToString());
                            Umeng.Analytics.Event("__submit_payment", Data);
                        }
                        else
                        {
                            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("网络开小差啦, 检查网络后再继续支付吧!",null,"提示信息", "好的");
                        }
                    }, true));
    }

    /// <summary>
    /// Comma-terminated first course keys, built by calculateFirstLesson.
    /// </summary>
    public string firstLesson = string.Empty;
    /// <summary>
    /// Package node of the last PayNow call; null when it was called without one.
    /// </summary>
    public JsonData SelePayInfoData;
    public bool isUseCoupon = false;
    public bool is_gifts = false;
    string worldVipKey = string.Empty;
    /// <summary>
    /// Payment code_url, kept for trade types other than APP and MWEB.
    /// </summary>
    public string code_url = string.Empty;

    public string order_id = string.Empty;

    private int PayClassCount;
    private string PayClassName = string.Empty;
    public int lessons_num;
    public int up_lessons_num;
    public bool isPayBool = false;
    /// <summary>
    /// Set by the result panel: true after the second button, false after the first.
    /// CheckThePayment clears it when the purchase is not found.
    /// </summary>
    bool isShowPay = false;
    /// <summary>
    /// Snapshot of trialvip taken by CheckThePayment before it refetches.
    /// </summary>
    public string tempVip = string.Empty;

    /// <summary>
    /// 检查支付状态
    /// </summary>
    /// <param name="orderid"></param>
    /// <param name="paytype"></param>
    public void BeginGotoPay(string PayName, string orderid, int paytype, float realityPayNum, Action HidePayTipObj)
    {
        // After a 0.2 second delay that ignores time scale, hides the payment tip and shows the
        // result panel. Both buttons run the same CheckThePayment and differ only in the isShowPay
        // value they set first. paytype is passed through to the analytics pay call.
        DOVirtual.DelayedCall(0.2f, () =>
        {
            if (HidePayTipObj != null)
                HidePayTipObj();
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelGetResult(
                "支付成功，请点击“支付完成”；\n支付失败，可能是网络原因，请点\n击“继续支付”再试试"
                , () =>
                {
                    isShowPay = false;
                    CheckThePayment(PayName, orderid, paytype, realityPayNum);
                },
                () =>
                {
                    isShowPay = true;
                    CheckThePayment(PayName, orderid, paytype, realityPayNum);
                },
                "支付提醒",
                "支付完成",
                "继续支付"
                );
        }, true);
    }

    /// <summary>
    /// 检查支付状态
    /// </summary>
    /// <param name="orderid"></param>
    /// <param name="paytype"></param>
    public void CheckThePayment(string PayName, string orderid, int paytype, float realityPayNum, Action action = null)
    {
        // Confirms a purchase by refetching shop data and checking whether PayName now appears in
        // trialvip. The second argument to GetShopData is showtip, set to false, and clear keeps
        // its default, so a fresh request is always made. On success it sends the finish events
        // and broadcasts WorldDownLoadItem and NewShopUI; otherwise it runs action if given, or
        // resets isShowPay.
        tempVip = Global.userInfo.trialvip;
        GetShopData(() =>
        {
            UnityEngine.Debug.Log("=======22222222");
            string[] NowVipt = Global.userInfo.trialvip.Split(',');
            if (NowVipt.Contains(PayName))
            {
                Dictionary<string, string> Data = new Dictionary<string, string>();
                Data.Add("userid", Global.userInfo.UID);
                Data.Add("orderid", orderid);
                Data.Add("item", "VIP");
                Data.Add("amount", realityPayNum.ToString());
                Umeng.Analytics.Event("__finish_payment", Data);
                Umeng.GA.Pay(realityPayNum, paytype, 0.0);

                SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("WorldDownLoadItem"));
                SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("NewShopUI"));
            }
            else
            {
                if (action != null)
                    action();
                else if (isShowPay)
                    isShowPay = false;
            }
        }, false);
    }
    #region 安卓混合开发接口调用
    /// <summary>
    /// 蚂蚁支付安卓接口协调
    /// </summary>
    /// <param name="MMInfo"></param>
    public void ACysalix(string MMInfo)
    {
        // Each bridge call looks up the current Unity activity, stores it in currentActivity and
        // calls a method on a new bridge object; these Java calls work only in Android builds.
        // This one passes the activity and the payment string and ignores the returned string.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject mmjki = new AndroidJavaObject("com.cysalixmm.cysalix.alipay.Alipay");
        mmjki.Call<string>("Alipay", currentActivity, MMInfo);
    }
    /// <summary>
    /// 微信支付安卓接口协调
    /// </summary>
    /// <param name="MMInfo"></param>
    public string WCysalix(string MMInfo)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject mmjki = new AndroidJavaObject("com.cysalixmm.cysalix.alipay.Alipay");
        string kkks = mmjki.Call<string>("Wxpay", currentActivity, MMInfo);
        return kkks;
    }

    /// <summary>
    /// 华为支付安卓接口协调
    /// </summary>
    /// <param name="MMInfo"></param>
    public string HCysalix(string MMInfo)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject mmjki = new AndroidJavaObject("com.cysalixmm.cysalix.alipay.Alipay");
        // Unlike the other two bridges, HMpay receives only the payment string, not the activity.
        string kkks = mmjki.Call<string>("HMpay", MMInfo);
        return kkks;
    }
    #endregion

    /// <summary>
    /// Last activity fetched by a bridge call; each call fetches it again.
    /// </summary>
    private AndroidJavaObject currentActivity;
}
