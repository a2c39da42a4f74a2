/*
 * Fetches the player ranking over HTTP when a Msg_GetRankData message arrives and keeps it for the
 * ranking UI. GetRankData starts the request as a coroutine, and a successful callback hands the
 * data node to DoRefreshDataSource. That method rebuilds mItemDataList and then tells LC_Players
 * to rebuild its list. The list reads entries back by index, and SelfRank reads the stored
 * user_rank node.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework.Messaging;
using UnityEngine.Networking;
using LitJson;

public class lC_PlayerRankDataMgr : MonoBehaviour
{
	static int mTotalDataCount = 100;
    private List<LC_RankSiteInfo> mItemDataList = new List<LC_RankSiteInfo>();
    private static lC_PlayerRankDataMgr instance = null;
    /// <summary>
    /// Holds the user_rank node of the last accepted response; it is null until one arrives, and
    /// SelfRank treats that as not ranked.
    /// </summary>
    private JsonData user_rank;
    public static lC_PlayerRankDataMgr Get
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<lC_PlayerRankDataMgr>();
            }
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

    public string SelfRank
    {
        get
        {
            // Unregistered users get a fixed not-logged-in text. Registered users get a not-ranked
            // text when no data has arrived or current_rank is 0, and otherwise the rank number
            // inside the rank text, e.g. current_rank 5 puts 5 in it.
            if (Global.userInfo.IsRegister)
            {
                if (user_rank == null || user_rank["current_rank"].ToString() == "0")
                {
                    return "未上榜";
                }
                return $"第{user_rank["current_rank"].ToString()}名";
            }
            return "未登录";

        }
    }
    private void Awake()
    {
        SingleFramework<MM_Messager>.Instance.AddListener<Msg_GetRankData>(GetRankData);
    }

    private void OnDestroy()
    {
        SingleFramework<MM_Messager>.Instance.RomoveListener<Msg_GetRankData>(GetRankData);
    }

    public bool GetRankData(BaseMessage msgMessage=null) 
    {
        // The request runs asynchronously, so true is returned at once, before any data has
        // loaded; the list only changes when the callback runs.
        StartCoroutine(ToolKit.GetHttp(Http.parkour_user_ranking, (request) => {
            if (request.responseCode == 200)//成功
            {
                string responseText = request.downloadHandler.text;
                JsonData jd = JsonMapper.ToObject(responseText);
                // A 200 HTTP status whose body code is not "200" is dropped without a tip, and the
                // old list stays in place.
                if (jd["code"].ToString() == "200")
                {
                    DoRefreshDataSource(jd["data"]);
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("网络异常", 1.5f);
            }
        }));
        return true;
    }
    // 根据数据源索引下标获取对应项的内容
    public LC_RankSiteInfo GetItemDataByIndex(int index)
    {
        if (index < 0 || index >= mItemDataList.Count)
        {
            return null;
        }
        return mItemDataList[index];
    }

    // 重新刷新所有项的列表
    void DoRefreshDataSource(JsonData jd)
    {
        mItemDataList.Clear();
        user_rank = jd["user_rank"];
        var tops = user_rank["tops"];
        for (int i = 0; i < tops.Count; i++)
        {
            var json = tops[i];
            LC_RankSiteInfo newData = new LC_RankSiteInfo();
            // rank is the zero-based position in tops, so the server's order is the displayed
            // order.
            newData.rank = i;
            string name = LC_HttpMgr.Instance.GetJsonDataTostring(json["baby_name"]);
            string headIcon = LC_HttpMgr.Instance.GetJsonDataTostring(json["avatar"]);
            
            if (string.IsNullOrEmpty(headIcon))
            {
                headIcon = LC_HeadIconManager.Instance.GetAIIconId();
            }
            // An empty name falls back to the user_id; sex is always set to Boy.
            newData.playerInfo = new LC_PlayerInfo
            {
                level = LC_HttpMgr.Instance.GetJsonDataToInt(json["level_num"],0),
                id = json["user_id"].ToString(),
                name = name != string.Empty? name : json["user_id"].ToString(),
                sex = Sex_Type.Boy,
                starCount = LC_HttpMgr.Instance.GetJsonDataToInt(json["stars"],0),
                headIcon=headIcon
            };
            mItemDataList.Add(newData);
        }
        SingleFrameworkWithPrefab<LC_Players>.Instance.InitRanking();
    }
}
