/*
 * Holds app-wide state in static fields and offers helpers that read or change it: screen
 * orientation, page-path tracking for analytics, guide and purchase checks, date arithmetic on the
 * user's creation time, and reads from LitJson data. Most helpers read the shared userInfo and
 * setting objects. Several of them write back into setting or into player preferences as a side
 * effect, so calling a check such as IsOnGuide or IsOnBookGuide also changes what later calls
 * return. BeginPager treats PagerNamesList and LastPage as a back-stack of visited pages and
 * reports each page's end and start to analytics.
 */
using System;

using System.Text;

using System.Collections.Generic;

using System.Security.Cryptography;

using UnityEngine;

using LitJson;

using cn.sharesdk.unity3d;

using System.Security.Cryptography.X509Certificates;

using GameFramework.Preferences;

using System.Linq;


public class Global

{

    public static MainUserInfo userInfo = new MainUserInfo ();

    public static UserSetting setting = new UserSetting ();

    public static readonly string apikey = "YOUR_API_KEY";

    public static readonly string version = "1.00.05";

    public static readonly string recversion = "1.00.05";

    public static ShareSDK shareSDK = null;

    public static MobSDK mobSDK = null;

    private static string _filePath = string.Empty;

    public static bool isPad = false;

    public static bool isFullScene = false;

    public static bool ShowGift_EndKnowledge = false;

    public static bool ShowGift_DontShowBtn = false;

    public static string market = "Umeng";

    public static bool lastPartMenuSceneName = false;

    public static int shareScore = 0;

    public static int totalScore = 0;

    public static int kekeScore = 0;

    public static bool needWorldNameBroadcast = false;

    public static bool isStudying = true;

    public static string LoginType = string.Empty;

    public static bool IsFastOpenTea = false;

    public static bool isFastOpenIsland = false;

    public static bool mmHomeCanGetGift = false;

    public static string InvieUid = string.Empty;

    public static int Last_Grade = 0;

    public static int Last_ZJ = 0;

    public static int DelWorldnum;

    //区别调试模式

    public const bool DebugMode = false;



    //上一次的横屏方向

    public static ScreenOrientation lastDeviceOrientation = ScreenOrientation.LandscapeLeft;



    public static Dictionary<string, bool> PagerNamesDic = new Dictionary<string, bool> ();

    /// <summary>
    /// Ordered path of open pages, oldest first; BeginPager appends new pages and trims the list
    /// when a page already in it is opened again.
    /// </summary>
    public static List<string> PagerNamesList = new List<string>();

    /// <summary>
    /// Set by BeginPager; a later BeginPager whose name equals it is handled as a step back.
    /// </summary>
    public static string LastPage = string.Empty;

    public static TimeLinePausedState  timeLinePausedState = TimeLinePausedState.False;

    public static bool IsJumpToAttend = false;

    public static bool IsJumpToAISummary = false;



    /// <summary>
    /// Built on first read from the platform's persistent data folder and cached in _filePath, so
    /// later reads return the same string.
    /// </summary>
    public static string filePath

    {

        get

        {

            if (string.IsNullOrEmpty(_filePath))

            {

                _filePath = Application.persistentDataPath + "/__data";

            }

            return _filePath;

        }

    }

    

    /// <summary>
    /// Locks the screen to the landscape side the device is held in. When the device reports any
    /// other orientation (flat, portrait or unknown), it reapplies the last landscape side chosen
    /// here, which starts as LandscapeLeft.
    /// </summary>
    public static void SetRequestedLandscapeOrientation()

    {

        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft){

            lastDeviceOrientation = ScreenOrientation.LandscapeLeft;

            Screen.orientation = ScreenOrientation.LandscapeLeft;

        }

