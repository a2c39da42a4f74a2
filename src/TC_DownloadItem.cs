/*
 * A UI overlay that covers a level button while that level's assets download. SetBind hides the
 * button, moves this item onto it, colors the fill and wave animation from the button's normal
 * color, and shows the current progress. OnWorldDownLoadState takes a fraction from 0 to 1 and
 * drives the fill and scrollbar. A click pauses or resumes the bound WorldDownLoad and notifies
 * TC_ClassDataMgr. When the download finishes or Unbundling runs, the button is shown again and
 * this item hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class TC_DownloadItem : MonoBehaviour
{
    Button bindBtn;

    WorldDownLoad bindWorldDownLoad;

    Image img_progress;
    Image img_bg;
    Text txt_stateInfo;
    Scrollbar Scrollbar_obj;
    SkeletonGraphic bolang;
    int WorldNum;

    void Init()
    {
        // img_progress being null marks the first call, so lookups and the click listener are set
        // up only once, even across many binds.
        if (img_progress == null)
        {
            img_bg = GetComponent<Image>();
            transform.GetComponent<Button>().onClick.AddListener(OnClick);
            txt_stateInfo = transform.Find("txt_stateInfo").GetComponent<Text>();
            img_progress = transform.Find("progress").GetComponent<Image>();
            Scrollbar_obj = transform.Find("Scrollbar").GetComponent<Scrollbar>();
            bolang = transform.Find("Scrollbar/Sliding Area/Handle/bolang").GetComponent<SkeletonGraphic>();
        }
    }

    public void OnWorldDownLoadState(float progress)
    {
        img_progress.fillAmount = progress;
        Scrollbar_obj.value = progress;
        RefreshBtnState();
        // A progress of 1 or more closes the overlay.
        if (progress >= 1.0f)
        {
            DownLoadFinish();
        }
    }

    public void SetBind(int worldNum, Button _bindBtn, WorldDownLoad _bindWorldDownLoad)
    {
        BindWorldDownLoad(worldNum, _bindWorldDownLoad);
        bindBtn = _bindBtn;
        // Both lengths are cast to float so the division gives a fraction: 30 of 120 gives 0.25.
        float progress = (float)bindWorldDownLoad.adddownLength / (float)bindWorldDownLoad.addtotalDownLength;
        OnWorldDownLoadState(progress);
        Color c = bindBtn.colors.normalColor;
        img_progress.color = c;
        bolang.color = c;
        // The background takes the same color at half alpha.
        c.a = 0.5f;
        img_bg.color = c;
        bindBtn.gameObject.SetActive(false);
        transform.position = bindBtn.transform.position;
        gameObject.SetActive(true);
        RefreshBtnState();
    }

    public void Unbundling(int worldNum, WorldDownLoad _bindWorldDownLoad)
    {
        BindWorldDownLoad(worldNum, _bindWorldDownLoad);
        if (bindBtn != null)
        {
            bindBtn.gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }

    void BindWorldDownLoad(int worldNum, WorldDownLoad _bindWorldDownLoad)
    {
        // Init runs here, so the UI references exist before SetBind or Unbundling touches them.
        Init();
        WorldNum = worldNum;
        bindWorldDownLoad = _bindWorldDownLoad;
    }

    void OnClick()
    {
        U.L("OnClick--------------");
        if (bindWorldDownLoad == null)
            return;
        // A download that is neither loading nor paused is left as is; the click only refreshes
        // the display.
        if (bindWorldDownLoad.isLoad)
        {
            StopDownLoad();
        }
        else if (bindWorldDownLoad.isPause)
        {
            StartDownLoad();
        }
        RefreshBtnState();
    }

    public void RefreshBtnState()
    {
        if (bindWorldDownLoad != null)
        {
            // isLoad and isPause are checked separately, so if both are set, the paused text wins
            // because it is written last.
            if (bindWorldDownLoad.isLoad)
            {
                if (bolang != null && bolang.AnimationState != null)
                {
                    bolang.AnimationState.SetAnimation(0, "idle", true);
                }
                txt_stateInfo.text = "下载中";
            }
            if (bindWorldDownLoad.isPause)
            {
                if (bolang != null && bolang.AnimationState != null)
                {
                    bolang.AnimationState.SetAnimation(0, "stop", false);
                }
                txt_stateInfo.text = "暂停中";
            }
            // A finished download also ends the overlay here, so any refresh can hide this item.
            if (bindWorldDownLoad.isDone)
            {
                DownLoadFinish();
            }
        }
    }

    void StartDownLoad()
    {
        U.L("Start--------------");
        if (bindWorldDownLoad != null)
        {
            bindWorldDownLoad.StartDownAllAbData();
        }
        TC_ClassDataMgr.Get.WorldDownLoadStart(WorldNum);
        RefreshBtnState();
    }

    void StopDownLoad()
    {
        if (bindWorldDownLoad != null)
        {
            bindWorldDownLoad.PausDownLoadData();
        }
        TC_ClassDataMgr.Get.WorldDownLoadPause();
        RefreshBtnState();
    }

    /// <summary>
    /// Restores the button, hides this overlay and tells the class data manager the download
    /// finished.
    /// </summary>
    void DownLoadFinish()
    {
        U.L("Finish--------------");
        if (bindBtn != null)
        {
            bindBtn.gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
        TC_ClassDataMgr.Get.WorldDownLoadFinish();
    }
}
