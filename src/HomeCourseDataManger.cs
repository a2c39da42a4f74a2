/*
 * Keeps the home screen's course and purchase state as a singleton. get_home_course_show loads the
 * course catalogue, the new and old purchase lists, free courses and user progress from
 * DataManager, and most other methods answer from that data: whether a course, lesson or package
 * was bought, and which courses should be shown or unlocked. CalcDefaultClassInfo, or a direct
 * SetCurrClassInit call, picks the current class, fills the curr_* fields and the ordered world
 * list, then calls get_course_info to rebuild World_infos, the per-world progress map read by the
 * GetWorld_* accessors. GetOpenTime turns a world's 1-based position in curr_lessons_WorldList
 * into an unlock date using day offsets in learn_control_info. Many queries index course_info,
 * free_course or curr_lessons_info directly, so they need the home data loaded and, where noted, a
 * current class.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using LitJson;

public class HomeCourseDataManger : SingleFramework<HomeCourseDataManger> {

    /// <summary>
    /// Course catalogue from the server. Methods below read each entry by id, stage, package_name
    /// and type, its lessons_info, and its show/hidden condition fields.
    /// </summary>
    private JsonData course_info;
    /// <summary>
    /// Purchased packages, matched by package_name, id and price_id. Starts as an empty-string
    /// JsonData, so the ToString() != string.Empty checks below treat it as absent until
    /// get_home_course_show replaces it.
    /// </summary>
    private JsonData old_vip_info = string.Empty;
    /// <summary>
    /// Purchased courses. Each entry carries each, course and each_info (stage, systerm_info times,
    /// lessons_info, learn_control_info). It starts as an empty string, like old_vip_info.
    /// </summary>
    private JsonData new_vip_info = string.Empty;
    public JsonData free_info;
    public JsonData user_info;
    /// <summary>
    /// IsSunflower searches this text with Contains, so it can hold several package names.
    /// </summary>
    public string sunflower_package;

    /// <summary>
    /// Comma-separated free world ids from the server. When it is empty, GetFreeWorldsList fills it
    /// with the default list, after which the default branch and its upload are skipped.
    /// </summary>
    private string user_free_course;
    public JsonData free_course;
    /// <summary>
    /// Filled by SetCurrZhangJieInfo. For class type 2 these are raw world ids; otherwise they are
    /// 1-based positions in curr_lessons_WorldList.
    /// </summary>
    public List<int> SeleScetionWorldIds;
    public JsonData SeleZhangJieInfo;

    /// <summary>
    /// Chapters before and after the selected one in curr_lessons_info zhangjie_info. Null at
    /// either end of the list.
    /// </summary>
    public JsonData LastZhangJieInfo;
    public JsonData NextZhangJieInfo;

    public JsonData StageScetionJsonData;
    public JsonData ScetionJsonData;

    /// <summary>
    /// Start date of the current class, read from systerm_info classes_time. GetOpenTime adds day
    /// offsets to it.
    /// </summary>
    private DateTime currClassOpenTime;

    /// <summary>
    /// Comma-separated course ids searched by Get_recommended_course. No method in this class
    /// assigns it, so that method returns empty until a caller sets it.
    /// </summary>
    public string recommended_course = string.Empty;
    /// <summary>
    /// Updated from price_id whenever a type 2 class is made current. ToolKit.GetStageByPId turns
    /// it into Global.userInfo.StudyStage.
    /// </summary>
    public int curr_price_id = 1;


    public int CurrTeaId;

    /// <summary>
    /// First entry of the server activities array, or an empty-string JsonData when there are none.
    /// </summary>
    public JsonData activity_dic;

    public JsonData ordinary;
    /// <summary>
    /// Server recommended block. ClassNeedShow reads its neweachcourse_id to choose between the
    /// show/hidden and the new_show/new_hidden condition keys.
    /// </summary>
    public JsonData oldRecommended = string.Empty;
    /// <summary>
    /// Cached result of the last IsSunflower call.
    /// </summary>
    public bool IsSunflowerType;

    //0 解出直接获取可学列表0
    //1 购买
    //2 旧课

    public JsonData curr_class_info;
    /// <summary>
    /// Lesson data of the current class. Its id, type, zx_order, gsw_order, review and
    /// zhangjie_info drive the world list, the world kind checks and chapter navigation.
    /// </summary>
    public JsonData curr_lessons_info;
    public JsonData curr_systerm_info;
    /// <summary>
    /// Only set for a bought type 1 class. Null makes GetOpenTime treat every world as already
    /// open.
    /// </summary>
    public JsonData curr_learn_control_info;

    public int curr_class_type;
    /// <summary>
    /// Changed only when SetCurrClassInit is called with a non-zero type.
    /// </summary>
    public bool curr_class_isbuy;

    /// <summary>
    /// Ordered world ids of the current class, built by GetWorldList. A world's position here plus
    /// one is the number GetOpenTime looks up.
    /// </summary>
    public List<int> curr_lessons_WorldList = new List<int>();
    /// <summary>
    /// Set true by SetCurrZhangJieInfo when a selected chapter contains a gsw_order world. Nothing
    /// in this class sets it back to false.
    /// </summary>
    public bool HaveGSW;

    /// <summary>
    /// Maps world id to its world_info progress record. get_course_info rebuilds it on every reply.
    /// </summary>
    private Dictionary<int, JsonData> World_infos = new Dictionary<int, JsonData>();

    /// <summary>
    /// Loads the home data in two chained requests. The course show reply stores the catalogue,
    /// purchase and user fields and then starts the coupon request. Only the coupon reply hides the
    /// waiting tip and calls callback, so callback runs after both requests have answered. isclear
    /// both shows the tip and is passed on to the two requests.
    /// </summary>
    public void get_home_course_show(Action callback, bool isclear = false)
    {
        if (isclear) {
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
        }
        // When ToolKit.CompareAppV reports the running app equal to this version, the
        // InitGameCount preference is set to 1 before loading.
        if (ToolKit.CompareAppV("3.00.18") == 0)
        {
            GameFramework.Preferences.PreferencesFactory.SetInt("InitGameCount", 1);
        }

        SingleFramework<DataManager>.Instance.get_home_course_show((JsonData e) =>
        {
            course_info = e["course_info"];
            old_vip_info = e["old_vip_info"];
            new_vip_info = e["new_vip_info"];
            free_course = e["free_course"];
            user_info = e["user_info"];
            // Stored as text because IsSunflower and GetFreeWorldsList work on strings.
            sunflower_package = e["sunflower_package"].ToString();
            user_free_course = e["user_free_course"].ToString();
            // Only the first activity is kept. An empty list leaves an empty-string JsonData
            // rather than null.
            if(e["activities"].Count > 0)
                activity_dic = e["activities"][0];
            else
                activity_dic = string.Empty;
            oldRecommended = e["recommended"];

            ordinary = e["coupon_info"]["ordinary"];

            SingleFramework<DataManager>.Instance.GetAllCoupons((HttpCache e1) => {
                if (isclear) {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                }
                if (callback != null) {
                    callback.Invoke();
                }
                return;
            }, gameObject, isclear);
        }, isclear);
    }

    /// <summary>
    /// Returns whether packname occurs inside sunflower_package and caches the answer in
    /// IsSunflowerType. The empty check matters because string.Contains returns true for an empty
    /// argument, so an empty packname would otherwise always match.
    /// </summary>
    public bool IsSunflower(string packname)
    {
        IsSunflowerType = sunflower_package.Contains(packname) && packname != string.Empty;
        return IsSunflowerType;
    }

    /// <summary>
    /// Walks the comma list in recommended_course in order and returns the first id whose
    /// course_info entry has the given stage. Example: with "4,9", where course 4 has another stage
    /// and course 9 matches, the result is "9". No match, or an empty list, gives string.Empty.
    /// </summary>
    public string Get_recommended_course(string stage)
    {
        if (recommended_course != string.Empty)
        {
            string[] rs = recommended_course.Split(',');

            for (int i = 0; i < rs.Length; i++)
            {
                int id = int.Parse(rs[i]);
                if (GetCourse_info_ById(id)["stage"].ToString() == stage)
                {
                    return rs[i];
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Linear search of course_info by numeric id. Returns null when the id is absent.
    /// </summary>
    public JsonData GetCourse_info_ById(int id)
    {
        for (int i = 0; i < course_info.Count; i++)
        {
            if (course_info[i]["id"].GetValue<int>() == id)
            {
                return course_info[i];
            }

        }
        return null;
    }


    /// <summary>
    /// 获取给定的课程
    /// </summary>
    /// <returns>The recommend class info.</returns>
    /// <param name="stage">Stage.</param>
    public List<JsonData > GetRecommendClassInfo(string stage = "")
    {
        // With no stage given, the user's TrueStudyStage picks it, and any value other than the
        // two checked grades falls back to "幼升小". The result keeps course_info order and is empty
        // when no course has that stage.
        if (stage == string.Empty)
        {
            if (Global.userInfo.TrueStudyStage == "二年级")
            {
                stage = "二年级";
            }
            else if (Global.userInfo.TrueStudyStage == "一年级")
            {
                stage = "一年级";
            }
            else
            {
                stage = "幼升小";
            }
        }

        List<JsonData> temps = new List<JsonData>();

        for (int i = 0; i < course_info.Count; i++)
        {
            if (course_info[i]["stage"].ToString() == stage)
            {
                temps.Add(course_info[i]);
            }
        }
        return temps;
    }

    /// <summary>
    /// Same search as GetCourse_info_ById, but compares the id as text.
    /// </summary>
    public JsonData GetRecommendClassInfoById(string id)
    {
        for (int i = 0; i < course_info.Count; i++)
        {
            if (course_info[i]["id"].ToString() == id)
            {
                return course_info[i];
            }

        }
        return null;
    }

    /// <summary>
    /// Chooses the current class in a fixed priority and stops at the first hit. The order is: a
    /// bought new course whose course equals CurrentClassId (type 1); an old package whose id
    /// equals it (type 2); the first new course whose class_time..session_time window contains
    /// server time; the first new course; and finally the last old package. With no purchases at
    /// all, nothing is set.
    /// </summary>
    public void CalcDefaultClassInfo()
    {
        int id = Global.userInfo.CurrentClassId ;
        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                if (temp["course"].GetValue<int>() == id)
                {
                    SetCurrClassInit(1, temp);
                    return;
                }
            }
        }
        if (old_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < old_vip_info.Count; i++)
            {
                JsonData temp = old_vip_info[i];
                if (temp["id"].GetValue<int>() == id)
                {
                    SetCurrClassInit(2, temp);
                    return;
                }
            }
        }
                    
        // Example: a course whose class_time is before the server's now and whose session_time is
        // after it is chosen here, ahead of earlier list entries that fall outside their window.
        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                DateTime pend = ToolKit.ConvertStringToDateTime(temp["each_info"]["systerm_info"]["class_time"].ToString());
                DateTime end = ToolKit.ConvertStringToDateTime(temp["each_info"]["systerm_info"]["session_time"].ToString());
                DateTime now = SingleFramework<NetTimeManager>.Instance.NetNowTime;
                if (pend <= now &&end >= now)
                {
                    SetCurrClassInit(1, temp);
                    return;
                }
            }
        }

        // The loop returns on its first pass, so this picks new_vip_info[0].
        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                SetCurrClassInit(1, temp);
                return;
            }
        }
        if (old_vip_info.ToString() != string.Empty)
        {
            // The last entry of the old list is the final fallback.
            JsonData temp = old_vip_info[old_vip_info.Count - 1];
            SetCurrClassInit(2, temp);
            return;
        }
    }

    /// <summary>
    /// 获取最后购买
    /// </summary>
    /// <returns>The last buy.</returns>
    public JsonData GetLastBuy(string stage)
    {
        // Keeps the bought course of the given stage with the latest class_time. With equal times
        // the first one found stays, because the compare is strict. Returns null when no bought
        // course has that stage.
        JsonData rs = null;

        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                if (temp["each_info"]["stage"].ToString() == stage)
                {

                DateTime end = ToolKit.ConvertStringToDateTime(temp["each_info"]["systerm_info"]["class_time"].ToString());
                    if (rs != null)
                    {
                        DateTime old = ToolKit.ConvertStringToDateTime(rs["each_info"]["systerm_info"]["class_time"].ToString());

                        if (old < end) {
                            rs = temp;
                        }
                    }
                    else {
                        rs = temp;
                    }

                }
            }
        }

        return rs;
    }

    /// <summary>
    /// 设置课信息,isbuy不能为null（当点击新购课程，把isbuy赋值为false）
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="classinfo">Classinfo.</param>
    /// <param name="isbuy">If set to <c>true</c> isbuy.</param>
	public void SetCurrClassInit(int type,JsonData classinfo,bool isbuy = true)
	{
        // Type 0 leaves curr_class_isbuy untouched, so a lesson list can be made current without
        // changing the bought flag.
        if (type != 0)
        {
            curr_class_isbuy = isbuy;
        }

        curr_class_type = type;

        U.Log("================" + type);
        U.Log("isbuy================" + isbuy);
        // The four bought/unbought branches differ in where the lesson data sits. Bought new
        // courses nest it under each_info, unbought catalogue entries hold lessons_info and
        // systerm_info directly, and bought old packages are themselves the lesson data. Only the
        // bought type 1 branch keeps learn_control_info, so only that case has dated unlocks.
        if (type == 1 && isbuy)
		{
            curr_class_info = classinfo;
            curr_lessons_info = classinfo["each_info"]["lessons_info"];
            curr_systerm_info = classinfo["each_info"]["systerm_info"];
            if (curr_systerm_info != null) {
                currClassOpenTime= ToolKit.ConvertStringToDateTime(curr_systerm_info["classes_time"].ToString());
            }
            curr_learn_control_info = classinfo["each_info"]["learn_control_info"];
		}
        else if(type == 2 && isbuy) 
        {
            // Old packages carry price_id, which also resets the study stage that IsStudy and
            // GameBuyClass read.
            curr_lessons_info = classinfo;
            curr_price_id = classinfo["price_id"].GetValue<int>();
            Global.userInfo.StudyStage = ToolKit.GetStageByPId(curr_price_id);

            curr_systerm_info = null;
            curr_learn_control_info = null;
        }
        else if(type == 1 && !isbuy)//1对应的没买
        {
            curr_class_info = classinfo;
            curr_lessons_info =  classinfo["lessons_info"];
            curr_systerm_info =  classinfo["systerm_info"];
            if (curr_systerm_info != null) {
                currClassOpenTime= ToolKit.ConvertStringToDateTime(curr_systerm_info["classes_time"].ToString());
            }
            curr_learn_control_info = null;
        }
        else if(type == 2 && !isbuy)//2对应的没买
        {
            curr_lessons_info = classinfo["lessons_info"];
            curr_price_id = classinfo["lessons_info"]["price_id"].GetValue<int>();
            Global.userInfo.StudyStage = ToolKit.GetStageByPId(curr_price_id);


            curr_systerm_info =  null;
            curr_learn_control_info = null;
        }
        else
        {
            // Any other type, including 0, treats classinfo itself as lesson data and clears the
            // schedule data.
            curr_lessons_info = classinfo;
            curr_systerm_info =  null;
            curr_learn_control_info = null;
        }
        //获取最新课程
		if (curr_lessons_info != null)
		{
            // CurrentClassId follows the chosen lessons. The world list is rebuilt with the
            // lesson's own type, so GetWorldList appends gsw_order and review worlds only for
            // types 0 and 1.
            Global.userInfo.CurrentClassId = curr_lessons_info ["id"].GetValue<int>();

            curr_lessons_WorldList = GetWorldList(curr_lessons_info, curr_lessons_info["type"].GetValue<int>());
        }

        //每次重置都要获取课程信息
        get_course_info(null, true);
	}

    /// <summary>
    /// 该课程是否开 车
    /// </summary>
    /// <returns><c>true</c>, if time open was ised, <c>false</c> otherwise.</returns>
    /// <param name="worldnum">Worldnum.</param>
    public bool IsTimeOpen(int worldnum)
    {
        // True when GetOpenTime is not after the current server time. Worlds without a schedule
        // are dated one day back, so they are always open.
        return GetOpenTime(worldnum) <= SingleFramework<NetTimeManager>.Instance.NetNowTime;
    }

    public DateTime GetOpenTime(int worldnum)
    {
        // control_info entries of type "学课" or "章节测试" map a world position (value) to a day
        // number, where day 1 is the class start date. Example: number 3 gives
        // currClassOpenTime.AddDays(2).
        if (curr_learn_control_info != null)
        {
            JsonData conlist = curr_learn_control_info["control_info"];
            for (int i = 0; i < conlist.Count; i++)
            {
                string type = conlist[i]["type"].ToString();
                if (type == "学课" || type == "章节测试")
                {
                    if (int.Parse(conlist[i]["value"].ToString()) == worldnum)
                    {
                        return currClassOpenTime.AddDays(int.Parse(conlist[i]["number"].ToString()) - 1);
                    }
                }
            }

            // No matching entry means no restriction: one day before now makes IsTimeOpen true.
            return SingleFramework<NetTimeManager>.Instance.NetNowTime.AddDays(-1);
        }
        else {
            return SingleFramework<NetTimeManager>.Instance.NetNowTime.AddDays(-1);
        }
    }



    /// <summary>
    /// Converts the world id to its 1-based position first, so an id missing from
    /// curr_lessons_WorldList gets the schedule of position 1.
    /// </summary>
    public DateTime GetOpenTime_ById(int worldid)
    {
        int worldnum = GetIndexByWorldId(worldid);

        return GetOpenTime(worldnum);
    }

    /// <summary>
    /// Checks new purchases by their each field against classid.
    /// </summary>
    public bool GetClassIsBuy(string classid)
    {
        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                if (temp["each"].ToString() == classid)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Catalogue entries with a package_name are judged against old purchases only. The others
    /// match their id to each in new purchases.
    /// </summary>
    public bool GetClassIsBuy_ByJd(JsonData jd)
    {
        if (jd["package_name"].ToString() != string.Empty)
        {
            return GetOldClassIsBuy(jd["package_name"].ToString());
        }

        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                if (temp["each"].ToString() == jd["id"].ToString())
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Old purchases matched by package_name. Returns false while old_vip_info is still the empty
    /// placeholder.
    /// </summary>
    public bool GetOldClassIsBuy(string package_name)
    {
        if (old_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < old_vip_info.Count; i++)
            {
                JsonData temp = old_vip_info[i];
                if (temp["package_name"].ToString() == package_name)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the old purchase entry itself, or null when none matches or nothing is loaded.
    /// </summary>
    public JsonData GetOldClassData(string package_name)
    {
        if (old_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < old_vip_info.Count; i++)
            {
                JsonData temp = old_vip_info[i];
                if (temp["package_name"].ToString() == package_name)
                { 
                    return temp;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// A coupon counts as usable when it has no lesson list, or when at least one listed lesson is
    /// not yet bought (matched on course). Example: "3,5" with only 3 bought returns true; with
    /// both bought it returns false. Empty items from stray commas are skipped.
    /// </summary>
    public bool CouponCanUse(string lessonids)
    {
        if (lessonids == string.Empty)
        {
            return true;
        }

        string[] ides = lessonids.Split(',');
        for (int i = 0; i < ides.Length; i++)
        {
            if (ides[i] != string.Empty)
            {
                if (!GetClassIsBuyByLId(ides[i]))
                {
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// Matches the course field, unlike GetClassIsBuyByEachId, which matches each.
    /// </summary>
    public bool GetClassIsBuyByLId(string lessonid)
    {
        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                if (temp["course"].ToString() == lessonid)
                {
                    return true;
                }
            }
        }

        return false;
    }


    public bool GetClassIsBuyByEachId(string eachId)
    {
        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                if (temp["each"].ToString() == eachId)
                {
                    return true;
                }
            }
        }

        return false;
    }


    public bool GetClassIsBuyBy_Package_Name(string vip)
    {
        if (old_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < old_vip_info.Count; i++)
            {
                JsonData temp = old_vip_info[i];
                if (temp["package_name"].ToString() == vip)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Start date of a bought course. The fallback is the device's DateTime.Now, not server time.
    /// </summary>
    public DateTime GetClassIsBuyOpenTime(string classid)
    {
        if (new_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < new_vip_info.Count; i++)
            {
                JsonData temp = new_vip_info[i];
                if (temp["each"].ToString() == classid)
                {
                    return ToolKit.ConvertStringToDateTime(temp["each_info"]["systerm_info"]["classes_time"].ToString());
                }
            }
        }

        return DateTime.Now;
    }

    /// <summary>
    /// Finds the element whose lessons_info id equals leid. Every element is expected to have
    /// lessons_info.
    /// </summary>
    public JsonData GetClassdataBy(List<JsonData> jds, string leid)
    {
        for (int i = 0; i < jds.Count; i++)
        {
            JsonData element = jds[i];

            JsonData eletemp1 = element["lessons_info"];
            if (eletemp1["id"].ToString() == leid)
            {
                return element;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null instead of the empty-string placeholder when nothing is loaded, so callers can
    /// test for null.
    /// </summary>
    public JsonData Get_old_vip_info()
    {
        if (old_vip_info.ToString() != string.Empty)
        {
            return old_vip_info;
        }

        return null;
    }

    public JsonData Get_new_vip_info()
    {
        if (new_vip_info.ToString() != string.Empty)
        {
            return new_vip_info;
        }

        return null;
    }

    /// <summary>
    /// Collects showable new-style courses (no package_name, type 1) in stage order "幼升小", "一年级",
    /// "二年级". Courses of any other stage are never included.
    /// </summary>
    public List<JsonData> Get_new_class_infos()
    {
        List<JsonData> templist = new List<JsonData>();

        List<JsonData> yns = GetRecommendClassInfo("幼升小");
        List<JsonData> ych = GetRecommendClassInfo("一年级");
        List<JsonData> rch = GetRecommendClassInfo("二年级");

        for (int i = 0; i < yns.Count; i++)
        {
            if (ClassNeedShow(yns[i]) && yns[i]["package_name"].ToString() == string.Empty && yns[i]["type"].GetValue<int>() == 1)
            {
                templist.Add(yns[i]);
            }
        }
        for (int i = 0; i < ych.Count; i++)
        {
            if (ClassNeedShow(ych[i]) && ych[i]["package_name"].ToString() == string.Empty && ych[i]["type"].GetValue<int>() == 1)
            {
                templist.Add(ych[i]);
            }
        }
        for (int i = 0; i < rch.Count; i++)
        {
            if (ClassNeedShow(rch[i]) && rch[i]["package_name"].ToString() == string.Empty && rch[i]["type"].GetValue<int>() == 1)
            {
                templist.Add(rch[i]);
            }
        }

        return templist;
    }

    /// <summary>
    /// Same stage order, but keeps showable entries that do have a package_name, whatever their
    /// type.
    /// </summary>
    public List<JsonData> Get_old_class_infos()
    {
        List<JsonData> templist = new List<JsonData>();
        List<JsonData> yns = GetRecommendClassInfo("幼升小");
        List<JsonData> ych = GetRecommendClassInfo("一年级");
        List<JsonData> rch = GetRecommendClassInfo("二年级");

        for (int i = 0; i < yns.Count; i++)
        {
            if (ClassNeedShow(yns[i]) && yns[i]["package_name"].ToString() != string.Empty)
            {
                templist.Add(yns[i]);
            }
        }
        for (int i = 0; i < ych.Count; i++)
        {
            if (ClassNeedShow(ych[i]) && ych[i]["package_name"].ToString() != string.Empty)
            {
                templist.Add(ych[i]);
            }
        }
        for (int i = 0; i < rch.Count; i++)
        {
            if (ClassNeedShow(rch[i]) && rch[i]["package_name"].ToString() != string.Empty)
            {
                templist.Add(rch[i]);
            }
        }

        return templist;
    }

    /// <summary>
    /// A course is shown only when it is not bought. Old packages are judged by package_name and
    /// others by id; a bought course always returns false.
    /// </summary>
    private bool ClassNeedShow(JsonData data)
    {
        bool isbuy = GetClassIsBuy(data["id"].ToString());
        if (data["package_name"].ToString() != string.Empty)
        {
            isbuy = GetOldClassIsBuy(data["package_name"].ToString());
        }

        JsonData eletemp = data["lessons_info"];

        // recommended stays true unless the legacy branch below clears it. A false value bypasses
        // both condition checks, so an unbought course is then always shown.
        bool recommended = true;

        // When oldRecommended has a neweachcourse_id, the show/hidden keys and the per-lesson
        // recommended flag apply. Otherwise the new_show/new_hidden keys are used and the flag is
        // ignored.
        string show_con = "show";
        string hidden_con = "hidden";
        //这是以前的推荐逻辑
        if (oldRecommended["neweachcourse_id"].ToString() != string.Empty)
        {
            if (eletemp["recommended"].ToString() == "1")
            {
                recommended = false;
            }//为1推荐,不受影响
        }
        else {
            show_con = "new_show";
            hidden_con = "new_hidden";

        }

        if (!isbuy)
        {
            // The show condition defaults to true and the hidden condition to false, so empty
            // strings hide nothing. Example: show "8" with course 8 unbought hides the entry.
            if (ConditionJudge(data[show_con].ToString(), true) == false && recommended)
            {
                return false;
            }
            if (ConditionJudge(data[hidden_con].ToString(), false) && recommended)
            {
                return false;
            }
        }
        else
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Gives the same result as Get_new_vip_info.
    /// </summary>
    public JsonData Get_new_class_info()
    {
        if (new_vip_info.ToString() != string.Empty)
        {
            return new_vip_info;
        }

        return null;

    }

    /// <summary>
    /// 获取可学的课程（值作为id返回）
    /// </summary>
    /// <returns>The worlds list.</returns>
    public List<int> GetFreeWorldsList()
    {
        // Picks the grade default for free worlds. It starts with the first free_course entry, and
        // any entry whose grade equals FirstStudyStage overrides it, with a later match winning
        // over an earlier one.
        List <int> temps = new List<int>();
        string worldid = string.Empty;
        if (free_course.Count > 0)
        {
            worldid = free_course[0]["worldids"].ToString();
        }
        for (int i = 0; i < free_course.Count; i++)
        {
            if (Global.userInfo.FirstStudyStage == free_course[i]["grade"].ToString())
            {
                worldid = free_course[i]["worldids"].ToString();
            }
        }

        // A stored user list wins over the grade default. Duplicates are dropped while the order
        // of first appearance is kept; example: "3,5,3" gives [3,5].
        if (user_free_course != string.Empty)
        {
            temps.Clear();
            string[] temps1 = user_free_course.Split(',');
            for (int i = 0; i < temps1.Length; i++)
            {

                int cardid = int.Parse(temps1[i]);
                if (!temps.Contains(cardid))
                {
                    temps.Add(cardid);
                }
            }
        }
        else 
        {
            string[] temps1 = worldid.Split(',');
            for (int i = 0; i < temps1.Length; i++)
            {

                int cardid = int.Parse(temps1[i]);
                if (!temps.Contains(cardid))
                {
                    temps.Add(cardid);
                }
            }
            // Caching the default here means the upload in AddFreeClass runs only until
            // get_home_course_show reloads user_free_course.
            user_free_course = worldid;
            AddFreeClass (worldid);
        }

        return temps;
    }

    /// <summary>
    /// Posts the free world ids to Http.update_free_course through a coroutine on this object. The
    /// response is not read, and an empty id list is never sent.
    /// </summary>
    private void AddFreeClass(string freeid)
    {
        U.LogError("这里增加了免费课程==" +freeid);

        if (freeid == string.Empty)
        {
            return;
        }

        Hashtable hs = new Hashtable();
        hs.Add("worlds_id", freeid);

        StartCoroutine(ToolKit.PostHttp(Http.update_free_course, hs, (UnityWebRequest e) =>
        {

        }, true));    
    }

    /// <summary>
    /// True when either purchase list was loaded with a non-empty value.
    /// </summary>
    public bool haveClass()
    {
        return Get_old_vip_info() != null || Get_new_vip_info() != null;
    }
    public bool haveOldClass()
    {
        return Get_old_vip_info() != null;
    }

    /// <summary>
    /// True when the current lessons' review list contains the id. False when no class is current
    /// or the field is absent.
    /// </summary>
    public bool worldisZJCP(int worldid) {
        if (curr_lessons_info == null) {
            return false;
        }

        if (curr_lessons_info["review"] != null ) {
            string[] temp = curr_lessons_info["review"].ToString().Split(',');

            return temp.Contains(worldid.ToString());
        }
         else
         {
            return false;
        }
    }

    /// <summary>
    /// Needs a current class, since curr_lessons_info is read directly. True when the id is in
    /// zx_order.
    /// </summary>
    public bool worldisZX(int worldid) {
        string[] temp = curr_lessons_info["zx_order"].ToString().Split(',');
        return temp.Contains(worldid.ToString());
    }

    /// <summary>
    /// True when the id is in gsw_order. False with no current class or no such field.
    /// </summary>
    public bool worldisGSW(int worldid) {
        if (curr_lessons_info == null) {
            return false;
        }
        
        if (curr_lessons_info["gsw_order"] != null ) {
            string[] temp = curr_lessons_info["gsw_order"].ToString().Split(',');
            return temp.Contains(worldid.ToString());
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// 获取课程列表，这里已经排好序了
    /// </summary>
    /// <returns>The world list.</returns>
    /// <param name="classInfo">Class info.</param>
    /// <param name="type">Type.</param>
    public List<int> GetWorldList(JsonData classInfo, int type = -1)
    {
        // Type -1 falls back to Global.userInfo.CurrentClassType. For types 0 and 1 the list is
        // zx_order followed by gsw_order and review; other types use zx_order alone. Empty items
        // are dropped. Example: zx_order "5,6", gsw_order "9", review "12" yield [5,6,9,12].
        // Example: zx_order "", gsw_order "", review "12" build ",12" and yield [12].
        List<int> temps = new List<int>();
        string idstr = classInfo["zx_order"].ToString();

        if (type == -1)
        {
            type = Global.userInfo.CurrentClassType;
        }
        U.LogError("type====="+type);
        if (type == 1 || type == 0)
        {
            // The idstr check avoids putting a comma before gsw_order when zx_order is empty.
            if (classInfo["gsw_order"].ToString() != string.Empty) {
                if (idstr != string.Empty)
                {
                    idstr = idstr + "," + classInfo["gsw_order"].ToString();
                }
                else
                {
                    idstr += classInfo["gsw_order"].ToString();
                }
            }


            if (classInfo["review"].ToString() != string.Empty)
            {
                idstr = idstr + "," + classInfo["review"].ToString();
            }

        }

        string[] commids = idstr.Split(',');
        for (int i = 0; i < commids.Length; i++)
        {
            if (commids[i] != string.Empty)
            {
                temps.Add(int.Parse(commids[i]));
            }
        }

        return temps;
    }


    /// <summary>
    /// 根据传入的id获取当前的序位
    /// </summary>
    /// <returns>The index by world identifier.</returns>
    /// <param name="id">Identifier.</param>
    public int GetIndexByWorldId(int id)
    {
        // Returns the 1-based position of id in curr_lessons_WorldList. An unknown id returns 1,
        // the same as the first world.
        List<int> worlds = curr_lessons_WorldList;

        for (int i = 0; i < worlds.Count; i++)
        {
            if (worlds[i] == id)
            {
                return i + 1;
            }
        }

        return 1;
    }


    /// <summary>
    /// Same 1-based search over gsw_order alone, also defaulting to 1.
    /// </summary>
    public int GetGSWIndexByWorldId(int id)
    {
        string[] idstr = curr_lessons_info["gsw_order"].ToString().Split(',');

        for (int i = 0; i < idstr.Length; i++)
        {
            if (idstr[i].ToString() == id.ToString())
            {
                return i + 1;
            }
        }
     
        return 1;
    }


    /// <summary>
    /// Selects a chapter. It rebuilds SeleScetionWorldIds from the chapter's worldids, leaving out
    /// gsw_order worlds, then finds the chapters before and after it in curr_lessons_info
    /// zhangjie_info, which therefore must be set.
    /// </summary>
    public void SetCurrZhangJieInfo(JsonData data)
    {
        SeleZhangJieInfo = data;
        this.SeleScetionWorldIds = new List<int>();

        string[] worldstr = this.SeleZhangJieInfo["worldids"].ToString().Split(',');
        for (var i = 0; i < worldstr.Length; i++)
        {
            if (worldisGSW(int.Parse(worldstr[i]))) {
                HaveGSW = true;
            }else{
                int world = 1;
                // Class type 2 keeps raw ids; other types store the 1-based position from
                // GetIndexByWorldId. Example: worldids "21,22" with world list [20,21,22] gives
                // [2,3].
                if (Global.userInfo.CurrentClassType == 2)
                {
                    world = int.Parse(worldstr[i]);
                }
                else
                {
                    world = GetIndexByWorldId(int.Parse(worldstr[i]));
                }
                this.SeleScetionWorldIds.Add(world);
            }
        }

        U.Log(JsonMapper.ToJson(SeleScetionWorldIds));

        // Cleared first, so a chapter not found in zhangjie_info leaves both null.
        LastZhangJieInfo = null;
        NextZhangJieInfo =null;

        JsonData zhangjielist = curr_lessons_info["zhangjie_info"];

        for (int i = 0; i < zhangjielist.Count; i++)
        {
            if (zhangjielist[i]["id"].ToString() == SeleZhangJieInfo["id"].ToString())
            {
                if (i > 0) {
                    LastZhangJieInfo = zhangjielist[i - 1];
                }

                if (i < zhangjielist.Count - 1)
                {
                    NextZhangJieInfo = zhangjielist[i + 1];
                }
                break;
            }
        }
    }


    /// <summary>
    /// 基于该次购买的顺序
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void get_course_info(Action callback, bool isclear = false)
    {
        // Requests the course info and rebuilds World_infos from its first course_info entry.
        // isclear shows and hides the waiting tip around the request. callback runs after the map
        // is rebuilt.
        if (isclear)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
        }
        SingleFramework<DataManager>.Instance.Get_Course_Info((JsonData e) =>
        {
            if (isclear)
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            }

            // Cleared on every reply, so records of a previous class do not remain.
            World_infos.Clear();
            // For class id 50 only the free world list is resolved and World_infos stays empty, so
            // every GetWorld_* query gets its fallback value.
            if (Global.userInfo.CurrentClassId == 50)
            {
                GetFreeWorldsList();
            }
            else
            {
                for (int i = 0; i < e["course_info"][0]["zhangjie_info"].Count; i++)
				{
					JsonData element = e["course_info"][0]["zhangjie_info"][i];
                    string[] worldstr = element["worldids"].ToString().Split(',');
                    // For class type 2, each raw world id is turned into a card id using the
                    // current study stage's book: the key is book id + "_" + raw id. An id without
                    // a card stays as it was.
                    if (Global.userInfo.CurrentClassType == 2)
                    {
                        for (int j = 0; j < worldstr.Length; j++)
                        {
                            JsonData carddata = SingleFramework<DataManager>.Instance.GetCardInfoByKey(ToolKit.GetBookId(Global.userInfo.StudyStage)+"_"+worldstr[j]);
                            if(carddata!=null)
                                worldstr[j] = carddata["id"].ToString();
                            else
                                U.Log("找不到======"+worldstr[j]);
                        }
                    }
                    
                    // world_info entries are paired with worldids by position. When an id repeats,
                    // the first record is kept.
                    for (int j = 0; j < element["world_info"].Count;j++)
					{
                        int wid = int.Parse(worldstr[j]);
						if (!World_infos.ContainsKey(wid))
						{
							World_infos.Add(wid, element["world_info"][j]);
						}
					}
				}

            }


            if (callback != null)
            {
                callback();
            }

        }, isclear);
    }

    /// <summary>
    /// Progress accessors over World_infos. A missing id gives false, or DateTime.Now from the time
    /// getters.
    /// </summary>
    public JsonData GetWorld_Info(int id)
    {
        if (World_infos.ContainsKey(id))
        { 
            return World_infos[id];
        }
        return null;
    }

	/// <summary>
	/// A world counts as studied only when report_create reads exactly "True".
	/// </summary>
	public bool GetWorld_IsStudy(int id)
	{
		if (World_infos.ContainsKey(id))
		{
            return World_infos[id]["report_create"].ToString() == "True";
		}
		return false;
	}

	public DateTime GetWorld_StudyTime(int id)
	{
		if (World_infos.ContainsKey(id))
		{
            return ToolKit.ConvertStringToDateTime(World_infos[id]["read_time"].ToString());
		}
        return DateTime.Now;
	}

	/// <summary>
	/// Any non-empty voice_speak counts as spoken.
	/// </summary>
	public bool GetWorld_IsSpeak(int id)
	{
		if (World_infos.ContainsKey(id))
		{
            return World_infos[id]["voice_speak"].ToString()!=string.Empty;
		}
		return false;
	}

	public DateTime GetWorld_IsSpeakTime(int id)
	{
		if (World_infos.ContainsKey(id))
		{
            return ToolKit.ConvertStringToDateTime(World_infos[id]["voice_time"].ToString());
		}
         return DateTime.Now;
	}

	/// <summary>
	/// Any non-empty exercise_read counts as done.
	/// </summary>
	public bool GetWorld_IsExercise(int id)
	{
		if (World_infos.ContainsKey(id))
		{
            return World_infos[id]["exercise_read"].ToString() != string.Empty;
		}
		return false;
	}

	public DateTime GetWorld_IsExerciseTime(int id)
	{
		if (World_infos.ContainsKey(id))
		{
            return ToolKit.ConvertStringToDateTime(World_infos[id]["exercise_time"].ToString());
		}
        return DateTime.Now;
	}

    /// <summary>
    /// KC counts the chapter's worlds that are in neither gsw_order nor review. XC, JC and LC look
    /// at the first KC ids of worldids in their given order and count those studied, spoken and
    /// exercised according to World_infos.
    /// </summary>
    public void GetXJLCount(JsonData zhangjieinfo, out int KC, out int XC, out int JC, out int LC)
    {
        XC = 0;
        JC = 0;
        LC = 0;
        List<int> worlds = new List<int>();
        string[] worldstr = zhangjieinfo["worldids"].ToString().Split(',');
        for (var i = 0; i < worldstr.Length; i++)
        {
            if (!worldisGSW(int.Parse(worldstr[i])) && !worldisZJCP(int.Parse(worldstr[i]))) { 
                int world = GetIndexByWorldId(int.Parse(worldstr[i]));
                worlds.Add(world);
            }
        }

        KC = worlds.Count;

        for (int i = 0; i < worlds.Count; i++)
        {
            var world = int.Parse(worldstr[i]);
            if (GetWorld_IsStudy(world))
            { 
                XC = XC + 1;
            }
            if (GetWorld_IsSpeak(world))
            { 
                JC = JC + 1;
            }
            if (GetWorld_IsExercise(world))
            {
                LC = LC + 1;
            }
        }
    }

    /// <summary>
    /// Builds the key that user_info report_create uses for a world, then tests for it. For class
    /// type 2 the key depends on the study stage. "二年级" prefixes 44*. "幼升小" prefixes 27* and also
    /// looks up an inherited key. "一年级" keeps the key as is and looks up an inherited key prefixed
    /// 27*. Other class types use CurrentClassId + "#" + worldkey; class 7 and world "12" give
    /// "7#12".
    /// </summary>
    public bool IsStudy(string worldkey)
    {
        string key = worldkey;
        string giftkey = string.Empty;

        if (Global.userInfo.CurrentClassType == 2)
        {
            if (Global.userInfo.StudyStage == "一年级")
            {


                string temp = "1_" + worldkey;
                // A key containing M is looked up without the M, its gift_inherit is used, and the
                // M is added back. Otherwise card_inherit is used.
                if (temp.Contains("M"))
                {
                    JsonData giftinfo = SingleFramework<DataManager>.Instance.GetWordInfoByKey(temp.Replace ("M",string.Empty));
                    giftkey = "27*" + giftinfo["gift_inherit"].ToString();
                    giftkey += "M";
                }
                else
                {
                    JsonData cardinfo = SingleFramework<DataManager>.Instance.GetWordInfoByKey(temp);
                    giftkey = "27*" + cardinfo["card_inherit"].ToString();
                }
            }
            else if (Global.userInfo.StudyStage == "二年级")
            {
                key = 44 + "*" + key;
            }
            else if (Global.userInfo.StudyStage == "幼升小")
            {
                key = 27 + "*" + key;

                string RuxiaoKey = "27_" + worldkey;
                if (RuxiaoKey.Contains("M"))
                {
                    JsonData giftinfo = SingleFramework<DataManager>.Instance.GetWordInfoByKey(RuxiaoKey.Replace("M", string.Empty));
                    giftkey = giftinfo["gift_inherit"].ToString();
                    giftkey += "M";
                }
                else
                {
                    JsonData cardinfo = SingleFramework<DataManager>.Instance.GetWordInfoByKey(RuxiaoKey);
                    giftkey = cardinfo["card_inherit"].ToString();
                }
            }
        }
        else
        {
            key = Global.userInfo.CurrentClassId + "#" + key;
        }

        bool have = false;

        // A match on either the built key or the inherited key counts as studied. Missing user
        // data returns false.
        if (user_info != null && user_info["report_create"] != null)
        {
            string[] worlds = user_info["report_create"].ToString().Split(',');
            if (worlds.Contains(key)) {
                have = true;
            }

            if (giftkey != string.Empty && worlds.Contains(giftkey)) {
                have = true;
            }
        }
      
        return have;
    }

    /// <summary>
    /// 传入课条件判定
    /// </summary>
    /// <returns><c>true</c>, if judge was conditioned, <c>false</c> otherwise.</returns>
    /// <param name="condition">Condition.</param>
    public bool ConditionJudge(string condition,bool default_bo = false)
    {
        // condition is a ';'-separated list of groups, each a ','-separated list of each ids. The
        // result is true when every id of some group is bought, false otherwise, and default_bo
        // when the string is empty. Example: "3,4;7" is true if 3 and 4 are both bought, or if 7
        // is. Empty groups are skipped.
        if (condition == string.Empty)
        {
            return default_bo;
        }

        string[] commids = condition.Split(';');
        for (int i = 0; i < commids.Length; i++)
        {
            if (string.IsNullOrEmpty(commids[i]))
            { 
                continue;
            }
            string[] tempids = commids[i].Split(',');
            bool have = true;
            for (int j = 0; j < tempids.Length; j++)
            {
                if (!GetClassIsBuyByEachId(tempids[j]))
                {
                    have = false;
                }
            }

            if (have)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Same group rule, but ids are matched against the course field of new purchases.
    /// </summary>
    public bool ConditionJudge_Ledid(string condition, bool default_bo = false)
    {
        if (condition == string.Empty)
        {
            return default_bo;
        }

        string[] commids = condition.Split(';');
        for (int i = 0; i < commids.Length; i++)
        {
            if (string.IsNullOrEmpty(commids[i]))
            { 
                continue;
            }
            string[] tempids = commids[i].Split(',');
            bool have = true;
            for (int j = 0; j < tempids.Length; j++)
            {
                if (!GetClassIsBuyByLId(tempids[j]))
                {
                    have = false;
                }
            }

            if (have)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same group rule, with each item matched as a package_name of old purchases.
    /// </summary>
    public bool ConditionJudge_Old(string condition, bool default_bo = false)
    {
        if (condition == string.Empty)
        {
            return default_bo;
        }

        string[] commids = condition.Split(';');
        for (int i = 0; i < commids.Length; i++)
        {
            if (string.IsNullOrEmpty(commids[i]))
            { 
                continue;
            }
            string[] tempids = commids[i].Split(',');
            bool have = true;
            for (int j = 0; j < tempids.Length; j++)
            {
                if (!GetClassIsBuyBy_Package_Name(tempids[j]))
                {
                    have = false;
                }
            }

            if (have)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when an old purchase has price_id "1". Logs each entry it checks.
    /// </summary>
    bool HavaYnjOldVip()
    {
        U.LogError("================");
        if (old_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < old_vip_info.Count; i++)
            {
                JsonData temp = old_vip_info[i];
                U.LogError("================" + temp.ToJson());
                if (temp["price_id"].ToString() == "1")
                {
                    return true;
                }

            }
        }

        return false;
    }

    /// <summary>
    /// Same check for price_id "44".
    /// </summary>
    bool HavaEnjOldVip()
    {
        if (old_vip_info.ToString() != string.Empty)
        {
            for (int i = 0; i < old_vip_info.Count; i++)
            {
                JsonData temp = old_vip_info[i];
                if (temp["price_id"].ToString() == "44")
                {
                    return true;
                }

            }
        }

        return false;
    }

    /// <summary>
    /// Level 2 unlocks on any of three grounds, checked in order: a listed old package group is
    /// owned, an old purchase with price_id 1 exists, or one of lessons 507, 509 or 511 is bought.
    /// </summary>
    public bool Leve2IsUnlock()
    {
        string bb = "YXQT;YXL1,YXL2,YXBC;YXZX,YXBC;YSX;ysx_a,ysx_b;ysx_d;ysx_f";
        if (ConditionJudge_Old(bb, true))
        {
            return true;
        }
        if (HavaYnjOldVip())
        {
            return true;
        }

        string sj1 = "507;509;511";
        if (ConditionJudge_Ledid(sj1, false))
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// True when a listed old package is owned, an old purchase has price_id 44, or lesson 511 is
    /// bought.
    /// </summary>
    public bool Leve3IsUnlock()
    {
        string bb = "1BL1;1BL2;1BZH;1b_a;1b_b;1b_c";
        if (ConditionJudge_Old(bb, true))
        {
            return true;
        }
        if (HavaEnjOldVip())
        {
            return true;
        }

        string sj1 = "511";
        if (ConditionJudge_Ledid(sj1, false))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same rule as Leve3IsUnlock.
    /// </summary>
    public bool Leve4IsUnlock()
    {
        string bb = "1BL1;1BL2;1BZH;1b_a;1b_b;1b_c";
        if (ConditionJudge_Old(bb, true))
        {
            return true;
        }
        if (HavaEnjOldVip())
        {
            return true;
        }

        string sj1 = "511";
        if (ConditionJudge_Ledid(sj1, false))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same rule as Leve3IsUnlock.
    /// </summary>
    public bool Leve5IsUnlock()
    {
        string bb = "1BL1;1BL2;1BZH;1b_a;1b_b;1b_c";
        if (ConditionJudge_Old(bb, true))
        {
            return true;
        }
        if (HavaEnjOldVip())
        {
            return true;
        }

        string sj1 = "511";
        if (ConditionJudge_Ledid(sj1, false))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Picks the shop item id by level and opens the shop web view with it. Level 2 gives 11
    /// outside "幼升小"; within that stage it gives 8, or 9 when 8 is already bought by each id. Level
    /// 3 gives 13, and any other level gives 16.
    /// </summary>
    public void GameBuyClass(int level)
    {
        int eid = 8;
        if (level == 2)
        {
            if (Global.userInfo.StudyStage == "幼升小")
            {
                if (GetClassIsBuy(eid.ToString()))
                {
                    eid = 9;
                }
            }
            else
            {
                eid = 11;
            }
        }
        else if (level == 3)
        {
            eid = 13;
        }
        else
        {
            eid = 16;
        }

        SingleFrameworkWithPrefab<ShopViewUI>.Instance.OpenWebviewWithRectobj(eid, null, null, 1);

    }

}
