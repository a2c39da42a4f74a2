/*
 * Plays the end-of-level reward animation and then moves the game on. InitInfo, run through Init,
 * finds child objects by fixed hierarchy paths and child indexes and hides them.
 * LoadAnimOnGameOver sets the energy label and starts a coroutine that builds one DOTween sequence
 * of scale and move tweens with sound callbacks. The sequence's last callback, CompleteGGAnim,
 * either plays the assigned timelines or continues to the next game step, and the continue
 * button's listener uses that same choice. InitInfo must have run before Start adds the listener
 * and before LoadAnimOnGameOver is called, because both use the fields it assigns.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;
using DG.Tweening;
using GameFramework.UI.Dialogs.Components;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using System.Collections.Generic;
// You should control the gameover anim control in this script !

public class GameOverAnimCtrl : SingleFramework<GameOverAnimCtrl> {

    private Transform trans_EnergyGroup;
    private Transform trans_StampGroup;
    public Transform trans_StarsGroup;
    public bool AutoContinue;
    /// <summary>
    /// When false, the cheer voice plays and its returned length delays the whole sequence; when
    /// true, nothing is waited for before the first tween.
    /// </summary>
    public bool dotNeedKeKeCheer = false;
    public string ContinueScene;
    [SerializeField] private GameObject hideObj;
    /// <summary>
    /// A set timeLine takes precedence over AutoContinue: hideObj is hidden and the
    /// PlayableDirector on timeLine plays, along with FtimeLine's director if that is assigned.
    /// </summary>
    [SerializeField] private GameObject timeLine;
    [SerializeField] private GameObject FtimeLine;

    private Transform trans_energyText;
    private Text _text_energyVal;
    private CanvasGroup _canvasGroup;
    private Button _btn_Continue;
    private Image imageBG;
    private bool isPlayEnergyAnim = false;

    public override void Init() {
        InitInfo();
    }

    protected override void Update() {
    }

    protected override void Start() {
        // Follows the same order as the else branch of CompleteGGAnim: timelines first, then
        // AutoContinue chooses between GameOver.Continue and loading ContinueScene.
        _btn_Continue.onClick.AddListener(() => {
            if (timeLine != null) 
            {
                hideObj.SetActive(false);
                PlayableDirector pd = timeLine.GetComponent<PlayableDirector>();
                pd.Play();
                if (FtimeLine != null) {
                    PlayableDirector pd1 = FtimeLine.GetComponent<PlayableDirector>();
                    pd1.Play();
                }
            }
            else
            {
                if (!AutoContinue)
                {
                    Singleton<GameOver>.Instance.Continue();
                }
                else
                {
                    ToolKit.nextSceneWithLevelCompleteAndOtherScene(ContinueScene);

                }
            }
        });
    }

    void InitInfo() {
        var trans_imageBG = transform.Find("Dialog/ImageBG");
        if (trans_imageBG != null) {
            imageBG = trans_imageBG.GetComponent<Image>();
            if (imageBG != null) {
                // Turning off raycastTarget stops the background image from catching pointer
                // events meant for controls under it.
                imageBG.raycastTarget = false;
            }
        }
        trans_EnergyGroup = transform.Find("Dialog/AnimPanel/EnergyGroup");
        trans_StampGroup = transform.Find("Dialog/AnimPanel/StempGroup");
        _btn_Continue = transform.Find("Dialog/Btn_Continue").GetComponent<Button>();
        _btn_Continue.gameObject.SetActive(false);

        // Depends on child order: in EnergyGroup, child 0 is the flying icon, child 1 gives its
        // target position and child 2 holds the label; the label's first child has the Text, and
        // the label itself carries the CanvasGroup that is faded.
        trans_energyText = trans_EnergyGroup.GetChild(2);
        _text_energyVal = trans_energyText.GetChild(0).GetComponent<Text>();
        _canvasGroup = trans_energyText.GetComponent<CanvasGroup>();

        trans_energyText.gameObject.SetActive(false);
        trans_EnergyGroup.GetChild(0).gameObject.SetActive(false);

        trans_StampGroup.GetChild(0).gameObject.SetActive(false);
    }

    private void SetIsPlayEnergyAnim(bool _isPlay) {
        isPlayEnergyAnim = _isPlay;
        isPlayEnergyAnim = false;  // should not show energy anim now
    }

    public void LoadAnimOnGameOver(bool isShowEnergy, bool isShowStar, int energyCount) {
        SetIsPlayEnergyAnim(isShowEnergy);
        // An energyCount of 5 shows "+5".
        _text_energyVal.text = "+" + energyCount;
        StartCoroutine(PlayDoTweenAnim(isShowEnergy, isShowStar, energyCount));
    }

    IEnumerator PlayDoTweenAnim(bool isShowEnergy, bool isShowStar, int energyCount) {
        // wait for end of frame, sigh
        yield return new WaitForEndOfFrame();
        // Gap between star tweens; after each active star it drops by 0.15 and goes back to 0.15
        // once it is at or below that value.
        float unitTime = 0.5f;    //发声时间间隔
        // Absolute sequence time used by InsertCallback, advanced by hand so that it keeps pace
        // with the appended tweens.
        float totalTime = 0f;

        Singleton< GameManager> .Instance.BackGroundAudioSource.Stop();

        Sequence seq = DOTween.Sequence();
        seq.SetEase(Ease.Linear);
        if (!dotNeedKeKeCheer)
        {
            // Adds the returned cheer length, so AppendInterval below holds back every later tween
            // by that long.
            totalTime += SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayKeKeGoodJob(true);
        }
        seq.AppendInterval(totalTime);
        if (isPlayEnergyAnim) {  // 播放能量获得动画
            seq.InsertCallback(totalTime, () => {
                trans_energyText.gameObject.SetActive(true);
                Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameOverAudio[4]);
            });
            seq.Append(trans_energyText.DOScale(Vector3.one * 1.5f, 0.4f));
            seq.Append(trans_energyText.DOScale(Vector3.one * 0.9f, 0.3f));
            seq.Append(trans_energyText.DOScale(Vector3.one, 0.2f));
            seq.AppendInterval(0.1f);
            // 0.4 + 0.3 + 0.2 scale steps plus the 0.1 interval add up to 1.0, so the callbacks
            // below fire right after the pop.
            totalTime += 1.0f;
            seq.InsertCallback(totalTime, () => {
                trans_energyText.DOLocalMoveY(trans_energyText.localPosition.y + 200f, 1.5f);
            });
            seq.InsertCallback(totalTime, () => {
                _canvasGroup.DOFade(0f, 1.5f);
            });
            seq.InsertCallback(totalTime,() => { //播放音乐
                trans_EnergyGroup.GetChild(0).gameObject.SetActive(true);
                Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameOverAudio[1]);
            });
            // Callbacks inserted at the same totalTime start the label's rise and fade while the
            // icon flies toward child 1's position over 1.7 seconds.
            seq.Append(trans_EnergyGroup.GetChild(0).DOLocalMove(trans_EnergyGroup.GetChild(1).localPosition, 1.7f));

            // At 1.5 seconds, before the 1.7-second flight finishes, the icon is hidden and the
            // shake animation plays.
            seq.InsertCallback(totalTime + 1.5f, () => {
                trans_EnergyGroup.GetChild(0).gameObject.SetActive(false);
                SingleFramework<EnergyShakeAnim>.Instance.PlayEnergyAnim();
            });
            seq.AppendInterval(0.5f);
            // Covers the 1.7-second flight plus the 0.5-second interval.
            totalTime += 2.2f;
        }
        // 播放进度标识获得动画
        if (isShowStar) {
            trans_StampGroup.GetChild(0).gameObject.SetActive(true);
            // Inserted at the current end of the sequence, so this 0.4-second scale runs together
            // with the 0.5-second move appended next.
            seq.Insert(totalTime, trans_StampGroup.GetChild(0).DOScale(Vector3.one, 0.4f));            
            seq.Append(trans_StampGroup.GetChild(0).DOLocalMove(trans_StampGroup.GetChild(1).localPosition, 0.5f).SetEase(Ease.InOutBounce));
            seq.AppendCallback(()=> {
                Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameOverAudio[2]);
            });
            seq.Append(trans_StampGroup.GetChild(0).DOScale(Vector3.one * 1.2f, 0.2f));
            seq.Append(trans_StampGroup.GetChild(0).DOScale(Vector3.one * 0.9f, 0.15f));
            seq.Append(trans_StampGroup.GetChild(0).DOScale(Vector3.one, 0.10f));

            // Counts the move and the three bounce steps, 0.95 seconds; the overlapping scale-up
            // adds no time.
            totalTime = totalTime + 0.5f + 0.2f + 0.15f + 0.1f;
            //播放星级的动画
            for (int i = 0; i < trans_StarsGroup.childCount; i++) {
                for (int j = 0; j < trans_StarsGroup.GetChild(i).childCount; j++) {
                    if (trans_StarsGroup.GetChild(i).GetChild(j).gameObject.activeSelf) {
                        seq.Append(trans_StarsGroup.GetChild(i).GetChild(j).DOLocalMove(Vector3.zero, unitTime).SetEase(Ease.OutBack));
                        totalTime += unitTime;
                        // The star sound plays 0.1 seconds before that star's tween ends.
                        seq.InsertCallback(totalTime - 0.1f, () => {
                            Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameOverAudio[3]);
                        });
                        // Traced: the gaps go 0.5, 0.35, 0.2, about 0.05, then 0.15 for each star
                        // after that.
                        unitTime = unitTime > 0.15f ? unitTime - 0.15f : 0.15f;  // 给到动画间隔变量赋值
                    }
                }
            }
        }
        seq.AppendInterval(0.1f);
        // The final callback hands over the energy flag from the original call.
        seq.AppendCallback(() => { CompleteGGAnim(isShowEnergy); });
    }

    void CompleteGGAnim(bool isShow) {
        isShow = false; //都不需要显示这个按钮 
        if (isShow) {
            Debug.Log("动画播放结束");
            _btn_Continue.gameObject.SetActive(true);
        }
        else {
            // The same choice as the button listener, made automatically once the sequence ends.
            if (timeLine != null)
            {
                hideObj.SetActive(false);
                PlayableDirector pd = timeLine.GetComponent<PlayableDirector>();
                pd.Play();
                if (FtimeLine != null)
                {
                    PlayableDirector pd1 = FtimeLine.GetComponent<PlayableDirector>();
                    pd1.Play();
                }
            }
            else
            {
                if (!AutoContinue)
                {
                    Singleton<GameOver>.Instance.Continue();
                }
                else
                {
                    ToolKit.nextSceneWithLevelCompleteAndOtherScene(ContinueScene);
                }
            }
        }
    }
}
