/*
 * Collects the app's network addresses and two JSON conversion helpers in one static-heavy
 * MonoBehaviour. Base hosts and page links are plain mutable static fields. Each API endpoint is a
 * read-only property that joins one of the four base hosts with a fixed path every time it is
 * read, so reassigning a base host redirects every endpoint built on it. Two private coroutines
 * send a GET or a form POST through the WWW API and only log the reply. Two static helpers turn a
 * LitJson JsonData into an int or a string, with a fallback value when the data is missing or
 * unparsable.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Because the class derives from MonoBehaviour, its coroutines only run when started with
/// StartCoroutine on an instance attached to a GameObject; the static members need no instance.
/// </summary>
public class Http : MonoBehaviour
{
    //七牛的服务器
    public static string qiniu_Upload = "http://upload.qiniup.com";
    /// <summary>
    /// These folder-name strings are ordinary static fields, not readonly, so any code can
    /// overwrite them for the rest of the session.
    /// </summary>
    public static string RecordDirname = "RecordAudio";
    public static string BookPictureDirname = "BookPicture"; // 绘本图片

    #region api

    /// <summary>
    /// The endpoint properties read these hosts on every access instead of caching the result.
    /// Assigning a different host here, for example before the first request, therefore changes
    /// every endpoint that uses it without any other edit.
    /// </summary>
    public static string serverUrl = "https://api.learnapp.example";
    /// <summary>
    /// In this class only uploadUserFileUrl and PayUrl are built on serverUrl1.
    /// </summary>
    public static string serverUrl1 = "https://apit.learnapp.example";
    /// <summary>
    /// serverUrl2 backs the parkour, token, attendance, version, user-info, home_page and school
    /// endpoints; their paths mostly end with a slash, which is kept verbatim in the final address.
    /// </summary>
    public static string serverUrl2 = "https://v3.learnapp.example";
    /// <summary>
    /// apanserverUrl backs the energy-use endpoint and most of the endpoints from planTime onward.
    /// </summary>
    public static string apanserverUrl = "https://channel.learnapp.example";

    //微信登录验证
    public static string wechatLoginUrl { get { return serverUrl + "/login/index/wechatValidate"; } }
    //百度统计登录验证
    public static string appidLoginUrl { get { return serverUrl + "/login/index/appidLogin"; } }
    //华为绑定
    public static string huaweiBind { get { return serverUrl + "/user/index/huaweiBind"; } }
    //华为登录
    public static string huaweiLogin { get { return serverUrl + "/login/index/huaweiLogin"; } }
    //邀请验证
    public static string invitevalidateUrl { get { return serverUrl + "/login/index/invitevalidate"; } }
    //手机登录验证
    public static string mobilevalidateUrl { get { return serverUrl + "/login/index/mobilevalidate"; } }
    //手机号码登陆
    public static string mobileloginUrl { get { return serverUrl + "/login/index/mobilelogin"; } }
    //上传数据
    public static string uploaddata { get { return serverUrl + "/user/data/uploaddata"; } }
    //下载数据
    public static string downloaddata { get { return serverUrl + "/user/data/getalldata"; } }
    //用户绑定手机获取验证码
    public static string userMobilevalidateUrl { get { return serverUrl + "/user/index/mobilevalidate"; } }
    //用户绑定手机
    public static string mobileBindUrl { get { return serverUrl + "/user/index/mobilebind"; } }
    //用户解绑手机
    public static string mobileUnbindUrl { get { return serverUrl + "/user/index/mobileunbind"; } }
    //用户绑定微信
    public static string wechatBindUrl { get { return serverUrl + "/user/index/wechatbind"; } }
    //用户解绑微信
    public static string wechatUnbindUrl { get { return serverUrl + "/user/index/wechatunbind"; } }
    //编辑名字 年纪年级头像
    public static string editInfo { get { return serverUrl + "/user/index/edit"; } }
    //反馈
    public static string feedbackUrl { get { return serverUrl + "/user/index/feedback"; } }
    //反馈日志
    public static string uploadAnswersLog { get { return serverUrl + "/user/index/uploadlogfile"; } }
    //获取新人优惠券
    public static string getNewCouponUrl { get { return serverUrl + "/pay/pay/getnewcoupon"; } }
    /// <summary>
    /// Shares the same /pay/pay path prefix as getNewCouponUrl, so both follow serverUrl.
    /// </summary>
    public static string getAllCouponsUrl { get { return serverUrl + "/pay/pay/getallcoupons"; } }
    //设备激活
    public static string SetDeviceactivate { get { return serverUrl + "/login/index/deviceactivate"; } }
    //获取卡片
    public static string GetAllCardInfo { get { return serverUrl + "/report/report/getallcards"; } }
    //获取棋子数量
    public static string GetUserInfo { get { return serverUrl + "/user/index/getuserinfo"; } }
    //自定义报告
    public static string GetCustomReport { get { return serverUrl + "/report/report/getcard"; } }
    //分享信息记录
    public static string shareLog { get { return serverUrl + "/index/index/addshare"; } }
    //昆虫宝典
    public static string sunflowerdata { get { return serverUrl + "/user/index/sunflowerdata"; } }
    //获取游戏配置
    public static string allGameConfigdata { get { return serverUrl + "/index/index/alldata"; } }
    //删除更新后的数据
    public static string deluserdata { get { return serverUrl + "/user/index/deleteuser"; } }
    //激活用户批量打卡
    public static string uploadUserFileUrl { get { return serverUrl1 + "/user/index/uploaduserfile"; } }
    //充值
    public static string PayUrl { get { return serverUrl1 + "/pay/pay/pay_order"; } }
    //关闭推送
    public static string cancelpush { get { return serverUrl + "/user/index/cancelpush"; } }
    //一键登录
    public static string onekeylogin { get { return serverUrl + "/login/index/onekeylogin"; } }
    // 上传Excersie
    public static string uploadExercise { get { return serverUrl + "/report/report/uploadexercise"; } }
    //黑暗先锋接口
    public static string parkour_user_info { get { return serverUrl2 + "/api/parkour/parkour_user_info/"; } }
    //黑暗先锋接口(severUrl2)
    public static string parkour_user_info_update { get { return serverUrl2 + "/api/parkour/parkour_user_info_update/"; } }
    //黑暗先锋接口 排行榜数据(serverUrl2)
    public static string parkour_user_ranking { get { return serverUrl2 + "/api/parkour/parkour_user_ranking/"; } }
    //黑暗先锋接口 上传成绩(serverUrl2)
    public static string best_result_upload { get { return serverUrl2 + "/api/parkour/best_result_upload/"; } }
    //黑暗先锋接口 获取token(severUrl2)
    public static string get_token { get { return serverUrl2 + "/api/refresh_token/"; } }
    //黑暗先锋接口 使用能量接口(apanserverUrl)
    public static string patkour_set_energy { get { return apanserverUrl + "/v2_revision/add_used"; } }
    //接受考勤日志
    public static string Url_attendData { get { return string.Format("{0}//api/school/attend_class_info/", serverUrl2); } }

    //PC用户解绑更新
    public static string GetUpdateInfo { get { return serverUrl2 + "/api/get_version_info/"; } }
    //获取用户信息
    public static string newuserinfo { get { return serverUrl2 + string.Format( "/api/users/{0}/", Global.userInfo.UID); } }
    //每周计划的计时
    public static string planTime { get { return apanserverUrl + "/week_plan_times_new"; } }
    //获取课程
    public static string get_course_info { get { return apanserverUrl + "/v2_revision/get_course_info"; } }
    //获取已经购买的课程
    public static string get_lesson_buy { get { return apanserverUrl + "/v2_revision/get_lesson_buy"; } }
    // 完成课程
    public static string completeCourse { get { return apanserverUrl + "/week_plan_schedule/"; } }
    //获取测评结果
    public static string get_appraisal_result { get { return apanserverUrl + "/v2_revision/get_appraisal_result/"; } }
    //更新免费课程
    public static string update_free_course { get { return apanserverUrl + "/v2_revision/update_free_course"; } }
    //领取礼物
    public static string gift_redemption { get { return apanserverUrl + "/gift_redemption/"; } }
    //获取周计划进度，领取周计划奖励
    public static string getWeekPlanProgress { get { return apanserverUrl + "/week_plan_schedule/"; } }
    //获取课程能量结算数据
    public static string shareScore { get { return apanserverUrl + "/show_energy"; } }
    //获取购买订单总数
    public static string get_buy_order { get { return apanserverUrl + "/get_buy_order/"; } }
    /// <summary>
    /// No separator is added between host and path, so each path must begin with "/"; for example
    /// ranking reads as apanserverUrl + "/ranking/", trailing slash included, while moshu_energy
    /// has none.
    /// </summary>
    public static string moshu_energy { get { return apanserverUrl + "/moshu_energy"; } }
    /// <summary>
    /// Unlike moshu_energy, this path sits under the /v2_revision segment, so the two resolve to
    /// different addresses on the same host.
    /// </summary>
    public static string moshu_energy_new { get { return apanserverUrl + "/v2_revision/new_share_energy"; } }
    /// <summary>
    /// Getter-only properties like this cannot be reassigned; to move one endpoint alone you must
    /// edit its path string.
    /// </summary>
    public static string ranking { get { return apanserverUrl + "/ranking/"; } }
    public static string gift_view { get { return apanserverUrl + "/gift_view_new/"; } }
    public static string get_order_List { get { return apanserverUrl + "/get_order_List/"; } }
    //羽量等级解锁
    public static string keke_level { get { return apanserverUrl + "/energy_grade"; } }
    //  兑换羽量礼包
    public static string ExchangePacket { get { return apanserverUrl + "/new_course_code"; } }
    //羽量领取订单
    public static string new_view_schedule { get { return apanserverUrl + "/new_view_schedule"; } }
    //收集神秘卡片
    public static string View_Collection { get { return apanserverUrl + "/view_collection/"; } }
    //神秘卡片领取答题奖励
    public static string Receive_Award { get { return apanserverUrl + "/receive_award/"; } }
    //领取优惠券
    public static string Getreportslist { get { return apanserverUrl + "/new_all_records"; } }
    //优惠券300积分兑换券
    public static string activty_coupon { get { return apanserverUrl + "/activty_ticket"; } }
    /// <summary>
    /// These two coupon endpoints differ only in their path, and both follow apanserverUrl.
    /// </summary>
    public static string NewPlayerCoupon { get { return apanserverUrl + "/get_coupon_new_update"; } }
    public static string NewPlayerDoubleCoupon { get { return apanserverUrl + "/coupon_double_new_update"; } }
    /// <summary>
    /// drinkEnergy and extra_energy are flat paths directly under the host, with no version
    /// segment.
    /// </summary>
    public static string drinkEnergy { get { return apanserverUrl + "/drink_energy"; } }
    public static string extra_energy { get { return apanserverUrl + "/extra_energy"; } }
    //最强驿站
    public static string station_url { get { return apanserverUrl + "/station"; } }
    /// <summary>
    /// VideoView, ShopData and update_coupon_play are likewise rebuilt from apanserverUrl on every
    /// read.
    /// </summary>
    public static string VideoView { get { return apanserverUrl + "/video_energy"; } }
    public static string ShopData { get { return apanserverUrl + "/fullset"; } }
    public static string update_coupon_play { get { return apanserverUrl + "/v2_revision/update_coupon_play"; } }
    //获取活动数据
    public static string GetActivity { get { return apanserverUrl + "/activityprefabs"; } }
    //获取体验课信息
    public static string GetTrial_info { get { return apanserverUrl + "/v2_10_5/send_trial_info"; } }
    //获取背包信息
    public static string GetAllGiftInfo { get { return apanserverUrl + "/v2_11_0/gifts_all_info"; } }
    //上传谜底卡片
    public static string UploadFile { get { return apanserverUrl + "/v2_revision/user_upload_file"; } }
    //首页弹窗显示
    public static string home_course_show { get { return apanserverUrl + "/v2_revision/home_course_show"; } }

    //首页弹窗显示(severUrl2)
    public static string home_page { get { return serverUrl2 + "/api/home_page/"; } }
    //获取小助手信息
    public static string get_lesson_wechat { get { return apanserverUrl + "/v2_revision/get_lesson_wechat"; } }
    /// <summary>
    /// Resolves to apanserverUrl + "/new_all_info_api" with no trailing slash.
    /// </summary>
    public static string All_Api { get { return apanserverUrl + "/new_all_info_api"; } }
    // 获取微信列表信息
    public static string All_Wechat { get { return apanserverUrl + "/v2_11_5/new_wechat_list"; } }
    /// <summary>
    /// Returns the chapter-info path on the same host as the other apanserverUrl endpoints.
    /// </summary>
    public static string StageInfo { get { return apanserverUrl + "/zhangjie_info"; } }
    //贝壳岛地址
    public static string User_Address { get { return apanserverUrl + "/user_address"; } }
    //神秘岛地址
    public static string User_Address2 { get { return apanserverUrl + "/v2_10/mysterious_address"; } }
    /// <summary>
    /// Uses the versioned "/v2_10_5" segment, like Task_complete and mysterious_orders below.
    /// </summary>
    public static string Lucky_Draw { get { return apanserverUrl + "/v2_10_5/lucky_draw"; } }
    // 寻宝完成
    public static string Task_complete { get { return apanserverUrl + "/v2_10_5/task_complete"; } }
    // 完成订单
    public static string mysterious_orders { get { return apanserverUrl + "/v2_10_5/user_island_list"; } }
    // 教师端-我的班级
    public static string school_grade { get { return serverUrl2 + "/api/school/grade/"; } }
    // 教师端-班级中某班级的课程列表
    public static string school_lesson { get { return serverUrl2 + "/api/school/lesson/"; } }

    #endregion api

    #region url

    /// <summary>
    /// These link fields are set once when the type is initialized and do not depend on serverUrl
    /// or the other hosts; changing a host leaves them untouched. downloadUrl and downloadUrl2
    /// currently hold identical text.
    /// </summary>
    public static string downloadUrl = "http://httpdownload.learnapp.example/newreconline";
    public static string downloadUrl2 = "http://httpdownload.learnapp.example/newreconline";
    public static string downloadUrl3 = "http://www.learnapp.example/download/reconline";
    /// <summary>
    /// PicPrefix has no trailing slash, so anything appended to it needs to start with "/".
    /// </summary>
    public static string PicPrefix = "http://httpdownload.learnapp.example";
    /// <summary>
    /// Plain page address, returned as stored.
    /// </summary>
    public static string knowledgeGuideUrl = "https://wap.learnapp.example/knowledge-gui";
    //隐私链接
    public static string privacypolicy = "http://m.learnapp.example/teacherUserAgreement1";
    /// <summary>
    /// The second privacy-related link sits beside privacypolicy; each is a separate field, so they
    /// can be changed independently.
    /// </summary>
    public static string privacypolicy1 = "http://m.learnapp.example/teacherPrivacy1";
    //家长端链接
    public static string shareCardUrl = "http://wap.learnapp.example/get-card/"; // 家长端打开报告的url
    /// <summary>
    /// These help and activity pages are full addresses, not paths, and are returned exactly as
    /// stored.
    /// </summary>
    public static string help_index = "http://m.learnapp.example/help-index";
    public static string help_tea_index = "http://wap.learnapp.example/activity/payed";
    /// <summary>
    /// No query string is attached here, unlike classfeature and classexplain, which carry
    /// "?app=apan".
    /// </summary>
    public static string YX_activity = "http://m.learnapp.example/yxzt";
    //邀请好友
    public static string fission = "http://wap.learnapp.example/activity/fission?userId={0}&app=apan";
    /// <summary>
    /// This link uses a numeric address with an explicit port instead of the shared domain, so it
    /// is unaffected by any domain-level setting.
    /// </summary>
    public static string special_activity = "http://10.0.0.33:8081/special-activity1";
    /// <summary>
    /// Holds the full link to the anniversary quiz activity page.
    /// </summary>
    public static string anniversary = "http://wap.learnapp.example/activity/anniversary";//十一周年答题活动
    //补充链接
    //我要买
    public static string buy_page = "http://wap.learnapp.example/activity/buy-page1";
    //系统开课
    public static string buy_system_page = "http://wap.learnapp.example/activity/buy-system-page1";
    /// <summary>
    /// buy_system_page1 holds the same text as buy_system_page; they are separate fields, so
    /// reassigning one leaves the other unchanged.
    /// </summary>
    public static string buy_system_page1 = "http://wap.learnapp.example/activity/buy-system-page1";
    //课程特点H5
    public static string classfeature = "http://wap.learnapp.example/activity/classfeature?app=apan";
    //课程体系H5
    public static string classexplain = "http://wap.learnapp.example/activity/classexplain?app=apan";
   //中考数学
    public static string showpagex = "http://wap.learnapp.example/activity/showpagex";
    /// <summary>
    /// Like special_activity, this uses a numeric host and port rather than the shared domain.
    /// </summary>
    public static string experience_index = "http://10.0.0.40:8081/activity/experience-index";

    #endregion url

    //http请求
    IEnumerator SendGet(string _url)
    {
        // Creating the WWW starts the request at once; the yield below suspends the coroutine
        // until it finishes. A non-null error means failure and only the error is logged;
        // otherwise the response body is logged. The caller gets no result back.
        WWW www = new WWW(_url);
        yield return www;
        if (www.error != null)
            Debug.Log(www.error);
        else
            Debug.Log(www.text);
    }

    IEnumerator SendPost(string _url, WWWForm _wForm)
    {
        // Passing a WWWForm turns the request into a POST carrying the form fields; completion and
        // logging work as in SendGet.
        WWW www = new WWW(_url, _wForm);
        yield return www;
        if (www.error != null)
            Debug.Log(www.error);
        else
            Debug.Log(www.text);
    }
    #region LitJson.JsonData的扩展

    /// <summary>
    /// 对JsonData的扩展,从其中拿出int值，不存在的话会返回0
    /// </summary>
    /// <param name="_jd"> 被拿出的jsondata</param>
    /// <returns> </returns>
    public static int GetJsonDataToInt(JsonData _jd, int defuatValue = 0)
    {
        // The value is converted through its text and int.TryParse. A JsonData whose text is "42"
        // yields 42. Null, non-numeric text such as "abc", a decimal like "3.5", or a value beyond
        // int range such as "3000000000" all fail to parse and return defuatValue. TryParse writes
        // 0 into defuatValue2 on failure, but that value is discarded.
        var defuatValue2 = 0;
        var data2 = _jd == null ? string.Empty : _jd.ToString();
        if (int.TryParse(data2, out defuatValue2))
            return defuatValue2;
        return defuatValue;
    }

    /// <summary>
    /// 对JsonData的扩展,从其中拿出string值，不存在的话会返回空字符串
    /// </summary>
    /// <param name="_jd"> 被拿出的jsondata</param>
    /// <returns> </returns>
    public static string GetJsonDataToString(JsonData _jd, string defuatValue = "")
    {
        // Only a null argument yields defuatValue; any non-null JsonData is returned as its
        // ToString text, so the default is not applied to non-null values whose text is empty.
        var res = _jd == null ? defuatValue : _jd.ToString();
        return res;
    }

    #endregion LitJson.JsonData的扩展
}
