/*
 * Runs a page where the learner adds up to four photos of an exercise book from the camera or the
 * gallery, submits them, and then shares a card built from one of them. Each photo is JPG-encoded,
 * uploaded to Qiniu, downloaded back into Application.persistentDataPath and shown from there in a
 * numbered slot. The slot number is also the index into tex_list and fileName_list, and each slot
 * item is named with that number as a string. isLoadingImg blocks most buttons while a photo is in
 * flight, and isUpload switches between editing a set and showing a submitted one. Start must run
 * InitComponent, which ends in InitUI, before BindingEvent, because both rely on the looked-up
 * objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;
using System.Text;
using Qiniu;
using UnityEngine.Networking;
using System.IO;
using LitJson;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using cn.sharesdk.unity3d;

public partial class LearnBookPager :SingleFrameworkWithPrefab<LearnBookPager>
{
    /// <summary>
    /// The one source for the teacher voice, the completion clips and the counselor clip, so
    /// StopAudio and PauseAudio affect whichever of them is playing.
    /// </summary>
    public AudioSource audioSource;
    /// <summary>
    /// Indexed directly: 0 plays after a first submission and is followed by the spoken energy
    /// number and then 1, 2 plays after a later submission, and 3 plays when the counselor panel
    /// opens.
    /// </summary>
    public AudioClip[] clips;
    /// <summary>
    /// Its "play" bool is set true while the teacher voice runs and set false when the clip length
    /// has passed or StopAudio stops the source.
    /// </summary>
    [SerializeField] private Animator voice_animator_teacher;
    /// <summary>
    /// Delayed call that turns the teacher animation off after the clip length; StopAudio kills it
    /// so it cannot fire after a stop.
    /// </summary>
    private Tween teacher_audio_tween;
    /// <summary>
    /// Delayed call that starts ReadEnergyNumber once clips[0] has played; StopAudio kills it so
    /// the energy is not read out after the page stops its audio.
    /// </summary>
    private Tween audio_tween;

    private Button _btn_BackWorlds;
    /// <summary>
    /// Child paths under this transform that InitComponent resolves with transform.Find; a missing
    /// child makes the following GetComponent or gameObject access throw.
    /// </summary>
    private const string _str_btn_BackWorlds = "Btn_BackWorlds";
    private Transform _tfm_LevelEnergy;
    private const string _str_tfm_LevelEnergy = "LevelEnergy";

    private const string _str_obj_get_photo = "get_photo";

    private Transform _tfm_content;
    private const string _str_tfm_content = "content";
    private Text _text_title;
    private const string _str_text_title = "content/Text_Title";
    private const string _str_btn_begin = "btn_begin";
    private const string _str_btn_repeat = "btn_repeat";
    private const string _str_ben_over = "btn_over";
    private const string _str_btn_continue = "btn_continue";
    private const string _str_btn_repeat2 = "btn_repeat2";
    private const string _str_btn_teacher = "btn_teacher";

    private Transform _tfm_photos;
    private const string _str_tfm_photos = "photos";

    /// <summary>
    /// Template item at child 0 of the photo row; every loop over _tfm_photos starts at 1 to skip
    /// it, and new slots are cloned from it.
    /// </summary>
    private Transform _tfm_photo_item;


    private Transform _tfm_show_photo;
    private RawImage show_img;

    /// <summary>
    /// Textures by slot index; a removed photo leaves null in its slot instead of shrinking the
    /// list, so the indices stored in item names stay valid.
    /// </summary>
    private List<Texture2D> tex_list = new List<Texture2D>(4);
    /// <summary>
    /// File names by slot index, kept in step with tex_list; UploadFildPath joins the non-null ones
    /// into the submitted list.
    /// </summary>
    private List<string> fileName_list = new List<string>(4);
    private string Dirname;
    /// <summary>
    /// True while a submitted set is shown: delete buttons are hidden, the next new photo first
    /// clears the whole set, and going back keeps the photos.
    /// </summary>
    private bool isUpload = false;

    /// <summary>
    /// Guard for PlayAudio(AudioClip) only; it is set when that clip starts, and it is cleared
    /// after the clip length or by PauseAudio.
    /// </summary>
    private bool is_audioPlaying;//是否正在播放音频

    /// <summary>
    /// Set by InitImage and cleared at the end of LoadPhotoItem or on any failure in the upload,
    /// download or load chain; while true, the photo, back and teacher buttons do nothing.
    /// </summary>
    private bool isLoadingImg = false;

    [HideInInspector]
    public int energy_count=0;


    void Start()
    {
        // Read before InitComponent so that InitUI can show it when a finished set is reloaded.
        energy_count = OnePartsPager.Instance.book_energy_count;

        Dirname = Http.BookPictureDirname;
        Global.shareSDK.shareHandler = OnShareResultHandler;

        InitComponent();
        BindingEvent();

        // The gallery bridge is initialised only while no GameObject named GallerySDKCallBack
        // exists in the scene.
        if (GameObject.Find("GallerySDKCallBack") == null)
        {
            GalleryManager.Instance.Init();
        }
        InitImage_IOS();

        NewLXShareUI.Instance.InitData(OnePartsPager.Instance.Select_world);
        // For a finished book, isUpload is set first so that the second InitUI pass reloads the
        // submitted photos listed in Exercise_read.
        if (OnePartsPager.Instance.Book_State == Part_State.Finish)
        {
            isUpload = true;
            InitUI();
        }
    }

    void OnEnable()
    {
        // Runs on every enable, so the counselor tip or the teacher voice comes up each time the
        // page is shown.
        Guide();
    }

    void OnDisable()
    {
        StopAudio();
    }

    /// <summary>
    /// Cached teacher voice; once Guide or the teacher button has downloaded it, later taps play it
    /// without another request.
    /// </summary>
    AudioClip teacher_clip;
    /// <summary>
    /// 组件查找
    /// </summary>
    public void InitComponent()
    {
        _btn_BackWorlds = transform.Find(_str_btn_BackWorlds).GetComponent<Button>();
        _obj_get_photo = transform.Find(_str_obj_get_photo).gameObject;
        _tfm_content = transform.Find(_str_tfm_content);
        _text_title = transform.Find(_str_text_title).GetComponent<Text>();
        _tfm_LevelEnergy = transform.Find(_str_tfm_LevelEnergy);

        _btn_begin = _tfm_content.transform.Find(_str_btn_begin).gameObject;
        _btn_repeat = _tfm_content.transform.Find(_str_btn_repeat).gameObject;
        _btn_repeat2 = _tfm_content.transform.Find(_str_btn_repeat2).gameObject;
        _btn_over = _tfm_content.transform.Find(_str_ben_over).gameObject;
        _btn_continue = _tfm_content.transform.Find(_str_btn_continue).gameObject;
        _btn_teacher = _tfm_content.transform.Find(_str_btn_teacher).gameObject;
        // The counselor button is looked up under the root with the same name as the teacher
        // button inside content, so the two are different objects.
        _btn_counselor = transform.Find(_str_btn_teacher).gameObject;

        _tfm_photos = _tfm_content.transform.Find(_str_tfm_photos);
        _tfm_photo_item = _tfm_photos.GetChild(0);
        _obj_share = transform.Find("share").gameObject;
        _tfm_show_photo = transform.Find("show_photo");
        // The large RawImage in the viewer, reached through two levels of first children.
        show_img = _tfm_show_photo.GetChild(0).GetChild(0).GetComponent<RawImage>();

        GameObject left = _tfm_show_photo.Find("left").gameObject;
        GameObject right = _tfm_show_photo.Find("right").gameObject;
        C_EventTrigger.Add_PointEvent(left, C_TriggerType_Point.PointerDown, (p) =>
        {
            Singleton<GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1.0f, 1.0f);
            PhotoShowPre();
        });
        C_EventTrigger.Add_PointEvent(right, C_TriggerType_Point.PointerDown, (p) =>
        {
            Singleton<GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1.0f, 1.0f);
            PhotoShowNext();
        });

        InitUI();
    }

    /// <summary>
    /// Maps a server-relative path to a local cache file and loads that file into the given slot,
    /// downloading it first only when it is not already cached. A leading slash is dropped, so
    /// "/a.jpg" becomes "a.jpg" and the file is &lt;persistentDataPath&gt;/a.jpg, fetched from
    /// &lt;PicPrefix&gt;/a.jpg. An empty path would throw on filepath[0].
    /// </summary>
    private void DownloadImg(string filepath,int index)
    {
        char c1 = filepath[0];
        if (c1.ToString()  == "/")
        {
            var t = filepath.Length;
            filepath = filepath.Substring(1, t - 1);
        }

        // The cache keeps the server's folder layout, so the same name used by Download is found
        // here on the next visit.
        string fullPath=string.Format("{0}/{1}", Application.persistentDataPath, filepath);
        var dirName = System.IO.Path.GetDirectoryName(fullPath);
        if (!System.IO.Directory.Exists(dirName))
        {
            System.IO.Directory.CreateDirectory(dirName);
        }

         

        var flag =File.Exists(fullPath);
        if (!flag)
        {
            var sbUrl = string.Format("{0}/{1}", Http.PicPrefix, filepath);
            U.L("进入下载.........  ", sbUrl);
            StartCoroutine(Download(sbUrl, filepath, (path) =>
            {
                LoadPhotoItem(path, index);
            }));

        }
        else
        {
            U.L("进入加载本地.........  ", fullPath);
            LoadPhotoItem(fullPath, index);
        }
    }

    /// <summary>
    /// Fills the title, book name and exercise rows. When isUpload is true it also reloads every
    /// submitted photo, giving the i-th comma-separated name in Exercise_read slot i. The photos
    /// load asynchronously, so a slot appears only when its file has been read.
    /// </summary>
    private void InitUI()
    {
        if (isUpload)
        {
            var exercise_uels = OnePartsPager.Instance.Exercise_read.Split(',');
            fileName_list.Clear();
            for (int i = 0; i < exercise_uels.Length; i++)
            {
                string filepath = string.Format("{0}/{1}", Http.BookPictureDirname, exercise_uels[i]);

                DownloadImg(filepath, i);
            }

            _btn_begin.SetActive(false);
            _btn_repeat2.SetActive(true);
            // Only the submitted view shows the energy here; a fresh set shows it after submission
            // in OpenShare.
            SetEnergyTxt(energy_count);
        }
        _text_title.text = PartsPager.Instance._Text_Text_Title2.text;

        Transform text_tfms= transform.Find("content/book");
       
        Text text_book= text_tfms.GetChild(0).GetComponent<Text>();
        text_book.text = string.Format("《{0}》", OnePartsPager.Instance.Select_world.name);

        string txt = OnePartsPager.Instance.Select_world.exercise_doc;
        U.L("exercise_========",txt);
        if (!ToolKit.StringIsNull(txt))
        {
            // Rows are split on ';' unless a full-width '；' appears past index 1. For example,
            // "ab；cd" has its '；' at index 2 and splits into "ab" and "cd". Only the first two
            // rows are shown, and a missing row stays empty.
            var txt_row= txt.Split(';');
            if (txt.IndexOf("；")>1)
            {
                txt_row = txt.Split('；');
            }
            
            Text text_row1 = text_tfms.GetChild(1).GetComponent<Text>();
            Text text_row2 = text_tfms.GetChild(2).GetComponent<Text>();
            text_row1.text = string.Empty;
            text_row2.text = string.Empty;
            if (txt_row.Length >= 1)
            {
                text_row1.text = txt_row[0];
            }
            if (txt_row.Length >= 2)
            {
                text_row2.text = txt_row[1];
            }
        }
        // The counselor button is only switched on here for class type 0 that is not bought, while
        // its tap handler is added on every InitUI call.
        if (HomeCourseDataManger.Instance.curr_class_type ==0&&!HomeCourseDataManger.Instance.curr_class_isbuy )
        {
            _btn_counselor.SetActive(true);
        }
        C_EventTrigger.Add_PointEvent(_btn_counselor, C_TriggerType_Point.PointerDown, (p) =>
        {
            ShowItems();
        });
    }

    /// <summary>
    /// Wires the page's buttons; every handler but Back uses pointer-down rather than a full click.
    /// </summary>
    public void BindingEvent()
    {
        _btn_BackWorlds.onClick.AddListener(Button_Btn_BackWorlds_onClick);
        C_EventTrigger.Add_PointEvent(_btn_begin, C_TriggerType_Point.PointerDown, Btn_begin_onClick);
        C_EventTrigger.Add_PointEvent(_btn_repeat, C_TriggerType_Point.PointerDown, Btn_repeat_onClick);
        C_EventTrigger.Add_PointEvent(_btn_repeat2, C_TriggerType_Point.PointerDown, Btn_repeat2_onClick);
        C_EventTrigger.Add_PointEvent(_btn_over, C_TriggerType_Point.PointerDown, Btn_over_onClick);
        C_EventTrigger.Add_PointEvent(_btn_continue, C_TriggerType_Point.PointerDown, Btn_continue_onClick);
        C_EventTrigger.Add_PointEvent(_btn_teacher, C_TriggerType_Point.PointerDown, Btn_teacher_onClick);

        // btn_1 opens the camera and btn_2 opens the gallery.
        GameObject btn_camera = _obj_get_photo.transform.Find("btn_1").gameObject;
        GameObject btn_photo = _obj_get_photo.transform.Find("btn_2").gameObject;
        C_EventTrigger.Add_PointEvent(btn_camera, C_TriggerType_Point.PointerDown, GotoCamera);
        C_EventTrigger.Add_PointEvent(btn_photo, C_TriggerType_Point.PointerDown, GotoPhotoLibrary);



        GameObject btn_share = _obj_share.transform.Find("btn_left").gameObject;
        C_EventTrigger.Add_PointEvent(btn_share, C_TriggerType_Point.PointerDown, Btn_Share_onClick);
    }

    /// <summary>
    /// Stops any voice, ignores taps while a photo is loading, and goes straight to the camera when
    /// the stored flag is 1. Otherwise it opens the authorization panel, which calls TakePhoto on
    /// its callback.
    /// </summary>
    void GotoCamera(PointerEventData p)
    {
        StopAudio();
        if (isLoadingImg) return;

        // -1 is the default when the key was never set, so a first visit always goes through the
        // authorization panel.
        var flag = (PlayerPrefs.GetInt("CameraAuthorization", -1) ==1) ? true : false;
        if (!flag)
        {
            RequestUserAuthorization.simpleShow(transform.parent);
            RequestUserAuthorization.Instance.Open(AuthorizationType.Camera, () =>
            {
                TakePhoto();
            });
        }
        else
            TakePhoto();
    }
    /// <summary>
    /// Same pattern as GotoCamera with the gallery flag; the callback calls the parameterless
    /// overload below.
    /// </summary>
    void GotoPhotoLibrary(PointerEventData p)
    {
        StopAudio();
        if (isLoadingImg) return;

        var flag = (PlayerPrefs.GetInt("PhotoLibraryAuthorization", -1) == 1) ? true : false;
        if (!flag)
        {
            RequestUserAuthorization.simpleShow(transform.parent);
            RequestUserAuthorization.Instance.Open(AuthorizationType.PhotoLibrary, () =>
            {
                GotoPhotoLibrary();
            });
        }
        else
            GotoPhotoLibrary();
    }

    /// <summary>
    /// The first photo of a set starts here; InitImage then swaps this button for continue, over
    /// and repeat.
    /// </summary>
    private void Btn_begin_onClick(PointerEventData p)
    {
        if (isLoadingImg) return;

        _obj_get_photo.SetActive(true);
    }
    /// <summary>
    /// Discards the unsaved set and returns the page to the state before any photo was added.
    /// </summary>
    private void Btn_repeat_onClick(PointerEventData p)
    {
        if (isLoadingImg) return;

        _btn_repeat.SetActive(false);
        _btn_over.SetActive(false);
        _btn_continue.SetActive(false);
        _btn_begin.SetActive(true);
        RemoveAllItem();
    }

    /// <summary>
    /// Opens the picker from the submitted view; InitImage clears the old set before adding the new
    /// photo because isUpload is still true.
    /// </summary>
    private void Btn_repeat2_onClick(PointerEventData p)
    {
        if (isLoadingImg) return;

        _obj_get_photo.SetActive(true);

    }
    /// <summary>
    /// Submits the file names. The callback runs only on success, and only then are the
    /// submitted-view buttons shown and isUpload set; failures in the server path clear the wait
    /// tip instead. OpenShare runs before isUpload becomes true, so it still sees the
    /// pre-submission value.
    /// </summary>
    private void Btn_over_onClick(PointerEventData p)
    {
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
        UploadFildPath(() =>
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            OpenShare();
            _btn_over.SetActive(false);
            _btn_repeat.SetActive(false);
            _btn_continue.SetActive(false);
            _btn_repeat2.SetActive(true);
            isUpload = true;
        });
    }
    private void Btn_continue_onClick(PointerEventData p)
    {
        if (isLoadingImg) return;

        _obj_get_photo.SetActive(true);
    }
    /// <summary>
    /// 音频播放
    /// </summary>
    /// <param name="p"></param>
    private void Btn_teacher_onClick(PointerEventData p)
    {
        U.L("OnePartsPager.Instance.Select_world.voice2_file", OnePartsPager.Instance.Select_world.voice2_file);
        if (isLoadingImg) return;
        if (ToolKit.StringIsNull(OnePartsPager.Instance.Select_world.voice2_file))
        {
            return;
        }
        if (teacher_clip != null)
        {
            PlayTeacherVoice();
        }
        else
        {
            OnePartsPager.Instance.LoadHttpAudioClip(Http.PicPrefix, OnePartsPager.Instance.Select_world.voice2_file, (c) =>
            {
                audioSource.clip = c;
                teacher_clip = c;
                PlayTeacherVoice();
            });
        }
    }

    /// <summary>
    /// Does nothing while the source is already playing, so a second tap does not restart the voice
    /// or stack animator callbacks.
    /// </summary>
    private void PlayTeacherVoice()
    {
        if (audioSource.isPlaying) return;
        audioSource.clip = teacher_clip;
        audioSource.Play();
        voice_animator_teacher.SetBool("play",true);
        teacher_audio_tween = DOVirtual.DelayedCall(audioSource.clip.length, () =>
         {
             voice_animator_teacher.SetBool("play", false);
         });
    }
    /// <summary>
    /// tex_list.Find returns null when every slot is empty, and that null is passed on to
    /// ShareCard.
    /// </summary>
    private void Btn_Share_onClick(PointerEventData p)
    {
        Singleton<GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1.0f, 1.0f);
        U.L("Btn_Share_onClick==============" , tex_list.Find(t => t != null));
        // Shares the card built from the first photo still held.
        ShareCard(PlatformType.WeChat, tex_list.Find(t => t != null));
    }
    /// <summary>
    /// Leaving without submitting discards the photos and resets the buttons, while a submitted set
    /// is kept. The page is then hidden, which also runs OnDisable's StopAudio, and the parent page
    /// is shown.
    /// </summary>
    private void Button_Btn_BackWorlds_onClick()
    {
        if (isLoadingImg) return;

        Singleton<GameManager>.Instance.PlayEffect(ListAudioControl.Instance.list_EffectsAudio[2], 1.0f, 1.0f);
        PauseAudio();

        //如果没上传就清除作业
        if (!isUpload)
        {
            RemoveAllItem();
            _btn_repeat.SetActive(false);
            _btn_over.SetActive(false);
            _btn_continue.SetActive(false);
            _btn_begin.SetActive(true);
        }
        StopAudio();
        gameObject.SetActive(false);
        OnePartsPager.Instance.show();
    }

    /// <summary>
    /// The number is wrapped in a rich-text color tag, so the Text needs rich text enabled to show
    /// the colour instead of the tag.
    /// </summary>
    private void SetEnergyTxt(int energy_num)
    {
        Text text = _tfm_LevelEnergy.GetChild(0).GetComponent<Text>();
        text.text = string.Format("能量 <color=#FF7B9CFF>{0}</color>", energy_num);
    }

    /// <summary>
    /// Switches the page to its finished look after a successful submit. Each photo's delete button
    /// (child 1) is hidden, the energy and Finish state are written to the selected world and the
    /// parent list is refreshed, and the share panel opens.
    /// </summary>
    private void OpenShare()
    {
        for (int i = 1; i < _tfm_photos.childCount; i++)
        {
            Transform content = _tfm_photos.GetChild(i);
            if (content != null)
            {
                content.GetChild(1).gameObject.SetActive(false);
            }
        }

        SetEnergyTxt(energy_count);

        //更新bottonIcon的数据
        OnePartsPager.Instance.Select_world.LearnBookEnergy = energy_count;
        OnePartsPager.Instance.Book_State = Part_State.Finish;
        OnePartsPager.Instance.SetContentItemUI();

        _obj_share.SetActive(true);
        // A first submission, where the world had no earlier Exercise_read, plays clips[0] and
        // then the energy readout; any later submission plays clips[2] only.
        if (ToolKit.StringIsNull(OnePartsPager.Instance.Exercise_read) && !isUpload)
        {
            PlayAudio();
            isUpload = true;
        }
        else
        {
            PlayAudio2();
        }
    }

    /// <summary>
    /// Plays clips[0] and after its length calls ReadEnergyNumber, which speaks energy_count and
    /// then plays clips[1].
    /// </summary>
    private void PlayAudio()
    {
        audioSource.clip = clips[0];
        audioSource.mute = false;
        audioSource.loop = false;
        audioSource.Play();
        audio_tween=DOVirtual.DelayedCall(clips[0].length, ReadEnergyNumber);
    }
    private void PlayAudio2()
    {
        audioSource.clip = clips[2];
        audioSource.mute = false;
        audioSource.loop = false;
        audioSource.Play();
    }

    /// <summary>
    /// 停止音频
    /// </summary>
    public void StopAudio()
    {
        if(audio_tween!=null)
            audio_tween.Kill();
        if (teacher_audio_tween != null)
            teacher_audio_tween.Kill();

        if (audioSource.isPlaying)
        {
            audioSource.Stop();
            voice_animator_teacher.SetBool("play", false);
        }
    }

    /// <summary>
    /// Also clears is_audioPlaying, so a PlayAudio(clip) right after a pause is not blocked by the
    /// previous clip's guard.
    /// </summary>
    private void PauseAudio()
    {
        is_audioPlaying = false;
        audioSource.Pause();
    }
    /// <summary>
    /// Refuses to start while its previous clip is still within its length. Its delayed call is not
    /// stored, so StopAudio does not cancel it and the guard clears on time even after a stop.
    /// </summary>
    private void PlayAudio(AudioClip clip)
    {
        if (is_audioPlaying) return;

        is_audioPlaying = true;
        audioSource.clip = clip;
        audioSource.Play();

        DOVirtual.DelayedCall(clip.length, () =>
        {
            is_audioPlaying = false;
        });
    }

    /// <summary>
    /// Records both permissions as granted and hides the picker panel. When CameraAuthorization_F
    /// is 0, an empty file named UNITY_GALLERY_PICTUER.png is created in persistentDataPath if
    /// absent before the camera opens. The result arrives in InitImage_ANDROID.
    /// </summary>
    void TakePhoto()
    {
        _obj_get_photo.SetActive(false);
        PlayerPrefs.SetInt("CameraAuthorization", 1);//请求成拍照权限
        PlayerPrefs.SetInt("PhotoLibraryAuthorization", 1);//请求成拍照权限
        _obj_get_photo.SetActive(false);

        if (PlayerPrefs.GetInt("CameraAuthorization_F", 0) == 0)
        {
            FileInfo fi = new FileInfo(Application.persistentDataPath + "//UNITY_GALLERY_PICTUER.png");
            if (!fi.Exists)
            {
                var sw = fi.CreateText();
                sw.Close();
            }
        }
        // The camera and gallery results both go through InitImage_ANDROID and so end in
        // InitImage.
        GalleryManager.Instance.GetPhoto(GetPhotoType.Camera, InitImage_ANDROID);
    }
    void GotoPhotoLibrary()
    {
        _obj_get_photo.SetActive(false);
        PlayerPrefs.SetInt("PhotoLibraryAuthorization", 1);//请求成拍照权限
        GalleryManager.Instance.GetPhoto(GetPhotoType.Gallery, InitImage_ANDROID);
    }

    /// <summary>
    /// Casts the result to Texture2D; a texture of another kind would throw InvalidCastException
    /// here.
    /// </summary>
    void InitImage_ANDROID(Texture texture)
    {
        InitImage((Texture2D)texture);
    }

    /// <summary>
    /// Only requests landscape orientation through Global, and does not touch any image.
    /// </summary>
    void InitImage_IOS()
    {
        Global.SetRequestedLandscapeOrientation();
    }

    /// <summary>
    /// 图片返回后展示照片
    /// </summary>
    void InitImage(Texture2D texture)
    {
        // At most four photos are held; further results from the camera or gallery are dropped,
        // unless they start a fresh set after a finished submission.
        if (!isUpload && GetPhotosItemCount() >= 4) return;

        // Blocks the back button, the photo buttons and the teacher button until LoadPhotoItem
        // clears it again; the failure paths in UploadToQiNiu, Download and GetTexture clear it too.
        isLoadingImg = true;
        // The first photo of a set replaces the begin button with continue, over and repeat.
        if (_btn_begin.activeSelf)
        {
            _btn_begin.SetActive(false);
            _btn_continue.SetActive(true);
            _btn_over.SetActive(true);
            _btn_repeat.SetActive(true);
        }

        // A photo added while a submitted set is shown starts a new set: the old items are cleared
        // and editing mode returns.
        if (isUpload)
        {
            _btn_repeat2.SetActive(false);
            _btn_repeat.SetActive(true);
            _btn_continue.SetActive(true);
            _btn_over.SetActive(true);
            RemoveAllItem();
            isUpload = false;
        }
        // Counts the photos held before this one is added; when the new one makes four,
        // LoadPhotoItem hides continue after it loads.
        if (GetTexture2DCount() == 4)
        {
            _btn_continue.SetActive(false);
        }else
        {
            _btn_continue.SetActive(true);
        }
        // The slot index is the first one cleared by a removed photo, else the next one after the
        // photos held; with slot 0 removed of three the next one goes to index 0.
        int index = tex_list.FindIndex(t => t == null);
        InitPhotoItem(texture, index < 0 ? tex_list.Count : index);
    }


    /// <summary>
    /// 添加图片到List
    /// </summary>
    void AddTexture2DToList(Texture2D texture, int index)
    {
        if (index >= tex_list.Count)
        {
            tex_list.Add(texture);
        }else
        {
            tex_list[index] = texture;
        }
    }
    void AddTextureName2DToList(string textureName,int index)
    {
        if (index >= fileName_list.Count)
        {
            fileName_list.Add(textureName);
        }
        else
        {
            fileName_list[index] = textureName;
        }
    }
    /// <summary>
    /// Counts non-null slots; removed photos stay as null entries, so tex_list.Count can be larger
    /// than this.
    /// </summary>
    int GetTexture2DCount()
    {
        int count = 0;
        for (int i = 0; i < tex_list.Count; i++)
        {
            if (tex_list[i] != null)
            {
                count += 1;
            }
        }
        return count;
    }
    /// <summary>
    /// 清除已经存在的图片
    /// </summary>
    private void RemoveAllItem()
    {
        List<Transform> removeItems = new List<Transform>();
        for (int i = 1; i < _tfm_photos.childCount; i++)
        {
            Transform item = _tfm_photos.GetChild(i);
            removeItems.Add(item);
        }
        for (int j = 0; j < removeItems.Count; j++)
        {
            RemoveItem( removeItems[j]);
        }
        System.GC.Collect();
    }

    /// <summary>
    /// 移除删除的item
    /// </summary>
    /// <param name="item"></param>
    private void RemoveItem(Transform item)
    {
        item.gameObject.SetActive(false);
        item.GetChild(0).GetChild(0).GetComponent<RawImage>().texture = null;
        int index = int.Parse(item.name);
        tex_list[index] = null;
        // The local file is deleted only while editing a book that already had a submitted list.
        if (!isUpload && !ToolKit.StringIsNull(OnePartsPager.Instance.Exercise_read))
        {
            var flag = File.Exists(fileName_list[index]);
            if (flag)
                File.Delete(fileName_list[index]);
            print("File.Delete :" + fileName_list[index]);
        }
        fileName_list[index] = null;
        // With no photos left the page returns to the begin button; with two to four left continue
        // is shown, and with one left it is left as it was.
        if (GetPhotosItemCount()  == 0)
        {
            _btn_continue.SetActive(false);
            _btn_over.SetActive(false);
            _btn_repeat.SetActive(false);
            _btn_begin.SetActive(true);
        }
        else if (GetPhotosItemCount() > 1 && GetPhotosItemCount() < 5)
        {
            _btn_continue.SetActive(true);
        }
    }

    /// <summary>
    /// 初始化图片
    /// </summary>
    /// <param name="img"></param>
    /// <param name="index"></param>
    private void InitPhotoItem(Texture2D img,int index)
    {
        UnityEngine.Debug.Log("InitPhotoItem ======"+ index);
        SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
        _btn_begin.SetActive(false);

        UploadToQiNiu(img, (filepath) =>
        {
            LoadPhotoItem(filepath, index);
        });
    }

    /// <summary>
    /// 加载图片
    /// </summary>
    /// <param name="filepath"></param>
    /// <param name="index"></param>
    private void LoadPhotoItem(string filepath, int index)
    {
        UnityEngine.Debug.Log("LoadPhotoItem ======" + filepath);
        StartCoroutine(GetTexture(filepath, (texture,fileName) =>
        {

            UnityEngine.Debug.Log("success");
            Transform item = GetPhotosItem(index + "");
            item.localScale = Vector3.one;
            item.GetChild(0).GetChild(0).GetComponent<RawImage>().texture = texture;

            AddTexture2DToList(texture, index);//添加图片到图片列表！
            AddTextureName2DToList(fileName, index);//添加图片到图片列表！

            if (GetPhotosItemCount()>= 4)
            {
                _btn_continue.SetActive(false);
            }
            // The four-photo check is made again 0.1 seconds later.
            DOVirtual.DelayedCall(0.1f, () => {
                if (GetPhotosItemCount() >= 4)
                {
                    _btn_continue.SetActive(false);
                }
            });

            item.gameObject.SetActive(true);
            item.localScale = Vector3.one;
            item.SetAsLastSibling();
            // This is the success end of the load chain, so the buttons unlock and the wait tip
            // closes only here.
            isLoadingImg = false;
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        }));


    }

    /// <summary>
    /// Returns the item for a slot name, reusing an inactive one or cloning the template, and sets
    /// its delete button by isUpload. While editing, it also turns on repeat and over.
    /// </summary>
    private Transform GetPhotosItem(string name)
    {
        if (!isUpload)
        {
            _btn_repeat.SetActive(true);
            _btn_over.SetActive(true);
        }
        
        // The slot's inactive item, left by a removed photo, is reused before a new one is cloned.
        for (int i = 1; i < _tfm_photos.childCount; i++)
        {
            Transform item = _tfm_photos.GetChild(i);

            if (!item.gameObject.activeSelf && item.name == name)
            {
                GameObject btn_img = item.GetChild(1).gameObject;
                if (isUpload)
                {
                    btn_img.SetActive(false);
                }else
                {
                    btn_img.SetActive(true);
                }
                
                return item;
            }
        }

        // A new item is named by its slot, and that name is what RemoveItem and OpenPhotoShow
        // parse as the index.
        Transform newItem = Instantiate(_tfm_photo_item, _tfm_photos);
        newItem.name = name;

        //点击删除
        GameObject btn_img2 = newItem.GetChild(1).gameObject;//隐藏按钮
        if (isUpload)
        {
            btn_img2.SetActive(false);
        }else
        {
            btn_img2.SetActive(true);
        }
        
        // Tapping the delete button removes this slot, and tapping the photo opens the viewer on
        // it; both handlers keep the item so later reuse keeps them.
        C_EventTrigger.Add_PointEvent(btn_img2, C_TriggerType_Point.PointerDown, (p) =>
        {
            RemoveItem(newItem);
            System.GC.Collect();
        });

        C_EventTrigger.Add_PointEvent(newItem.gameObject, C_TriggerType_Point.PointerDown, (p) =>
        {
            OpenPhotoShow(newItem);
        });

        return newItem;
    }

    /// <summary>
    /// Counts visible slot items and skips the template, so removed but reusable items are not
    /// counted.
    /// </summary>
    int GetPhotosItemCount()
    {
        int count = 0;
        for (int i = 1; i < _tfm_photos.childCount; i++)
        {
            Transform item = _tfm_photos.GetChild(i);

            if (item.gameObject.activeSelf == true)
            {
                count += 1;
            }
        }
        return count;
    }

    #region  图片浏览
    /// <summary>
    /// Visible photo images in row order, rebuilt on each open of the viewer.
    /// </summary>
    private List<RawImage>  rawImages;
    private int raw_index;
    /// <summary>
    /// 打开图片浏览
    /// </summary>
    private void OpenPhotoShow(Transform item)
    {
        if (rawImages != null)
        {
            rawImages.Clear();
        }
        else
        {
            rawImages = new List<RawImage>();
        }

        _tfm_show_photo.gameObject.SetActive(true);
        int index = int.Parse(item.name);
        for (int i = 1; i < _tfm_photos.childCount; i++)
        {
            Transform item2 = _tfm_photos.GetChild(i);
            if (item2.gameObject.activeSelf)
            {
                RawImage rawImage = item2.GetChild(0).GetChild(0).GetComponent<RawImage>();
                rawImages.Add(rawImage);
            }
            if (item2.name == item.name)
            {
                raw_index = rawImages.Count - 1;
            }

        }
        show_img.texture = rawImages[raw_index].texture;
    }
    /// <summary>
    /// Steps forward and wraps from the last image to the first; with one image or none it does
    /// nothing.
    /// </summary>
    private void PhotoShowNext()
    {
        if (rawImages.Count <= 1) return;
        raw_index += 1;
        if (raw_index >= rawImages.Count)
        {
            raw_index = 0;
        }
        show_img.texture = rawImages[raw_index].texture;
    }
    /// <summary>
    /// Steps back and wraps from the first image to the last.
    /// </summary>
    private void PhotoShowPre()
    {
        if (rawImages.Count <= 1) return;
        raw_index -= 1;
        if (raw_index <= -1)
        {
            raw_index = rawImages.Count-1;
        }
        show_img.texture = rawImages[raw_index].texture;
    }
    #endregion

    #region 网络功能
    /// <summary>
    /// Encodes the photo as JPG and uploads it under &lt;Dirname&gt;/&lt;GetFileName()&gt;. On code
    /// 200 it downloads the file back from PicPrefix so a local copy exists; any other code clears
    /// the loading flag and the wait tip. If the page is hidden, before or after the upload, it
    /// stops and clears only the flag.
    /// </summary>
    private void UploadToQiNiu(Texture2D img, Action<string> callAction)
    {
        if (!gameObject.activeSelf)
        {
            isLoadingImg = false;
            return;
        }
        var data = img.EncodeToJPG();
        
        string filePath =string.Format("{0}/{1}", Dirname, GetFileName());

        U.L("UploadToQiNiu == filePath ==   " , filePath);
        QiniuManager.Instance.UploadData(data, filePath, (code) =>
        {
            if (!gameObject.activeSelf)
            {
                isLoadingImg = false;
                return;
            }
            if (code == 200)
            {
                UnityEngine.Debug.Log("success");
                GC.Collect();

                string download_url = string.Format("{0}/{1}", Http.PicPrefix, filePath);
                U.L("download_url.........  ", download_url);
                StartCoroutine(Download(download_url, filePath, callAction));
            }
            else
            {
                isLoadingImg = false;
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            }
        });
    }

    /// <summary>
    /// Fetches the URL with a readable texture handler but saves the raw response bytes, then
    /// passes the local full path to the callback.
    /// </summary>
    private IEnumerator Download(string url, string filePath, Action<string> callAction)
    {
        using (UnityWebRequest www = UnityWebRequestTexture.GetTexture(url))
        {
            DownloadHandlerTexture downloadTexture = new DownloadHandlerTexture(true);
            www.downloadHandler = downloadTexture;
            yield return www.SendWebRequest();
            // The callback runs only on success; on an HTTP or network error the loading flag and
            // the wait tip are cleared.
            if (www.isHttpError || www.isNetworkError || www.downloadHandler == null)
            {
                isLoadingImg = false;
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            }
            else
            {
                // The photo is kept under the data path at its path on the server, where it is shown from.
                string fullPath = string.Format("{0}/{1}", Application.persistentDataPath, filePath);
                // CreateDirectory does nothing when the folder already exists, so repeated
                // downloads into one folder are fine.
                Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                File.WriteAllBytes(fullPath, www.downloadHandler.data);
                callAction.Invoke(fullPath);
            }
        }
    }

    private IEnumerator GetTexture(string fullPath, Action<Texture2D, string> callAction)
    {
        U.L("fullPath----  " + fullPath);
        WWW www = new WWW("file://" + fullPath);
        yield return www;

        if (www.isDone && www.error == null)
        {
            MonoBehaviour.print("图片下载完成");
            Texture2D texture = www.texture;

            callAction.Invoke(texture, Path.GetFileName(fullPath));
        }
        else
        {
            isLoadingImg = false;
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
        }
    }

    /// <summary>
    /// Joins the non-empty names of the first four slots with commas, in slot order; [a, null, c]
    /// gives "a,c". Class type 0 keeps the list on the selected world, and other classes post it to
    /// the server.
    /// </summary>
    private void UploadFildPath( Action callback)
    {

        StringBuilder strsb = new StringBuilder();
        for (int i = 0; i < fileName_list.Count; i++)
        {
            if (fileName_list[i] != null && fileName_list[i].Length > 0)
            {
                if (strsb.Length == 0)
                {
                    strsb.Append(fileName_list[i]);
                }
                else
                {
                    strsb.Append(",");
                    strsb.Append(fileName_list[i]);
                }
            }
            if (i ==3)
            {
                break;
            }
        }
        var filepath= strsb.ToString();
        if (HomeCourseDataManger.Instance.curr_class_type == 0)
        {
            U.L("免费课filepath -------", filepath);
            SaveFildPathToLocal(filepath, callback);
        }
        else
        {
            UploadFildPathToServer(filepath, callback);
        }

    }

    /// <summary>
    /// Stores the list on the selected world and calls back at once, with no request.
    /// </summary>
    private void SaveFildPathToLocal(string filepath, Action callback)
    {
        OnePartsPager.Instance.Select_world.MyLearnBookImg = filepath;

        U.L("SaveFildPathToLocal OK !!!");
        callback();
    }

    /// <summary>
    /// An empty list returns without calling back, so Btn_over_onClick keeps the editing buttons.
    /// The exercise id comes from CustomReportData's JSON. Success needs both HTTP 200 and a body
    /// "code" of "200"; each failure shows its own message.
    /// </summary>
    private void UploadFildPathToServer(string filepath, Action callback)
    {
        if (ToolKit.StringIsNull(filepath))
        {
            isLoadingImg = false;
            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            return;
        }
        var data = NewLXShareUI.Instance.CustomReportData;
        var exercise_id = data["exercise"]["id"].ToString();

        Hashtable parame = new Hashtable();
        parame.Add("user_id", Global.userInfo.UID);
        parame.Add("exercise_id", exercise_id);
        parame.Add("picUrl", filepath);
        // The same comma-separated list is sent under both picUrl and pics.
        parame.Add("pics", filepath);
        parame.Add("price_id", Global.userInfo.CurrentClassId);
        parame.Add("world_num", OnePartsPager.Instance.Select_world.number);

        StartCoroutine(ToolKit.PostHttp(Http.uploadExercise, parame,
                request =>
                {
                    if (request.responseCode == 200)
                    {
                        var result = request.downloadHandler.text;
                        JsonData res_data = JsonMapper.ToObject(result);
                        if (res_data["code"].ToString() == "200")
                        {
                            U.L("OK !!!");
                            callback();
                        }
                        else
                        {
                            U.L("Image save fail !!!"+result);
                            U.L("Image save fail !!!"+ JsonMapper.ToJson(parame));
                            isLoadingImg = false;
                            SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();

                            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("未知错误, 上次失败!");

                        }

                    }
                    else
                    {
                        isLoadingImg = false;
                        SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("网络开小差啦, 检查网络后再继续吧!");

                    }
                }, true));
    }



    /// <summary>
    /// 随机名称
    /// </summary>
    public static string GetFileName()
    {
        string filename = "{0}-{1}.{2}";
        return string.Format(filename, Global.userInfo.UID, DateTime.UtcNow.ToString("yyMMdd-HHmmss-fff"), "jpg");
    }
    #endregion

    #region  图片分享
    /// <summary>
    /// 分享图片
    /// </summary>
    /// <param name="type"></param>
    /// <param name="texture"></param>
    public void ShareCard(PlatformType type, Texture2D texture)
    {
        OnePartsPager.Instance.GetData_count(() =>
        {
            StartCoroutine(NewLXShareUI.Instance.OutputRt(e =>
            {
                imgPath = e;
                if (imgPath == string.Empty)
                {
                    Debug.Log("分享错误");
                }
                else
                {
                    NewShareTask(type);
                }
            }, texture, OnePartsPager.Instance.class_count, OnePartsPager.Instance.speak_len, OnePartsPager.Instance.learn_count));
        });
    }


    /// <summary>
    /// 分享的路径
    /// </summary>
    string imgPath = string.Empty;
    /// <summary>
    /// 上传分享图片
    /// </summary>
    /// <param name="plantform"></param>
    private void NewShareTask(PlatformType plantform = PlatformType.WeChat)
    {
        ToolKit.UM_Event("fenxiangkapian");
        string strname = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime) + "_" + Global.userInfo.UID + ".jpg";
        SingleFramework<DataManager>.Instance.UpLoadQiNiuPic(imgPath, strname, e =>
        {
            if (e < 400)
            {
                ToolKit.UM_Event("fenxiangkapian");
                ShareContent content = new ShareContent();
                content.SetImageUrl(Http.PicPrefix + "/sharepic/" + strname);
                content.SetShareType(ContentType.Image);
                Global.shareSDK.ShareContent(plantform, content);
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("网络异常", 1.5f);
            }

        }, "sharepic/");
    }

    /// <summary>
    /// 处理分享结果
    /// </summary>
    void OnShareResultHandler(int repID, ResponseState state, PlatformType type, Hashtable response)
    {
        if (state == ResponseState.Success)
        {
            Debug.Log("分享成功");
            _obj_share.SetActive(false);
        }
        else if (state == ResponseState.Fail)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败", 2.0f);
        }
        else if (state == ResponseState.Cancel)
        {
        }
    }

    #endregion


    /// <summary>
    /// StopAudio runs only when the argument is false.
    /// </summary>
    void OnApplicationPause(bool focus)
    {
        if (focus)
        {
        }
        else
        {
            StopAudio();
        }
    }

    /// <summary>
    /// Unless CompareAppV returns 比目标版本老 for "3.00.08", a free class on its first visit (preference
    /// v3.f.lb at 0) shows the counselor and only preloads the teacher voice. Every other visit
    /// plays the teacher voice at once.
    /// </summary>
    void Guide()
    {
        var second = ToolKit.CompareAppV("3.00.08");
        if (!second.Equals(VersionsCompare.比目标版本老) && HomeCourseDataManger.Instance.curr_class_type == 0)
        {
            if (GameFramework.Preferences.PreferencesFactory.GetInt("v3.f.lb", 0) == 0)
            {
                ShowItems();
                OnePartsPager.Instance.LoadHttpAudioClip(Http.PicPrefix, OnePartsPager.Instance.Select_world.voice2_file, (c) =>
                {
                    teacher_clip = c;
                });
            }
            else
            {
                Btn_teacher_onClick(null);
            }
        }
        else
        {
            Btn_teacher_onClick(null);
        }

    }
    /// <summary>
    /// Pauses other audio, plays clips[3] and adds the counselor panel from Resources. student_type
    /// is 1 by default, 2 for "一年级" and 3 for "二年级". Setting v3.f.lb to 1 keeps Guide from opening
    /// the panel on later visits.
    /// </summary>
    private void ShowItems()
    {
        PauseAudio();
        PlayAudio(clips[3]);
        var item = Instantiate(Resources.Load("Tips/Image_Counselor"), transform) as GameObject;
        var student_type = 1;
        if (Global.userInfo.StudyStage == "一年级")
        {
            student_type = 2;
        }
        else if (Global.userInfo.StudyStage == "二年级")
        {
            student_type = 3;
        }
        item.GetComponent<CounselorUI>().InitUI(student_type);
        item.SetActive(true);

        GameFramework.Preferences.PreferencesFactory.SetInt("v3.f.lb", 1);
    }

    /// <summary>
    /// Speaks energy_count through ToolKit and then calls PlayEnergyAudio.
    /// </summary>
    private void ReadEnergyNumber()
    {
        ToolKit.ReadNumber(energy_count, PlayEnergyAudio);
    }

    /// <summary>
    /// Skipped if the page was hidden while the number was being read out, so clips[1] does not
    /// play on a hidden page.
    /// </summary>
    private void PlayEnergyAudio()
    {
        if (!gameObject.activeSelf) return;
        audioSource.clip = clips[1];
        audioSource.Play();
    }
}
