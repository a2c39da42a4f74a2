/*
 * Wraps the game's HTTP calls for user info, profile updates, energy and results, and runs each
 * request as a coroutine on the LC_GameHall passed to the constructor, which also sets the static
 * instance. A response counts as success only when the HTTP status is 200 and the JSON body's code
 * field is "200". Post calls invoke their callback on success and stay silent otherwise. Only
 * GetUserInfo reports failures, through one-shot handlers set with OnRequestFaill and
 * OnDataCodetFaill, which return this for chaining.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;


public class LC_HttpMgr
{
    private static LC_HttpMgr _instance;
    public static LC_HttpMgr Instance
    {
        get { return _instance; }
        private set { _instance = value; }
    }

    private LC_GameHall gameHall;

    /// <summary>
    /// One-shot handler for a non-200 HTTP status in GetUserInfo; it is cleared after it fires.
    /// </summary>
    private Action requestFailCall;

    /// <summary>
    /// One-shot handler for a 200 response whose JSON code is not "200".
    /// </summary>
    private Action dataCodeFailCall;

    public LC_HttpMgr(LC_GameHall _gameHall)
    {
        Instance = this;
        gameHall = _gameHall;
    }

    #region Request
    /// <summary>
    /// 获取用户信息
    /// </summary>
    /// <param name="_UID">用户ID</param>
    /// <param name="_successCall">获取成功后的回调</param>
    /// <param name="showTip">获取数据时是否显示遮照以及Loading等封装机制</param>
    /// <returns>返回HttpMgr</returns>
    public LC_HttpMgr GetUserInfo(string _UID, Action<JsonData> _successCall, bool showTip = false)
    {
        // Sends user_id and the client version as query parameters.
        HttpGetMode getMode = new HttpGetMode(Http.parkour_user_info);
        getMode.addParam("user_id", _UID); 
		getMode.addParam("version", Global.version);
        U.L("@@@@@@================GetUserInfo", _UID);
        // The fail handlers are read when the response is handled, not when the request is sent.
        gameHall.StartCoroutine(ToolKit.GetHttp(getMode.Url, (request) =>
        {
            if (request.responseCode == 200)
            {
                string data = request.downloadHandler.text;
                U.L("@@@@@@================GetUserInfo", _UID, data);
                JsonData jsons = JsonMapper.ToObject(data);
                if (jsons["code"].ToString() == "200")
                {
                    // Only the "data" member reaches the success callback; the code wrapper is
                    // dropped.
                    jsons = jsons["data"];
                    _successCall(jsons);
                }
                else
                {
                    CallDataCodeFail();
                }
            }
            else
            {
                CallRequestFail();
            }
        }, showTip));
        return this;
    }

    public void PostUserGender(Sex_Type sex, Action call = null, bool showTip = false)
    {
        var data = new Hashtable();
        data["role_gender"] = (int)sex;
        PostUserInfo(data, call, false);
    }

    public void PostUserHeadIcon(Action call = null)
    {
        var data = new Hashtable();
        // Sent under "avatar", the key the user info answers the head icon with.
        data["avatar"] = LC_PersistentData.Instance.SelfInfo.headIcon;
        PostUserInfo(data, call, false);
    }

    public void PostUserLevel(Action call = null)
    {
        var data = new Hashtable();
        data["level_num"] = LC_PersistentData.Instance.SelfInfo.level;
        data["stars"] = LC_PersistentData.Instance.SelfInfo.starCount;
        PostUserInfo(data, call, false);
    }

    public void PostUserUnlockCharacter(Action call = null)
    {
        var data = new Hashtable();

        // Local role indices are 0-based while the server list is 1-based: unlocked [0, 2] is sent
        // as roles [1, 3].
        var characterIds = new int[LC_PersistentData.Instance.UnlockRoleLister.Count];
        for (int i = 0; i < characterIds.Length; i++)
        {
            characterIds[i] = LC_PersistentData.Instance.UnlockRoleLister[i] + 1;
        }

        data["roles"] = characterIds;

        PostUserInfo(data, call, true);
    }

    public void PostUserSelectCharacter(Action call = null)
    {
        var data = new Hashtable();

        // Same +1 shift as the unlocked roles, so local character 0 is sent as role 1.
        data["current_role"] = LC_PersistentData.Instance.SelfInfo.character + 1;

        PostUserInfo(data, call, false);
    }

    /// <summary>
    /// Shared by the profile setters: sends the given fields to the update endpoint and calls back
    /// only on full success, with no failure path.
    /// </summary>
    private void PostUserInfo(Hashtable parames, Action call = null, bool showTip = false)
    {
        gameHall.StartCoroutine(ToolKit.PostHttp(Http.parkour_user_info_update, parames, (request) =>
        {
            if (request.responseCode == 200)
            {
                string data = request.downloadHandler.text;
                JsonData jsons = JsonMapper.ToObject(data);
                if (jsons["code"].ToString() == "200")
                {
                    if (call != null)
                        call();
                }
            }
        }, showTip));
    }

    public void PostAddEnergy(int energyCount, Action call = null)
    {
        var data = new Hashtable();

        data["ty"] = 1;
        data["number"] = energyCount;
        // The sign picks the source tag; zero sends nothing and never calls back.
        if (energyCount > 0)
        {
            data["source"] = "packour_win";
        }
        else if (energyCount < 0)
        {
            data["source"] = "packour_buy_role";
        }
        else
        {
            return;
        }

        gameHall.StartCoroutine(ToolKit.PostHttp(Http.patkour_set_energy, data, (request) =>
        {
            if (request.responseCode == 200)
            {
                string datas = request.downloadHandler.text;
                JsonData jsons = JsonMapper.ToObject(datas);
                if (jsons["code"].ToString() == "200")
                {
                    // The local total changes only after the server accepts, so a change of -50
                    // lowers Global.totalScore by 50, then the hall's self UI is refreshed.
                    Global.totalScore += energyCount;
                    SingleFrameworkWithPrefab<LC_GameHall>.Inst.UpateSelfUI();
                    if (call != null) call();
                }
            }
        }, true));
    }

    /// <summary>
    /// Sends the room stage, score, level, win flag and both progress values, plus per-question
    /// tallies when given.
    /// </summary>
    public void UploadBestResult(float score, bool isWin, List<int[]> questionDatas = null, Action call = null,
        bool showTip = false)
    {
        var data = new Hashtable();

        data["stage"] = LC_PersistentData.Instance.RoomLevel;
        data["score"] = score;
        data["level_num"] = LC_PersistentData.Instance.SelfInfo.level;
        data["is_win"] = isWin;
        data["progress"] = LC_PersistentData.Instance.RoomProgressManager.GetUnlockProgress();
        data["current_progress"] = LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress();

        // Each row is read as [issue id, right count, error count], so it needs at least three
        // entries; [12, 3, 1] becomes {issue_id: 12, right_count: 3, error_count: 1}.
        if (questionDatas != null)
        {
            var dataArray = new Dictionary<string, int>[questionDatas.Count];
            for (int i = 0; i < questionDatas.Count; i++)
            {
                var ints = questionDatas[i];
                var dic = new Dictionary<string, int>();
                dic.Add("issue_id", ints[0]);
                dic.Add("right_count", ints[1]);
                dic.Add("error_count", ints[2]);
                dataArray[i] = dic;
            }

            data["infos"] = dataArray;
        }

        gameHall.StartCoroutine(ToolKit.PostHttp(Http.best_result_upload, data, (request) =>
        {
            if (request.responseCode == 200)
            {
                string datas = request.downloadHandler.text;
                JsonData jsons = JsonMapper.ToObject(datas);
                if (jsons["code"].ToString() == "200")
                {
                    if (call != null) call();
                }
            }
        }, showTip));
    }

    public void UploadProgress(Action call = null, bool showTip = false)
    {
        var data = new Hashtable();

        data["stage"] = LC_PersistentData.Instance.RoomLevel;
        data["progress"] = LC_PersistentData.Instance.RoomProgressManager.GetUnlockProgress();
        data["current_progress"] = LC_PersistentData.Instance.RoomProgressManager.GetCurrentProgress();

        // Posts to the same endpoint as UploadBestResult but with only the stage and progress
        // fields.
        gameHall.StartCoroutine(ToolKit.PostHttp(Http.best_result_upload, data, (request) =>
        {
            if (request.responseCode == 200)
            {
                string datas = request.downloadHandler.text;
                JsonData jsons = JsonMapper.ToObject(datas);
                if (jsons["code"].ToString() == "200")
                {
                    if (call != null) call();
                }
            }
        }, showTip));
    }

    #endregion

    #region 请求失败的状态处理
    /// <summary>
    /// 请求失败后熔断处理
    /// </summary>
    /// <param name="_failCall">回掉</param>
    /// <returns>返回HttpMgr</returns>
    public LC_HttpMgr OnRequestFaill(Action _failCall)
    {
        requestFailCall = _failCall;
        return this;
    }

    public LC_HttpMgr OnDataCodetFaill(Action _failCall)
    {
        dataCodeFailCall = _failCall;
        return this;
    }

    /// <summary>
    /// Null or non-integer values return the default: "12" gives 12, while "1.5" or null give
    /// defuatValue.
    /// </summary>
    public int GetJsonDataToInt(JsonData _jd, int defuatValue)
    {
        int result = 0;
        string _s = _jd == null ? string.Empty : _jd.ToString();
        if (int.TryParse(_s, out result))
            return result;
        return defuatValue;
    }

    /// <summary>
    /// Null becomes an empty string; anything else is its ToString text.
    /// </summary>
    public string GetJsonDataTostring(JsonData _jd)
    {
        string result;
        string _s = _jd == null ? string.Empty : _jd.ToString();
        return result = _s;
    }

    /// <summary>
    /// Clears the handler after invoking it, so a later failure needs a fresh OnRequestFaill
    /// registration.
    /// </summary>
    void CallRequestFail()
    {
        if (requestFailCall != null)
        {
            U.L("=====CallRequestFail===========");
            requestFailCall();
            requestFailCall = null;
        }
    }

    /// <summary>
    /// Same one-shot pattern as CallRequestFail, for the data-code handler.
    /// </summary>
    void CallDataCodeFail()
    {
        if (dataCodeFailCall != null)
        {
            U.L("=====CallDataCodeFail===========");
            dataCodeFailCall();
            dataCodeFailCall = null;
        }
    }
    #endregion
}
