/*
 * Drives the loading screen from app start to the first real scene. Awake sets up native
 * analytics, the device id and a one-time device activation post. Start checks the server for
 * version and update switches and downloads config. MainManager's load progress then arrives as
 * GameManagerLoadMessage; at 100% the Lua update runs, then login or account creation, then the
 * preference download. Scene loading is gated by affirmEnterGame on several shared flags
 * (gameConfig, CanGo, Timer, async), and FixedUpdate keeps retrying it while Timer counts down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DG.Tweening;
using GameFramework.Messaging;
using GameFramework.Preferences;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XLua;

public partial class LoadingPage : MonoBehaviour
{
	public LoadingPage()
	{
	}

	/// <summary>
	/// Runs before Start. Everything Start and the update check rely on is set here: market, CanGo,
	/// Inst and the manager singletons.
	/// </summary>
	private void Awake()
	{
		Global.isStudying = false;
		Global.SetRequestedLandscapeOrientation();
		U.Log("Screen.currentResolution.width" + Screen.currentResolution.width);
		U.Log("Screen.currentResolution.height" + Screen.currentResolution.height);
		// index holds the longer screen side, so portrait and landscape reports compare the same
		// way against the limit.
		int index;
		if (Screen.currentResolution.width > Screen.currentResolution.height)
		{
			index = Screen.currentResolution.width;
		}
		else
		{
			index = Screen.currentResolution.height;
		}
		// For example, a 2560x1440 screen has a longer side of 2560, above 1334, so a 1920x1080
		// resolution is queued. LateUpdate applies it once instead of applying it here.
		if (index > 1334)
		{
			this.turnResolution = true;
			this.turnResolutionW = (int)((float)Screen.currentResolution.width * 0.75f);
			this.turnResolutionH = (int)((float)Screen.currentResolution.height * 0.75f);
			U.Log("Screen.currentResolution.width===修改");
		}
		LoadingPage.Inst = this;
		// Replaces the "Umeng" field default. The value ends up as whatever initUmeng returns from
		// the native Java helper.
		this.market = string.Empty;
		string text = string.Empty;
		// Builds the current Android activity and the native helper object through JNI. These
		// calls assume an Android player.
		AndroidJavaObject androidJavaObject = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject androidJavaObject2 = new AndroidJavaObject("com.cysalixmm.cysalix.alipay.Alipay", new object[0]);
		this.market = androidJavaObject2.Call<string>("initUmeng", new object[]
		{
			androidJavaObject,
			Global.GetGAChannelId()
		});
		SingleFramework<DataManager>.Instance.idfa = SystemInfo.deviceUniqueIdentifier;
		Debug.Log("idfa==========" + text);
		Application.targetFrameRate = 30;
		// When the network is unreachable, neither branch runs and CanGo stays false, so
		// affirmEnterGame returns early on every attempt.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			// The activation post is sent only until one succeeds. The pref is set to 1 only on
			// HTTP 200, so a failed attempt is retried on the next launch.
			if (PlayerPrefs.GetInt("SetDeviceactivate") == 0)
			{
				SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(498, 10f);
				Hashtable hashtable = new Hashtable();
				hashtable.Add("market", this.market);
				base.StartCoroutine(ToolKit.PostHttp(Http.SetDeviceactivate, hashtable, delegate(UnityWebRequest request)
				{
					SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(498);
					this.CanGo = true;
					this.OnConfirmEnterGame();
					if (request.responseCode == 200L)
					{
						U.Log("设备第一次激活成功");
						PlayerPrefs.SetInt("SetDeviceactivate", 1);
					}
				}, true));
			}
			else
			{
				this.CanGo = true;
			}
		}
		// Global.market is copied only after the native call, so later code sees the
		// channel-specific value.
		Global.market = this.market;
		Umeng.Analytics.Start();
		// The two extra objects are shown only for one particular market name. The check on huawei
		// guards only huawei, not huawei1.
		if (this.huawei != null)
		{
			this.huawei.SetActive(Global.market == "华为应用商城");
			this.huawei1.SetActive(Global.market == "华为应用商城");
		}
		Umeng.Analytics.SetLogEnabled(false);
		if (SingleFramework<TestManager>.Instance.serType == SerType.apan)
		{
			Http.apanserverUrl = SingleFramework<TestManager>.Instance.TestIp;
		}
		this.LoadText.gameObject.SetActive(false);
		this.LoadText1.gameObject.SetActive(false);
		SingleFramework<MM_Messager>.Instance.ManualInitialization(true);
		SingleFramework<DataManager>.Instance.ManualInitialization(true);
		SingleFramework<AudioManager>.Instance.ManualInitialization(true);
		SingleFramework<MainManager>.Instance.ManualInitialization(true);
	}

	/// <summary>
	/// Applies the resolution queued in Awake exactly once, then clears the flag.
	/// </summary>
	private void LateUpdate()
	{
		if (this.turnResolution)
		{
			Screen.SetResolution(this.turnResolutionW, this.turnResolutionH, true);
			this.turnResolution = false;
		}
	}

	private void Start()
	{
		// Progress updates from the game-manager load arrive through loadGameManager. OnDisable
		// removes this listener.
		SingleFramework<MM_Messager>.Instance.AddListener<GameManagerLoadMessage>(new Messenger.MessageListenerDelegate(this.loadGameManager));
		this.buglyInit();
		SingleFramework<DataManager>.Instance.GetAllWechet();
		// An empty PlayerFirstLoading pref means no scene has ever been entered from here.
		// affirmEnterGame writes it, so later launches take the else branch.
		if (PlayerPrefs.GetString("PlayerFirstLoading", string.Empty) == string.Empty)
		{
			// First launch: the intro page plays, and Timer keeps its 2.5 default. affirmEnterGame
			// refuses to load until that countdown ends or OnSkipAni zeroes it.
			this.FirstLoadPage.SetActive(true);
			this.startAni.SetActive(false);
			this.LoadText1.gameObject.SetActive(false);
			this.progressObj.SetActive(false);
			// The zero-delay call defers Lua initialization to a later tick instead of running it
			// inside Start.
			DOVirtual.DelayedCall(0f, delegate()
			{
				SingleFramework<LuaManager>.Instance.ManualInitialization(true);
			}, true);
		}
		else
		{
			this.LoadText1.gameObject.SetActive(false);
			this.startAni.SetActive(true);
			this.FirstLoadPage.SetActive(false);
			// Returning players skip the intro wait, because Timer is already at zero.
			this.Timer = 0f;
			DOVirtual.DelayedCall(0f, delegate()
			{
				SingleFramework<LuaManager>.Instance.ManualInitialization(true);
				if (LoadingPage.Inst != null)
				{
					this.progressObj.gameObject.SetActive(true);
				}
			}, true);
		}
		// The version check, preference load and config download start in this order. The version
		// request runs independently of the config chain.
		this.ConfigLoadOver();
		PreferencesFactory.Load();
		// Card info is fetched only after the game config succeeds. gameConfig turns true only
		// when both have finished.
		SingleFramework<DataManager>.Instance.GetAllGameConfigData(delegate
		{
			SingleFramework<DataManager>.Instance.GetAllCardInfo(delegate
			{
				U.Log("======================================配置下载完成");
				this.gameConfig = true;
				// The skip button appears only when three things are true: the server allows
				// skipping, config is loaded, and the game manager has reached 100%. The same
				// expression is re-evaluated wherever any of these changes.
				this.transform.Find("skipAniBtn").gameObject.SetActive(this.skipAniBtnbo && this.gameConfig && this.initGame);
			});
		});
	}

	/// <summary>
	/// Can be called again from the update dialogs, which repeats the whole version check.
	/// </summary>
	private void ConfigLoadOver()
	{
		Debug.Log("进入游戏中");
		this.LoadText.text = "正在验证版本信息, 请稍候...";
		JsonData updateinfo = null;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("market", this.market);
		hashtable.Add("app_type", "teacher_version");
		SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(401, false);
		// A non-200 HTTP response only shows error 414. Nothing else retries here.
		base.StartCoroutine(ToolKit.PostHttp(Http.GetUpdateInfo, hashtable, delegate(UnityWebRequest request)
		{
			SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(401);
			if (request.responseCode == 200L)
			{
				string text = request.downloadHandler.text;
				updateinfo = JsonMapper.ToObject(text);
				// The server-side code is a separate field from the HTTP status. Success is
				// signalled only by the string "200".
				if (updateinfo["code"].ToString() == "200")
				{
					this.LoadText.gameObject.SetActive(!this.FirstLoadPage.activeSelf);
					this.LoadText1.gameObject.SetActive(this.FirstLoadPage.activeSelf);
					SingleFramework<MainManager>.Instance.isUpdateOver = true;
					if (updateinfo != null)
					{
						U.Log(updateinfo["data"]["prefix"].ToString());
						Http.downloadUrl = updateinfo["data"]["prefix"].ToString();
						Http.downloadUrl2 = updateinfo["data"]["prefix1"].ToString();
						SingleFramework<MainManager>.Instance.buyNeedPhone = updateinfo["data"]["purchaseswitch"].ToString() == "1";
						SingleFramework<MainManager>.Instance.registerShowBindPhone = updateinfo["data"]["isshowbindphonepage"].ToString() == "1";
						SingleFramework<MainManager>.Instance.isshowpasswordpage = updateinfo["data"]["isshowpasswordpage"].ToString() == "1";
						SingleFramework<MainManager>.Instance.registerNeedPhone = updateinfo["data"]["registeredswitch"].ToString() == "1";
						SingleFramework<MainManager>.Instance.isShowWorldBuy = updateinfo["data"]["sigleclassswitch"].ToString() == "1";
						SingleFramework<MainManager>.Instance.exchangeswitch = updateinfo["data"]["exchangeswitch"].ToString() == "1";
						this.loginbeforeswitch = updateinfo["data"]["loginbeforeswitch"].ToString() == "1";
						// In the apan test mode, the server URLs from this response are ignored,
						// keeping the test IP set in Awake.
						if (SingleFramework<TestManager>.Instance.serType != SerType.apan)
						{
							Http.serverUrl = updateinfo["data"]["urls"]["url1"].ToString();
							Http.serverUrl1 = updateinfo["data"]["urls"]["url2"].ToString();
							Http.apanserverUrl = updateinfo["data"]["urls"]["url3"].ToString();
						}
						SingleFramework<NetTimeManager>.Instance.SetTime(updateinfo["data"]["serverts"].ToString());
						// The skip flag is read only while the first-launch intro page is active.
						if (this.FirstLoadPage.activeSelf)
						{
							this.skipAniBtnbo = updateinfo["data"]["isskipadimation"].ToString() == "1";
							this.transform.Find("skipAniBtn").gameObject.SetActive(this.skipAniBtnbo && this.gameConfig && this.initGame);
						}
						// A forced update shows one button. That button opens the link and re-runs
						// this check, so entry stays blocked while the server keeps forceswitch at
						// 1.
						if (updateinfo["data"]["forceswitch"].ToString() == "1")
						{
							SingleFramework<MainManager>.Instance.UpdateUrl = updateinfo["data"]["link"].ToString();
							this.BindingUpdateBtn();
							this.ShowForcedUpdate_Result(updateinfo["data"]["desc"].ToString(), delegate()
							{
								Application.OpenURL(updateinfo["data"]["link"].ToString());
								this.ConfigLoadOver();
							}, "更新提醒", "前往下载");
						}
						else if (updateinfo["data"]["noticeswitch"].ToString() == "1")
						{
							SingleFramework<MainManager>.Instance.UpdateUrl = updateinfo["data"]["link"].ToString();
							this.BindingUpdateBtn();
							this.ShowUpdate_Result(updateinfo["data"]["desc"].ToString(), delegate()
							{
								Application.OpenURL(updateinfo["data"]["link"].ToString());
								this.ConfigLoadOver();
							}, delegate()
							{
								this.EnterGame();
							}, "更新提醒", "前往下载", "我知道了");
						}
						else
						{
							this.EnterGame();
						}
					}
					else
					{
						this.EnterGame();
					}
				}
				else
				{
					// When the server code is not "200", the download prefixes are still read and
					// the game is entered. The other switches keep their defaults.
					Http.downloadUrl = updateinfo["data"]["prefix"].ToString();
					Http.downloadUrl2 = updateinfo["data"]["prefix1"].ToString();
					this.EnterGame();
				}
			}
			else
			{
				SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(414, true);
			}
		}, false));
	}

	private void EnterGame()
	{
		SingleFramework<MainManager>.Instance.FirstInit();
	}

	/// <summary>
	/// Called 0.2 seconds after game-manager progress first reaches 1.
	/// </summary>
	private void InitGameOver()
	{
		this.LoadText.text = "正在加载课程信息, 请稍候...";
		Debug.Log("正在加载课程信息, 请稍候...");
		SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(403, false);
		this.LoadText.text = "正在处理课程信息, 请稍候...";
		SingleFramework<LuaManager>.Instance.UpdateLua(delegate()
		{
			SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(403);
			U.Log(Global.userInfo.UID);
			U.Log(Global.userInfo.IsRegister);
			// A player with no UID and no registration gets an account from the mobile login
			// request before going on.
			if (!Global.userInfo.IsRegister && Global.userInfo.UID == string.Empty)
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("invite", "FFFFFF");
				hashtable.Add("app_v", Global.version);
				SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(405, false);
				base.StartCoroutine(ToolKit.PostHttp(Http.mobileloginUrl, hashtable, delegate(UnityWebRequest request)
				{
					SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(405);
					if (request.responseCode == 200L)
					{
						string text = request.downloadHandler.text;
						JsonData jsonData = JsonMapper.ToObject(text);
						Debug.Log("=========================" + text);
						if (jsonData["code"].ToString() == "200")
						{
							// The data field is itself parsed as JSON to read the id.
							Global.userInfo.UID = JsonMapper.ToObject(jsonData["data"].ToString())["id"].ToString();
							int createTime = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime);
							Global.userInfo.Create_Time = createTime.ToString();
							Global.setting.PlayerFirstTime = DateTime.UtcNow.Ticks;
							// When loginbeforeswitch is on, the login panel is shown and the main
							// page waits for LoginSuccessAction.
							if (this.loginbeforeswitch)
							{
								SingleFrameworkWithPrefab<LoginPanel>.simpleShow(this.transform, null, 1f);
								SingleFrameworkWithPrefab<LoginPanel>.Instance.transform.Find("Tran").transform.localPosition = Vector3.zero;
								SingleFrameworkWithPrefab<LoginPanel>.Instance.transform.Find("btn_phone1").transform.localScale = Vector3.zero;
								SingleFrameworkWithPrefab<LoginPanel>.Instance.LoginSuccessAction += delegate()
								{
									this.EnterMainPage();
								};
							}
							else
							{
								this.EnterMainPage();
							}
						}
						else
						{
							SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(498, true);
						}
					}
					else
					{
						SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(498, true);
					}
				}, true));
			}
			else if (!Global.userInfo.IsRegister)
			{
				if (this.loginbeforeswitch)
				{
					SingleFrameworkWithPrefab<LoginPanel>.simpleShow(this.transform, null, 1f);
					SingleFrameworkWithPrefab<LoginPanel>.Instance.transform.Find("btn_phone1").transform.localScale = Vector3.zero;
					SingleFrameworkWithPrefab<LoginPanel>.Instance.transform.Find("Tran").transform.localPosition = Vector3.zero;
					SingleFrameworkWithPrefab<LoginPanel>.Instance.LoginSuccessAction += delegate()
					{
						this.EnterMainPage();
					};
				}
				else
				{
					this.EnterMainPage();
				}
			}
			else
			{
				this.EnterMainPage();
			}
		});
	}

	/// <summary>
	/// Downloads the player's preferences, then asks to enter MainPage. The bool result is not
	/// checked.
	/// </summary>
	private void EnterMainPage()
	{
		SingleFrameworkWithPrefab<ErrorUI>.Instance.SetMsg(406, false);
		PreferencesFactory.DownLoadData(delegate(bool e1)
		{
			SingleFrameworkWithPrefab<ErrorUI>.Instance.CallOffMsgTip(406);
			this.affirmEnterGame("MainPage");
		});
	}

	private void OnConfirmEnterGame()
	{
		this.affirmEnterGame(this.enterGameSceneName);
	}

	/// <summary>
	/// The scene name is stored before the guards run. Later calls through OnConfirmEnterGame, from
	/// FixedUpdate or the activation callback, can then retry it once the blocking flag clears.
	/// </summary>
	private void affirmEnterGame(string loadSceneName)
	{
		this.enterGameSceneName = loadSceneName;
		if (!this.gameConfig)
		{
			return;
		}
		// A non-null async means a scene load has already started, so repeated calls are ignored.
		if (this.async != null)
		{
			return;
		}
		// Timer at or above 0 while the intro page is up means the intro wait has not ended yet.
		if (this.Timer >= 0f && this.FirstLoadPage.gameObject.activeSelf)
		{
			return;
		}
		if (!this.CanGo)
		{
			return;
		}
		if (string.IsNullOrEmpty(loadSceneName))
		{
			return;
		}
		// Timer is parked at -1000 so the FixedUpdate retry window (above -999) closes, and the
		// game manager is initialized once for MainPage.
		if (loadSceneName == "MainPage")
		{
			this.Timer = -1000f;
			SingleFramework<MainManager>.Instance.InitGameManager();
		}
		PlayerPrefs.SetString("PlayerFirstLoading", "PlayerFirstLoading");
		// The deferred call starts the scene load on a later tick. Until it fires, async stays
		// null.
		DOVirtual.DelayedCall(0f, delegate()
		{
			this.async = SceneManager.LoadSceneAsync(loadSceneName);
		}, true);
	}

	/// <summary>
	/// Handles GameManagerLoadMessage. It drives both fill bars and the percent text. For example,
	/// Progress 0.5 gives img 0.5, img1 0.65 and text ending in "50.00%".
	/// </summary>
	private bool loadGameManager(BaseMessage besemsg)
	{
		GameManagerLoadMessage gameManagerLoadMessage = (GameManagerLoadMessage)besemsg;
		this.img.fillAmount = gameManagerLoadMessage.Progress;
		this.img1.fillAmount = gameManagerLoadMessage.Progress + 0.15f;
		this.LoadText1.text = this.LoadText.text + (gameManagerLoadMessage.Progress * 100f).ToString("0.00") + "%";
		// The exact match with 1 and the initGame flag make the login step run only once, even if
		// 1 is reported several times.
		if (gameManagerLoadMessage.Progress == 1f && !this.initGame)
		{
			this.initGame = true;
			this.transform.Find("skipAniBtn").gameObject.SetActive(this.skipAniBtnbo && this.gameConfig && this.initGame);
			DOVirtual.DelayedCall(0.2f, delegate()
			{
				this.InitGameOver();
			}, true);
		}
		return true;
	}

	/// <summary>
	/// During a scene load, img shows 70% of load progress. At 0.85 or more, 0.35 is added, so
	/// progress 0.9 gives 0.63 + 0.35 = 0.98. Otherwise Timer counts down.
	/// </summary>
	private void FixedUpdate()
	{
		if (this.async != null)
		{
			this.LoadText.text = "正在加载场景, 请稍候...";
			this.img.fillAmount = this.async.progress * 0.7f;
			if (this.async.progress >= 0.85f)
			{
				this.img.fillAmount += 0.2f;
				this.img.fillAmount += 0.15f;
			}
		}
		else
		{
			this.Timer -= Time.deltaTime;
			// Between 0 and -999, entry is retried every fixed step. The -1000 value set in
			// affirmEnterGame stops these retries.
			if (this.Timer <= 0f && this.Timer > -999f)
			{
				this.OnConfirmEnterGame();
			}
		}
	}

	/// <summary>
	/// Zeroing Timer ends the intro wait. The next FixedUpdate decrement makes it negative, which
	/// lets affirmEnterGame go ahead.
	/// </summary>
	public void OnSkipAni()
	{
		ToolKit.UM_Event("Skip_LoadingPage");
		this.Timer = 0f;
	}

	/// <summary>
	/// Sends the file at Global.filePath as UTF-8 bytes, together with the user id, through
	/// PostFile. It does nothing without a file or a UID.
	/// </summary>
	private void UploadFile()
	{
		string filePath = Global.filePath;
		if (File.Exists(filePath) && !string.IsNullOrEmpty(Global.userInfo.UID))
		{
			using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
			{
				using (StreamReader streamReader = new StreamReader(fileStream, System.Text.Encoding.UTF8))
				{
					byte[] bytes = System.Text.Encoding.UTF8.GetBytes(streamReader.ReadToEnd());
					WWWForm wwwform = new WWWForm();
					wwwform.AddField("user_id", Global.userInfo.UID);
					wwwform.AddBinaryData("file", bytes);
					base.StartCoroutine(LoadingPage.PostFile(Http.uploadUserFileUrl, wwwform));
				}
			}
		}
	}

	/// <summary>
	/// Posts the form with a 20-second timeout. On a successful 200 response whose code is 200, it
	/// stores the returned data key as the user's FilePath.
	/// </summary>
	public static IEnumerator PostFile(string _url, WWWForm form)
	{
		UnityWebRequest request = UnityWebRequest.Post(Http.uploadUserFileUrl, form);
		request.timeout = 20;
		yield return request.SendWebRequest();
		U.L("文件上传成功！");
		if (request.isDone && string.IsNullOrEmpty(request.error))
		{
			MonoBehaviour.print(request.downloadHandler.text);
			if (request.responseCode == 200L)
			{
				string text = request.downloadHandler.text;
				JsonData jsonData = JsonMapper.ToObject(text);
				if (jsonData["code"].Equals(200))
				{
					JsonData data = jsonData["data"];
					if (data["key"] != null)
					{
						Global.userInfo.FilePath = data["key"].ToString();
					}
				}
			}
		}
	}

	private void buglyInit()
	{
		BuglyAgent.ConfigDebugMode(false);
		BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
		BuglyAgent.EnableExceptionHandler();
	}

	/// <summary>
	/// Matches the AddListener in Start, so a disabled page no longer receives progress messages.
	/// </summary>
	private void OnDisable()
	{
		SingleFramework<MM_Messager>.Instance.RomoveListener<GameManagerLoadMessage>(new Messenger.MessageListenerDelegate(this.loadGameManager));
	}

	/// <summary>
	/// Looks up the update dialog's parts under UpdateTip and wires its three buttons. It must run
	/// before either Show method, because they use these fields. Yes and Know both go to
	/// ApplyUpdate_Result.
	/// </summary>
	private void BindingUpdateBtn()
	{
		this.Update_Result = this.transform.Find("UpdateTip").gameObject;
		this.UpdateBar = this.Update_Result.transform.Find("Panel_Result/Scrollbar").gameObject.GetComponent<Scrollbar>();
		this.UpdateText = this.Update_Result.transform.Find("Panel_Result/Panel/TipContent").gameObject.GetComponent<Text>();
		this.UpdateTitle = this.Update_Result.transform.Find("Panel_Result/TipTitle").gameObject.GetComponent<Text>();
		this.YesText = this.Update_Result.transform.Find("Panel_Result/btnApply/Text").gameObject.GetComponent<Text>();
		this.NoText = this.Update_Result.transform.Find("Panel_Result/btnCancel/Text").gameObject.GetComponent<Text>();
		this.KnowText = this.Update_Result.transform.Find("Panel_Result/btnKnow/Text").gameObject.GetComponent<Text>();
		this.YesBtn = this.Update_Result.transform.Find("Panel_Result/btnApply").gameObject.GetComponent<Button>();
		this.NoBtn = this.Update_Result.transform.Find("Panel_Result/btnCancel").gameObject.GetComponent<Button>();
		this.KnowBtn = this.Update_Result.transform.Find("Panel_Result/btnKnow").gameObject.GetComponent<Button>();
		this.YesBtn.onClick.AddListener(new UnityAction(this.ApplyUpdate_Result));
		this.KnowBtn.onClick.AddListener(new UnityAction(this.ApplyUpdate_Result));
		this.NoBtn.onClick.AddListener(new UnityAction(this.CancelUpdate_Result));
	}

	/// <summary>
	/// Two-button dialog: Yes runs OnClickYes and No runs OnClickNo, through ApplyUpdate_Result and
	/// CancelUpdate_Result. The scrollbar is reset to 1 each time it is shown.
	/// </summary>
	public void ShowUpdate_Result(string message, Action OnClickYes = null, Action OnClickNo = null, string title = "提示信息", string btnApplyName = "好的", string btnCancelName = "取消")
	{
		this.Update_Result.SetActive(true);
		this.YesBtn.gameObject.SetActive(true);
		this.NoBtn.gameObject.SetActive(true);
		this.KnowBtn.gameObject.SetActive(false);
		this.UpdateYes = OnClickYes;
		this.UpdateNo = OnClickNo;
		this.YesText.text = btnApplyName;
		this.NoText.text = btnCancelName;
		this.UpdateText.text = message;
		this.UpdateTitle.text = title;
		this.UpdateBar.value = 1f;
	}

	/// <summary>
	/// Single-button dialog with only the Know button visible. UpdateNo is not assigned here.
	/// </summary>
	public void ShowForcedUpdate_Result(string message, Action OnClickYes = null, string title = "提示信息", string btnApplyName = "好的")
	{
		this.Update_Result.SetActive(true);
		this.YesBtn.gameObject.SetActive(false);
		this.NoBtn.gameObject.SetActive(false);
		this.KnowBtn.gameObject.SetActive(true);
		this.UpdateYes = OnClickYes;
		this.KnowText.text = btnApplyName;
		this.UpdateText.text = message;
		this.UpdateTitle.text = title;
		this.UpdateBar.value = 1f;
	}

	/// <summary>
	/// The callback runs before the dialog is hidden. Both callbacks are then cleared, so a later
	/// click cannot run a stale action.
	/// </summary>
	private void ApplyUpdate_Result()
	{
		if (this.UpdateYes != null)
		{
			this.UpdateYes();
		}
		this.Update_Result.SetActive(false);
		this.UpdateYes = null;
		this.UpdateNo = null;
	}

	private void CancelUpdate_Result()
	{
		if (this.UpdateNo != null)
		{
			this.UpdateNo();
		}
		this.Update_Result.SetActive(false);
		this.UpdateYes = null;
		this.UpdateNo = null;
	}

	/// <summary>
	/// Non-null once the scene load has begun. It switches FixedUpdate from the countdown to
	/// showing load progress.
	/// </summary>
	private AsyncOperation async;

	public Image img;

	public Image img1;

	public Text LoadText;

	public Text LoadText1;

	/// <summary>
	/// Set by the activation step in Awake. affirmEnterGame requires it.
	/// </summary>
	private bool CanGo;

	private bool turnResolution;

	private int turnResolutionW;

	private int turnResolutionH;

	private string market = "Umeng";

	private bool skipAniBtnbo;

	private bool loginbeforeswitch;

	/// <summary>
	/// True once game config and card info have both loaded. affirmEnterGame and the skip button
	/// require it.
	/// </summary>
	private bool gameConfig;

	/// <summary>
	/// Last scene requested through affirmEnterGame. It stays empty until EnterMainPage, so earlier
	/// retries return early.
	/// </summary>
	private string enterGameSceneName = string.Empty;

	/// <summary>
	/// True once game-manager progress has reached 1, which triggers InitGameOver only once.
	/// </summary>
	private bool initGame;

	public static LoadingPage Inst;

	/// <summary>
	/// Intro countdown in seconds. Values at or above 0 block entry while the intro page is shown.
	/// Start sets it to 0 on later launches, and -1000 marks entry as already handled.
	/// </summary>
	private float Timer = 2.5f;

	private Text UpdateText;

	private Scrollbar UpdateBar;

	private Text UpdateTitle;

	private Text YesText;

	private Text NoText;

	private Text KnowText;

	private Button YesBtn;

	private Button NoBtn;

	private Button KnowBtn;

	/// <summary>
	/// Callbacks for the update dialog's buttons. They are cleared after either button is pressed.
	/// </summary>
	private Action UpdateYes;

	private Action UpdateNo;
}
