/*
 * Shows the current world's lesson title and story name, plays its title audio, then reveals a
 * continue button. Awake fills the texts and starts loading the clip, while a 0.5 second delay
 * opens the broadcast gate. BroadcastName is called from both paths and plays only once both the
 * clip and the gate are ready. Meanwhile RepeatText animates a loading label every second.
 * StartCoroutineDelayedAFrame later shows a loading animation, posts user progress and loads the
 * scene, and RemoveTheCover hides the UI, stops the label and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameStructure;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class WorldNameBroadcastUI : SingleFrameworkWithPrefab<WorldNameBroadcastUI>
{
    public Text Text_Name;
    public Text Text_NewName;
    public SkeletonGraphic yun;
    public SkeletonGraphic yangyang;
    public SkeletonGraphic qiqi;
    public SkeletonGraphic keke;
    [SerializeField] private GameObject btn_continue, obj_ui;
    /// <summary>
    /// Holds the title clip once it has loaded, and stays null if loading fails.
    /// </summary>
    AudioClip loadaudio;
    /// <summary>
    /// Set when the clip fails to load, which lets BroadcastName show the continue button without
    /// any audio.
    /// </summary>
    bool isforceBroadcast;

    private bool iscanBroadcast;//数据和音频都加载好之后才能开始播报课程
    protected override void Awake()
    {
        base.Awake();
        Global.needWorldNameBroadcast = false;
        SetBroadcastData();
        // Whichever finishes second, this delay or the audio load, triggers playback. A clip
        // loaded at 0.2 s is ignored until this call at 0.5 s, while a clip loaded at 1 s is
        // played by its own callback after this call found nothing to play.
        DOVirtual.DelayedCall(0.5f, delegate 
        {
            iscanBroadcast = true;
            BroadcastName();
            yangyang.AnimationState.AddAnimation(0, "happy", true, 0);
            qiqi.AnimationState.AddAnimation(0, "idle-happy", true, 0);
            keke.AnimationState.AddAnimation(0, "1idle", true, 0);
        });

        // Starts the dot animation immediately and repeats it every second until RemoveTheCover
        // cancels it.
        InvokeRepeating("RepeatText", 0, 1);
    }
    public void SetBroadcastData()
    {
        CustomWorld world = GameManager.Instance.Worlds.Selected as CustomWorld;
        int index = world.number;
        U.LogError("indexc======" + index);
        if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == (int)ClassType.MuYe) {

            CustomPlayer player = GameManager.Instance.Player as CustomPlayer;       
            // For MuYe, the lesson number is shifted by price_id. With price_id 1, world number 50
            // shows as lesson 5, and with price_id 44, world number 47 shows as lesson 1.
            if (player.price_id == 1 && index > 45)
            {
                index = index - 45;
            }
            if (player.price_id == 44 && index > 46) {
                index = index - 46;
            }
            Text_Name.text = "第" + index + "课  " + world.name;
        }
        else if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == (int)ClassType.GSW)
        {
            if ((int)ToolKit.PartShowType == (int)LevelAbType.Full)
            {
                Text_Name.text = "第" + index + "课  " + world.name;
                if (SingleFramework<HomeCourseDataManger>.Instance.worldisZJCP(world.id))
                {
                    Text_Name.text = world.name;
                }
                if (SingleFramework<HomeCourseDataManger>.Instance.worldisGSW(world.id)) {
                    Text_Name.text = "第" + SingleFramework<HomeCourseDataManger>.Instance.GetGSWIndexByWorldId(world.id) + "课  " + world.name;
                }
            }
            else {
                Text_Name.text = "第" + SingleFramework<HomeCourseDataManger>.Instance.GetGSWIndexByWorldId(world.id) + "课  " + world.name;
            }

        }
        else if (SingleFramework<HomeCourseDataManger>.Instance.curr_class_type == (int)ClassType.SW)
        {
            Text_Name.text = "第" + world.number + "课  " + world.name;
        }
        Text_NewName.GetComponent<Text>().text = world.storyname;
        if (Global.userInfo.CurrentClassId == 50 && world.number == 2)
        {
            SingleFramework<DataManager>.Instance.is_learn_two();//已完成第二关
        }
        string prefix = ToolKit.GetStage_Folder_Prefix_ById(world.id);//AB包文件前缀
        int real_id = ToolKit.GetWorldRealNumber(world.id); //真实关卡ID
        // Without a sound file name, the clip comes from an asset bundle path built from the stage
        // prefix and the real level id. Otherwise it is fetched over HTTP using Http.PicPrefix.
        // Both callbacks treat a null clip as a failure and still call BroadcastName.
        if (string.IsNullOrEmpty(world.worldsoundfile))
        {
            string audiopath = "Audio" + prefix + "/" + "WorldTitleTip/" + real_id + ".mp3"; //课程标题音频路径
            U.Log("audiopath===========" + audiopath);
            SingleFramework<ABManager>.Instance.LoadAudioClip(audiopath, delegate (AudioClip e)
            {
                if (e != null)
                {
                    loadaudio = e;
                    BroadcastName();
                }
                else
                {
                    isforceBroadcast = true;
                    BroadcastName();
                }
            });
        }
        else
        {
            SingleFramework<ABManager>.Instance.LoadHttpAudioClip(Http.PicPrefix, world.worldsoundfile, delegate (AudioClip e)
            {
                if (e != null)
                {
                    loadaudio = e;
                    BroadcastName();
                }
                else
                {
                    isforceBroadcast = true;
                    BroadcastName();
                }
            });
        }
        DOVirtual.DelayedCall(10, delegate () { 
        });
    }
    public Text LoadingText;
    void BroadcastName()
    {
        if (loadaudio != null && iscanBroadcast)
        {
            // Closing the gate here makes the clip play at most once, even though BroadcastName is
            // called from several places.
            iscanBroadcast = false;
            SingleFramework<AudioManager>.Instance.PlayAudio(loadaudio, AudioUIType.basics, 1f);
            // The continue button appears only after the clip's full length has elapsed.
            DOVirtual.DelayedCall(loadaudio.length, delegate ()
            {
                btn_continue.SetActive(true);
            });
        }
        else
        {//音频是空的时候
            // After a failed load the button shows at once, but still only after the 0.5 second
            // gate has opened.
            if (isforceBroadcast && iscanBroadcast)
            {
                btn_continue.SetActive(true);
            }
        }
    }
    public void StartCoroutineDelayedAFrame()
    {
        yun.gameObject.SetActive(true);
        LoadingText.gameObject.SetActive(false);
        // The loading text is hidden for 0.88 s, then shown again together with the looping yun
        // animation "3" just before the scene load begins.
        DOVirtual.DelayedCall(0.88f, delegate ()
        {
            LoadingText.gameObject.SetActive(true);
            yun.AnimationState.SetAnimation(0, "3", true);
            StartCoroutine(DelayedAFrame());
        });
    }
    IEnumerator DelayedAFrame()
    {
        // Waits 0.2 seconds and posts progress. It then loads the scene as a coroutine for the
        // Home class type, or through FastLoadScene otherwise.
        yield return new WaitForSeconds(0.2f);
        SingleFramework<DataManager>.Instance.PostUserProgress();

        if (SingleFramework<TestManager>.Instance.ClassShowType == ClassType.Home)
        {
            StartCoroutine(SingleFramework<ABManager>.Instance.loadScene());
        }
        else
        {
            SingleFramework<ABManager>.Instance.FastLoadScene();
        }
    }
    public void RemoveTheCover()
    {
        obj_ui.SetActive(false);
        // CancelInvoke runs before the label is cleared, so RepeatText cannot write the dots back.
        // The object is destroyed 2 s after that, giving the non-looping animation "1" time to
        // play.
        DOVirtual.DelayedCall(0.3f, delegate () {
            yun.AnimationState.SetAnimation(0, "1", false);
            CancelInvoke();
            LoadingText.text = string.Empty;
        });
        DOVirtual.DelayedCall(2.3f, delegate ()
        {
            Destroy(gameObject);
        });
    }
    int f_count;
    void RepeatText()
    {
        // Cycles through one, two and three dots: f_count 0 gives one dot, 1 gives two, 2 gives
        // three, and 3 gives one again.
        if (f_count % 3 == 0)
        {
            LoadingText.text = "加载中.";
        }
        if (f_count % 3 == 1)
        {
            LoadingText.text = "加载中..";
        }
        if (f_count % 3 == 2)
        {
            LoadingText.text = "加载中...";
        }
        f_count++;
    }
    void OnDisable()
    {
        // Disabling this UI destroys it, so it cannot be hidden and then reused.
        Destroy(gameObject);
    }
}
