/*
 * Keeps a lazily created, shared list of class records and tracks the state of one world download
 * at a time. DoRefreshDataSource rebuilds the list from a JSON grade array, using
 * GetJsonData2CourseData for up to three scheduled courses per class and GetJsonData2StudentData
 * for a pk-keyed student map. It then calls DoRefreshCourseState, which moves waiting courses to
 * Start and asks the hall view to redraw. The download methods share downloadWorldNum,
 * downloadState and pauseWorldNumList: Start clears a world's paused mark, Pause records the
 * current world, and Finish returns to idle.
 */
using DG.Tweening;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TC_ClassDataMgr {
    /// <summary>
    /// Class records in server order, replaced as a whole by DoRefreshDataSource and read by index
    /// elsewhere.
    /// </summary>
    List<TC_ClassData> mItemDataList;

    #region 下载环境相关
    /// <summary>
    /// int.MinValue means no world is current; the constructor and WorldDownLoadFinish set it, and
    /// WorldDownLoadPause checks it.
    /// </summary>
    int downloadWorldNum; //正在下载的世界号
    /// <summary>
    /// Each world number appears at most once, because WorldDownLoadPause checks Contains before
    /// adding.
    /// </summary>
    List<int> pauseWorldNumList;//没下载的world在这记着暂停状态，开始下载时检查这个list里有无数据，有的话需要移除
    DownloadState downloadState; //状态
    #endregion


    static TC_ClassDataMgr instance = null;
    /// <summary>
    /// Built on first access; the public constructor still allows separate instances with their own
    /// state.
    /// </summary>
    public static TC_ClassDataMgr Get {
        get {
            if (instance == null) {
                instance = new TC_ClassDataMgr();
            }
            return instance;
        }
    }

    public TC_ClassDataMgr() {
        mItemDataList = new List<TC_ClassData>();
        downloadWorldNum = int.MinValue;
        pauseWorldNumList = new List<int>();
    }

    public int TotalItemCount {
        get {
            return mItemDataList.Count;
        }
    }

    /// <summary>
    /// dataIndex must be in range, because an out-of-range value makes GetItemDataByIndex return
    /// null and _item.CourseData then throws; courseIndex must be below CourseData.Length, which is
    /// at most 3.
    /// </summary>
    public WorldDownLoad GetItemWorldDownLoad(int dataIndex, int courseIndex) {
        TC_ClassData _item = GetItemDataByIndex(dataIndex);
        TC_ClassCourseData _courseItem = _item.CourseData[courseIndex];

        WorldDownLoad worldDownLoad = SingleFramework<ABManager>.Instance.GetWorldDownLoad(_item.LessonsID, _courseItem.order_index,
            _courseItem.world_jd, _courseItem.levels_jd, _courseItem.lecture_jd, _courseItem.lecture_pre_jd, _courseItem.is_special);
        return worldDownLoad;
    }

    /// <summary>
    /// An index outside 0..Count-1, for example -1 or Count, gives null instead of an exception.
    /// </summary>
    public TC_ClassData GetItemDataByIndex(int index) {
        if (index < 0 || index >= mItemDataList.Count) {
            return null;
        }

        return mItemDataList[index];
    }

    /// <summary>
    /// 更新课程时间状态
    /// </summary>
    public void DoRefreshCourseState() {
        DateTime now = System.DateTime.Now;
        for (int i = 0; i < mItemDataList.Count; i++) {
            for (int j = 0; j < mItemDataList[i].CourseData.Length; j++) {
                TC_ClassCourseData item = mItemDataList[i].CourseData[j];
                // Only Wait courses are examined, so this pass never moves a course back to Wait.
                if (item.State == TC_ClassState.Wait) {
                    DateTime cTime = ToolKit.ConvertTimeStampToDateTime(item.TimeStamp);

                    // A Wait course becomes Start once its start time has passed or is at most two
                    // hours away. For example, 1.5 hours ahead gives TotalHours 1.5, which
                    // switches, while 2.5 hours ahead does not. The hall list is refreshed once
                    // for each course that switches.
                    if (cTime < now) {
                        item.State = TC_ClassState.Start;
                        SingleFrameworkWithPrefab<TC_Hall>.Instance.RefreshClassViewList();
                        // Skips the two-hour check, whose negative TimeSpan would pass as well and
                        // refresh the hall a second time for the same course.
                        continue;
                    }

                    TimeSpan ts = cTime - now;
                    if (ts.TotalHours <= 2) {
                        item.State = TC_ClassState.Start;
                        SingleFrameworkWithPrefab<TC_Hall>.Instance.RefreshClassViewList();
                    }
                }
            }
        }
    }

    /// <summary>
    /// A null argument leaves the current list untouched. Any non-null array replaces the list, and
    /// an empty array leaves it empty. Course states are recomputed at the end.
    /// </summary>
    public void DoRefreshDataSource(JsonData jd_grade = null) {
        if (jd_grade == null) {
            return;
        }
        mItemDataList.Clear();
        for (int i = 0; i < jd_grade.Count; i++) {
            string _name = Http.GetJsonDataToString(jd_grade[i]["name"]);
            TC_ClassCourseData[] _courseData = GetJsonData2CourseData(jd_grade[i], _name);
            Dictionary<int, TC_StudentData> _studentData = GetJsonData2StudentData(jd_grade[i]["student"]);

            TC_ClassData item = new TC_ClassData() {
                ID = Http.GetJsonDataToInt(jd_grade[i]["id"]),
                LessonsID = Http.GetJsonDataToInt(jd_grade[i]["new_lessons"]),
                Title = _name,
                CourseData = _courseData,
                StudentData = _studentData,
            };
            
            // The class's lesson_image is copied onto every one of its courses.
            string _bookFace = Http.GetJsonDataToString(jd_grade[i]["lesson_image"]);//bookFace
            for (int j = 0; j < _courseData.Length; j++)
            {
                U.L(_courseData[j], _bookFace);
                _courseData[j].bookFace = _bookFace;
            }
            mItemDataList.Add(item);
        }
        DoRefreshCourseState();
    }

    private TC_ClassCourseData[] GetJsonData2CourseData(JsonData jd,string _lecture_data_name) {
        jd = jd["current_schedule"];

        // The array length is min(count, 3): five schedule entries give three slots, two entries
        // give two, and the break below drops the rest.
        const int showNum = 3;
        TC_ClassCourseData[] _item = new TC_ClassCourseData[Mathf.Clamp(jd.Count, 0, showNum)];
        for (int i = 0; i < jd.Count; i++) {
            if (i > showNum - 1) { break; }

            // The raw integer is cast to TC_ClassState without a range check.
            int _state = Http.GetJsonDataToInt(jd[i]["state"]);
            // The check searches the serialized JSON text, so that text appearing anywhere under
            // pre_schedule counts as a match.
            bool hasJumpData = jd[i]["pre_schedule"].ToJson().Contains("lecture_data");//有无往期回看页面数据，有的话，取课件字段用往期的
            // start_timestamp goes through double.Parse, which throws on non-numeric text.
            // is_next_special only tests whether linked_special is present.
            TC_ClassCourseData _courseItem = new TC_ClassCourseData() {
                ID = Http.GetJsonDataToInt(jd[i]["id"]),
                Time = Http.GetJsonDataToString(jd[i]["start_time"]),
                TimeStamp = double.Parse(Http.GetJsonDataToString(jd[i]["start_timestamp"])),
                State = (TC_ClassState)_state,
                order_index = Http.GetJsonDataToInt(jd[i]["order_index"]),
                lecture_data_name = _lecture_data_name,

                is_game = jd[i]["lecture_data"]["is_game"].GetValue<bool>(),
                is_hand = jd[i]["lecture_data"]["is_hand"].GetValue<bool>(),
                is_special = jd[i]["lecture_data"]["is_special"].GetValue<bool>(),
                is_next_special = jd[i]["lecture_data"]["linked_special"] != null,

                world_jd = jd[i]["lecture_data"]["world_data"],
                levels_jd = jd[i]["lecture_data"]["levels"],
                lecture_jd = jd[i]["lecture_data"]["lecture_info"],
                lecture_pre_jd = hasJumpData ? jd[i]["pre_schedule"]["lecture_data"]["lecture_info"] : null,
                world_pre_jd = hasJumpData ? jd[i]["pre_schedule"]["lecture_data"]["world_data"] : null,
            };
            // special_name stays unset for courses that are not special.
            if (_courseItem.is_special) {
                _courseItem.special_name = Http.GetJsonDataToString(jd[i]["lecture_data"]["name_app"]);//专题关卡名是从courseData来取
            }
            _item[i] = _courseItem;
        }

        return _item;
    }

    /// <summary>
    /// When pks repeat, the first student is kept and later ones are dropped.
    /// </summary>
    private Dictionary<int, TC_StudentData> GetJsonData2StudentData(JsonData jd) {
        Dictionary<int, TC_StudentData> _item = new Dictionary<int, TC_StudentData>(jd.Count);
        for (int i = 0; i < jd.Count; i++) {
            int _pk = Http.GetJsonDataToInt(jd[i]["pk"]);
            TC_StudentData _studentItem = new TC_StudentData() {
                name = Http.GetJsonDataToString(jd[i]["name"]),
                avatar = Http.GetJsonDataToString(jd[i]["avatar"]),
                user_id = Http.GetJsonDataToInt(jd[i]["user_id"]),
                pk = _pk,
            };

            if(!_item.ContainsKey(_pk)) {
                _item.Add(_pk, _studentItem);
            }
        }
        return _item;
    }

    /// <summary>
    /// The world number is the id inside the course's world_data.
    /// </summary>
    public int GetWorldNum(TC_ClassCourseData itemData) {
        return itemData.world_jd["id"].GetValue<int>();
    }


    /// <summary>
    /// Only one world is tracked, so starting another overwrites the previous one without adding it
    /// to the pause list.
    /// </summary>
    public void WorldDownLoadStart(int WorldNum) {
        downloadWorldNum = WorldNum;
        downloadState = DownloadState.Downloading;

        if (IsWorldDownLoadPause(downloadWorldNum)) {
            pauseWorldNumList.Remove(downloadWorldNum);
        }
    }

    /// <summary>
    /// The pause list is left as it is; only the current world and its state are reset.
    /// </summary>
    public void WorldDownLoadFinish() {
        downloadWorldNum = int.MinValue;
        downloadState = DownloadState.Idle;
    }

    /// <summary>
    /// With no current world, the state becomes Pause but nothing is recorded. The world number
    /// stays, so IsWorldDownLoading is false until the next Start.
    /// </summary>
    public void WorldDownLoadPause() {
        downloadState = DownloadState.Pause;
        if (downloadWorldNum != int.MinValue && !pauseWorldNumList.Contains(downloadWorldNum)) {
            pauseWorldNumList.Add(downloadWorldNum);
        }
    }

    /// <summary>
    /// A paused or finished world gives false even when it is the current one.
    /// </summary>
    public bool IsWorldDownLoading(int WorldNum) {
        return downloadWorldNum == WorldNum && downloadState == DownloadState.Downloading;
    }

    /// <summary>
    /// Reads only the list, independent of downloadState.
    /// </summary>
    public bool IsWorldDownLoadPause(int WorldNum) {
        return pauseWorldNumList.Contains(WorldNum);
    }


    /// <summary>
    /// Idle is the first member, so it is also the default value of the field that is never set in
    /// the constructor.
    /// </summary>
    enum DownloadState {
        Idle,
        Downloading,
        Pause,
    }
}

public class TC_ClassData  {
    public int ID { get; set; }//tutoring_id
    public int LessonsID { get; set; }
    public string Title { get; set; }
    public TC_ClassCourseData[] CourseData { get; set; }
    public Dictionary<int, TC_StudentData> StudentData { get; set; } //用字典存储，此字典的每个pk用来索引到当前课程中出现过的student
    
    /// <summary>
    /// Counts distinct pks, because duplicates were dropped when the dictionary was built.
    /// </summary>
    public int Amount {
        get {
            return StudentData.Count;
        }
    }
}
