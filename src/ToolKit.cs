/*
 * Static helpers for a Unity learning game, shared across scenes. Navigation methods store a
 * target scene in loadName, move GameManager's selected level forward, save preferences and then
 * load the "loading" scene. The HTTP coroutines wrap UnityWebRequest: they add a JSON content type
 * and a bearer token, show and hide the ShowTip waiting indicator, and hand the finished request
 * to a callback, so the caller must run them with StartCoroutine. ReadNumber speaks a number by
 * chaining audio clips through DOVirtual delayed calls. The Lua wrappers take plain objects, cast
 * them to LuaFunction and call them from C# delegates.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using GameFramework;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Game;
using GameFramework.GameStructure;
using DG.Tweening;
using Spine.Unity;
using Umeng;
using XLua;
using LitJson;

    /// <summary>
    /// The XLua Hotfix attribute lets Lua patch these members at runtime. Almost all members are
    /// static and can be called without an instance; Start and Update are empty.
    /// </summary>
    [Hotfix]
    public class ToolKit : MonoBehaviour
    {
        public static int state;
        /// <summary>
        /// Set to the target scene name just before the "loading" scene is loaded by nextSceneName,
        /// nextSceneOverMonsterHouse, nextSceneWithLevelComplete and
        /// nextSceneWithLevelCompleteAndOtherScene.
        /// </summary>
        public static string loadName;
        public static LevelAbType PartShowType;
        /// <summary>
        /// Read only by nextSceneOverMonsterHouse: while it is -1, that method sends the player to
        /// the current level's NextSceneNameOverMonsterHouse scene instead of "MainParts".
        /// </summary>
        public static int worldIndex = -1;
        /// <summary>
        /// Gate for nextSceneWithLevelComplete. The method clears it on entry and nothing in this
        /// class sets it back to true, so later calls return at once until other code resets it.
        /// </summary>
        public static bool nextScene_bo=true;
        void Start()
        {
            
        }
        void Update()
        {
            
        }
        
        /// <summary>
        /// Coroutine that must be started with StartCoroutine. It tints the field's Image to a
        /// light red for 0.05 seconds and then back to white. The field must have an Image
        /// component on the same object.
        /// </summary>
        public static IEnumerator ColorChange(InputField i)
        {
            i.GetComponent<Image>().color = new Color32(221, 127, 127, 255);
            yield return new WaitForSeconds(0.05f);
            i.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        public static bool isWorldFirstPlay()
        {
            // True while the selected world is not marked Completed, so a world counts as "first
            // play" until its completion flag is set.
            return !Singleton<GameManager>.Instance.Worlds.Selected.Completed;
        }
        /// <summary>
        /// 主题课卡牌，没有，则为真
        /// </summary>
        public static bool isShowCard()
        {
            // An Invite code containing either prefix skips the ownership check and always returns
            // true.
            if (Global.userInfo.Invite.Contains("GM_") || Global.userInfo.Invite.Contains("MM_")) { return true; }
            // The card id is "KP_" plus the selected world's number. For world 4 with CardSum
            // "KP_3,KP_5", "KP_4" is not found, so the method returns true.
            string tmpid = "KP_" + Singleton<GameManager>.Instance.Worlds.Selected.number;
            string cards = Singleton<GameManager>.Instance.Player.CardSum;
            // RemoveEmptyEntries drops the blanks left by stray or trailing commas, so
            // "KP_3,,KP_5," still yields two ids. An empty CardSum yields no ids, and the method
            // returns true.
            string[] cardarr=cards.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int cardindex=Array.IndexOf<string>(cardarr, tmpid);
            if (cardindex == -1) { return true; }
            return false;
        }
        /// <summary>
        /// 主题课礼包，没有，则为真
        /// </summary>
        public static bool isShowGift()
        {
            if (Global.userInfo.Invite.Contains("GM_") || Global.userInfo.Invite.Contains("MM_")) { return true; }
            // Same test as isShowCard, but it looks for the "TB_" id in the player's GiftSum list.
            string gifts = Singleton<GameManager>.Instance.Player.GiftSum;
            string[] giftarr = gifts.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int giftindex = Array.IndexOf<string>(giftarr, "TB_" + Singleton<GameManager>.Instance.Worlds.Selected.number);
            if (giftindex == -1) { return true; }
            return false;
        }
        public static void nextSceneName(string name)
        {
            // A request for "Teacher_Hall" is redirected to the last menu scene stored in
            // Global.setting. Every other name is used as given.
            if (name.Equals("Teacher_Hall")) {
                loadName = Global.setting.lastMenuSceneName;
            } else {
                loadName = name;
            }
            SceneManager.LoadScene("loading");
        }
        public static void nextSceneOverMonsterHouse()
        {
            // The current level is captured before the loop, so the scene name used below comes
            // from the level being finished, not from a skipped one.
            CustomLevel customLevel = Singleton<GameManager>.Instance.Levels.Selected as CustomLevel;
            CustomLevel nextLevel = Singleton<GameManager>.Instance.Levels.GetNextItem() as CustomLevel;
            // Steps past consecutive monster levels. Selected is moved each time so that the next
            // GetNextItem call returns the level after it. For levels A, M1, M2, B with A
            // selected, Selected ends on M2 and nextLevel is B.
            while (nextLevel.ismonster) {
                Singleton<GameManager>.Instance.Levels.Selected = nextLevel;
                nextLevel = Singleton<GameManager>.Instance.Levels.GetNextItem() as CustomLevel;
            }
            // Either the world has not been completed yet or no world index is set. In both cases
            // the level's own follow-up scene is used; otherwise the player returns to
            // "MainParts".
            if (isWorldFirstPlay()||worldIndex==-1) {
                loadName = customLevel.NextSceneNameOverMonsterHouse;
            } else {
                loadName = "MainParts";
            }
            // This runs while Selected still points at the last skipped level, or at the original
            // level when none were skipped. It comes before Selected is moved to nextLevel below.
            GameHelper.ProcessCurrentLevelComplete(false);
            Singleton<GameManager>.Instance.Levels.Selected = nextLevel;
            nextLevel.Watched = true;
            GameFramework.Preferences.PreferencesFactory.Save();
            SceneManager.LoadScene("loading");
            
        }
        /// <summary>
        /// 完成当前关卡并进入下一关
        /// </summary>
        public static void nextSceneWithLevelComplete(bool isLevelComplete, bool toMonster=false)
        {
            // Guards against a second call, for example a double tap, starting a second
            // transition.
            if (!nextScene_bo) { return; }
            nextScene_bo = false;
            
            CustomLevel preLevel = Singleton<GameManager>.Instance.Levels.Selected as CustomLevel;
            // Non-monster levels finish the level first and then branch on the next item. Monster
            // levels skip completion processing and pick a panel or the next monster level.
            if (!preLevel.ismonster)//学习小岛 -》
            {
                // The next item is read before ProcessCurrentLevelComplete runs, so it is the
                // successor of the level that was just played.
                CustomLevel nextLevel = Singleton<GameManager>.Instance.Levels.GetNextItem() as CustomLevel;
                GameHelper.ProcessCurrentLevelComplete(toMonster);
                // No next level ends the sequence. The player goes back to the teacher hall, or to
                // MonsterHouse when that was the last menu scene, through the redirect in
                // nextSceneName's rule applied by the loading scene.
                if (nextLevel == null)
                {
                    ToolKit.loadName = "Teacher_Hall";
                    if (Global.setting.lastMenuSceneName.Equals("MonsterHouse")) {
                        ToolKit.loadName = "MonsterHouse";

                    }
                    UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
                }
                else if (nextLevel.leveltype == 2)
                {
                    SingleFrameworkWithPrefab<OverUI>.simpleShow();
                }
                else
                {
                    // The target scene comes from the finished level's nextscenename. The next
                    // level is then selected, marked watched and saved before loading.
                    ToolKit.loadName = preLevel.nextscenename;
                    Singleton<GameManager>.Instance.Levels.Selected = nextLevel;
                    nextLevel.Watched = true;
                    GameFramework.Preferences.PreferencesFactory.Save();
                    SceneManager.LoadScene("loading");
                }
            }
            else//怪兽屋
            {
                CustomLevel nextLevel = Singleton<GameManager>.Instance.Levels.GetNextItem() as CustomLevel;
                //最后一关
                if (nextLevel==null) {
                    // Class type 2 uses NewContinuePanel and any other value uses OverPanelUI. The
                    // same choice is made again below when the next level belongs to another
                    // scroll view.
                    if (Global.userInfo.CurrentClassType == 2) {
                        SingleFrameworkWithPrefab<NewContinuePanel>.simpleShow();
                    } else {
                        SingleFrameworkWithPrefab<OverPanelUI>.simpleShow();
                    }
                    return;
                }
                //玩完怪兽屋下了一个课
                if (nextLevel.belongToScollViewIndex != BelongToScollView.怪兽屋_1) {
                    if (Global.userInfo.CurrentClassType == 2) {
                        SingleFrameworkWithPrefab<NewContinuePanel>.simpleShow();
                    } else {
                        SingleFrameworkWithPrefab<OverPanelUI>.simpleShow();
                    }
                }else{//进行下一关
                    ToolKit.loadName = preLevel.nextscenename;
                    Singleton<GameManager>.Instance.Levels.Selected = nextLevel;
                    nextLevel.Watched = true;
                    GameFramework.Preferences.PreferencesFactory.Save();
                    SceneManager.LoadScene("loading");
                }
            }
        }
        /// <summary>
        /// 直接进入该关，指定关卡Scene
        /// </summary>
        public static void nextSceneWithLevelCompleteAndOtherScene(string Name)
        {
            // Unlike nextSceneWithLevelComplete, this method neither checks nextScene_bo nor calls
            // ProcessCurrentLevelComplete. It only selects the next level, marks it watched, saves
            // and loads the named scene.
            CustomLevel preLevel = Singleton<GameManager>.Instance.Levels.Selected as CustomLevel;
            CustomLevel nextLevel = Singleton<GameManager>.Instance.Levels.GetNextItem() as CustomLevel;
            ToolKit.loadName = Name;
            Singleton<GameManager>.Instance.Levels.Selected = nextLevel;
            nextLevel.Watched = true;
            GameFramework.Preferences.PreferencesFactory.Save();
            SceneManager.LoadScene("loading");
        }

        /// <summary>
        /// GET coroutine. The bearer header is added only when a user token is set. The callback
        /// receives the request on every outcome, and the waiting indicator is hidden after the
        /// send whatever showTip was.
        /// </summary>
        public static IEnumerator GetHttp(string _url, Action<UnityWebRequest> fun, bool showTip = true)
        {
            using (UnityWebRequest webRequest = UnityWebRequest.Get(_url))
            {
                webRequest.method = "GET";
                webRequest.SetRequestHeader("Content-Type", "application/json");
                if (Global.userInfo.UserToken != string.Empty)
                {
                    webRequest.SetRequestHeader("Authorization", "Bearer " + Global.userInfo.UserToken);
                }
                if(showTip)SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
                yield return webRequest.SendWebRequest();

                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                // On a network error the callback is still invoked, as it is for HTTP error codes,
                // so it must check the result itself.
                if (webRequest.isNetworkError)
                {
                    Debug.Log(webRequest.error + "_url" + _url);
                    fun(webRequest);
                }
                else
                {
                    // A response code other than 200 still reaches the callback with its body, so
                    // callers tell success from failure through responseCode.
                    if (webRequest.responseCode == 200) {
                        U.LogWarning("data===>>>  " + webRequest.downloadHandler.text);
                    } else {
                        U.LogWarning(_url+ "error===>>>  "+ webRequest.responseCode + "<>" + webRequest.downloadHandler.text);
                    }
                    fun(webRequest);
                }
                webRequest.Dispose();
            }
        }
        /// <summary>
        /// POST coroutine that serialises parame to JSON with LitJson. It writes default keys into
        /// the caller's Hashtable before sending, so that table is modified and keeps those keys
        /// after the call.
        /// </summary>
        public static IEnumerator PostHttp(string _url,Hashtable parame, Action<UnityWebRequest> fun, bool showTip = true)
        {
            // Each default is added only when its key is missing, so a value the caller supplies
            // always wins over the global one.
            if (!parame.ContainsKey("version"))
            {
                parame.Add("version", Global.version);
            }
            if (!parame.ContainsKey("market"))
            {
                parame.Add("market", Global.market);
            }
            // user_id is filled in only when a UID is known. With no logged-in user the key is
            // left out entirely.
            if (!parame.ContainsKey("user_id")&&!string.IsNullOrEmpty(Global.userInfo.UID))
            {
                parame.Add("user_id", Global.userInfo.UID);
            }
            if (!parame.ContainsKey("device_id"))
            {
                // The device id falls back to SystemInfo.deviceUniqueIdentifier when DataManager's
                // idfa is null, empty or equal to the zeroed GUID string tested here.
                if(SingleFramework<DataManager>.Instance.idfa== "00000000-0000-0000-0000-000000000000"|| SingleFramework<DataManager>.Instance.idfa==null || SingleFramework<DataManager>.Instance.idfa==string.Empty)
                    parame.Add("device_id", SystemInfo.deviceUniqueIdentifier);
                else
                    parame.Add("device_id", SingleFramework<DataManager>.Instance.idfa);
            }
            if (!parame.ContainsKey("platform"))
            {
                parame.Add("platform", "App");
            }
            string jsonStr = LitJson.JsonMapper.ToJson(parame);
            U.Log(_url+"<><><><>"+jsonStr);

            using (UnityWebRequest webRequest = new UnityWebRequest(_url, "POST"))
            {
                webRequest.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(jsonStr));
                webRequest.downloadHandler = new DownloadHandlerBuffer();
                webRequest.SetRequestHeader("Content-Type", "application/json");
                if (Global.userInfo.UserToken != string.Empty)
                {
                    webRequest.SetRequestHeader("Authorization", "Bearer " + Global.userInfo.UserToken);
                }
                if (showTip) SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
                yield return webRequest.SendWebRequest();
                if (showTip) SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                // Only status 200 is treated as data. Every other code, including a network
                // failure that leaves responseCode at 0, goes to the error branch. The callback
                // then runs for both when one is supplied.
                if (webRequest.responseCode == 200)
                {
                    U.LogWarning("data===>>>  " + webRequest.downloadHandler.text);
                }
                else
                {
                    U.LogWarning(_url + "=<=error===>>>  " + webRequest.responseCode + " " + webRequest.downloadHandler.text);
                }
                if (fun!=null) fun(webRequest);
                webRequest.Dispose();
            }
        }
        /// <summary>
        /// Draws from min..max inclusive without repeats. The pool is held in the caller's list
        /// through ref and refilled once it is empty. For min 1 and max 3, three calls return 1, 2
        /// and 3 in some order, and the fourth call refills the pool.
        /// </summary>
        public static int LimetRandom(ref List<int> list, int min, int max)
        {
            if (list == null) { list = new List<int>(); }
            // If min is greater than max, the refill adds nothing, Range(0, 0) returns 0, and
            // list[0] throws.
            if (list.Count == 0) {
                for (int i = min; i <= max; i++) {
                    list.Add(i);
                }
            }
            int ii = UnityEngine.Random.Range(0, list.Count);
            int n = list[ii];
            list.RemoveAt(ii);
            return n; 
        }
        /// <summary>
        /// Same request as PostHttp, but it sends parame exactly as given, without adding version,
        /// market, user or device keys.
        /// </summary>
        public static IEnumerator SimplePostHttp(string _url, Hashtable parame, Action<UnityWebRequest> fun, bool showTip = true)
        {
            string jsonStr = LitJson.JsonMapper.ToJson(parame);

            using (UnityWebRequest webRequest = new UnityWebRequest(_url, "POST"))
            {
                webRequest.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(jsonStr));
                webRequest.downloadHandler = new DownloadHandlerBuffer();
                webRequest.SetRequestHeader("Content-Type", "application/json");
                if (Global.userInfo.UserToken != string.Empty)
                {
                    webRequest.SetRequestHeader("Authorization", "Bearer " + Global.userInfo.UserToken);
                }
                if (showTip) SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting();
                yield return webRequest.SendWebRequest();
                if (showTip) SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                if (webRequest.responseCode == 200)
                {
                    U.LogWarning("data===>>>  " + webRequest.downloadHandler.text);
                }
                else
                {
                    U.LogWarning(_url + "=<=error===>>>  " + webRequest.responseCode + " " + webRequest.downloadHandler.text);
                }
                if (fun != null) fun(webRequest);
                webRequest.Dispose();
            }
        }
        #region 语音资源
        
        /// <summary>
        /// Splits num into its last five decimal places and plays the ten-thousand and thousand
        /// clips first. Each clip waits for the previous one's length before the next starts, and
        /// callBack runs after the last clip. Digits beyond the fifth place are ignored.
        /// </summary>
        public static void ReadNumber(int num, Action callBack)
        {
            string str = num.ToString();
            // The digit at each place is read from the end of the string, and missing places count
            // as 0. For 305, geWei is 5, shiWei is 0, baiWei is 3, and the higher places are 0.
            int geWei = int.Parse(str[str.Length - 1].ToString());
            int shiWei = int.Parse(str.Length - 2 >= 0 ? str[str.Length - 2].ToString() : 0.ToString());
            int baiWei = int.Parse(str.Length - 3 >= 0 ? str[str.Length - 3].ToString() : 0.ToString());
            int qianWei = int.Parse(str.Length - 4 >= 0 ? str[str.Length - 4].ToString() : 0.ToString());
            int wanWei = int.Parse(str.Length - 5 >= 0 ? str[str.Length - 5].ToString() : 0.ToString());
            
            
            // A non-zero ten-thousands digit always plays the clip named "10000", whatever that
            // digit's value is.
            if (wanWei != 0)
            {
                AudioClip audioClip = Resources.Load("Audio/Numbers/" + "10000") as AudioClip;
                Singleton<GameManager>.Instance.PlayEffect(audioClip);
                DOVirtual.DelayedCall(audioClip.length, () =>{
                    if (qianWei != 0)
                    {
                        AudioClip qianClip = Resources.Load("Audio/Numbers/" + qianWei * 1000) as AudioClip;
                        Singleton<GameManager>.Instance.PlayEffect(qianClip);
                        DOVirtual.DelayedCall(qianClip.length, () => {
                            // A number that ends in three zeros stops after the thousands clip.
                            // For 3000, clip 3000 plays and callBack runs without calling the
                            // lower-place overload.
                            if (baiWei == 0 && shiWei == 0 && geWei == 0) callBack(); else ReadNumber(geWei, shiWei, baiWei, callBack);
                        });
                    }
                    else
                    {
                        if (baiWei == 0 && shiWei == 0 && geWei == 0) callBack(); else ReadNumber(geWei, shiWei, baiWei, callBack);
                    }
                });
            }
            else if (qianWei != 0)
            {
                AudioClip audioClip = Resources.Load("Audio/Numbers/" + qianWei * 1000) as AudioClip;
                Singleton<GameManager>.Instance.PlayEffect(audioClip);
                DOVirtual.DelayedCall(audioClip.length, () =>{
                    if (baiWei == 0 && shiWei == 0 && geWei == 0) callBack(); else ReadNumber(geWei, shiWei, baiWei, callBack);
                });
            }
            else
            {
                ReadNumber(geWei, shiWei, baiWei, callBack);
            }
        }
        /// <summary>
        /// Speaks the hundreds, tens and units. A zero tens digit between a non-zero hundreds digit
        /// and a non-zero unit plays clip "0". For 305 the clips are 300, 0 and 5; for 340 they are
        /// 300 and 40; for 300 only 300 plays.
        /// </summary>
        private static void ReadNumber(int geWei, int shiWei, int baiWei, Action callBack)
        {
            if (baiWei != 0)
            {
                AudioClip audioClip = Resources.Load("Audio/Numbers/" + baiWei * 100) as AudioClip;
                Singleton<GameManager>.Instance.PlayEffect(audioClip);
                DOVirtual.DelayedCall(audioClip.length, () => {
                    // Nothing remains after the hundreds clip, so the chain ends here without
                    // playing a zero clip.
                    if (shiWei == 0 && geWei == 0)
                    {
                        callBack();
                        return;
                    }
                    AudioClip audioClip1;
                    if (shiWei == 0)
                    {
                        audioClip1 = Resources.Load("Audio/Numbers/" + 0) as AudioClip;
                    }
                    else
                    {
                        audioClip1 = Resources.Load("Audio/Numbers/" + shiWei * 10) as AudioClip;
                    }
                    Singleton<GameManager>.Instance.PlayEffect(audioClip1);
                    DOVirtual.DelayedCall(audioClip1.length, () => {
                        if (geWei == 0)
                        {
                            callBack();
                            return;
                        }
                        AudioClip audioClip2 = Resources.Load("Audio/Numbers/" + geWei) as AudioClip;
                        Singleton<GameManager>.Instance.PlayEffect(audioClip2);
                        DOVirtual.DelayedCall(audioClip2.length, () => {
                            callBack();
                            return;
                        });
                    });
                });
            }
            else
            {
                // No hundreds digit: the tens clip is shiWei * 10. For 47 the clips are 40 and 7;
                // for 40 only 40 plays.
                if (shiWei != 0)
                {

                    AudioClip audioClip1 = Resources.Load("Audio/Numbers/" + shiWei*10) as AudioClip;
                    Singleton<GameManager>.Instance.PlayEffect(audioClip1);
                    DOVirtual.DelayedCall(audioClip1.length, () => {
                        if (geWei == 0)
                        {
                            callBack();
                            return;
                        }
                        AudioClip audioClip2 = Resources.Load("Audio/Numbers/" + geWei) as AudioClip;
                        Singleton<GameManager>.Instance.PlayEffect(audioClip2);
                        DOVirtual.DelayedCall(audioClip2.length, () => {
                            callBack();
                            return;
                        });
                    });
                }
                else
                {
                    // This is also the path for num = 0. Round thousands stop after the thousands
                    // clip and never reach here.
                    AudioClip audioClip = Resources.Load("Audio/Numbers/" + geWei) as AudioClip;
                    Singleton<GameManager>.Instance.PlayEffect(audioClip);
                    DOVirtual.DelayedCall(audioClip.length, () => {
                        callBack();
                        return;
                    });
                }
            }
        }
        #endregion

        #region 资源匹配
        /// <summary>
        /// 根据learningBook返回 仓库名
        /// </summary>
        public static string GetStageByPId(int pid)
        {
            // Maps a price id to a stage name. Ids 1, 27 and 44 have entries, and any other id
            // falls back to "一年级". GetBookId is the reverse mapping.
            if (pid == 1)
            {
                return "一年级";
            }
            else if (pid == 27)
            {
                return "幼升小";
            }
            else if (pid == 44)
            {
                return "二年级";
            }
            return "一年级";
        }

        #region Lua 辅助

        /// <summary>
        /// Wraps a Lua function as a Button click listener that passes the clicked GameObject to
        /// Lua. The same UnityAction is returned even when go has no Button, so the caller can keep
        /// it and remove it later.
        /// </summary>
        public static UnityAction AddBtnClick(GameObject go, object luafuc)
        {
            Button btn = go.GetComponent<Button>();
            UnityAction unityAction = new UnityAction(() =>
            {
                // The cast runs on each click rather than once at registration, so an object that
                // is not a LuaFunction only fails when the button is pressed.
                LuaFunction ltest = (LuaFunction)luafuc;
                ltest.Call(go);
            });
            if (btn)
            {
                btn.onClick.AddListener(unityAction);
            }
            return unityAction;
        }

        /// <summary>
        /// Removes only the listeners added at runtime through AddListener. RemoveAllListeners
        /// leaves listeners wired in the Inspector in place.
        /// </summary>
        public static void RemoveBtnAllClick(GameObject go)
        {
            Button btn = go.GetComponent<Button>();
            if (btn)
            {
                btn.onClick.RemoveAllListeners();
            }
        }

        //增加一个重载，用于产生一定范围内的随机数
        public static int Random(int min, int max)
        {
            // Unity's int Range excludes max: Random(1, 4) returns 1, 2 or 3.
            return UnityEngine.Random.Range(min, max);
        }
        //增加一个重载，用于产生一定范围内的随机数
        public static float Random(float min, float max)
        {
            // The float overload includes max, so Random(0f, 1f) can return 1.
            return UnityEngine.Random.Range(min, max);
        }
        /// <summary>
        /// 延时函数
        /// </summary>
        public static Tween DelayedCall(float delayed,  object luafuc)
        {
            // A null Lua function schedules nothing and returns null. Otherwise the tween is
            // returned so the caller can kill it before it fires.
            if (luafuc == null) return null;
            Tween tween= DOVirtual.DelayedCall(delayed, () => {
               
                LuaFunction ltest = (LuaFunction)luafuc;
                if(ltest != null)
                    ltest.Call();
            });
            return tween;
        }

        /// <summary> 救助按钮 </summary>
        public static void AddUIMenuControlHelp(object luafuc)
        {
            // The help callback is replaced, not added to, and only while the UIMenuControl panel
            // is shown. When the panel is not shown the call does nothing.
            if (SingleFrameworkWithPrefab<UIMenuControl>.isSimpleShow())
            {
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help = (UnityEngine.Transform _transform, bool _bool) =>
                {
                    LuaFunction ltest = (LuaFunction)luafuc;
                    ltest.Call(_transform, _bool);
                };
            }
        }

        public static void RemoveUIMenuControlHelp()
        {
            if (SingleFrameworkWithPrefab<UIMenuControl>.isSimpleShow())
            {
                // Unsubscribes each entry of the invocation list one by one, which clears every
                // handler, including ones not set through AddUIMenuControlHelp.
                Delegate[] actions = SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help.GetInvocationList();
                for (int i = 0; i < actions.Length; i++)
                {
                    SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= (Action<Transform, bool>)actions[i];
                }
            }
        }
        #endregion

        /// <summary> 播放改变spine动画 </summary>
        public static void ChangeSpineAnim(GameObject obj, string changeAnimName, string normalAnimName)
        {
            // The GameObject must carry a SkeletonGraphic. The null check covers only a missing
            // AnimationState on it.
            Spine.AnimationState spineSprite = obj.GetComponent<SkeletonGraphic>().AnimationState;
            if (spineSprite == null)
            {
                return;
            }
            // Track 0 plays the change animation once. The normal animation is queued with a delay
            // of 0, which in Spine starts it when the queued entry ahead of it ends, and then
            // loops it.
            spineSprite.SetAnimation(0, changeAnimName, false);
            spineSprite.AddAnimation(0, normalAnimName, true, 0f);
        }

        public static void ChangeRigiddody2d_BodyType(Rigidbody2D _rig2d, RigidbodyType2D _bodyType)
        {
            Debug.Log("改变刚体类型......" + _bodyType);
            _rig2d.bodyType = _bodyType;
        }

        public static void AddForceForRigidbody2D(Rigidbody2D _rig2d, Vector2 _force, int _mode = 99)
        {
            Debug.Log("添加一个力......" + _mode);
            // The default of 99 uses AddForce's default mode, 0 selects Force, and every other
            // value selects Impulse. So _mode 1 or -1 both apply an impulse.
            if (_mode == 99)
            {
                _rig2d.AddForce(_force);
            }
            else
            {
                ForceMode2D forceMode = ForceMode2D.Force;
                if (_mode == 0)
                {
                    forceMode = ForceMode2D.Force;
                }
                else
                {
                    forceMode = ForceMode2D.Impulse;
                }
                _rig2d.AddForce(_force, forceMode);
            }
        }

        /// <summary> 改变渐变的值 </summary>
        public static void DG_DOFade(Transform _trans, float _endValue, float _duration = 1.0f, bool _isImage = true, object luafuc = null)
        {
            LuaFunction func;
            if (luafuc != null)
                func = (LuaFunction)luafuc;
            else
                func = null;

            // _isImage selects whether an Image or a CanvasGroup is faded. When the chosen
            // component is missing, the method returns without tweening and the Lua callback never
            // runs.
            if (_isImage)
            {
                Image _image = _trans.GetComponent<Image>();
                if (_image == null) return;
                // A linear ease is set explicitly. The Lua callback, if any, runs once when the
                // fade completes.
                _image.DOFade(_endValue, _duration).SetEase(Ease.Linear).OnComplete(() =>
                {
                    if (func != null)
                        func.Call();
                });
            }
            else
            {
                CanvasGroup _canvas = _trans.GetComponent<CanvasGroup>();
                if (_canvas == null) return;
                _canvas.DOFade(_endValue, _duration).SetEase(Ease.Linear).OnComplete(() =>
                {
                    if (func != null)
                        func.Call();
                });
            }
        }

        /// <summary>
        /// Tweens the Image fill amount with DOTween's default ease. A null Image does nothing, and
        /// the optional Lua function is called on completion.
        /// </summary>
        public static void DG_DOFillAmount(Image _image, float _endValue, float _duration, object luafuc = null)
        {
            if (_image != null)
            {
                LuaFunction func = null;
                if (luafuc != null)
                {
                    func = (LuaFunction)luafuc;
                }

                _image.DOFillAmount(_endValue, _duration).OnComplete(() =>
                {
                    if (func != null)
                    {
                        func.Call();
                    }
                });
            }
        }

        public static void C_PointEvent(GameObject _obj, C_TriggerType_Point _pointType, object luafuc)
        {
            // Registers through C_EventTrigger and forwards the PointerEventData to the Lua
            // function on each event of the given pointer type.
            C_EventTrigger.Add_PointEvent(_obj, _pointType, (PointerEventData p) =>
            {
                LuaFunction ltest = (LuaFunction)luafuc;
                if(ltest != null)
                    ltest.Call(p);
            });
        }
        #endregion

        /// <summary> 时间轴：从公元1970年1月1日8时0分0秒 开始 到现在time 的秒数 </summary>
        public static int ConvertDateTimeToInt(System.DateTime time)
        {
            // Epoch midnight without a DateTimeKind is treated as UTC and converted to device
            // local time. Subtracting it from a local time therefore gives seconds since the Unix
            // epoch, and the result is cut to int.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return (int)(time - startTime).TotalSeconds;
        }
        /// <summary> 字符串 到 Data 类型 </summary>
        public static DateTime ConvertStringToDateTime(string timeStamp)
        {
            // The string must parse as a double in the current culture, and Double.Parse throws
            // otherwise.
            return ConvertTimeStampToDateTime(Double.Parse(timeStamp));
        }
        /// <summary> 秒 到 时间 天 时 分 秒 的转换 </summary>
        public static DateTime ConvertTimeStampToDateTime(double timeStamp)
        {
            DateTime dateTime = System.DateTime.MinValue;
            //东八区,增加8个小时的秒数
            dateTime = new DateTime(1970, 1, 1).AddSeconds(timeStamp + 8 * 3600);

            return dateTime;
        }
        /// <summary> 检查注册姓名 </summary>
        public static bool ChackName(string name)
        {
            for (int i = 0; i < name.Length; i++)
            {
                // Accepts only characters whose UTF-16 code lies between 19968 and 40891
                // inclusive. Letters, digits and spaces fail, and an empty string passes.
                if ((int)name[i] < 19968 || (int)name[i] > 40891)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary> 检验密码 </summary>
        public static bool ChackPassword(string password)
        {
            //1、检查是否含有数字
            Regex reg1 = new Regex(@"[0-9]");
            //2、检查是否含有小写字母
            Regex reg2 = new Regex(@"[a-z]");
            //3、检查是否含有特殊字符
            Regex reg3 = new Regex(@"(?=([!-~]+)[^a-zA-Z0-9])");
            //4、检查是否含有大写字母
            Regex reg4 = new Regex(@"[A-Z]");
            // All four patterns must match. The special-character pattern needs a non-alphanumeric
            // character with at least one printable ASCII character before it, so "Ab1!" passes
            // but "!Ab1" does not.
            return reg1.IsMatch(password) && reg2.IsMatch(password) && reg3.IsMatch(password) && reg4.IsMatch(password);
        }
        /// <summary> 友盟自定义事件 </summary>
        public static void UM_Event(string eventName)
        {
            // Null or empty event names are dropped before anything is logged or sent to Umeng
            // Analytics.
            if (string.IsNullOrEmpty(eventName))
            {
                return;
            }
            U.Log("触发 >>>>>>>>>>>>>>>>>>>>>" + eventName);
            Analytics.Event(eventName);
        }
        /// <summary> 当前应用程序的版本比较 </summary>
        public static VersionsCompare CompareAppV(string appv2)
        {
            // Equal-length versions are compared as strings with string.Compare. A longer version
            // string is newer and a shorter one older, so "1.2.10" ranks newer than "1.2.9", and
            // "1.3.0" beats "1.2.9" by string order.
            if (Global.userInfo.AppV.Length == appv2.Length)
            {
                int flag = string.Compare(Global.userInfo.AppV, appv2);
                if (flag == 0)
                {
                    return VersionsCompare.与目标版本相同;
                }
                else if (flag > 0)
                {
                    return VersionsCompare.比目标版本新;
                }
                else if (flag < 0)
                {
                    return VersionsCompare.比目标版本老;
                }
            }
            else if (Global.userInfo.AppV.Length > appv2.Length)
            {
                return VersionsCompare.比目标版本新;
            }
            else if (Global.userInfo.AppV.Length < appv2.Length)
            {
                return VersionsCompare.比目标版本老;
            }

            return VersionsCompare.比目标版本老;
        }
        /// <summary> 获取键盘高度 </summary>
        public static float GetKeyboardHight()
        {
            // Works only on Android, through JNI calls into the UnityPlayer view. It also sets
            // TouchScreenKeyboard.hideInput as a side effect.
            float keyboardHei = 0f;
            TouchScreenKeyboard.hideInput = true;
            using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity").Get<AndroidJavaObject>("mUnityPlayer").Call<AndroidJavaObject>("getView");
                using (AndroidJavaObject Rct = new AndroidJavaObject("android.graphics.Rect"))
                {
                    unityActivity.Call("getWindowVisibleDisplayFrame", Rct);
                    // Keyboard height is the screen height minus the visible frame height, scaled
                    // up. With a 1920 screen and a 1200 visible frame, the result is 720 × 1.3 =
                    // 936.
                    keyboardHei = ((float)Screen.height - (float)Rct.Call<int>("height")) * 13f / 10f;   //乘以1.3系数
                }
            }
            return keyboardHei;
        }

        /// <summary> 根据章节获取bookID </summary>
        public static int GetBookId(string stage)
        {
            // The reverse of GetStageByPId: any stage name other than the two listed maps to book
            // 1.
            if (stage == "幼升小")
            {
                return 27;
            }
            else if (stage == "二年级")
            {
                return 44;
            }
            else
            {
                return 1;
            }
        }
        /// <summary> 根据章节获取PlayerId </summary>
        public static int GetPlayerId(string stage)
        {
            if (stage == "幼升小")
            {
                return 3;
            }
            else if (stage == "二年级")
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }


        public static void DestroyImmediateAllChild(Transform target)
        {
            // Walks the children from the last index down, so each removal leaves the indices
            // still to visit unchanged.
            for (int i = target.childCount - 1; i >= 0; i--)
            {
                GameObject.DestroyImmediate(target.GetChild(i).gameObject);
            }
        }

        public static void DestroyAllChild(Transform target)
        {
            for (int i = target.childCount - 1; i >= 0; i--)
            {
                // Destroy is deferred to the end of the frame, so childCount and the children stay
                // visible to code running later in the same frame.
                GameObject.Destroy(target.GetChild(i).gameObject);
            }
        }
        /// <summary> 获取一年中的第几周 </summary>
        public static int GetWeekOfYear(DateTime dt)
        {
            GregorianCalendar gc = new GregorianCalendar();
            // Under the FirstDay rule, week 1 is the week that contains the first day of the year,
            // with weeks starting on Monday, so that week may be shorter than seven days.
            int weekOfYear = gc.GetWeekOfYear(dt, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
            return weekOfYear;
        }
        /// <summary> 获取字符串长度 </summary>
        public static int GetStringLength(string str)
        {
            // ASCIIEncoding turns each character it cannot encode into '?' (byte 63), and those
            // characters are counted as 2. "ab汉" becomes 97, 98, 63 and gives 4. A literal '?'
            // also counts as 2.
            ASCIIEncoding n = new ASCIIEncoding();
            int TotalLength = 0;
            byte[] bs = n.GetBytes(str);
            for (int i = 0; i < bs.Length; i++)
            {
                if (bs[i] == 63)//如果表示ascii是３ｆ，即是汉字，那么字节数加了２
                {
                    TotalLength += 2;
                }
                else
                {
                    TotalLength += 1;
                }
            }
            return TotalLength;
        }

        /// <summary> 获取中文数字 </summary>
        public static string NumberToChinese(int number)
        {
            // Numbers outside 1 to 20 fall back to "一". From 11 up, the two characters are
            // separated by a line break.
            string num = "一";
            switch (number)
            {
                case 1: num = "一"; break;
                case 2: num = "二"; break;
                case 3: num = "三"; break;
                case 4: num = "四"; break;
                case 5: num = "五"; break;
                case 6: num = "六"; break;
                case 7: num = "七"; break;
                case 8: num = "八"; break;
                case 9: num = "九"; break;
                case 10: num = "十"; break;
                case 11: num = "十\n一"; break;
                case 12: num = "十\n二"; break;
                case 13: num = "十\n三"; break;
                case 14: num = "十\n四"; break;
                case 15: num = "十\n五"; break;
                case 16: num = "十\n六"; break;
                case 17: num = "十\n七"; break;
                case 18: num = "十\n八"; break;
                case 19: num = "十\n九"; break;
                case 20: num = "二\n十"; break;
            }
            return num;
        }

        /// <summary> 获取星期几的中文 </summary>
        public static string NumberToChineseWeekDay(int number)
        {
            // The case values follow System.DayOfWeek, where Sunday is 0, so (int)date.DayOfWeek
            // can be passed in directly. Values outside 0 to 6 return "一".
            string num = "一";
            switch (number)
            {
                case 1: num = "一"; break;
                case 2: num = "二"; break;
                case 3: num = "三"; break;
                case 4: num = "四"; break;
                case 5: num = "五"; break;
                case 6: num = "六"; break;
                case 0: num = "日"; break;
            }
            return num;
        }

        /// <summary>
        /// 方法用于获取一个player章节的前缀资源文件名
        /// </summary>
        public static string GetStage_Folder_Prefix(int priceid)
        {
            // Price ids 27 and 44 have folder prefixes. Every other id, including the default 1,
            // gets an empty prefix, so the plain folder name is used.
            if (priceid == 27)
            {
                return "_Ysx";
            }
            else if (priceid == 44)
            {
                return "_2aa";
            }
            return string.Empty;
        }

        /// <summary>
        /// 方法用于获取一个角色该章节的前缀资源文件名
        /// 直接传入单元id
        /// </summary>
        public static string GetStage_Folder_Prefix_ById(int worldid)
        {
            // An unknown world id falls back to price 1 and so gets the empty prefix.
            return GetStage_Folder_Prefix(GetWorldPrice(worldid));
        }
        /// <summary> 根据单元id拿原表数据 </summary>
        public static WorldInfo GetWorldInitialData(int worldid)
        {
            // Returns null for an unknown world id, so callers must check the result before using
            // it.
            if (SingleFramework<DataManager>.Instance.WorldsData_ById.ContainsKey(worldid))
            {
                return SingleFramework<DataManager>.Instance.WorldsData_ById[worldid];
            }
            else
            {
                return null;
            }
        }
        /// <summary> 根据单元id拿价格id </summary>
        public static int GetWorldPrice(int worldid)
        {
            if (SingleFramework<DataManager>.Instance.WorldsData_ById.ContainsKey(worldid))
            {
                return SingleFramework<DataManager>.Instance.WorldsData_ById[worldid].price_id;
            }
            else
            {
                return 1;
            }
        }
        /// <summary> 拿单元真实章数 </summary>
        public static int GetWorldRealNumber(int worldid)
        {
            if (SingleFramework<DataManager>.Instance.WorldsData_ById.ContainsKey(worldid))
            {
                return SingleFramework<DataManager>.Instance.WorldsData_ById[worldid].worldNum;
            }
            else
            {
                return 1;
            }
        }
        /// <summary> 获取课程真实编号 </summary>
        public static int GetLevelRealNumber(int worldid, int levelnum)
        {
            // If the world is known and has a level whose Number matches levelnum in the last two
            // digits, the world's real number replaces the leading part. For worldNum 5 and
            // levelnum 1203, the result is 503. Otherwise levelnum is returned as given.
            int num = levelnum;
            if (SingleFramework<DataManager>.Instance.WorldsData_ById.ContainsKey(worldid))
            {
                int worldnum = GetWorldRealNumber(worldid);
                List<LitJson.JsonData> jsondatas = SingleFramework<DataManager>.Instance.WorldsData_ById[worldid].levelsData;
                for (int i = 0; i < jsondatas.Count; i++)
                {
                    if (jsondatas[i]["Number"].GetValue<int>() % 100 == levelnum % 100)
                    {
                        num = worldnum * 100 + levelnum % 100;
                    }
                }
            }
            return num;
        }

        public static bool StringIsNull(string str)
        {
            // Same result as string.IsNullOrEmpty: true for null or a zero-length string.
            return str == null || (str != null && str.Length == 0);
        }

        public static void SaveTexture2QN(string toPath, string filename, Action<int> ac)
        {
            // Forwards to DataManager's capture upload, appending "/" to toPath, and passes the
            // integer result code to ac.
            SingleFramework<DataManager>.Instance.UpLoadQiNiuPic_Capture(filename, (int e) =>
            {
                ac(e);
            }, toPath + "/");
        }
        public static void SaveTexture(Texture2D tex, string toPath, string filename)
        {
            // The folder under persistentDataPath must already exist, because File.OpenWrite does
            // not create directories and throws when one is missing.
            Stream stream = File.OpenWrite(Application.persistentDataPath + "/" + toPath + "/" + filename);
            byte[] data = tex.EncodeToPNG();
            stream.Write(data, 0, data.Length);
            stream.Dispose();
        }
    }
