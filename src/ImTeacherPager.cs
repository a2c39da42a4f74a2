/*
 * Runs a page where the learner hears a teacher voice clip, records their own voice, replays it,
 * uploads it and then gets a share card and spoken feedback. Start reads the energy and state from
 * OnePartsPager, InitComponent finds the UI by path, and BindingEvent wires the pointer-down
 * handlers. A recording moves through begin, StartRecord, end, StopRecord, SaveRecord, over,
 * UploadFile, SaveFildName or UploadFildName, FinishSaveFileName and OpenShare. isRecording blocks
 * teacher playback, replay and leaving the page, and isUpload marks whether the current recording
 * counts as saved. audioSource is shared by the learner's replay and the feedback clips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cn.sharesdk.unity3d;
using LitJson;
using System.IO;
using UnityEngine.Networking;

public partial class ImTeacherPager : SingleFrameworkWithPrefab<ImTeacherPager>
{
    /// <summary>
    /// audioSource plays the learner's clip and the feedback clips. audioSource_teacher keeps the
    /// downloaded teacher clip after the first load, so later presses replay it without downloading
    /// again.
    /// </summary>
    public AudioSource audioSource;
    public AudioSource audioSource_teacher;

    /// <summary>
    /// Index 0 plays after a first save, then the energy number, then index 1; index 2 plays on
    /// other saves. The array needs at least three entries.
    /// </summary>
    public AudioClip[] clips;

    /// <summary>
    /// Each animator's "play" bool is set for the length of the clip, and a delayed tween clears
    /// it.
    /// </summary>
    [SerializeField] Animator voice_animator;
    [SerializeField] Animator voice_animator_teacher;


    private Button _btn_BackWorlds;
    private const string _str_btn_BackWorlds = "top/Btn_BackWorlds";

    private Transform _tfm_content;
    private const string _str_tfm_content = "content";

    private Transform _tfm_LevelEnergy;
    private const string _str_tfm_LevelEnergy = "top/LevelEnergy";

    private const string _str_btn_begin = "btn_begin";
    private const string _str_btn_end = "btn_end";
    private const string _str_btn_repeat = "finish/btn_repeat";
    private const string _str_btn_over = "finish/btn_over";

    private const string _str_btn_teacher = "btn_teacher";
    private const string _str_obj_VoiceFile = "voice_file";
    private Text _text_voiceTime;
    
    private Text _text_Title;

    private RawImage _image_class;
    private const string _str_image_class = "imgae_class/Image/Image";


    /// <summary>
    /// Read in Start before InitComponent, because InitUI already shows it when the recording was
    /// uploaded before.
    /// </summary>
    private int energy_count;
    /// <summary>
    /// 是否已经成功保存录音
    /// </summary>
    private bool isUpload;
    /// <summary>
    /// 是否在录音
    /// </summary>
    private bool isRecording;

    /// <summary>
    /// Either the learner's earlier recording, downloaded in InitUI, or the clip made by
    /// SaveRecord. PlayRecord replays whichever was set last.
    /// </summary>
    private AudioClip current_clip;

    /// <summary>
    /// Delayed calls that clear the animators; StopPlay and StopTeacherAudio kill them so a stopped
    /// clip does not reset the animator later.
    /// </summary>
    private Tween audio_tween;
    private Tween teacher_audio_tween;

    /// <summary>
    /// Auto-stop call made by StartRecord and killed by StopRecord.
    /// </summary>
    private Tween tween;

    /// <summary>
    /// Set by SaveRecord. UploadFile does nothing while it is null or empty.
    /// </summary>
    string audiopath;
    /// <summary>
    /// Path of the rendered share card; an empty value means rendering failed and no share follows.
    /// </summary>
    string imgPath = string.Empty;
    private void Start()
    {
        energy_count = SingleFrameworkWithPrefab<OnePartsPager>.Instance.teacher_energy_count;

        // Share results from the SDK come back to OnShareResultHandler on this page.
        Global.shareSDK.shareHandler = OnShareResultHandler;
        InitComponent();
        BindingEvent();
        // The share card is filled with the selected world before any share is requested.
        SingleFrameworkWithPrefab<NewCardShareUI>.Instance.InitData(SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world);
        // A finished part counts as uploaded. Otherwise the begin button is shown large at (481,0)
        // until the first press moves it to (481,-190) at scale 1.
        if (SingleFrameworkWithPrefab<OnePartsPager>.Instance.Teacher_State == Part_State.Finish)
        {
            isUpload = true;
        }
        else
        {
            _btn_begin.transform.localPosition = new Vector3(481,0,0);
            _btn_begin.transform.localScale = Vector3.one * 1.5f;
        }
        // Starts the teacher clip when the page opens; OnEnable does the same whenever the page is
        // shown again.
        Btn_teacher_onClick(null);
    }

    private void OnEnable()
    {
        Btn_teacher_onClick(null);
    }

    private void OnDisable()
    {
        // Stops the replay and the teacher clip so they do not keep playing on a hidden page.
        StopPlay();
        StopTeacherAudio();
    }

    public void InitComponent()
    {
        _text_Title = transform.Find("content/imgae_class/Text_Title").GetComponent<Text>();
        // The title text is copied from PartsPager's second title label.
        _text_Title.text=BasePager<PartsPager>.Instance._Text_Text_Title2.text;

        _btn_BackWorlds = transform.Find(_str_btn_BackWorlds).GetComponent<Button>();

        _tfm_content = transform.Find(_str_tfm_content);

        _tfm_LevelEnergy = transform.Find(_str_tfm_LevelEnergy);
        
        _btn_begin = _tfm_content.transform.Find(_str_btn_begin).gameObject;
        _btn_end = _tfm_content.transform.Find(_str_btn_end).gameObject;
        _btn_repeat = _tfm_content.transform.Find(_str_btn_repeat).gameObject;
        _btn_over = _tfm_content.transform.Find(_str_btn_over).gameObject;

        _btn_teacher = _tfm_content.transform.Find(_str_btn_teacher).gameObject;
        _obj_VoiceFile = _tfm_content.transform.Find(_str_obj_VoiceFile).gameObject;
        // Depends on child order under voice_file: child 0 is the duration text and child 1 is the
        // play button.
        _btn_playVoiceFile = _obj_VoiceFile.transform.GetChild(1).gameObject;
        _text_voiceTime = _obj_VoiceFile.transform.GetChild(0).GetComponent<Text>();

        _image_class = _tfm_content.transform.Find(_str_image_class).GetComponent<RawImage>();

        _obj_share = transform.Find("share").gameObject;

        InitUI();
    }

    private void InitUI()
    {
        if (SingleFrameworkWithPrefab<OnePartsPager>.Instance.Teacher_State == Part_State.Finish)
        {
            isUpload = true;
        }
        // The voice file row stays hidden until a clip is known.
        _obj_VoiceFile.gameObject.SetActive(false);
        U.LogError("======="+ SingleFrameworkWithPrefab<OnePartsPager>.Instance.Voice_speak);

        // With no upload the energy shows 0. With an upload and a stored Voice_speak path, the
        // energy is shown and the earlier recording is downloaded to show its length. If it was
        // uploaded but the path is empty, the text is left as it is.
        if (!isUpload)
        {
            SetEnergyTxt(0);
        }
        else if (isUpload && !ToolKit.StringIsNull(SingleFrameworkWithPrefab<OnePartsPager>.Instance.Voice_speak))
        {
            SetEnergyTxt(energy_count);


            U.LogError(SingleFrameworkWithPrefab<OnePartsPager>.Instance.Voice_speak);
            SingleFrameworkWithPrefab<OnePartsPager>.Instance.LoadHttpAudioClip(Http.PicPrefix, SingleFrameworkWithPrefab<OnePartsPager>.Instance.Voice_speak,
                (c) =>
                {
                    current_clip = c;
                    _obj_VoiceFile.gameObject.SetActive(true);
                    SetVoiceTimeTxt(current_clip.length);
                });
        }

        // The teacher picture loads only when the world has a tea_image path.
        if (!ToolKit.StringIsNull(SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.tea_image))
        {
            SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.tea_image, (texture) =>
            {
                _image_class.texture = texture;
            }, gameObject);
        }
    }

    public void BindingEvent()
    {
        _btn_BackWorlds.onClick.AddListener(Button_Btn_BackWorlds_onClick);

        // The handlers fire on pointer down, not on a full click.
        C_EventTrigger.Add_PointEvent(_btn_begin, C_TriggerType_Point.PointerDown, Btn_begin_onClick);
        C_EventTrigger.Add_PointEvent(_btn_end, C_TriggerType_Point.PointerDown, Btn_end_onClick);
        C_EventTrigger.Add_PointEvent(_btn_repeat, C_TriggerType_Point.PointerDown, Btn_repeat_onClick);
        C_EventTrigger.Add_PointEvent(_btn_over, C_TriggerType_Point.PointerDown, Btn_over_onClick);
        C_EventTrigger.Add_PointEvent(_btn_teacher, C_TriggerType_Point.PointerDown, Btn_teacher_onClick);
        C_EventTrigger.Add_PointEvent(_btn_playVoiceFile, C_TriggerType_Point.PointerDown, Btn_playVoiceFile_onClick);

        // The share panel holds btn_left, which shares, and btn_right, which moves on to the
        // report.
        var btn_left = _obj_share.transform.Find("btn_left").gameObject;
        var btn_right = _obj_share.transform.Find("btn_right").gameObject;
        C_EventTrigger.Add_PointEvent(btn_left, C_TriggerType_Point.PointerDown, Btn_Share_onClick);
        C_EventTrigger.Add_PointEvent(btn_right, C_TriggerType_Point.PointerDown, Btn_Next_onClick);

    }

    void Btn_begin_onClick(PointerEventData p)
    {
        {
            bool RecordAuthorizationBool;
            // The stored flag is 1 once a recording has started, and it defaults to -1. Either
            // that flag or a granted Android RECORD_AUDIO permission lets recording begin;
            // otherwise the authorization page opens under the parent.
            RecordAuthorizationBool = (PlayerPrefs.GetInt("MicrophonoAuthorization", -1) == 1) ? true : false;
            // As on iOS: the authorization page only while the microphone is not permitted, else recording starts.
            if (!RecordAuthorizationBool && !IsPermitted())
            {
                SingleFrameworkWithPrefab<RequestUserAuthorization>.simpleShow(this.transform.parent, null);
            }
            else
            {
                Btn_begin_onClick();
            }
        }
    }


    /// <summary>
    /// Makes the same decision from the iOS record permission: only a Denied status shows the
    /// authorization page.
    /// </summary>
    void UNITY_IOS_Authorization()
    {
        if (IOSAlbumCamera.RecordPermission == PermissionStatus.Denied)
            {
                SingleFrameworkWithPrefab<RequestUserAuthorization>.simpleShow(this.transform.parent, null);
            }
            else
            {
                Btn_begin_onClick();
            }
    }
    /// <summary>
    /// Stores the flag so later presses skip the permission check. The begin button is hidden while
    /// recording and moved to its small position for when it reappears.
    /// </summary>
    private void Btn_begin_onClick()
    {
        PlayerPrefs.SetInt("MicrophonoAuthorization", 1);
        PlayerPrefs.Save();
        Debug.Log("Btn_begin_onClick");
        StartRecord();
        _btn_begin.SetActive(false);
        _btn_begin.transform.localPosition = new Vector3(481, -190, 0);
        _btn_begin.transform.localScale = Vector3.one;
        _btn_end.SetActive(true);
    }

    /// <summary>
    /// Shows the finish group, the parent of repeat and over, before stopping and saving the
    /// recording.
    /// </summary>
    private void Btn_end_onClick(PointerEventData p)
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
        _btn_end.SetActive(false);
        _btn_over.transform.parent.gameObject.SetActive(true);
        StopRecord();
    }

    /// <summary>
    /// Records again; the new SaveRecord writes to the same user and world path, so the file is
    /// replaced.
    /// </summary>
    private void Btn_repeat_onClick(PointerEventData p)
    {
        _btn_repeat.transform.parent.gameObject.SetActive(false);
        _btn_end.SetActive(true);
        StartRecord();
    }

    /// <summary>
    /// Stops any replay first, then uploads the file last saved.
    /// </summary>
    private void Btn_over_onClick(PointerEventData p)
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
        StopPlay();
        UploadFile();
    }


    /// <summary>
    /// Ignored while recording or when the world has no voice1_file. The clip is downloaded only
    /// when audioSource_teacher has none.
    /// </summary>
    private void Btn_teacher_onClick(PointerEventData p)
    {
        if (isRecording)
        {
            return;
        }
        U.L("voice1_filevoice1_filevoice1_file===",SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.voice1_file);
        if (ToolKit.StringIsNull(SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.voice1_file))
        {
            return;
        }
        if (audioSource_teacher.clip != null)
        {
            PlayTeacherVoice();
        }
        else
        {
            SingleFrameworkWithPrefab<OnePartsPager>.Instance.LoadHttpAudioClip(Http.PicPrefix, SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.voice1_file,
                (c) =>
                {
                    audioSource_teacher.clip = c;
                    PlayTeacherVoice();
                });
        }
    }

    /// <summary>
    /// Does not interrupt a replay or a teacher clip that is already playing. The tween is kept so
    /// StopTeacherAudio can cancel the animator reset.
    /// </summary>
    private void PlayTeacherVoice()
    {
        if (audioSource.isPlaying)
        {
            return;
        }
        if (audioSource_teacher.isPlaying)
        {
            return;
        }
        audioSource_teacher.Play();

        voice_animator_teacher.SetBool("play", true);

        teacher_audio_tween = DOVirtual.DelayedCall(audioSource_teacher.clip.length, () =>
        {
            voice_animator_teacher.SetBool("play", false);

        });
    }

    private void Btn_playVoiceFile_onClick(PointerEventData p)
    {
        PlayRecord();
    }

    private void Btn_Share_onClick(PointerEventData p)
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
       
        ShareCard(PlatformType.WeChat);
    }


    /// <summary>
    /// Leaves for the report page after stopping feedback audio, so the feedback clips do not carry
    /// on.
    /// </summary>
    void Btn_Next_onClick(PointerEventData p)
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
        _obj_share.SetActive(false);
        hide();
        StopAudio();
        SingleFrameworkWithPrefab<ReportPager>.simpleShow(transform.parent, null);

    }

    private void Button_Btn_BackWorlds_onClick()
    {
        //防止录制中删除Pager对象下次timer报错
        if (isRecording)
        {
            return;
        }

        // Returns to OnePartsPager and stops both the feedback and the teacher audio.
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.show();
        hide();
        StopAudio();
        StopTeacherAudio();
        if (isRecording)
        {
            StopRecord();
            _btn_end.SetActive(false);
            _btn_begin.SetActive(true);
        }
    }





    #region     老师录音

    /// <summary>
    /// Stops both sources first. It turns on the first child of the back button, which StopRecord
    /// turns off again. isUpload is cleared because the new take has not been uploaded.
    /// </summary>
    void StartRecord()
    {
        StopTeacherAudio();
        StopPlay();
        Debug.Log("StartRecord");
        _btn_BackWorlds.transform.GetChild(0).gameObject.SetActive(true);
        isUpload = false;
        isRecording = true;
        // Default device, no looping, a 300-second buffer at 16000 Hz, which is 4,800,000 samples.
        audioSource.clip = Microphone.Start(null, false, 300, 16000);
        // Stops the recording when the buffer is full, so a take never runs past 300 seconds.
        tween = DOVirtual.DelayedCall(300, StopRecord);
    }

    public  void StopRecord()
    {
        Debug.Log("StopRecord");
        _btn_BackWorlds.transform.GetChild(0).gameObject.SetActive(false);
        if (tween != null) tween.Kill();
        isRecording = false;
        _btn_end.SetActive(false);
        // The write position is read before Microphone.End because it gives the number of samples
        // captured. For example, 5 s at 16 kHz gives 80,000.
        int samples = Microphone.GetPosition(null);
        Microphone.End(null);
        // SaveRecord runs 0.2 s later with the captured sample count.
        DOVirtual.DelayedCall(0.2f, () =>
        {
            SaveRecord(samples);
        });
    }

    /// <summary>
    /// The recording, cut to the time recorded, is the clip to replay and a 16-bit mono wav under
    /// RecordDirname (named by user and episode) to upload.
    /// </summary>
    void SaveRecord(int samples)
    {
        // Max(samples, 1) keeps the length positive when nothing was captured. The clip is mono at
        // 16000 Hz, so its length is samples / 16000 seconds; 80,000 samples give 5 s.
        current_clip = AudioClip.Create("record", Mathf.Max(samples, 1), 1, 16000, false);
        byte[] pcm = SingleFramework<DataManager>.Instance.GetAudioByteArray(current_clip);
        // The path is persistentDataPath/RecordDirname/UID_number.wav, so the same user and world
        // always write to one file, and File.Create truncates it.
        audiopath = string.Format("{0}/{1}/{2}_{3}.wav", Application.persistentDataPath, Http.RecordDirname, Global.userInfo.UID, SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.number);
        // Creates the folder when it is missing; an existing folder is left as it is.
        Directory.CreateDirectory(Path.GetDirectoryName(audiopath));
        using (BinaryWriter wav = new BinaryWriter(File.Create(audiopath)))
        {
            // Writes a 44-byte header with these fields in order. The RIFF size is 36 + data
            // bytes, which is the file length minus 8. Then fmt size 16, format 1 (PCM), 1
            // channel, 16000 Hz, byte rate 16000 × 2 = 32000, block align 2, and 16 bits.
            wav.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            wav.Write(36 + pcm.Length);
            wav.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            wav.Write(16);
            wav.Write((short)1);
            wav.Write((short)1);
            wav.Write(16000);
            wav.Write(32000);
            wav.Write((short)2);
            wav.Write((short)16);
            wav.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            // The data chunk size is the byte count of pcm; the header treats pcm as 16-bit mono
            // samples.
            wav.Write(pcm.Length);
            wav.Write(pcm);
        }
        // The length is shown rounded up by SetVoiceTimeTxt.
        _obj_VoiceFile.SetActive(true);
        SetVoiceTimeTxt(current_clip.length);
    }

    #endregion
    #region     老师录音试听

    /// <summary>
    /// Acts only while the teacher clip plays. The tween is killed so it does not clear the
    /// animator after a later replay has started.
    /// </summary>
    void StopTeacherAudio()
    {
        if (audioSource_teacher.isPlaying)
        {
            if (teacher_audio_tween != null) teacher_audio_tween.Kill();
            audioSource_teacher.Stop();
            voice_animator_teacher.SetBool("play", false);
        }
    }


    #endregion

    #region     播放录音
    public void PlayRecord()
    {

        // Ignored while recording. A press during playback stops it, so the play button toggles.
        if (isRecording)
        {
            return;
        }
        Debug.Log("PlayRecord");
        if (audioSource.isPlaying)
        {
            StopPlay();
            return;
        }
        StopTeacherAudio();

        // 开启自己的录制的声音
        audioSource.clip = current_clip;
        audioSource.mute = false;
        // 设置循环播放一次
        audioSource.loop = false;
        audioSource.Play();

        voice_animator.SetBool("play", true);
        // The animator is cleared after the clip length unless StopPlay kills the tween first.
        audio_tween = DOVirtual.DelayedCall(audioSource.clip.length,
                 () =>
                 {
                     voice_animator.SetBool("play", false);
                 }
        );

    }

    /// <summary>
    /// Stops audioSource whatever it holds, so it also cuts off the feedback clips.
    /// </summary>
    public void StopPlay()
    {
        audioSource.Stop();
        voice_animator.SetBool("play", false);
        if (audio_tween != null) audio_tween.Kill();
    }
    #endregion


    #region 上传录音

    public void UploadFile()
    {
        // The waiting tip is shown first and closed on each failure path, or in
        // FinishSaveFileName.
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");

        if (audiopath == null || (audiopath != null && audiopath.Length == 0))
        {
            Debug.Log("audio clip save fail !!!");
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            return;
        }
        U.L("UploadFile FULLPATH============== : ", audiopath);
        //上传到七牛
        string fileName = Path.GetFileName(audiopath);
        // On response 200 the remote path becomes "/RecordDirname/fileName". A curr_class_type of
        // 0 only stores the path locally; any other type posts it to the server.
        Action<int> responseType = (int responseCode) =>
        {

            if (responseCode == 200)
            {
                string filepath = string.Format("/{0}/{1}", Http.RecordDirname, fileName);
                U.L("filepath -------", filepath);
                if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == 0)
                {
                    U.L("免费课filepath -------", filepath);
                    SaveFildName(filepath);
                }
                else
                {
                    UploadFildName(filepath);
                }

            }
            else
            {
                Debug.Log("audio clip save fail !!! QiNiu");
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            };
        };
        // The remote folder for the upload matches the RecordDirname used in the stored path.
        var repath = string.Format("{0}/", Http.RecordDirname);
        SingleFramework<DataManager>.Instance.UpLoadQiNiuWav(audiopath, fileName, responseType, repath);
    }

    private void SaveFildName(string filepath)
    {
        // Keeps the path on the selected world only; no request is sent.
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.MyVoice = filepath;
        U.Log(SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.MyVoice);
        FinishSaveFileName(filepath);
    }

    private void UploadFildName(string filepath)
    {
        // The body is {info:{user_id, price_id, world_num}, content:{file_voice, voice_time},
        // user_id}. voice_time is the network time converted to an integer by
        // ToolKit.ConvertDateTimeToInt.
        CustomWorld custom = SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world;
        Hashtable _info = new Hashtable();
        _info.Add("user_id", Global.userInfo.UID);
        _info.Add("price_id", Global.userInfo.CurrentClassId);
        _info.Add("world_num", custom.number);

        Hashtable _content = new Hashtable();
        _content.Add("file_voice", filepath);

        DateTime dateTime = SingleFramework<NetTimeManager>.Instance.NetNowTime;
        int timestampInt = ToolKit.ConvertDateTimeToInt(dateTime);
        _content.Add("voice_time", timestampInt);

        Hashtable data = new Hashtable();
        data.Add("info", _info);
        data.Add("content", _content);
        data.Add("user_id", Global.userInfo.UID);

        Action<UnityWebRequest> action = (UnityWebRequest request) =>
        {
            // Success needs HTTP 200 and a JSON "code" of "200". A bad code only closes the tip,
            // while a non-200 response also shows a message dialog.
            if (request.responseCode == 200)
            {
                var text = request.downloadHandler.text;

                JsonData Jdata = JsonMapper.ToObject(text);
                if (Jdata["code"].ToString() == "200")
                {
                    Debug.Log("OK !!!");
                    FinishSaveFileName(filepath);
                }
                else
                {
                    Debug.Log("audio clip save fail !!!");
                    SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                }
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("网络开小差啦, 检查网络后再继续吧!", null, "提示信息", "好的");
            }
        };
        StartCoroutine(ToolKit.PostHttp(Http.UploadFile, data, action));
    }

    void FinishSaveFileName(string filepath)
    {
        // Voice_speak is set before OpenShare runs, and OpenShare tests it to pick the feedback
        // clip.
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.Voice_speak = filepath;

        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        OpenShare();
    }
    void OpenShare()
    {
        // Hides the finish group and shows begin again. It stores the energy on the world, marks
        // the teacher part finished and the report part open, and refreshes the OnePartsPager list
        // before showing the share panel.
        _btn_repeat.transform.parent.gameObject.SetActive(false);
        _btn_begin.SetActive(true);
        SetEnergyTxt(energy_count);
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.Select_world.ImTeacherEnergy = energy_count;
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.Teacher_State = Part_State.Finish;
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.Report_State = Part_State.Open;
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.SetContentItemUI();
        _obj_share.SetActive(true);
        // PlayAudio runs only when Voice_speak is empty and isUpload is false, and it sets
        // isUpload. Every other case plays clips[2].
        if (ToolKit.StringIsNull(SingleFrameworkWithPrefab<OnePartsPager>.Instance.Voice_speak) && !isUpload)
        {
            isUpload = true;
            PlayAudio();
        }
        else
        {
            PlayAudio2();
        }

    }

    public void CloseShare()
    {
        _obj_share.SetActive(false);
        StopPlay();
    }
    /// <summary>
    /// Plays clips[0]. After its length, ToolKit.ReadNumber runs with energy_count, and its
    /// callback plays clips[1] only if the page is still active.
    /// </summary>
    void PlayAudio()
    {
        audioSource.clip = clips[0];
        // 开启自己的录制的声音
        audioSource.mute = false;
        // 设置循环播放一次
        audioSource.loop = false;
        audioSource.Play();
        audio_tween = DOVirtual.DelayedCall(clips[0].length, () =>
         {
             ToolKit.ReadNumber(energy_count, () =>
             {
                 if (!gameObject.activeSelf)
                 {
                     return;
                 }
                 audioSource.clip = clips[1];
                 audioSource.Play();
             });
         }
        );
    }

    void PlayAudio2()
    {
        audioSource.clip = clips[2];
        // 开启自己的录制的声音
        audioSource.mute = false;
        // 设置循环播放一次
        audioSource.loop = false;
        audioSource.Play();
    }

    public void StopAudio()
    {

        // Killing the tween stops the chain before ReadNumber starts; after that, only the
        // activeSelf check keeps clips[1] from playing.
        if (audio_tween != null) audio_tween.Kill();


        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }
    }



    void SetEnergyTxt(int energy_num)
    {
        // The number goes into the first child of LevelEnergy, inside a rich-text colour tag.
        Text _text = _tfm_LevelEnergy.GetChild(0).GetComponent<Text>();
        _text.text = string.Format("能量 <color=#FF7B9CFF>{0}</color>", energy_num);
    }

    void SetVoiceTimeTxt(float time)
    {
        // Rounds up; 4.2 s shows as "5S".
        _text_voiceTime.text = string.Format("{0}S", Mathf.Ceil(time));
    }
    #endregion


    #region 分享
    /// <summary>
    /// Fetches the counts first, then renders the card from class_count, speak_len and learn_count
    /// in a coroutine. An empty image path stops the share.
    /// </summary>
    public void ShareCard(PlatformType type)
    {
        SingleFrameworkWithPrefab<OnePartsPager>.Instance.GetData_count(() =>
        {
            StartCoroutine(SingleFrameworkWithPrefab<NewCardShareUI>.Instance.OutputRt((e) =>
            {
                imgPath = e;
                if (imgPath == string.Empty)
                {
                    return;
                }
                NewShareTask(type);
            }, SingleFrameworkWithPrefab<OnePartsPager>.Instance.class_count, SingleFrameworkWithPrefab<OnePartsPager>.Instance.speak_len, SingleFrameworkWithPrefab<OnePartsPager>.Instance.learn_count));
        });



    }

    void NewShareTask(PlatformType plantform = PlatformType.WeChat)
    {


        ToolKit.UM_Event("fenxiangkapian");

        // The name is the network time as an integer plus the UID, so each share gets a new file
        // in sharepic/.
        string strname = string.Format("{0}_{1}.jpg", ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime), Global.userInfo.UID);

        SingleFramework<DataManager>.Instance.UpLoadQiNiuPic(imgPath, strname, (e) =>
        {
            // Any code below 400 counts as success. The shared image URL is PicPrefix +
            // "/sharepic/" + name, matching the folder used for the upload.
            if (e < 400)
            {
                ToolKit.UM_Event("fenxiangkapian");
                ShareContent content = new ShareContent();
                content.SetImageUrl(Http.PicPrefix + "/sharepic/" + strname);
                content.SetShareType(ContentType.Image);//文件类型+链接
                Global.shareSDK.ShareContent(plantform, content);
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("网络异常");
            }
        }, "sharepic/");
    }

    /// <summary>
    /// 分享回调
    /// </summary>
    void OnShareResultHandler(int repID, ResponseState state, PlatformType type, Hashtable response)
    {
        // Success hides the share panel and Fail shows a message for 2 s; any other state does
        // nothing.
        if (state == ResponseState.Success)
        {
            print("分享成功");
            _obj_share.SetActive(false);
        }
        else if (state == ResponseState.Fail)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败", 2);
        }
    }

    #endregion


    #region 权限申请

    /// <summary>
    /// True only when Android RECORD_AUDIO is granted.
    /// </summary>
    bool IsPermitted()
    {
        List<AndroidPermission> permissions = new List<AndroidPermission>() { AndroidPermission.RECORD_AUDIO };
        return UniAndroidPermission.Instance.IsPermitted(permissions);

    }

    void AskPermission()
    {
        List<AndroidPermission> permissions = new List<AndroidPermission>() { AndroidPermission.RECORD_AUDIO };
        requestPermission(permissions);
    }

    /// <summary>
    /// Checks the permissions one at a time and acts only on the first missing one. If the user
    /// chose never to ask, it opens settings and asks again on return; otherwise it asks again
    /// directly. This repeats while the user keeps denying.
    /// </summary>
    void requestPermissionAgain(List<AndroidPermission> permissions)
    {

        foreach (var p in permissions)
        {
            var list = new List<AndroidPermission>() { p };
            if (!UniAndroidPermission.Instance.IsPermitted(list))
            {
                if (UniAndroidPermission.Instance.IsNeverAsk(p))
                {
                    UniAndroidPermission.Instance.GoSetting(() => { requestPermission(permissions); });
                    return;
                }
                else
                {
                    requestPermission(permissions);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Asks only when some permission is missing; the denied callback goes to
    /// requestPermissionAgain.
    /// </summary>
    void requestPermission(List<AndroidPermission> permissions)
    {
        if (!UniAndroidPermission.Instance.IsPermitted(permissions))
        {
            UniAndroidPermission.Instance.RequestPremission(permissions, () => { Debug.Log("permissions permitted"); },
            () =>
            {
                Debug.Log("app need these permissions");
                requestPermissionAgain(permissions);
            });
        }
        else
        {
            Debug.Log("permissions permitted");
        }
    }

    private void OnApplicationPause(bool focus)
    {
        // When the argument is false, it stops and saves a running recording and stops the teacher
        // clip and the replay.
        if (!focus)
        {
            if (isRecording)
            {
                StopRecord();
            }

            StopTeacherAudio();

            if (audioSource.isPlaying) StopPlay();
        }
    }
    #endregion
}