        else if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)

        {

            lastDeviceOrientation = ScreenOrientation.LandscapeRight;

            Screen.orientation = ScreenOrientation.LandscapeRight;

            

        }

        else  

        {

            Screen.orientation = lastDeviceOrientation;

        }

        // Both portrait auto-rotation flags are cleared on every path, whichever branch set the
        // orientation.
        Screen.autorotateToPortrait = false;

        Screen.autorotateToPortraitUpsideDown = false;

    }



    /// <summary>
    /// Returns true exactly when the user's invite string contains an underscore.
    /// </summary>
    public static bool IsGm()

    {

        return Global.userInfo.Invite.Contains("_");

    }



    public static void SetRequestedPortrait()

    {

        Screen.orientation = ScreenOrientation.Portrait;

    }

    

    /// <summary>
    /// Reads the text of the Resources asset named ChannelID; the asset must exist, since the
    /// result of Load is used without a check.
    /// </summary>
    public static string GetGAChannelId()

    {

        TextAsset ta = Resources.Load<TextAsset>("ChannelID");

        return ta.text;

    }

    

    /// <summary>

    /// 采用SHA-1加密算法加密字符串

    /// </summary>

    /// <param name="content"></param>

    /// <returns></returns>

    public static string SHA1(string content)

    {

        // Hashes the UTF-8 bytes of content and returns 40 lowercase hex characters: the dashed
        // uppercase text from BitConverter, such as "0A-FF", becomes "0aff".
        try

        {

            SHA1 sha1 = new SHA1CryptoServiceProvider();

            //将字符串转换成byte[] 

            var bytes_sha1_in = Encoding.UTF8.GetBytes(content);

            var bytes_sha1_out = sha1.ComputeHash(bytes_sha1_in);

            sha1.Clear();

            //将加密后的字符串转化为小写

            var str_sha1_out = BitConverter.ToString(bytes_sha1_out);

            str_sha1_out = str_sha1_out.Replace("-", string.Empty);

            return str_sha1_out.ToLower();

        }

        catch (Exception ex)

        {

            // Any failure is rethrown as a plain Exception whose message carries the original
            // message.
            throw new Exception("SHA1加密出错：" + ex.Message);

        }

    }



    /// <summary>
    /// Records that pagerName was opened: ends analytics for the current top page, updates
    /// PagerNamesList and LastPage, then starts analytics for pagerName. Example with list [A,B,C]
    /// and LastPage B: BeginPager("B") ends C, trims the list to [A,B] and sets LastPage to A;
    /// BeginPager("D") instead ends C, appends D and sets LastPage to C.
    /// </summary>
    public static void BeginPager(string pagerName)

    {

        if (PagerNamesList.Count > 0)

        {

            // Must be computed before LastPage is overwritten below; true means the caller is
            // stepping back to the page recorded as previous.
            var isconnext = LastPage == pagerName;

            LastPage = PagerNamesList[PagerNamesList.Count - 1];

            Umeng.Analytics.PageEnd(PagerNamesList[PagerNamesList.Count - 1]);

            SingleFramework<DataManager>.Instance.SaveAnswersError("0", "页面路径", PagerNamesList[PagerNamesList.Count - 1], AnswersType.endToPage);

            // Scans from the top down. When stepping back, every entry above the last occurrence
            // of pagerName is removed, and if pagerName is absent the whole list is emptied.
            for (int i = PagerNamesList.Count - 1; i >= 0; i--)

            {

                if (pagerName == PagerNamesList[i])

                {

                    if (PagerNamesList.Count > 1)

                    {

                        // Uses Count after any removals above; when stepping back the match is now
                        // on top, so this is the page beneath it.
                        LastPage = PagerNamesList[PagerNamesList.Count - 2];

                    }

                    break;

                }

                else

                {

                    if (isconnext)

                        PagerNamesList.RemoveAt(i);

                }

            }

        }



        // A new name is pushed; a name already present causes everything after its last occurrence
        // to be dropped, so reopening an earlier page rewinds the path to it.
        if (!PagerNamesList.Contains(pagerName))

        {

            PagerNamesList.Add(pagerName);



        }

        else

        {

            //删除回滚前的页面

            for (int i = PagerNamesList.Count - 1; i >= 0; i--)

            {

                if (pagerName == PagerNamesList[i])

                {

                    break;

                }

                else

                {

                    PagerNamesList.RemoveAt(i);

                }

            }

        }



        Umeng.Analytics.PageBegin(pagerName);

        SingleFramework<DataManager> .Instance.SaveAnswersError("0", "页面路径", pagerName, AnswersType.startToPage);

        U.Log("开启>>>>" + pagerName);

    }

    //当前主界面显示 新手一阶段小学一年级 or  幼升小



    public static string GetShopStage()

    {

        // Chooses between two stage labels. If the cached activity config exists, each
        // ';'-separated group in 1A_limit, then in YSX_limit, is split on ','. A group matches
        // when every non-empty code in it appears in the user's comma-separated VipLevel, and the
        // first match decides. Example: VipLevel "1A,ysx_f" with 1A_limit "1A,1AL1;1A" fails the
        // first group and matches the second. With no config or no match, StudyStage decides.
        var usersVipLevel = userInfo.VipLevel.Split(',');

        if (PlayerPrefs.GetString("allActivityWordConfig", string.Empty) != string.Empty)

        {

            var allActive = JsonMapper.ToObject(PlayerPrefs.GetString("allActivityWordConfig", string.Empty))["data"];

            var levelDate = allActive["1A_limit"].ToString().Split(';');

            var ysxDate = allActive["YSX_limit"].ToString().Split(';');

            for (int i = 0; i < levelDate.Length; i++)

            {

                if (!string.IsNullOrEmpty(levelDate[i]))

                {

                    var jsItem = levelDate[i].Split(',');

                    var isMyActivity = true;

                    for (int j = 0; j < jsItem.Length; j++)

                    {

                        if (!string.IsNullOrEmpty(jsItem[j]) && !usersVipLevel.Contains(jsItem[j]))

                        {

                            isMyActivity = false;

                        }

                    }

                    if (isMyActivity)

                    {

                        return "一年级";

                    }

                }

            }

            for (int i = 0; i < ysxDate.Length; i++)

            {

                if (!string.IsNullOrEmpty(ysxDate[i]))

                {

                    var jsItem = ysxDate[i].Split(',');

                    var isMyActivity = true;

                    for (int j = 0; j < jsItem.Length; j++)

                    {

                        if (!string.IsNullOrEmpty(jsItem[j]) && !usersVipLevel.Contains(jsItem[j]))

                        {

                            isMyActivity = false;

                        }

                    }

                    if (isMyActivity)

                    {

                        return "幼升小";

                    }

                }

            }

        }

        if (userInfo.StudyStage.Contains("幼升小"))

        {

            return "幼升小";

        }

        else

        {

            return "一年级";

        }

    }

    /// <summary>

    /// 当前是否判断为新手

    /// </summary>

    /// <returns></returns>

    public static bool IsOnGuide()

    {

        //新手引导判断

        if (setting.NewGuideIndex < 6 && setting.NewOldGuideIndex <= 5 && setting.GuideIndex <= 3)

        {

            // While the guide is still running, this check also forces NewUpdateGuideIndex to 5.
            // When StudyStage is empty or equals the literal compared here, it also resets
            // NewGuideIndex to 0.
            setting.NewUpdateGuideIndex = 5;

            if (userInfo.StudyStage == "其它" || userInfo.StudyStage == string.Empty)

            {

                setting.NewGuideIndex = 0;

            }

            return true;

        }

        else

        {

            // Pins NewGuideIndex and NewOldGuideIndex at values that fail the test above, so later
            // calls take this branch too while nothing else lowers them.
            setting.NewGuideIndex = 6;

            setting.NewOldGuideIndex = 5;            

            // Under the CompareAppV condition, a user whose trialvip holds one of the listed trial
            // codes, and for whom ConditionJudge on the listed code string returns false, gets
            // NewUpdateGuideBo set. NewUpdateGuideIndex is raised to 5, which also stops this
            // block from running again.
            if (setting.NewUpdateGuideIndex < 5 && ToolKit.CompareAppV("2.4.5") == 0)

            {

                if (userInfo.trialvip.Contains("YSX") || userInfo.trialvip.Contains("YXQT") || userInfo.trialvip.Contains("ysx_b")

                    || userInfo.trialvip.Contains("YXZX") || userInfo.trialvip.Contains("ysx_b") || userInfo.trialvip.Contains("YXTZ"))

                {

                    if (!SingleFramework<ShopDataManager>.Instance.ConditionJudge("1AL1;1AL2;1AZT;1AQT;1ATZ;1A;1a_a;1a_b;1a_c;1a_d;ysx_f;ysx_d;ysx_e", false))

                    {

                        setting.NewUpdateGuideBo = true;

                        setting.NewUpdateGuideIndex = 5;

                    }

                }

            }

            return false;

        }

    }

    /// <summary>

    /// 是否需要书籍引导

    /// </summary>

    /// <returns></returns>

    public static bool IsOnBookGuide()

    {

        // Skips the book guide without touching the stored flag when the main guide is done and
        // CompareAppV("2.12.0") returns 0.
        if (setting.NewGuideIndex >= 6 && ToolKit.CompareAppV("2.12.0") == 0)

        {

            return false;

        }

        // One-shot: the first call that finds BookGuide unset stores true, uploads it and returns
        // true; every later call returns false.
        if (!PreferencesFactory.GetBool("BookGuide", false))

        {

            PreferencesFactory.SetBool("BookGuide", true);

            PreferencesFactory.UploadData();

            return true;

        }

        else

        {

            return false;

        }

    }



    static bool userIsBuy = false;



    /// <summary>
    /// Delegates the purchase check to HomeCourseDataManger.haveClass.
    /// </summary>
    public static bool UserIsBuy()

    {

        return SingleFramework<HomeCourseDataManger>.Instance.haveClass();

    }







    /// <summary>
    /// Recomputes userIsBuy from the comma-separated trialvip list. It becomes true when any
    /// non-empty entry has no underscore, or when the text after the entry's first underscore (up
    /// to the next one) contains no digit. Example: "YSX_123" leaves it unchanged, while "ysx_b" or
    /// "1A" sets it.
    /// </summary>
    public static void SetUserIsBuyType()

    {

        string[] userVipLevel = Global.userInfo.trialvip.Split(',');

        userIsBuy = false;

        for (int i = 0; i < userVipLevel.Length; i++)

        {

            if (String.IsNullOrEmpty(userVipLevel[i]))

            {

                continue;

            }

            bool isdate = true;

            string date = userVipLevel[i];

            if (userVipLevel[i].Contains("_"))

            {

                date = userVipLevel[i].Split('_')[1];

            }

            else

            {

                userIsBuy = true;

            }

            foreach (var item in date)

            {

                // Characters between '/' and ':' are exactly '0' to '9'.
                if (item > '/' && item < ':')//数字

                {

                    isdate = false;

                }

            }

            if (isdate)

            {

                userIsBuy = true;

            }

        }

    }



    //距2019年1月1日的天数

    public static int Days

    {

        // Counts whole days from a fixed reference day, passed through TimeZone.ToLocalTime, to
        // now. Round-tripping Now through ToString and Parse drops the sub-second part before
        // subtracting.
        get

        {

            DateTime stime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(2019, 1, 1));

            DateTime now = DateTime.Now;

            DateTime Enow = DateTime.Parse(now.ToString());

            TimeSpan ts = Enow.Subtract(stime);

            return ts.Days;

        }

    }



    /// <summary>
    /// The flag survives only while Days is not past the day stored in isGuideRankTime. On the
    /// first read after that, it is cleared and the current Days is stored. Example: stored day 100
    /// and Days 101 give false and store 101.
    /// </summary>
    public static bool isGuideRank

    {

        get

        {

            bool isGuideRank = PlayerPrefs.GetInt("isGuideRank", 0) == 1;

            if (isGuideRank && Days > PlayerPrefs.GetInt("isGuideRankTime", 0))

            {

                //更新新手排名标识

                isGuideRank = false;

                PlayerPrefs.SetInt("isGuideRank", 0);

                PlayerPrefs.SetInt("isGuideRankTime", Days);

            }

            PlayerPrefs.Save();

            return isGuideRank;

        }

        // Writes only the flag; isGuideRankTime and the save are left to the getter.
        set

        {

            PlayerPrefs.SetInt("isGuideRank", value ? 1 : 0);

        }

    }



    //获取当前用户创建时间距离今天的天数

    public static int GetUserCreateDays()

    {

        // Create_Time must match the exact pattern or ParseExact throws. The +1 counts the
        // creation day itself: an account made 10 hours ago gives 0 whole days and returns 1.
        // Elapsed 24-hour spans are counted, not calendar days, so 30 hours returns 2.
        DateTime dt = DateTime.ParseExact(userInfo.Create_Time, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);



        TimeSpan numdate = DateTime.Now - dt;

        return numdate.Days + 1;

    }



    public static DateTime GetUserCreateTime()

    {

        DateTime dt = DateTime.ParseExact(userInfo.Create_Time, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);

        return dt;

    }



    public static bool IsOldUser()

    {

        DateTime dt = DateTime.ParseExact(userInfo.Create_Time, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);



        // Measured against network time, not the device clock; more than 23 hours counts as old,
        // so 23.5 hours already does.
        TimeSpan nowTime = SingleFramework<NetTimeManager> .Instance.NetNowTime - dt;

        return nowTime.TotalHours > 23;

    }



    /// <summary>

    /// 获取jd的整型值

    /// </summary>

    /// <param name="_jd"></param>

    /// <param name="defuatValue"></param>

    /// <returns></returns>

    public static int GetJsonDataToInt(JsonData _jd, int defuatValue = 0)

    {

        // Null, or any text that int.TryParse rejects such as "1.5" or "abc", yields defuatValue;
        // "12" yields 12.
        int result = 0;

        var jsStr = _jd == null ? string.Empty : _jd.ToString();

        if (int.TryParse(jsStr, out result))

        {

            return result;

        }

        return defuatValue;

    }



    /// <summary>

    /// 获取jd的字符串值

    /// </summary>

    /// <param name="_jd"></param>

    /// <param name="defuatValue"></param>

    /// <returns></returns>

    public static string GetJsonDataToString(JsonData _jd, string defuatValue = "")

    {

        // Only null falls back to defuatValue; any other node returns its ToString text.
        return _jd == null ? defuatValue : _jd.ToString();

    }



}
