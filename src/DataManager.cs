/*
 * Keeps the app's server-side data and game configuration in one singleton, which other code
 * reaches through DataManager.Instance. Most requests go through ToolKit coroutines started here
 * and hand results back through callbacks, messenger messages or shared fields. Game configuration
 * flows through these fields in order: GetAllGameConfigData fills allTeledata, SaveCourseSetting
 * turns it into the WorldsData lookups, and SaveCardInfo and GetWorldsCount read those lookups.
 * The Initialise methods then copy that JSON into world, level and player objects by reflection.
 * Update_Method runs every second and sends progress and the answer log on timers. Answers are
 * kept in memory and mirrored to a local file until an upload succeeds, and a URL-keyed cache,
 * number speech, coupons and a user token are also handled here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Players.ObjectModel;
using GameFramework.GameStructure.Worlds.ObjectModel;
using LitJson;
using Qiniu.Util;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using World = GameFramework.GameStructure.Worlds.ObjectModel.World;

/// <summary>
/// 数据储存：用来和服务器交互
/// </summary>
public class DataManager : SingleFramework<DataManager>
{
    /// <summary>
    /// Checked with Contains against the active scene name, so a scene qualifies whenever its name
    /// occurs anywhere in this text; the separators play no part in the match.
    /// </summary>
    string levelNames = "MMWorld,MainWorlds;MonsterHouse;MainParts;MMHome"; //当前场景可保存进度
    /// <summary>
    /// Assigned in Awake; every file operation on the answer log uses this path.
    /// </summary>
    private string LogPath = string.Empty;//记录文件路径
    /// <summary>
    /// Incremented once per second by Update_Method and reset when it passes onetimer.
    /// </summary>
    int timer;
    /// <summary>
    /// 1800 seconds; compared against the integer timer in Update_Method.
    /// </summary>
    float onetimer = 30 * 60;//30分钟
    /// <summary>
    /// SaveAnswersError stores this as the record's device id whenever it differs from the fixed
    /// identifier string compared there.
    /// </summary>
    public string idfa; //统计记录需要
    public Dictionary<string, int> PageDic = new Dictionary<string, int>();

    /// <summary>
    /// Comma-terminated key list; the trailing comma lets a lookup search for "key," without
    /// matching a longer key.
    /// </summary>
    public readonly string FreeWorlds = "P0.W2,P3.W2,";//广告激励解锁
    public readonly string ShowTipLevels = "P0.L203,P3.L203,";//第一次以上的关卡解锁
    public readonly float ShowTipTime = 8f;//提示激励解锁时间

    public bool IsFastOpenShop = false;//是否快速启动商城

    #region 保存本次用户答题记录信息

    /// <summary>
    /// 缓存断网请求
    /// </summary>
    private Dictionary<string, HttpCache> HttpCacheDic = new Dictionary<string, HttpCache>();

    /// <summary>
    /// 记录用户的答题记录
    /// </summary>
    private AnswersDataList userAnswersDataList = new AnswersDataList();

    public int FLog = -1;

    #endregion

    /// <summary>
    /// 后台或断网时间
    /// </summary>
    private float lastUpdateTime = -60;

    /// 是否更新数据
    private bool UpdataBool = false;

    public bool monstropen = false;

    public string AllVipInfo = string.Empty;

    /// <summary>
    /// Holds the "data" node of the school grade response, which get_home_course_show returns to
    /// later callers unless isclear is passed.
    /// </summary>
    public JsonData home_course_data;
    /// <summary>
    /// Cached "data" node for Get_Course_Info. It is reused whatever CurrentClassId currently is,
    /// until a call passes isclear.
    /// </summary>
    JsonData get_course_info;
    /// <summary>
    /// One entry per element of energy_small, parsed as an int by GetKekeLevelData.
    /// </summary>
    public int[] levelScroe;
    /// <summary>
    /// Holds the whole parsed station response, not only its data node.
    /// </summary>
    public JsonData StationInfo;

    /// <summary>
    /// Set by InitGameData and read by InitialiseOneObjectValues for the single-world path.
    /// </summary>
    public JsonData currworlddata = null;
    /// <summary>
    /// JSON array of level entries; InitialiseOneObjectValues matches them by the last two digits
    /// of "number".
    /// </summary>
    public JsonData curralllevel = null;

    public TC_ClassCourseData courseData = null;

    public int curr_worldnum;

    public TC_ClassCourseData Last_courseData;

    /// <summary>
    /// Keyed by 1-based world position and rebuilt from scratch by each GetWorldsCount call.
    /// </summary>
    Dictionary<int, JsonData> allworlds = new Dictionary<int, JsonData>();

    /// <summary>
    /// Ordered world ids set by InitWorldConfig; in GetWorldsCount_New, position i here becomes
    /// world number i+1.
    /// </summary>
    List<int> WorldIds = new List<int>();

    bool needRef = true;
    /// <summary>
    /// World position mapped to its level JSON list; each level's "Number" is rewritten to
    /// position*100 plus its last two digits.
    /// </summary>
    Dictionary<int, List<JsonData>> allLevels = new Dictionary<int, List<JsonData>>();

    /// <summary>
    /// Holds the keys "Level", "World" and "Player" once GetAllGameConfigData succeeds, and is
    /// empty while that request is pending.
    /// </summary>
    Dictionary<string, JsonData> allTeledata = new Dictionary<string, JsonData>();
    /// <summary>
    /// Keyed by the player entry's "id"; when ids repeat, the first entry seen is kept.
    /// </summary>
    public Dictionary<int, JsonData> PlayersData = new Dictionary<int, JsonData>();//内部id

    /// <summary>
    /// Keyed by world "id". SaveCourseSetting adds the same WorldInfo instance here and in
    /// WorldsData_ByKey when both keys are new, so levels and cards attached through one map are
    /// visible through the other.
    /// </summary>
    public Dictionary<int, WorldInfo> WorldsData_ById = new Dictionary<int, WorldInfo>();

    /// <summary>
    /// Keyed by "price_id_Number", for example "44_3"; level lists and card data are attached to
    /// entries through this map.
    /// </summary>
    public Dictionary<string, WorldInfo> WorldsData_ByKey = new Dictionary<string, WorldInfo>();
    /// <summary>
    /// Raw schedule response text; an empty value means Get_view_schedule must request it again.
    /// </summary>
    string scheduleData = string.Empty;//缓存课程安排
    /// <summary>
    /// Parsed from new_week.student_learn, or 4 when the schedule response code is not 200.
    /// </summary>
    public int student_learn;//计划课程

    /// <summary>
    /// 临时最新的api数据
    /// </summary>
    string allApiData = string.Empty;

    #region 点名优惠券活动

    public List<JsonData> ALlActivityCoupon = new List<JsonData>();
    public JsonData ActivityInfo;
    public JsonData GiftActivityInfo;
    #endregion

    #region 微信
    JsonData wechat_list;
    /// <summary>
    /// Rebuilt by GetAllWechet from wechat_list, keyed by each entry's id.
    /// </summary>
    Dictionary<int, JsonData> wechat_dic = new Dictionary<int, JsonData>();
    public bool BiaoBingIsNew;
    /// <summary>
    /// Holds the full last response of GetAllWechet, whatever its code.
    /// </summary>
    JsonData All_Wechat_data;
    #endregion

    /// <summary>
    /// Holds the result reported by the one-key login opened through OpenOnekeyLogin.
    /// </summary>
    public bool OnekeyLoginBool;
    public float energy_now;

    /// <summary>
    /// Registers the login listener, fixes the answer log path and starts the one-second timer, all
    /// before any Start method runs.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // One-key login results reach OnekeyLoginResult through the messenger, not through a
        // direct callback.
        SingleFramework<MM_Messager>.Instance.AddListener<onekeyLogin>(OnekeyLoginResult);
        LogPath = Application.persistentDataPath + "/AnswersLog0.1";
        // Invoked by name, so renaming Update_Method stops the timer without any compile error;
        // the first call happens immediately.
        InvokeRepeating("Update_Method", 0, 1);
    }

    void Start()
    {
    }


    /// <summary>
    /// Runs once per second. Progress is sent whenever timer is a multiple of 300, about every five
    /// minutes. The answer log is sent once timer passes 1800: at 1800, progress is sent; at 1801,
    /// timer resets to 0 and PostUserLogNew runs. The count then restarts from 1, so no progress
    /// upload coincides with the reset.
    /// </summary>
    void Update_Method()
    {
        timer++;

        if (timer % 300 == 0)
        {
            PostUserProgress();

        }
        if (timer > onetimer)
        {
            timer = 0;
            PostUserLogNew();
        }

        // Only swaps between the two landscape orientations, making the screen follow the side the
        // device is physically turned to; portrait states are left alone.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }
        else if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }

    }


    #region 用户信息
    /// <summary>
    /// Returns without a request, and without calling callback, when offline or when UID is empty.
    /// The callback also runs only on HTTP status 200, after either of the code branches below.
    /// </summary>
    public void GetUserInfo(System.Action callback = null)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        if (Global.userInfo.UID == string.Empty)
        {
            return;
        }
        Hashtable parames = new Hashtable();
        parames.Add("user_id", Global.userInfo.UID);
        //根据用户ID获取用户信息
        StartCoroutine(ToolKit.PostHttp(Http.GetUserInfo, parames, request =>
         {
             if (request.responseCode == 200)
             {
                 string result = request.downloadHandler.text;
                 JsonData jd = JsonMapper.ToObject(result);
                 // Profile fields are applied only when the returned user id matches the current
                 // UID, but the "userinfo" message below is sent for any response code 200.
                 if (jd["code"].ToString() == "200")
                 {
                     if (jd["data"]["userinfo"]["id"].ToString() == Global.userInfo.UID)
                     {
                         //更新用户会员状态
                         if (jd["data"]["vip"] != null && jd["data"]["vip"].ToString() != "null")
                         {
                             Global.userInfo.VipLevel = jd["data"]["vip"].ToString();
                         }
                         else
                         {
                             Global.userInfo.VipLevel = string.Empty;
                         }

                         if (jd["data"]["trialvip"] != null && jd["data"]["trialvip"].ToString() != "null")
                         {
                             Global.userInfo.trialvip = jd["data"]["trialvip"].ToString();
                             // Called in both branches so the derived purchase state always
                             // follows the newly stored trialvip.
                             Global.SetUserIsBuyType();
                         }
                         else
                         {
                             Global.userInfo.trialvip = string.Empty;
                             Global.SetUserIsBuyType();
                         }


                         if (jd["data"]["sha1"] != null && jd["data"]["sha1"].ToString() != "null")
                         {
                             Global.userInfo.Sha1 = jd["data"]["sha1"].ToString();
                         }
                         else
                         {
                             Global.userInfo.Sha1 = string.Empty;
                         }

                         JsonData userinfodata = jd["data"]["userinfo"];
                         if (userinfodata != null)
                         {
                             Global.userInfo.unionid = Global.GetJsonDataToString(userinfodata["unionid"]);
                             // 　更新用户消息
                             Global.userInfo.Sex = Global.GetJsonDataToString(userinfodata["sex"]) == "1" ? "男" : "女";
                             Global.userInfo.Name = Global.GetJsonDataToString(userinfodata["baby_name"]);
                             Global.userInfo.Nickname = Global.GetJsonDataToString(userinfodata["nickname"]);
                             Global.userInfo.Province = Global.GetJsonDataToString(userinfodata["province"]);
                             Global.userInfo.UserIcon = Global.GetJsonDataToString(userinfodata["user_icon_image"]);
                             Global.userInfo.City = Global.GetJsonDataToString(userinfodata["city"]);
                             Global.userInfo.District = Global.GetJsonDataToString(userinfodata["district"]);
                             // A missing birthday falls back to "0"; any other non-numeric text
                             // makes double.Parse throw inside the callback.
                             Global.userInfo.BirthDay = double.Parse(Global.GetJsonDataToString(userinfodata["birthday"], "0"));
                             Global.userInfo.Phone = Global.GetJsonDataToString(userinfodata["phone"]);
                             Global.userInfo.School = Global.GetJsonDataToString(userinfodata["school"]);
                             Global.userInfo.Invite = Global.GetJsonDataToString(userinfodata["invite_code"]);
                             Global.userInfo.Create_Time = Global.GetJsonDataToString(userinfodata["create_time"]);
                             Global.userInfo.AppV = Global.GetJsonDataToString(userinfodata["app_v"]);
                             Global.userInfo.Channel = Global.GetJsonDataToString(userinfodata["channel"]);
                             Global.userInfo.mskk_openid = Global.GetJsonDataToString(userinfodata["mskk_openid"]);

                             U.Log("===================" + jd["data"]["userinfo"]["first_true_stage"].ToString());
                             // An empty first_true_stage on the server causes the local stage
                             // values to be uploaded. Otherwise the server values overwrite the
                             // local ones, so the server wins once a first stage exists.
                             if (jd["data"]["userinfo"]["first_true_stage"].ToString() == string.Empty)
                             {
                                 //首次
                                 Hashtable ht = new Hashtable();
                                 ht.Add("study_stage", Global.userInfo.StudyStage);
                                 ht.Add("true_stage", Global.userInfo.TrueStudyStage);
                                 ht.Add("first_true_stage", Global.userInfo.FirstStudyStage);
                                 SaveUserMulti_Data(ht);
                             }
                             else
                             {
                                 Global.userInfo.FirstStudyStage = Global.GetJsonDataToString(userinfodata["first_true_stage"]);
                                 Global.userInfo.StudyStage = Global.GetJsonDataToString(userinfodata["study_stage"]);
                                 Global.userInfo.FirstStage = Global.GetJsonDataToString(userinfodata["first_stage"]);
                                 Global.userInfo.TrueStudyStage = Global.GetJsonDataToString(userinfodata["true_stage"]);
                             }
                         }
                     }
                     // Listeners receive "userinfo" after the fields above are updated, even when
                     // the returned id did not match.
                     SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("userinfo"));
                 }
                 else if (jd["code"].ToString() == "301")
                 {
                     //抛出登录失效弹窗
                     PlayerPrefs.DeleteKey("UID");
                     GameFramework.Preferences.PreferencesFactory.DeleteAll();
                     SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(499);
                     DontDestroyOnLoad(SingleFrameworkWithPrefab<ErrorUI>.Instance.gameObject);
                 }
                 if (callback != null)
                 {
                     callback();
                 }
             }
         }));
    }

    /// <summary>
    /// 从集卡系统中获取所有卡片
    /// </summary>
    public void GetAllCardInfo(Action backAction)
    {
        // Offline with a callback shows error 400 and stops; offline without a callback still goes
        // on to attempt the request.
        if (Application.internetReachability == NetworkReachability.NotReachable && backAction != null)
        {
            SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(400);
            return;
        }

        getAllCardInfo(backAction);
    }

    /// <summary>
    /// On success, backAction runs before the response is cached and applied, so code in it still
    /// sees the card data from any earlier load.
    /// </summary>
    public void getAllCardInfo(Action backAction)
    {
        Hashtable parames = new Hashtable();
        parames.Add("book_id", string.Empty);
        StartCoroutine(ToolKit.PostHttp(Http.GetAllCardInfo, parames, request =>
        {
            if (request.responseCode == 200)
            {
                if (backAction != null)
                {
                    backAction();
                    backAction = null;
                }
                // The raw text is kept in PlayerPrefs so a later failed request can reuse it.
                PlayerPrefs.SetString("AllCardInfos", request.downloadHandler.text);
                SaveCardInfo(JsonMapper.ToObject(request.downloadHandler.text));
            }
            else
            {
                // The error message appears only when the caller passed a callback, and backAction
                // is never called on failure.
                if (backAction != null)
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(421);
                }
                // Falls back to the last stored response when one exists; with nothing stored, no
                // card data is applied.
                if (PlayerPrefs.GetString("AllCardInfos", string.Empty) != string.Empty)
                {
                    SaveCardInfo(JsonMapper.ToObject(PlayerPrefs.GetString("AllCardInfos", request.downloadHandler.text)));
                }
            }
        }));
    }
    /// <summary>
    /// 保存卡片信息
    /// </summary>
    /// <param name="jd"></param>
    private void SaveCardInfo(JsonData jd)
    {
        for (int i = 0; i < jd["data"].Count; i++)
        {
            for (int j = 0; j < jd["data"][i]["list_card"].Count; j++)
            {
                JsonData card_info = jd["data"][i]["list_card"][j];
                string key = card_info["price_id"].ToString() + "_" + card_info["number"].ToString();
                if (WorldsData_ByKey.ContainsKey(key))
                {
                    WorldsData_ByKey[key].worldCardData = card_info;
                }
            }
        }

    }
    /// <summary>
    /// 获取卡片信息
    /// </summary>
    public JsonData GetCardInfoById(int id)
    {
        if (WorldsData_ById.ContainsKey(id))
        {
            return WorldsData_ById[id].worldCardData;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Same lookup as GetCardInfoById, using the "price_id_Number" key.
    /// </summary>
    public JsonData GetCardInfoByKey(string key)
    {
        if (WorldsData_ByKey.ContainsKey(key))
        {
            return WorldsData_ByKey[key].worldCardData;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the world's own configuration JSON, or null for an unknown key.
    /// </summary>
    public JsonData GetWordInfoByKey(string key)
    {
        if (WorldsData_ByKey.ContainsKey(key))
        {
            return WorldsData_ByKey[key].worldData;
        }
        else
        {
            return null;
        }
    }


    /// <summary>
    /// 保存答题失误
    /// </summary>
    /// <param name="levelnum">关卡编号</param>
    /// <param name="testName">题的名称 格式：题数/题名</param>
    public void SaveAnswersError(string levelnum, string testName, string value = "", AnswersType logtype = AnswersType.error)
    {
        AnswersData tempData = new AnswersData()
        {
            LogType = logtype,
            AnswersName = testName,
            AnswersValue = value,
            TriggerTime = DateTime.Now.Ticks,
            TriggerUtcTime = DateTime.UtcNow.Ticks,
            TriggerDevice = UnityEngine.SystemInfo.deviceUniqueIdentifier,
        };

        // The level prefix depends on the class type. Type 1 uses the book id derived from
        // StudyStage; any other type uses CurrentClassId. For example, class id 12 and levelnum
        // "305" give "12*305".
        tempData.LevelNum = HomeCourseDataManger.Instance.curr_class_type == 1 ? ToolKit.GetBookId(Global.userInfo.StudyStage).ToString() + "*" + levelnum : Global.userInfo.CurrentClassId + "*" + levelnum;
        if (idfa != ("00000000-0000-0000-0000-000000000000"))
        {
            tempData.TriggerDevice = idfa;
        }

        userAnswersDataList.allAnswersDatas.Add(tempData);

        // Creates the persistent directory if it is absent before the log file is opened.
        string fullDir = Application.persistentDataPath + "/";
        if (!Directory.Exists(fullDir))
        {
            Directory.CreateDirectory(fullDir);
        }

        // FileMode.Create truncates the file, so a shorter list never leaves old bytes behind.
        using (var fs = new FileStream(LogPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
        {
            var sw = new StreamWriter(fs, Encoding.UTF8);
            sw.Write(JsonMapper.ToJson(userAnswersDataList));
            sw.Close();
            fs.Dispose();
        }
    }

    /// <summary>
    /// 读取日志并保存
    /// </summary>
    public void InsertFirstLog()
    {
        using (var fs = new FileStream(LogPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
        {
            var sr = new StreamReader(fs, Encoding.UTF8);

            var end = sr.ReadToEnd();
            fs.Close();
            sr.Close();
            fs.Dispose();

            if (!string.IsNullOrEmpty(end))
            {
                try
                {
                    Debug.Log(end);
                    userAnswersDataList = JsonMapper.ToObject<AnswersDataList>(end);
                }
                catch (Exception)
                {
                    File.Delete(LogPath);
                    throw;
                }
            }
            // Scheduled for the end of the frame; its write rewrites the file with the loaded
            // entries plus one init record for level "99".
            StartCoroutine(delayedSave("99", string.Empty, string.Empty, AnswersType.init));
        }
    }


    /// <summary>
    /// Waits for the end of the frame, then writes the record with type AnswersType.init.
    /// </summary>
    IEnumerator delayedSave(string levelnum, string testName, string value = "", AnswersType logtype = AnswersType.error)
    {

        yield return new WaitForEndOfFrame();

        SaveAnswersError(levelnum, testName, value, AnswersType.init);

    }

    public void PostUserLog()
    {
    }

    /// <summary>
    /// Does nothing when offline or when no log file exists. After a 200 response, both the memory
    /// list and the file are cleared, so the next record starts a new log.
    /// </summary>
    public void PostUserLogNew()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        if (File.Exists(LogPath))
        {
            PostFile(LogPath, Http.uploadAnswersLog, e =>
            {
                if (e.responseCode == 200)
                {
                    userAnswersDataList = new AnswersDataList();
                    File.Delete(LogPath);
                }
            });

        }
    }

    /// <summary>
    /// 保存用户进度（进度保存有些难处理）
    /// </summary>
    public void PostUserProgress()
    {
        GameFramework.Preferences.PreferencesFactory.UploadData();//第一次刚下载的时候调用
    }


    /// <summary>
    /// 保存用户进度（进度保存有些难处理）
    /// </summary>
    public void PostUserProgress_New()
    {
        GameFramework.Preferences.PreferencesFactory.UploadData();//第一次刚下载的时候调用

    }

    /// <summary>
    /// Sends nothing, and never calls callAction, when offline, when the file is missing or when
    /// UID is empty. Otherwise the file is read as UTF-8 text and posted as the "file" field
    /// alongside user_id.
    /// </summary>
    public void PostFile(String filePath, string postUrl, Action<UnityWebRequest> callAction)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        if (File.Exists(filePath) && !string.IsNullOrEmpty(Global.userInfo.UID))
        {
            using (var fs = new FileStream(filePath, FileMode.Open))
            {
                var sr = new StreamReader(fs, Encoding.UTF8);
                var postbyte = Encoding.UTF8.GetBytes(sr.ReadToEnd());

                var postForm = new WWWForm();
                postForm.AddField("user_id", Global.userInfo.UID);
                postForm.AddBinaryData("file", postbyte);

                SingleFramework<MM_UnityWebRequest>.Instance.Post(postUrl, postForm, callAction);
                sr.Dispose();
                fs.Dispose();
            }


        }
    }
    #endregion


    #region 图片截图
    /// <summary>
    /// The capture happens in a coroutine because a screenshot must be taken after the frame has
    /// finished rendering.
    /// </summary>
    public void UpLoadQiNiuPic_Capture(string fileName, Action<int> callAction, string folder = "usericon/")
    {
        StartCoroutine(WaitForEndOfFrame_Capture(fileName, callAction, folder));
    }
    IEnumerator WaitForEndOfFrame_Capture(string fileName, Action<int> callAction, string folder = "usericon/")
    {
        yield return new WaitForEndOfFrame();
        // The full screen is encoded as JPG at the default quality and stored under folder plus
        // fileName.
        Texture2D screenTexture = ScreenCapture.CaptureScreenshotAsTexture();
        byte[] bytes = ImageConversion.EncodeToJPG(screenTexture);
        QiniuManager.Instance.UploadData(bytes, folder + fileName, callAction);
    }
    #endregion

    #region 图片，音频上传
    public void UpLoadQiNiuPic(string filePath, string fileName, Action<int> callAction, string folder = "usericon/")
    {
        SingleFramework<MM_UnityWebRequest>.Instance.GetTexture(string.Concat("file://", filePath), (Texture2D e) =>
        {
            Texture2D texture = e;
            byte[] bytes = ImageConversion.EncodeToJPG(texture);
            QiniuManager.Instance.UploadData(bytes, folder + fileName, callAction);
        }, gameObject);
    }

    public void UpLoadQiNiuWav(string filePath, string fileName, Action<int> callAction, string folder = "userrecord/")
    {
        // The file bytes are uploaded unchanged; File.ReadAllBytes throws if the path does not
        // exist.
        byte[] mewav = File.ReadAllBytes(filePath);
        QiniuManager.Instance.UploadData(mewav, folder + fileName, callAction);
    }

    /// <summary>
    /// Converts the clip's samples to 16-bit PCM, two bytes per sample in BitConverter's byte
    /// order. For example, 0.5 becomes 16383, which is 0x3FFF, stored as FF 3F on a little-endian
    /// device. The short cast is unchecked, so samples beyond ±1 wrap around.
    /// </summary>
    public byte[] GetAudioByteArray(AudioClip clip)
    {
        //Need to extract the raw float array from the clip data
        float[] samples = new float[clip.samples];
        clip.GetData(samples, 0);

        //Create a new byte array at 2x the size of the float array
        //as each float is one channel of a 16 bit sample
        int scale = 32767;
        byte[] samplesAsBytes = new byte[samples.Length * 2];

        //Iterate through the float array, converting each value into
        //its byte representation and storing it into each 
        //successive pair of elements in the byte array
        for (int i = 0; i < samples.Length; i++)
        {
            var convertedSample = (short)(samples[i] * scale);
            var convertedBytes = BitConverter.GetBytes(convertedSample);
            samplesAsBytes[i * 2] = convertedBytes[0];
            samplesAsBytes[i * 2 + 1] = convertedBytes[1];
        }
        return samplesAsBytes;
    }
    #endregion

    /// <summary>
    /// 读取用户进度（也有些问题，需要特定情况下才会运行到）
    /// </summary>
    public void GetUserProgress()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        if (levelNames.Contains(SceneManager.GetActiveScene().name))
        {
            UpdataBool = true;
            SingleFramework<MM_UnityWebRequest>.Instance.Get("https://download.evdaro.example/" + Global.userInfo.FilePath, (UnityWebRequest requet) =>
            {
                Debug.Log("下载数据数据");
                if (!requet.isHttpError && !requet.isNetworkError)
                {
                    // FileMode.Create replaces the whole local file with the downloaded bytes.
                    using (var fs = new FileStream(Global.filePath, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(requet.downloadHandler.data, 0, requet.downloadHandler.data.Length);
                        fs.Dispose();
                    }
                    GameFramework.Preferences.PreferencesFactory.Load();
                }

            }
                );
        }
    }

    /// <summary>
    /// 读取用户进度（也有些问题，需要特定情况下才会运行到）
    /// </summary>
    void getUserProgress()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        if (levelNames.Contains(SceneManager.GetActiveScene().name))
        {
            UpdataBool = true;

            if (string.IsNullOrEmpty(Global.userInfo.FilePath))
            {
                return;
            }

            SingleFramework<MM_UnityWebRequest>.Instance.Get("https://download.evdaro.example/" + Global.userInfo.FilePath, (UnityWebRequest requet) =>
            {
                if (!requet.isHttpError && !requet.isNetworkError)
                {
                    using (var fs = new FileStream(Global.filePath, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(requet.downloadHandler.data, 0, requet.downloadHandler.data.Length);
                        fs.Dispose();
                    }

                    // Outside the guide the downloaded progress is loaded. During the guide the
                    // current in-memory preferences are saved instead, overwriting the file just
                    // written.
                    if (!Global.IsOnGuide())
                    {
                        GameFramework.Preferences.PreferencesFactory.Load();
                    }

                    if (Global.IsOnGuide())
                    {
                        GameFramework.Preferences.PreferencesFactory.Save();
                    }
                }
                else
                {
                    Debug.Log("下载数据错误");
                }
            }
            );
        }
    }


    /// <summary>
    /// Checks the first worldct worlds and returns false at the first one that has a monster but no
    /// key. The count is 46 by default, 45 for price_id 1 and 30 for price_id 27. Worlds.Items must
    /// hold at least that many entries.
    /// </summary>
    public bool GetMonsterIsbuy()
    {
        CustomPlayer player = GameManager.Instance.Player as CustomPlayer;
        int worldct = 46;
        if (player.price_id == 1)
        {
            worldct = 45;
        }
        if (player.price_id == 27)
        {
            worldct = 30;
        }

        for (int i = 0; i < worldct; i++)
        {
            CustomWorld world = GameManager.Instance.Worlds.Items[i] as CustomWorld;
            if (world.HaveMonster() && !world.WorldIsHaveMKey())
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the target world's 1-based position among monster worlds, counting the target itself
    /// even without a monster, or -1 if no world has that number. Example: monsters in worlds 2 and
    /// 4; worldnum 4 counts world 2 and then itself, giving 2; worldnum 3 also gives 2.
    /// </summary>
    public int GetMonsterIndex(int worldnum)
    {
        int index = 0;
        for (int i = 0; i < GameManager.Instance.Worlds.Items.Length; i++)
        {
            World world = GameManager.Instance.Worlds.Items[i];
            if (world.number == worldnum)
            {
                index++;
                return index;
            }

            if (world.HaveMonster())
            {
                index++;
            }
        }
        return -1;
    }

    /// <summary>
    /// Remaps only when the class type is 2. For price_id 1, numbers above 45 drop by 45, so 50
    /// becomes 5. For 44, numbers above 46 drop by 46, so 50 becomes 4. For 27 the number is
    /// unchanged, and any other price_id gives -1.
    /// </summary>
    public int GetMainIndex(int worldnum)
    {
        if (HomeCourseDataManger.Instance.curr_class_type == 2)
        {
            int price_id = HomeCourseDataManger.Instance.curr_price_id;

            if (HomeCourseDataManger.Instance.curr_price_id == 1)
            {
                if (worldnum <= 45)
                {
                    return worldnum;
                }
                else
                {
                    return worldnum - 45;
                }
            }
            else if (price_id == 27)
            {
                return worldnum;
            }
            else if (price_id == 44)
            {
                if (worldnum <= 46)
                {
                    return worldnum;
                }
                else
                {
                    return worldnum - 46;
                }
            }
            else
            {
                return -1;
            }
        }

        return worldnum;
    }


    #region 用户信息



    /// <summary>
    /// Sends one key/value pair; call runs only on HTTP 200, and failures are silent.
    /// </summary>
    public void SaveUserData(string key, string value, System.Action call = null)
    {
        Hashtable parames = new Hashtable();
        parames.Add(key, value);
        StartCoroutine(ToolKit.SimplePostHttp(Http.newuserinfo, parames, request =>
         {
             if (request.responseCode == 200)
             {
                 if (call != null)
                 {
                     call();
                 }
             }
         }));
    }


    /// <summary>
    /// Sends every entry of parames in one request; GetUserInfo uses it to upload the first stage
    /// values.
    /// </summary>
    public void SaveUserMulti_Data(Hashtable parames, System.Action call = null)
    {
        StartCoroutine(ToolKit.SimplePostHttp(Http.newuserinfo, parames, request =>
        {
            if (request.responseCode == 200)
            {
                if (call != null)
                {
                    call();
                }
            }
        }));
    }

    /// <summary>
    /// 设置用户数据
    /// </summary>
    public void SetUserStagedata(string study_stage = "一年级", System.Action call = null)
    {
        SaveUserData("study_stage", study_stage, call);
    }

    /// <summary>
    /// Writes the true_stage field through SaveUserData.
    /// </summary>
    public void SetUserTrueStagedata(string true_stage = "一年级", System.Action call = null)
    {
        SaveUserData("true_stage", true_stage, call);
    }

    //取消推送
    public void CancelPush(int type)
    {
        Hashtable parames = new Hashtable();
        parames.Add("token", NotificationTest.GetRegistrationId());
        parames.Add("push_type", type);
        StartCoroutine(ToolKit.PostHttp(Http.cancelpush, parames, request =>
         {
             if (request.responseCode == 200)
             {
             }
         }));
    }

    #endregion


    #region 课程相关
    /// <summary>
    /// Returns the cached data at once only when it exists, isclear is false and a callback is
    /// given; any other case issues a request. When the request fails, text stored under
    /// "StageInfoCache" is used instead, and only when neither is available does error 404 appear.
    /// </summary>
    public void get_home_course_show(System.Action<JsonData> callAction, bool isclear = false)
    {
        if (isclear)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
        }

        if (home_course_data != null && !isclear && callAction != null)
        {
            callAction(home_course_data);
            return;
        }

        StartCoroutine(ToolKit.GetHttp(Http.school_grade, e =>
        {
            if (e.responseCode == 200 || PlayerPrefs.GetString("StageInfoCache", string.Empty) != string.Empty)
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                JsonData jd = e.responseCode == 200 ? JsonMapper.ToObject(e.downloadHandler.text) : null;
                if (e.responseCode != 200)
                {
                    jd = JsonMapper.ToObject(PlayerPrefs.GetString("StageInfoCache", string.Empty));
                }
                // Applies to both the fresh and the stored response; on code 200 the callback runs
                // before the RefreshUi_Mainpage message.
                if (jd["code"].ToString() == "200")
                {
                    home_course_data = jd["data"];

                    if (callAction != null)
                    {
                        callAction(home_course_data);
                    }
                    SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("RefreshUi_Mainpage"));
                }
                else
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(422);
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(404);
            }
        }, true));
    }

    /// <summary>
    /// Same cache-then-request pattern as get_home_course_show, sending CurrentClassId as
    /// lessons_id and falling back to text stored under "get_course_info".
    /// </summary>
    public void Get_Course_Info(System.Action<JsonData> callAction, bool isclear = false)
    {
        if (isclear)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
        }

        if (get_course_info != null && !isclear && callAction != null)
        {
            callAction(get_course_info);
            return;
        }


        Hashtable parames = new Hashtable();
        parames.Add("lessons_id", Global.userInfo.CurrentClassId);

        StartCoroutine(ToolKit.PostHttp(Http.get_course_info, parames, e =>
        {
            if (e.responseCode == 200 || PlayerPrefs.GetString("get_course_info", string.Empty) != string.Empty)
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                JsonData jd = e.responseCode == 200 ? JsonMapper.ToObject(e.downloadHandler.text) : null;
                if (e.responseCode != 200)
                {
                    jd = JsonMapper.ToObject(PlayerPrefs.GetString("get_course_info", string.Empty));
                }
                if (jd["code"].ToString() == "200")
                {
                    get_course_info = jd["data"];
                    if (callAction != null)
                    {
                        callAction(get_course_info);
                    }
                }
                else
                {
                    SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(425);
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(408);
            }
        }));
    }




    /// <summary>
    /// Needs a non-empty UID. shareScore is the total minus keke_energy; for example, energy 120
    /// and keke_energy 80 give shareScore 40. ac runs on HTTP 200 even when the code is not 200, in
    /// which case no score changes.
    /// </summary>
    public void GetKekeLevelData(Action ac = null)
    {
        if (Global.userInfo.UID == string.Empty)
        {
            return;
        }
        HttpGetMode mode = new HttpGetMode(Http.keke_level);
        mode.addParam("user_id", Global.userInfo.UID);

        StartCoroutine(ToolKit.GetHttp(mode.Url, request =>
        {
            if (request.responseCode == 200)
            {
                JsonData jd = JsonMapper.ToObject(request.downloadHandler.text);
                if (jd["code"].ToString() == "200")
                {
                    JsonData datasmall = jd["data"]["energy_small"];
                    levelScroe = new int[datasmall.Count];
                    for (int i = 0; i < datasmall.Count; i++)
                    {
                        levelScroe[i] = int.Parse(datasmall[i].ToString());
                    }
                    Global.kekeScore = int.Parse(jd["data"]["keke_energy"].ToString());
                    Global.shareScore = int.Parse(jd["data"]["energy"].ToString()) - Global.kekeScore;
                    Global.totalScore = int.Parse(jd["data"]["energy"].ToString());

                }
                if (ac != null)
                {
                    ac();
                }
            }
        }));
    }

    /// <summary>
    /// Stores the response only when its text contains "200" anywhere, a substring test rather than
    /// a code check. callAction runs only on HTTP 200.
    /// </summary>
    public void GetStationInfo(Action callAction)
    {
        StartCoroutine(ToolKit.PostHttp(Http.station_url, new Hashtable(), e =>
        {
            if (e.responseCode == 200)
            {
                if (e.downloadHandler.text.Contains("200"))
                {
                    StationInfo = JsonMapper.ToObject(e.downloadHandler.text);
                }
                if (callAction != null)
                {
                    callAction();
                }
            }
        }));
    }


    #endregion


    #region  Services

    public void ReceivePushMsg(string msg)
    {
        Debug.Log("msg");
    }
    #endregion

    /// <summary>
    /// Copies JSON values onto an object by reflection, choosing the source by T's simple name.
    /// Each public property or field whose name is a JSON key gets that value's text converted
    /// through Convert.ChangeType. allTeledata must already hold the key for T's name, or the first
    /// line throws.
    /// </summary>
    public void InitialiseTeledataObjectValues<T>(ref T item, int num)
    {
        var p = allTeledata[typeof(T).Name];
        if (typeof(T).Name == "Player")
        {
            var pl = item as CustomPlayer;
            // For players, num is an index into the Player array, not an id.
            JsonData data = allTeledata["Player"][num];
            System.Collections.IDictionary iData = data;

            var properties = typeof(CustomPlayer).GetProperties();
            var fields = typeof(CustomPlayer).GetFields();

            for (int i = 0; i < properties.Length; i++)
            {
                // The member name is the second word of the "Type Name" text that the reflection
                // member's ToString returns.
                var member = properties[i].ToString().Split(' ');

                var var_Name = member[1];
                if (iData.Contains(var_Name))
                {
                    pl.GetType().GetProperty(var_Name).SetValue(pl, Convert.ChangeType(iData[var_Name].ToString(), pl.GetType().GetProperty(var_Name).PropertyType), null);
                }
            }

            for (int i = 0; i < fields.Length; i++)
            {
                var member = fields[i].ToString().Split(' ');

                var var_Name = member[1];
                if (iData.Contains(var_Name))
                {
                    var tt = iData[var_Name].ToString();
                    pl.GetType().GetField(var_Name).SetValue(pl, Convert.ChangeType(iData[var_Name].ToString(), pl.GetType().GetField(var_Name).FieldType));
                }
            }
        }

        // For worlds, num is the 1-based position built by GetWorldsCount. UnlockWithCoins is set
        // to true before copying, so a JSON value can still override it.
        if (typeof(T).Name == "World")
        {
            var w = item as CustomWorld;
            w.UnlockWithCoins = true;
            JsonData data = allworlds[num];
            System.Collections.IDictionary iData = data;

            var properties = typeof(CustomWorld).GetProperties();
            var fields = typeof(CustomWorld).GetFields();

            for (int i = 0; i < properties.Length; i++)
            {
                var member = properties[i].ToString().Split(' ');

                var var_Name = member[1];
                if (iData.Contains(var_Name))
                {
                    w.GetType().GetProperty(var_Name).SetValue(w, Convert.ChangeType(iData[var_Name].ToString(), w.GetType().GetProperty(var_Name).PropertyType), null);
                }
            }

            for (int i = 0; i < fields.Length; i++)
            {
                var member = fields[i].ToString().Split(' ');

                var var_Name = member[1];
                if (iData.Contains(var_Name))
                {
                    w.GetType().GetField(var_Name).SetValue(w, Convert.ChangeType(iData[var_Name].ToString(), w.GetType().GetField(var_Name).FieldType));
                }
            }
        }

        // For levels, num/100 picks the world and the full number picks the entry. For example,
        // 305 looks in world 3 for the level whose rewritten Number is "305". If the world is
        // missing, an error is logged and the indexer on the next line throws.
        if (typeof(T).Name == "Level")
        {
            int worldnum = num / 100;
            if (!allLevels.ContainsKey(worldnum))
            {
                Debug.LogError(worldnum);
            }

            for (int i = 0; i < allLevels[worldnum].Count; i++)
            {
                if (allLevels[worldnum][i]["Number"].ToString() == num.ToString())
                {
                    var l = item as CustomLevel;

                    JsonData data = allLevels[worldnum][i];
                    System.Collections.IDictionary iData = data;

                    var properties = typeof(CustomLevel).GetProperties();
                    var fields = typeof(CustomLevel).GetFields();

                    for (int k = 0; k < properties.Length; k++)
                    {
                        var member = properties[k].ToString().Split(' ');

                        var var_Name = member[1];
                        // Only properties with a public setter are written; read-only ones are
                        // skipped, not treated as errors.
                        if (iData.Contains(var_Name) && l.GetType().GetProperty(var_Name).GetSetMethod() != null)
                        {
                            l.GetType().GetProperty(var_Name).SetValue(l, Convert.ChangeType(iData[var_Name].ToString(), l.GetType().GetProperty(var_Name).PropertyType), null);
                        }
                    }

                    for (int k = 0; k < fields.Length; k++)
                    {
                        var member = fields[k].ToString().Split(' ');

                        var var_Name = member[1];
                        if (iData.Contains(var_Name))
                        {
                            l.GetType().GetField(var_Name).SetValue(l, Convert.ChangeType(iData[var_Name].ToString(), l.GetType().GetField(var_Name).FieldType));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the course and uses its order_index as the world number for InitGameData.
    /// </summary>
    public void InitMainPartData(TC_ClassCourseData _courseData, int classId)
    {
        courseData = _courseData;

        InitGameData(courseData.order_index, courseData.world_jd, courseData.levels_jd, classId);

    }
    /// <summary>
    /// 工具挑战赛和常规游戏入口一样
    /// </summary>
    /// <param name="worldnum"></param>
    /// <param name="worlddata"></param>
    /// <param name="alllevel"></param>
    public void InitGameData(int worldnum, JsonData worlddata, JsonData alllevel, int classId)
    {
        Global.userInfo.CurrentClassId = classId;
        curr_worldnum = worldnum;
        currworlddata = worlddata;
        curralllevel = alllevel;
        GameManager.Instance.InitWorldAndLevel();
        GameManager.Instance.Worlds.Selected = GameManager.Instance.Worlds.Items[0];
        GameManager.Instance.Levels = GameManager.Instance.Worlds.Selected.Levels;
        GameManager.LoadSceneWithTransitions("MainParts");
    }

    /// <summary>
    /// Single-world variant of InitialiseTeledataObjectValues that reads currworlddata and
    /// curralllevel instead of the full configuration. For worlds, "number" is never copied, so
    /// each world keeps the number it already has.
    /// </summary>
    public void InitialiseOneObjectValues<T>(ref T item, int num)
    {
        if (typeof(T).Name == "World")
        {
            var pl = item as CustomWorld;
            pl.UnlockWithCoins = true;
            JsonData data = currworlddata;
            System.Collections.IDictionary iData = data;

            var properties = typeof(CustomWorld).GetProperties();
            var fields = typeof(CustomWorld).GetFields();

            for (int i = 0; i < properties.Length; i++)
            {
                var member = properties[i].ToString().Split(' ');

                var var_Name = member[1];
                if (iData.Contains(var_Name) && var_Name != "number")
                {
                    pl.GetType().GetProperty(var_Name).SetValue(pl, Convert.ChangeType(iData[var_Name].ToString(), pl.GetType().GetProperty(var_Name).PropertyType), null);
                }
            }

            for (int i = 0; i < fields.Length; i++)
            {
                var member = fields[i].ToString().Split(' ');

                var var_Name = member[1];
                if (iData.Contains(var_Name) && var_Name != "number")
                {
                    pl.GetType().GetField(var_Name).SetValue(pl, Convert.ChangeType(iData[var_Name].ToString(), pl.GetType().GetField(var_Name).FieldType));
                }
            }
        }

        if (typeof(T).Name == "Level")
        {
            // Levels match on the last two digits only: num 107 selects the entry whose number is
            // 307 if that is what curralllevel holds. Every matching entry is applied in turn.
            int localNum = num % 100;
            for (int i = 0; i < curralllevel.Count; i++)
            {
                if (curralllevel[i]["number"].GetValue<int>() % 100 == localNum)
                {
                    var l = item as CustomLevel;

                    JsonData data = curralllevel[i];
                    System.Collections.IDictionary iData = data;

                    var properties = typeof(CustomLevel).GetProperties();
                    var fields = typeof(CustomLevel).GetFields();

                    for (int k = 0; k < properties.Length; k++)
                    {
                        var member = properties[k].ToString().Split(' ');

                        var var_Name = member[1];
                        if (iData.Contains(var_Name) && var_Name != "number" && l.GetType().GetProperty(var_Name).GetSetMethod() != null)
                        {
                            l.GetType().GetProperty(var_Name).SetValue(l, Convert.ChangeType(iData[var_Name].ToString(), l.GetType().GetProperty(var_Name).PropertyType), null);
                        }
                    }

                    for (int k = 0; k < fields.Length; k++)
                    {
                        var member = fields[k].ToString().Split(' ');

                        var var_Name = member[1];
                        // Properties here skip "number", while fields skip "ismonster", so those
                        // two values keep whatever the object already holds.
                        if (iData.Contains(var_Name) && var_Name != "ismonster")
                        {
                            l.GetType().GetField(var_Name).SetValue(l, Convert.ChangeType(iData[var_Name].ToString(), l.GetType().GetField(var_Name).FieldType));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Throws if the configuration has not been loaded, because the "Player" key is then absent.
    /// </summary>
    public int GetPlayersCount()
    {
        return allTeledata["Player"].Count;
    }

    /// <summary>
    /// Stores the world ids, stage and class values before InitWorldAndLevel, because
    /// GetWorldsCount reads WorldIds and CurrentClassType.
    /// </summary>
    public void InitWorldConfig(string stage, List<int> worldIds, int classType, int classId)
    {
        WorldIds = worldIds;
        Global.userInfo.StudyStage = stage;
        Global.userInfo.CurrentClassType = classType;
        Global.userInfo.CurrentClassId = classId;

        U.Log("Global.userInfo.CurrentClassId" + Global.userInfo.CurrentClassId);
        U.Log("Global.userInfo.CurrentClassType" + Global.userInfo.CurrentClassType);

        GameManager.Instance.InitWorldAndLevel();

    }



    /// <summary>
    /// Clears and rebuilds allworlds and allLevels on every call, then returns the number of worlds
    /// built. Class type 2 takes worlds by book key; any other type takes them from WorldIds.
    /// </summary>
    public int GetWorldsCount()
    {
        long td = DateTime.Now.Ticks;

        allworlds.Clear();
        allLevels.Clear();
        if (Global.userInfo.CurrentClassType == 2)
        {
            GetWorldsCount_Old();
        }
        else
        {
            GetWorldsCount_New();
        }

        return allworlds.Count;
    }

    /// <summary>
    /// Derives the book id from StudyStage and reads keys "bookid_1" up to the count: 94 for book
    /// 1, 96 for 44, 49 otherwise. A missing key throws.
    /// </summary>
    void GetWorldsCount_Old()
    {
        int bookid = ToolKit.GetBookId(Global.userInfo.StudyStage);

        int count = 96;//魔术数字
        if (bookid == 1)//天天数学
        {
            count = 94;
        }
        else if (bookid == 44)
        {
            count = 96;
        }
        else
        {
            count = 49;
        }

        for (int i = 0; i < count; i++)
        {
            string key = bookid.ToString() + "_" + (i + 1);
            JsonData d = WorldsData_ByKey[key].worldData;
            // Writes the position straight into the JSON taken from the shared WorldInfo, so the
            // lookups see the same Number afterwards.
            d["Number"] = i + 1;
            allworlds.Add(i + 1, d);

            List<JsonData> l = WorldsData_ByKey[key].levelsData;

            for (int j = 0; j < l.Count(); j++)//按世界为单位存储
            {
                int num = int.Parse(l[j]["Number"].ToString());//三位转两位
                // Keeps the last two digits and prefixes the position; world position 3 turns 1207
                // into 307. Running this again yields the same result because only those two
                // digits are kept.
                l[j]["Number"] = (i + 1) * 100 + num % 100;
            }
            allLevels.Add(i + 1, l);
        }
    }

    /// <summary>
    /// Numbers worlds by their order in WorldIds; an id missing from WorldsData_ById throws.
    /// </summary>
    void GetWorldsCount_New()
    {
        for (int i = 0; i < WorldIds.Count; i++)
        {
            int key = WorldIds[i];
            JsonData d = WorldsData_ById[key].worldData;

            d["Number"] = i + 1;
            allworlds.Add(i + 1, d);

            List<JsonData> l = WorldsData_ById[key].levelsData;
            for (int j = 0; j < l.Count(); j++)//按世界为单位存储
            {
                int num = int.Parse(l[j]["Number"].ToString());//三位转两位
                l[j]["Number"] = (i + 1) * 100 + num % 100;
            }
            allLevels.Add(i + 1, l);
        }
    }


    /// <summary>
    /// Gives 100 when the world is not loaded, so callers receive a count even before
    /// GetWorldsCount has run.
    /// </summary>
    public int GetLevelsCount(int worldnum)
    {
        if (allLevels.ContainsKey(worldnum))
        {
            return allLevels[worldnum].Count;
        }
        return 100;
    }

    /// <summary>
    /// Clears allTeledata first, so lookups that need it fail until the response arrives. An empty
    /// body on HTTP 200 neither fills it nor calls backAction; any other status shows error 402.
    /// </summary>
    public void GetAllGameConfigData(System.Action backAction)
    {
        allTeledata.Clear();
        StartCoroutine(ToolKit.PostHttp(Http.allGameConfigdata, new Hashtable(), request =>
        {
            if (request.responseCode == 200)
            {
                if (!string.IsNullOrEmpty(request.downloadHandler.text))
                {
                    JsonData jd = JsonMapper.ToObject(request.downloadHandler.text);
                    JsonData dd = jd["data"];
                    allTeledata.Add("Level", dd["alllevels"]);
                    allTeledata.Add("World", dd["worlddata"]);
                    allTeledata.Add("Player", dd["player"]);

                    SaveCourseSetting();
                    if (backAction != null)
                    {
                        backAction();
                        backAction = null;
                    }
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(402, false);
            }
        }, true));
    }
    /// <summary>
    /// Builds the id and key lookups from the loaded configuration. Existing entries are kept, so a
    /// repeated load reuses the earlier WorldInfo objects and appends the level entries to their
    /// lists again.
    /// </summary>
    void SaveCourseSetting()
    {
        var p = allTeledata["Player"];
        for (int i = 0; i < p.Count; i++)
        {
            var id = p[i]["id"].GetValue<int>();
            if (!PlayersData.ContainsKey(id))
            {
                PlayersData.Add(id, p[i]);
            }
        }
        U.Log("PlayersData==>" + PlayersData.Count);

        var p1 = allTeledata["World"];
        for (int i = 0; i < p1.Count; i++)
        {
            var id = p1[i]["id"].GetValue<int>();
            WorldInfo d = new WorldInfo();
            d.worldData = p1[i];
            d.price_id = p1[i]["price_id"].GetValue<int>();
            d.worldNum = p1[i]["Number"].GetValue<int>();

            if (!WorldsData_ById.ContainsKey(id))
            {
                WorldsData_ById.Add(id, d);
            }

            // The key joins price_id and Number, the same form SaveCardInfo and GetWorldsCount_Old
            // use.
            var key = d.price_id + "_" + d.worldNum;

            if (!WorldsData_ByKey.ContainsKey(key))
            {
                WorldsData_ByKey.Add(key, d);
            }
        }
        U.Log("WorldsData==>" + WorldsData_ById.Count);

        var p2 = allTeledata["Level"];
        for (int i = 0; i < p2.Count; i++)
        {
            // Levels are attached by "price_id_worldnum"; a level whose world key is unknown is
            // ignored.
            string key = p2[i]["price_id"].ToString() + "_" + p2[i]["worldnum"].ToString();

            if (WorldsData_ByKey.ContainsKey(key))
            {
                WorldsData_ByKey[key].levelsData.Add(p2[i]);
            }
        }
    }

    /// <summary>
    /// Posts with no parameters; the response is not inspected.
    /// </summary>
    public void Senddevice()
    {
        Hashtable parames = new Hashtable();
        StartCoroutine(ToolKit.PostHttp(Http.serverUrl2 + "/api/user_device" + "/", parames, request =>
        {
            if (request.responseCode == 200)
            {
            }
        }));
    }

    /// <summary>
    /// Posts the fixed flag is_learn_two=1 and ignores the response.
    /// </summary>
    public void is_learn_two()
    {
        Hashtable parames = new Hashtable();
        parames.Add("is_learn_two", "1");
        StartCoroutine(ToolKit.PostHttp(Http.serverUrl2 + "/api/free_learn_two" + "/", parames, request =>
        {
            if (request.responseCode == 200)
            {
            }
        }));
    }


    /// <summary>
    /// Stores the raw text before checking its code, so even a non-200 code response is served from
    /// cache until ClearSchedule runs. No callback happens on a failed HTTP request.
    /// </summary>
    public void Get_view_schedule(System.Action<string> callback)
    {
        if (scheduleData != string.Empty)
        {
            if (callback != null)
            {
                callback(scheduleData);
            }
            return;
        }

        Hashtable parames = new Hashtable();
        StartCoroutine(ToolKit.PostHttp(Http.new_view_schedule, parames, request =>
         {
             if (request.responseCode == 200)
             {
                 scheduleData = request.downloadHandler.text;
                 JsonData jd = JsonMapper.ToObject(scheduleData);
                 if (jd["code"].ToString() == "200")
                 {
                     JsonData ros = jd["data"]["new_week"];
                     student_learn = int.Parse(ros["student_learn"].ToString());
                 }
                 else
                 {
                     student_learn = 4;
                 }
                 if (callback != null)
                 {
                     callback(scheduleData);
                 }
             }
         }, true));
    }

    /// <summary>
    /// Forces the next Get_view_schedule call to request the schedule again.
    /// </summary>
    public void ClearSchedule()
    {
        scheduleData = string.Empty;
    }

    /// <summary>
    /// Returns the player's value whose name matches the invite code; any unknown code falls back
    /// to the FFFFFF value.
    /// </summary>
    public int GetInviteConfigIndex()
    {
        string invite = Global.userInfo.Invite;
        CustomPlayer player = GameManager.Instance.Player as CustomPlayer;
        switch (invite)
        {
            case "GM_FFFFFF":
                return player.GM_FFFFFF;
            case "GGGGGG":
                return player.GGGGGG;
            case "FFFFFF":
                return player.FFFFFF;
            case "MM_FFFFFF":
                return player.MM_FFFFFF;
            default:
                return player.FFFFFF;
        }
    }

    /// <summary>
    /// Replaces the id lookup only on code 200. Dictionary.Add throws if two list entries share an
    /// id.
    /// </summary>
    public void GetAllWechet()
    {
        StartCoroutine(ToolKit.GetHttp(Http.get_lesson_wechat, request =>
        {
            if (request.responseCode == 200)
            {
                JsonData jd = JsonMapper.ToObject(request.downloadHandler.text);
                All_Wechat_data = jd;
                if (jd["code"].ToString() == "200")
                {
                    wechat_list = jd["data"]["wechat_list"];
                    wechat_dic = new Dictionary<int, JsonData>();
                    for (int i = 0; i < wechat_list.Count; i++)
                    {
                        wechat_dic.Add(wechat_list[i]["id"].GetValue<int>(), wechat_list[i]);
                    }
                }
            }
        }));

    }

    /// <summary>
    /// Never returns null for a numeric id: an unknown id yields a new JsonData built by
    /// serialising a default wechatdata.
    /// </summary>
    public JsonData GetUserWechet(int id)
    {
        if (wechat_dic.ContainsKey(id))
        {
            return wechat_dic[id];
        }
        return JsonMapper.ToObject(JsonMapper.ToJson(new wechatdata()));
    }
    public JsonData GetUserWechet(string key)
    {
        return null;
    }

    /// <summary>
    /// Identifies the account by a SHA1 of the stored UID plus a fixed suffix. After a 200
    /// response, all preferences are wiped and Application.Quit is called before ac.
    /// </summary>
    public void DelUserData(Action ac)
    {
        Hashtable ht = new Hashtable();
        ht.Add("sha1", Global.SHA1(PlayerPrefs.GetString("UID", string.Empty) + "<DELETE_ACCOUNT_SALT>"));
        StartCoroutine(ToolKit.PostHttp(Http.deluserdata, ht, request =>
        {
            if (request.responseCode == 200)
            {
                PlayerPrefs.DeleteAll();
                GameFramework.Preferences.PreferencesFactory.DeleteAll();
                Application.Quit();
                if (ac != null)
                {
                    ac();
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("账号删除失败");
            }
        }, true));
    }

    /// <summary>
    /// 获取神秘订单
    /// </summary>
    public void Mysterious_orders(Action<string> ac)
    {
        Hashtable ht = new Hashtable();
        ht.Add("book_id", ToolKit.GetBookId(Global.userInfo.StudyStage));
        string olds_time = GameFramework.Preferences.PreferencesFactory.GetString("NewGuide_OverDate");
        if (olds_time == string.Empty)
        {
            int ntime = ToolKit.ConvertDateTimeToInt(DateTime.Now) - 40 * 24 * 3600;
            olds_time = ntime.ToString();
            GameFramework.Preferences.PreferencesFactory.SetString("NewGuide_OverDate", olds_time);
        }
        else
        {
            int ntime = (int)float.Parse(olds_time);
            olds_time = ntime.ToString();
        }
        ht.Add("olds_time", olds_time);
        StartCoroutine(ToolKit.PostHttp(Http.mysterious_orders, ht, request =>
        {
            if (request.responseCode == 200)
            {
                if (ac != null)
                {
                    ac(request.downloadHandler.text);
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("获取礼物列表失败");
            }
        }, true));
    }




    #region Invate
    /// <summary>
    /// Maps the application identifier to a stage string: two listed identifiers give "1", and
    /// every other identifier gives "7".
    /// </summary>
    public string GetTextByKey(string key)
    {
        if (key == "com.evdaro.cysalix")//禁止修改
        {
            return "7";
        }
        if (key == "com.evdaro.magicmathskeke1")//禁止修改
        {
            return "1";
        }
        if (key == "com.evdaro.magicmathscoco")//禁止修改
        {
            return "7";
        }
        //禁止修改
        if (key == "com.evdaro.magicmathskekexx")
        {
            return "1";
        }

        return "7";

    }

    /// <summary>
    /// Differs from GetTextByKey only for the last listed identifier, so here only one identifier
    /// gives "1".
    /// </summary>
    public string GetFakeTextByKey(string key)
    {
        if (key == "com.evdaro.cysalix")//禁止修改
        {
            return "7";
        }
        if (key == "com.evdaro.magicmathskeke1")//禁止修改
        {
            return "1";
        }
        if (key == "com.evdaro.magicmathscoco")//禁止修改
        {
            return "7";
        }
        //禁止修改
        if (key == "com.evdaro.magicmathskekexx")
        {
            return "7";
        }

        return "7";

    }

    public void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }


    #region 跳转安装新版
    /// <summary>
    /// Looks up the running application's identifier in GetTextByKey.
    /// </summary>
    public string GetAppStage()
    {
        return GetTextByKey(Application.identifier);
    }

    /// <summary>
    /// Looks up the running application's identifier in GetFakeTextByKey.
    /// </summary>
    public string GetFakeAppStage()
    {
        return GetFakeTextByKey(Application.identifier);
    }
    #endregion

    #region 一键登录
    /// <summary>
    /// Only records the reported result; the login request itself starts from the messenger path in
    /// OnekeyLoginResult.
    /// </summary>
    public void OpenOnekeyLogin()
    {
        NotificationTest.OpenOnekeyLogin(e =>
        {
            Debug.Log("OpenOnekeyLogin==>" + e);
            OnekeyLoginBool = e;
        });
    }

    IEnumerator OnekeyLogin(System.Action<bool> callback)
    {
        NotificationTest.OpenOnekeyLogin(callback);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Handles onekeyLogin messages. On success, it sends the login token together with the locally
    /// held name, sex, birthday and version. The reply goes to New_PhoneLogin only when the
    /// password page is showing and the code is 200; otherwise LoginPanel.Login handles it. The
    /// handler always returns true.
    /// </summary>
    bool OnekeyLoginResult(GameFramework.Messaging.BaseMessage msgMessage)
    {
        onekeyLogin oll = (onekeyLogin)msgMessage;
        U.Log("onekeyLogin==>" + oll.logintype);
        if (oll.logintype)
        {
            Hashtable ht = new Hashtable();
            ht.Add("token", oll.logintoken);
            ht.Add("appkey", oll.loginappkey);
            ht.Add("babyname", Global.userInfo.Name);
            // Sex is sent as 1 for 男 and 0 for anything else.
            ht.Add("sex", Global.userInfo.Sex == "男" ? 1 : 0);
            ht.Add("birthday", Global.userInfo.BirthDay);
            ht.Add("invite", "FFFFFF");
            ht.Add("app_v", Global.version);
            ht.Add("study_stage", string.Empty);

            StartCoroutine(ToolKit.PostHttp(Http.onekeylogin, ht, request =>
            {
                string result = request.downloadHandler.text;

                JsonData jd = JsonMapper.ToObject(result);

                if (SingleFramework<MainManager>.Instance.isshowpasswordpage)
                {
                    if (jd["code"].ToString() == "200")
                    {
                        SingleFrameworkWithPrefab<LoginPanel>.Inst.New_PhoneLogin(jd);
                    }
                    else
                    {
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("一键登录成功");
                        SingleFrameworkWithPrefab<LoginPanel>.Inst.Login(jd, 1);
                    }
                }
                else
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("一键登录成功");
                    SingleFrameworkWithPrefab<LoginPanel>.Inst.Login(jd, 1);
                }

            }, true));
        }
        else
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("一键登录失败");
        }

        return true;
    }

    /// <summary>
    /// Each field is read in its own try block, so a missing or malformed key leaves only that
    /// field unchanged. The success message, analytics and LoginSuccess follow only when the server
    /// message is 登陆 or 注册.
    /// </summary>
    private void Login(JsonData jd, int type = 1)
    {
        if (jd["code"].Equals(200))
        {
            JsonData loginData = JsonMapper.ToObject(jd["data"].ToString());
            try
            {
                Global.userInfo.UID = loginData["id"].ToString();
            }
            catch
            {

            }
            try
            {
                int result;
                Int32.TryParse(loginData["sex"].ToString(), out result);
                if (result == 1)
                {
                    Global.userInfo.Sex = "男";
                }
                else
                {
                    Global.userInfo.Sex = "女";
                }
            }
            catch
            {

            }
            try
            {
                Global.userInfo.Name = loginData["baby_name"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.Invite = loginData["invite_code"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.Create_Time = loginData["create_time"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.AppV = loginData["app_v"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.Channel = loginData["channel"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.unionid = loginData["unionid"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.FilePath = loginData["file_path"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.Phone = loginData["phone"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.Nickname = loginData["nickname"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.StudyStage = loginData["study_stage"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.TrueStudyStage = loginData["true_stage"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.FirstStage = loginData["first_stage"].ToString();
            }
            catch
            {

            }
            try
            {
                Global.userInfo.Rec_ID = loginData["rec_id"].ToString();
            }
            catch
            {

            }
            if (jd["message"].ToString() == "登陆" || jd["message"].ToString() == "注册")
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("一键登录成功");
                //分析统计
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("userid", Global.userInfo.UID);
                Umeng.Analytics.Event("__login", data);

                Umeng.GA.ProfileSignIn(Global.userInfo.UID);
                LoginSuccess();
            }
        }
        else
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jd["message"].ToString());
        }
    }

    /// <summary>
    /// Deletes the local progress file so the download replaces it, then chains the download,
    /// GetUserInfo and the home course refresh. EndWaiting runs only inside GetUserInfo's callback,
    /// which GetUserInfo skips when offline, when UID is empty or when the status is not 200.
    /// </summary>
    void LoginSuccess()
    {
        Global.userInfo.IsRegister = true;
        if (File.Exists(Global.filePath))
        {
            File.Delete(Global.filePath);
        }
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting(null);
        GameFramework.Preferences.PreferencesFactory.DownLoadData((e) =>
        {
            GetUserInfo(() =>
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                HomeCourseDataManger.Instance.get_home_course_show(null, true);
            });
        });
    }

    #endregion
    #endregion

    #region 网络缓存
    /// <summary>
    /// Replaces any existing entry for the URL and stamps it with the current local time, which
    /// CheckHttpCacheDic uses for its age test.
    /// </summary>
    public void SetHttpCacheDic(string url, UnityWebRequest request)
    {
        HttpCache cachedata = new HttpCache();
        cachedata.receivetext = request.downloadHandler.text;
        cachedata.responseCode = request.responseCode;
        cachedata.updateTime = DateTime.Now;

        if (HttpCacheDic.ContainsKey(url))
        {
            HttpCacheDic[url] = cachedata;
        }
        else
        {
            HttpCacheDic.Add(url, cachedata);
        }
    }
    /// <summary>
    /// 添加缓存
    /// </summary>
    /// <param name="url"></param>
    /// <param name="text"></param>
    /// <param name="code"></param>
    public void SetHttpCacheDic(string url, string text, int code)
    {
        HttpCache cachedata = new HttpCache();
        cachedata.receivetext = text;
        cachedata.responseCode = code;
        cachedata.updateTime = DateTime.Now;

        if (HttpCacheDic.ContainsKey(url))
        {
            HttpCacheDic[url] = cachedata;
        }
        else
        {
            HttpCacheDic.Add(url, cachedata);
        }
    }

    /// <summary>
    /// 检测是否可以直接赋值
    /// </summary>
    /// <param name="url"></param>
    /// <param name="isclear"></param>
    /// <param name="needold"></param>
    /// <returns></returns>
    public HttpCache CheckHttpCacheDic(string url, bool isclear = false, bool needold = false)
    {
        if (HttpCacheDic.ContainsKey(url))
        {

            if (isclear)
            {
                HttpCacheDic.Remove(url);
            }
            else
            {
                TimeSpan times = DateTime.Now - HttpCacheDic[url].updateTime;
                if (times.TotalMinutes < 60)
                {
                    return HttpCacheDic[url];
                }
                else if (needold)
                {
                    return HttpCacheDic[url];
                }
            }
        }
        return null;
    }

    #endregion

    #region 访问统计报告
    /// <summary>
    /// The whole info table is serialised into one JSON string sent as the "info" field; the
    /// response is ignored.
    /// </summary>
    public void send_course_report(Hashtable info)
    {
        string url = "https://channel.evdaro.example/v2_revision/send_course_report";
        Hashtable parames = new Hashtable();
        parames.Add("info", JsonMapper.ToJson(info));
        StartCoroutine(ToolKit.PostHttp(url, parames, request =>
        {
            if (request.responseCode == 200)
            {
            }
        }));
    }
    #endregion

    #region 语音播报数字

    /// <summary>
    /// Only the most recent reading is tracked; starting another without stopping leaves the
    /// earlier coroutine running untracked.
    /// </summary>
    private Coroutine readNumberCoroutine;

    public void ReadNumber_New(int num, System.Action callBack)
    {
        readNumberCoroutine = StartCoroutine(readNumber(num.ToString(), callBack));
    }

    /// <summary>
    /// A stopped reading never reaches its callback.
    /// </summary>
    public void StopReadNumber_New()
    {
        if (readNumberCoroutine != null)
        {
            StopCoroutine(readNumberCoroutine);
            readNumberCoroutine = null;
        }
    }

    /// <summary>
    /// Speaks a number clip by clip. Digits above the last four are read first, followed by 万, and
    /// then the last four, each digit padded with zeros for its place. Zero runs are skipped:
    /// "123456" plays 10, 2, 万, 3000, 400, 50, 6, and "100000" plays 10, 万. A missing clip makes
    /// clip.length throw.
    /// </summary>
    public IEnumerator readNumber(string num, System.Action callBack)
    {
        int decimal_index = -1;
        if (num.Length >= 5)
        {
            for (int i = 0; i < num.Length - 4; i++)
            {
                // After this loop, decimal_index points at the last digit before the final four,
                // so the second loop starts there.
                decimal_index = i;
                string value = num[i].ToString();
                // A zero is skipped when the next digit is also zero or when it is last; the
                // length guard keeps num[i + 1] inside the string.
                if (value == "0" && (i >= num.Length - 1 || num[i + 1].ToString() == "0"))
                {
                    continue;
                }
                else
                {
                    for (int j = 0; j < (num.Length - 5 - i); j++)
                    {
                        if (value != "0")
                        {
                            value = value + "0";
                        }
                    }

                    AudioClip clip = Resources.Load("Audio/Numbers/" + value) as AudioClip;
                    U.Log("================>Audio/Numbers/" + value);
                    SingleFramework<AudioManager>.Instance.PlayUIAudio(clip);
                    yield return new WaitForSecondsRealtime(clip.length);

                }
            }
            AudioClip clip_w = Resources.Load("Audio/Numbers/万") as AudioClip;
            U.Log("================>Audio/Numbers/万");
            SingleFramework<AudioManager>.Instance.PlayUIAudio(clip_w);
            yield return new WaitForSecondsRealtime(clip_w.length);
        }
        for (int i = decimal_index + 1; i < num.Length; i++)
        {
            string value = num[i].ToString();
            // "1005" plays 1000, then a single 0 for the zero run that ends before 5, then 5;
            // zeros never get padding.
            if (value == "0" && (i >= num.Length - 1 || num[i + 1].ToString() == "0"))
            {
                continue;
            }
            else
            {
                for (int j = 0; j < (num.Length - 1 - i); j++)
                {
                    if (value != "0")
                    {
                        value = value + "0";
                    }
                }
                AudioClip clip = Resources.Load("Audio/Numbers/" + value) as AudioClip;
                U.Log("================>Audio/Numbers/" + value);
                SingleFramework<AudioManager>.Instance.PlayUIAudio(clip);
                yield return new WaitForSecondsRealtime(clip.length);
            }
        }
        // Runs only after every clip has finished, measured in real time so time scale does not
        // affect it.
        if (callBack != null)
        {
            callBack();
        }
    }
    #endregion

    #region 优惠券

    /// <summary>
    /// obj guards the callback: a cached entry is returned at once only when obj is not null, and
    /// after a request the callback runs only if obj is still not null. A destroyed Unity object
    /// compares equal to null there.
    /// </summary>
    public void GetAllCoupons(Action<HttpCache> callback, GameObject obj, bool isclear = false)
    {
        string url = Http.getAllCouponsUrl;

        HttpCache ocache = CheckHttpCacheDic(url, isclear);

        if (ocache != null && obj != null)
        {
            callback(ocache);
            return;
        }

        Hashtable ht = new Hashtable();
        ht.Add("validate", 1);
        StartCoroutine(ToolKit.PostHttp(Http.getAllCouponsUrl, ht, request =>
        {
            if (request.responseCode == 200)
            {
                string result = request.downloadHandler.text;
                JsonData jd = JsonMapper.ToObject(result);

                // The cache and CouponData change only on code 200. The callback receives
                // CheckHttpCacheDic's result, which is null if no entry younger than 60 minutes
                // exists.
                if ((int)jd["code"] == 200)
                {
                    SetHttpCacheDic(url, request);
                    CouponData = jd["data"]["list_coupons"];
                }

                if (obj != null)
                {
                    callback(CheckHttpCacheDic(url));
                }
            }
        }, true));
    }
    /// <summary>
    /// The list_coupons node of the last successful coupon response; GetMaxCouponData reads it.
    /// </summary>
    JsonData CouponData;

    /// <summary>
    /// Returns the unused coupon with the highest value that applies to leid and whose limit_value
    /// is 0 or at most l_value; ties keep the first one. Example: l_value 100 with coupons (10,
    /// limit 50), (20, limit 150) and (15, limit 0) returns the 15 coupon. Returns null when none
    /// qualify or coupons are not loaded.
    /// </summary>
    public JsonData GetMaxCouponData(string leid, float l_value)
    {
        if (CouponData != null)
        {
            JsonData j = null;
            for (int i = 0; i < CouponData.Count; i++)
            {
                // An empty limit_p applies everywhere. Otherwise both sides are wrapped in commas,
                // so leid "12" matches ",5,12," but not ",112,".
                if (CouponData[i]["limit_p"].ToString() == string.Empty || ("," + CouponData[i]["limit_p"].ToString() + ",").Contains("," + leid + ","))
                {
                    if (CouponData[i]["used"].ToString() == "0")
                    {
                        if ((CouponData[i]["limit_value"].ToString() == "0") || (float.Parse(CouponData[i]["limit_value"].ToString()) > 0 && float.Parse(CouponData[i]["limit_value"].ToString()) <= l_value))
                        {
                            if (j != null)
                            {
                                if (float.Parse(j["value"].ToString()) < float.Parse(CouponData[i]["value"].ToString()))
                                {
                                    j = CouponData[i];
                                }
                            }
                            else
                            {
                                j = CouponData[i];
                            }
                        }
                    }
                }
            }
            return j;
        }
        return null;
    }
    #endregion

    #region 用户token

    /// <summary>
    /// A non-zero type allows reuse of a stored token when one exists and the stored date is at
    /// most 15 whole days before the network time; type 0 always requests a new one. ac receives
    /// true on code 200, or false on 401 or HTTP failure; any other code gives no callback.
    /// </summary>
    public void GetUserToken(int type, Action<bool> ac)
    {

        if (type != 0)
        {
            string tokendate = PlayerPrefs.GetString("user_token_date", "0");
            DateTime dt = ToolKit.ConvertStringToDateTime(tokendate);
            if (Global.userInfo.UserToken != string.Empty)
            {
                TimeSpan ts = SingleFramework<NetTimeManager>.Instance.NetNowTime - dt;
                if (ts.Days <= 15)
                {
                    if (ac != null)
                    {
                        ac(true);
                    }
                    return;
                }
            }
        }

        StartCoroutine(ToolKit.GetHttp(Http.get_token, request =>
        {
            if (request.responseCode == 200)
            {
                string result = request.downloadHandler.text;
                JsonData jd = JsonMapper.ToObject(result);

                if ((int)jd["code"] == 200)
                {

                    Global.userInfo.UserToken = jd["data"]["token"].ToString();

                    // Stores the network time through ToolKit.ConvertDateTimeToInt as the token
                    // date.
                    GameFramework.Preferences.PreferencesFactory.SetString("parkourtokendate", ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime).ToString());

                    if (ac != null)
                    {
                        ac(true);
                    }
                }

                if ((int)jd["code"] == 401)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("登录信息过期");
                    if (ac != null)
                    {
                        ac(false);
                    }
                }
            }
            else
            {
                if (ac != null)
                {
                    ac(false);
                }
            }
        }, true));
    }

    #endregion
}
