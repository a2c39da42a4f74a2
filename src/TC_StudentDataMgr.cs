/*
 * Keeps one lazily created instance that holds the ordered student list for the current view.
 * DoRefreshDataSource reads a JSON array of attendance records and matches each record to a
 * student already in ItemDataDic. It updates that student's state and rebuilds the list sorted by
 * pk.
 */
using LitJson;
using System.Collections.Generic;

public class TC_StudentDataMgr
{
    private static TC_StudentDataMgr instance = null;

    /// <summary>
    /// Must be filled before DoRefreshDataSource, which reads it for every record and lists only
    /// the students found here.
    /// </summary>
    public Dictionary<int, TC_StudentData> ItemDataDic { get; set; }
    private List<TC_StudentData> mItemDataList = new List<TC_StudentData>();

    public static TC_StudentDataMgr Get
    {
        get
        {
            if (instance == null)
                instance = new TC_StudentDataMgr();

            return instance;
        }
    }

    public int TotalItemCount
    {
        get
        {
            return mItemDataList.Count;
        }
    }

    public TC_StudentData GetItemDataByIndex(int index)
    {
        if (index < 0 || index >= mItemDataList.Count)
        {
            return null;
        }

        return mItemDataList[index];
    }

    public void DoRefreshDataSource(JsonData jd = null)
    {
        // A null argument returns early and keeps the previous list.
        if (jd == null) return;


        mItemDataList.Clear();
        for (int i = 0; i < jd.Count; i++)
        {
            int userId = Http.GetJsonDataToInt(jd[i]["student"]);
            // Records whose student id is not a key here are skipped.
            if (ItemDataDic.ContainsKey(userId))
            {
                U.L(ItemDataDic[userId].name
                    , jd[i]["state"]
                    , jd[i]["attend_time"]);
                string state = Http.GetJsonDataToString(jd[i]["state"]);
                string attendTime = Http.GetJsonDataToString(jd[i]["attend_time"]);


                // Any state other than "checked" or "leave" leaves the student Idle; the object
                // shared with the dictionary is changed in place.
                ItemDataDic[userId].state = TC_StudentState.Idle;
                if (state == "checked")
                {
                    ItemDataDic[userId].state = TC_StudentState.Attend;
                }
                else if (state == "leave")
                {
                    ItemDataDic[userId].state = TC_StudentState.Leave;
                }
                mItemDataList.Add(ItemDataDic[userId]);
            }
        }

        // Sorts ascending by pk; for pk 7 against 3 the result is 4, so 3 comes first.
        mItemDataList.Sort((TC_StudentData x, TC_StudentData y) =>
        {
            return x.pk - y.pk;
        });
    }
}
