/*
 * Loads the school's course list, picks the current course, then loads that course's detail and
 * chapters, and answers whether a level is locked. get_home_course_show requests the list, uses a
 * PlayerPrefs cache when the status is not 200, and sets Curr_id and new_lessons from the chosen
 * entry. It then chains to GetCourse_Info, which fills Course_Info, IsTYK, bookFace and
 * Course_ZJInfo before invoking the callback. SetGradesInfo builds the per-lesson sets that
 * GetClassType reads along with IsGm and IsTYK. The chapter accessors read Course_ZJInfo, so they
 * rely on GetCourse_Info having succeeded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TC_CourseMgr : SingleFramework<TC_CourseMgr>
{
    public JsonData All_Course_Info; //整个课本的所有信息

    public JsonData Course_Info; //一个课程的所有内容
    JsonData Course_ZJInfo; //章节信息
    public int Curr_id;

    public int new_lessons; //单元 课程id
    public string bookFace = string.Empty;
    #region 班级课程解锁信息

    /// <summary>
    /// Maps a lesson id to the order_index values of its current schedules, merged across grades
    /// that have students; filled by SetGradesInfo and read by GetClassType.
    /// </summary>
    Dictionary<int, List<int>> allGradesLessons = new Dictionary<int, List<int>>();
    /// <summary>
    /// Set from is_game_master in SetGradesInfo; IsTYK is set from the course's is_trial_lesson.
    /// Either one makes every level playable.
    /// </summary>
    bool IsGm = false;
    bool IsTYK = false;

    #endregion

    /// <summary>
    /// 获取首页的
    /// </summary>
    public void get_home_course_show(Action callback, bool isclear = false)
    {
        // The flag is set to 1 on the first call, so the policy grant result is submitted only
        // once per device.
        if (PlayerPrefs.GetInt("agreement_Tip222", 0) == 0)
        {
            PlayerPrefs.SetInt("agreement_Tip222", 1);
            Global.mobSDK.submitPolicyGrantResult(true);
        }
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...", null);

        StartCoroutine(ToolKit.GetHttp(Http.school_lesson,
        (www) =>
        {
            // Goes on if the request returned 200 or a cached copy exists under this key; when the
            // status is not 200, the cached JSON is parsed in place of the response.
            if (www.responseCode == 200 || PlayerPrefs.GetString("StageInfoCache", string.Empty) != string.Empty)
            {
                JsonData jd = www.responseCode == 200 ? JsonMapper.ToObject(www.downloadHandler.text) : null;
                if(www.responseCode != 200){
                    jd = JsonMapper.ToObject(PlayerPrefs.GetString("StageInfoCache", string.Empty));
                }
                // The JSON "code" field, not the HTTP status, decides success; any other value
                // shows error 422.
                if (jd["code"].ToString() == "200")
                {
                    // The course list sits three "data" levels deep in the response.
                    All_Course_Info = jd["data"]["data"]["data"];
                    if (All_Course_Info.Count > 0)
                    {
                        //获取当前年级课程
                        if (Global.Last_Grade == -1)
                        {
                            // Last_Grade of -1 means no earlier choice, so the first course is
                            // used; any other value is used directly as the list index.
                            Curr_id = All_Course_Info[0]["id"].GetValue<int>();
                            new_lessons = All_Course_Info[0]["new_lessons"].GetValue<int>();
                        }
                        else
                        {
                            Curr_id = All_Course_Info[Global.Last_Grade]["id"].GetValue<int>();
                            new_lessons = All_Course_Info[Global.Last_Grade]["new_lessons"].GetValue<int>();
                        }
                        // The detail request runs only for a non-empty list, so with an empty list
                        // the callback never fires.
                        GetCourse_Info(callback, isclear);
                    }
                }
                else
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(422);
                }
            }
            else
            {
                // When there is no response and no cache, error 404 is shown only to registered
                // users.
                if (Global.userInfo.IsRegister)
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(404);
            }
        },true));
    }

    /// <summary>
    /// 获取课程的具体内容
    /// </summary>
    public void GetCourse_Info(Action callback, bool isclear = false)
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...", null);
        U.Log(Http.school_lesson + Curr_id + "/");
        // The detail URL is the list URL plus the id and a slash: Curr_id 12 gives school_lesson +
        // "12/", and its cache key is "StageInfoCache_12".
        StartCoroutine(ToolKit.GetHttp(Http.school_lesson + Curr_id + "/",
        (www) =>
        {
            if (www.responseCode == 200 || PlayerPrefs.GetString("StageInfoCache_" + Curr_id, string.Empty) != string.Empty)
            {
                JsonData jd = www.responseCode == 200 ? JsonMapper.ToObject(www.downloadHandler.text) : null;
                if(www.responseCode != 200){
                    jd = JsonMapper.ToObject(PlayerPrefs.GetString("StageInfoCache_" + Curr_id, string.Empty));
                }
                if (jd["code"].ToString() == "200")
                {
                    Course_Info = jd["data"];
                    IsTYK = Course_Info["is_trial_lesson"].ToString() == "True";
                    bookFace = Course_Info["image"].ToString();
                    Course_ZJInfo = Course_Info["chapters"];
                    if (callback != null)
                        callback();
                }
                else
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(422);
                }
            }
            else
            {
                // A 423 status with no cache fails without showing any error.
                if (www.responseCode != 423)
                {
                    if (Global.userInfo.IsRegister)
                        SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(404);
                }
            }
        },true));
    }

    public void SetGradesInfo(JsonData data)
    {
        allGradesLessons.Clear();
        IsGm = data["is_game_master"].ToString() == "True";
        for (int i = 0; i < data["grades"].Count; i++)
        {
            JsonData dataItem = data["grades"][i];
            int schedCount = dataItem["student"].Count;
            // A grade with no students adds nothing, so its lesson stays out of the map unless
            // another grade adds it.
            if (schedCount == 0)
            {
                continue;
            }
            int lessonID = dataItem["lesson"].GetValue<int>();
            List<int> scidxList = null;
            // Several grades can share a lesson, so their schedule indices merge into one list
            // without duplicates.
            if (allGradesLessons.ContainsKey(lessonID))
            {
                scidxList = allGradesLessons[lessonID];
            }
            else
            {
                scidxList = new List<int>();
                allGradesLessons.Add(lessonID, scidxList);
            }
            for (int j = 0; j < dataItem["current_schedule"].Count; j++)
            {
                int worldNum = dataItem["current_schedule"][j]["order_index"].GetValue<int>();
                if (!scidxList.Contains(worldNum))
                {
                    scidxList.Add(worldNum);
                }
            }
        }
    }

    /// <summary>
    /// 获取关卡类型，0=可玩，1=班级课程锁定，2=班级作业锁定
    /// </summary>
    public int GetClassType(int worldnum)
    {
        // The checks run in order. Suppose Curr_id maps to [1,3]: level 3 gives 0 and level 5
        // gives 2. If Curr_id is not in the map, levels below 4 give 0 and the rest give 1.
        if (IsGm || IsTYK)
        {
            return 0;
        }
        if (allGradesLessons.ContainsKey(Curr_id))
        {
            if (allGradesLessons[Curr_id].Contains(worldnum))
            {
                return 0;
            }
            return 2;
        }
        if (worldnum < 4)
            return 0;
        return 1;
    }

    /// <summary>
    /// 获取章节信息
    /// </summary>
    public JsonData GetAllZjInfo()
    {
        return Course_ZJInfo;
    }

    /// <summary>
    /// 章节数
    /// </summary>
    public int GetZjCount()
    {
        return Course_ZJInfo.Count;
    }

    /// <summary>
    /// 单元数
    /// </summary>
    public int GetLeCount()
    {
        int count = 0;
        // Sums the lectures of every chapter: chapters with 3 and 4 lectures give 7.
        for (int i = 0; i < Course_ZJInfo.Count; i++)
        {
            count += Course_ZJInfo[i]["lectures"].Count;
        }
        return count;
    }

    /// <summary>
    /// 获取对应章节下的单设
    /// </summary>
    public JsonData GetZJInInfo(int zjindex)
    {
        // Returns null when the index is at or past the chapter count.
        if (zjindex < Course_ZJInfo.Count)
        {
            return Course_ZJInfo[zjindex];
        }
        return null;
    }

    void Update()
    {
    }
}
