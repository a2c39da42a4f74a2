/*
 * Drives a pick-the-right-lily-pad round with four buttons, each carrying a BtnBridgeInfo whose
 * isRight marks the answer. A click raises the menu mask, pauses the level, and plays a tween
 * sequence that walks the NPC over the chosen button's stones. When the sequence ends, control
 * passes to SelectRight or SelectWrong. A right pick pops the right tip, restores input and play,
 * then raises CallBack_SelectRight. A wrong pick records the mistake, flashes the pad red, sends
 * the NPC back to its start, and swaps two button positions before input returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using DG.Tweening;
using System;
using GameFramework.GameObjects.Components;

/// <summary>
/// 选择正确的泡泡控制
/// </summary>
public class SelectManager : MonoBehaviour {

    public Button rightBtn;

    /// <summary>
    /// 按钮组
    /// </summary>
    private Transform _btnGroup;
    private const string _str_btnGroup = "BtnGroup";
    
    /// <summary>
    /// 按钮组件组
    /// </summary>
    private CanvasGroup[] canvasGroups = new CanvasGroup[4];

    /// <summary>
    /// Fading this group hides and shows all the buttons at once during AgainSort.
    /// </summary>
    private CanvasGroup BtnGroupCanvasGroup;

    /// <summary>
    /// 正确提示物
    /// </summary>
    private Transform _rightTip;
    private const string _str_rightTip = "GameObjGroup/RightObj";

    /// <summary>
    /// 错误提示物
    /// </summary>
    private Transform _wrongTip;
    private const string _str_wrongTip = "GameObjGroup/WrongObj";

    /// <summary>
    /// 系统音组件
    /// </summary>
    private Animator _animaotr;
    /// <summary>
    /// InitInfo looks this path up from the parent transform, not from this object.
    /// </summary>
    private const string _str_npcGroup = "NpcGroup/Image_Yang";
    
    /// <summary>
    /// Index 1 plays on a wrong pick and index 0 during the right-tip animation, both through the
    /// NPC's AudioSource.
    /// </summary>
    public AudioClip[] audioClips;
    private AudioSource _audioSource;

    /// <summary>
    /// Holds the Outline on each button's fifth child, in sibling order at Awake. Its transform's
    /// child 0 holds the tip icon, and children 1 and 2 are NPC waypoints.
    /// </summary>
    private List<Outline> list_outline = new List<Outline>();

    /// <summary>
    /// The NPC's starting local position, restored after a wrong pick.
    /// </summary>
    private Vector3 oldPosYang;

    #region 游戏系统
    /// <summary>
    /// 即将选择正确
    /// </summary>
    public Action CallBack_SelectRight;
    #endregion

    /// <summary>
    /// Green pulses along a right path, pink along a wrong one.
    /// </summary>
    private Color32 rightC = new Color32(71, 174, 0, 255);
    private Color32 wrongC = new Color32(255, 133, 133, 255);

    #region 生命周期
    private void Awake() {
        InitInfo();
    }

    private void Start() {


    }

    /// <summary>
    /// 信息初始化
    /// </summary>
    private void InitInfo() {
        _btnGroup = transform.Find(_str_btnGroup);

        _rightTip = transform.Find(_str_rightTip);
        _wrongTip = transform.Find(_str_wrongTip);

        // The Animator's object is the NPC that SetMovePos moves, and its AudioSource plays the
        // answer clips.
        _animaotr = transform.parent.Find(_str_npcGroup).GetComponent<Animator>();
        _audioSource = _animaotr.GetComponent<AudioSource>();
        
        oldPosYang = _animaotr.transform.localPosition;

        BtnGroupCanvasGroup = _btnGroup.GetComponent<CanvasGroup>();

        // Exactly four buttons are expected under BtnGroup. Each listener captures its own copy of
        // the loop index, so a click reads that button's BtnBridgeInfo.
        for (int i = 0; i < 4; i++) {
            int index = i;
            canvasGroups[index] = _btnGroup.GetChild(index).GetComponent<CanvasGroup>();
            _btnGroup.GetChild(index).GetComponent<Button>().onClick.AddListener(() => {
                BtnBridgeInfo bridgeInfo = _btnGroup.GetChild(index).GetComponent<BtnBridgeInfo>();
                OnBtnSelectClick(bridgeInfo);
            });
        }

        for (int i = 0; i < 4; i++) {
            int index = i;
            // Child 4 of each button holds the highlight outline, which also anchors the tips and
            // waypoints.
            Outline OutLine = _btnGroup.GetChild(index).GetChild(4).GetComponent<Outline>();
            list_outline.Add(OutLine);
        }
    }
    #endregion

    /// <summary>
    /// 按钮选择触发
    /// </summary>
    /// <param name="bridgeInfo"></param>
    private void OnBtnSelectClick(BtnBridgeInfo bridgeInfo) {
        //当前序号
        int index = bridgeInfo.transform.GetSiblingIndex();
        // index is the sibling index. AgainSort swaps only local positions, never sibling order,
        // so it still matches list_outline after reshuffles.
        if (bridgeInfo.isRight) {
            //正确
            SetMovePos(true, index);
        } else {
            //错误
            SetMovePos(false, index);
        }
    }

    #region 传送动画
    /// <summary>
    /// 传送到错误位置停顿晃动
    /// </summary>
    /// <param name="index"></param>
    private void SelectWrong(int index) {
        Debug.Log("错误...并记录次数");
        //错误一次，记录、
        LevelManager.Instance.GetWrong("选择荷叶桥，数字规律寻找错误", string.Empty);
        //音效
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);

        // The wrong tip moves into the chosen pad, resets to unit scale at the centre, shakes for
        // 1 s, then hides.
        _wrongTip.SetParent(list_outline[index].transform.GetChild(0));
        _wrongTip.localScale = Vector3.one;
        _wrongTip.localPosition = Vector3.zero;
        _wrongTip.gameObject.SetActive(true);
        _wrongTip.DOShakeScale(1f, 1f, 10, 90).OnComplete(() => {
            _wrongTip.gameObject.SetActive(false);
        });

        // The pad's Image and Outline show only during the flash. Four 0.1 s Yoyo loops take 0.4
        // s; then both hide, the NPC jumps back to oldPosYang, and the buttons reshuffle.
        list_outline[index].transform.GetComponent<Image>().enabled = true;
        list_outline[index].enabled = true;
        _audioSource.clip = audioClips[1];
        _audioSource.Play();
        list_outline[index]
            .DOColor(new Color32(255, 0, 0, 255), 0.1f).SetEase(Ease.Linear)
            .SetLoops(4, LoopType.Yoyo).OnComplete(() => {
                list_outline[index].transform.GetComponent<Image>().enabled = false;
                list_outline[index].enabled = false;
                _animaotr.transform.localPosition = oldPosYang;
                //选择错误重新随机排版
                AgainSort();
            });

    }

    /// <summary>
    /// 传送到正确位置
    /// </summary>
    /// <param name="index"></param>
    private void SelectRight(int index) {
        //播放成功
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1]);
        // Uses the same reparenting as the wrong tip, but starts at a quarter scale. It grows to
        // 1.2 over 0.5 s, then shrinks to 1 over 0.4 s with the clip playing.
        _rightTip.SetParent(list_outline[index].transform.GetChild(0));
        _rightTip.localScale = Vector3.one * 0.25f;
        _rightTip.localPosition = Vector3.zero;
        _rightTip.gameObject.SetActive(true);

        list_outline[index].transform.GetComponent<Image>().enabled = true;
        list_outline[index].enabled = true;
        list_outline[index].DOColor(new Color32(0, 255, 0, 255), 0.8f)
            .SetEase(Ease.Linear);

        _rightTip.DOScale(Vector3.one * 1.2f, 0.5f).OnComplete(()=> {
            _audioSource.clip = audioClips[0];
            _audioSource.Play();

            _rightTip.DOScale(Vector3.one, 0.4f).SetEase(Ease.InExpo).OnComplete(()=> {
                // Input and play come back before CallBack_SelectRight is raised; the NPC stays on
                // the final waypoint.
                list_outline[index].transform.GetComponent<Image>().enabled = false;
                //UI遮罩（不受控制）
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                //恢复游戏状态
                LevelManager.Instance.IsPlaying = true;

                if (CallBack_SelectRight != null) {
                    CallBack_SelectRight();
                }
            });
        });
    }

    /// <summary>
    /// 设置位置
    /// </summary>
    /// <param name="isRight">是否是正确的</param>
    /// <param name="index">当前需要判定移动到的序号</param>
    private void SetMovePos(bool isRight, int index) {
        //禁止点击
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true);
        //系统暂停状态
        LevelManager.Instance.IsPlaying = false;

        // tran is the chosen pad's outline: child 1 is the first stop, and child 2 is the last
        // stop on a right path.
        Transform tran = list_outline[index].transform;

        Sequence seq = DOTween.Sequence();
        // tempTime places the hop sounds. After the 0.5 s opening move it is 0.5, and each hop
        // adds 0.65, so sounds go in at 1.15, 1.8, 2.45 and 3.1 s.
        float tempTime = 0f;
        //先移动到绿色荷叶的中心倒数第二位置
        seq.Append(_animaotr.transform.DOMove(tran.GetChild(1).position, 0.5f).SetEase(Ease.Linear));
        tempTime += 0.5f;
        if (isRight) {
            // A right path hops across all four child stones of the button in order. Each stone
            // gets a 0.5 s move and then a 0.3 s green pulse.
            for (int i = 0; i < 4; i++) {
                int childIndex = i;
                seq.Append(_animaotr.transform.DOMove(_btnGroup.GetChild(index).GetChild(childIndex).position, 0.5f)
                    .SetEase(Ease.Linear));
                seq.Append(_btnGroup.GetChild(index).GetChild(childIndex).GetComponent<Image>().DOColor(rightC, 0.15f)
                    .SetEase(Ease.Linear)
                    .SetLoops(2, LoopType.Yoyo));
                tempTime += 0.65f;
                seq.InsertCallback(tempTime, () => {
                    GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[0]);
                });
            }
            //最后移动到绿色荷叶的中心最后一位置
            seq.Append(_animaotr.transform.DOMove(tran.GetChild(2).position, 0.5f).SetEase(Ease.Linear));
        } else {
            //直接移动到按钮位置
            seq.Append(_animaotr.transform.DOMove(_btnGroup.GetChild(index).GetChild(0).position, 0.5f).SetEase(Ease.Linear));

            // A wrong path moves only to the first stone, then pulses all four stones pink one
            // after another.
            for (int i = 0; i < 4; i++) {
                int childIndex = i;
                seq.Append(_btnGroup.GetChild(index).GetChild(childIndex).GetComponent<Image>().DOColor(wrongC, 0.15f)
                    .SetEase(Ease.Linear)
                    .SetLoops(2, LoopType.Yoyo));
                
            }
        }
        // The mask and the paused state stay in place here. SelectRight clears them, or AgainSort
        // after SelectWrong, once their animations finish.
        seq.OnComplete(() => {
            if (isRight) {
                //选择正确
                SelectRight(index);
                
            }
            else {
                //选择错误
                SelectWrong(index);
            }
        });
    }

    #endregion

    private void AgainSort() {
        // The swap happens while the group is invisible: fade out for 1 s, swap, fade in for 1 s,
        // then input and play return.
        BtnGroupCanvasGroup.DOFade(0, 1f).SetEase(Ease.Linear).OnComplete(()=> {
            // Random.Range with integer bounds excludes the upper one, so FirstRandom is 0, 1 or
            // 2. The second index comes from GetRandomNumber, which receives FirstRandom.
            int FirstRandom = UnityEngine.Random.Range(0, 3);
            int SecondRandom = GlobalFunManager.GetRandomNumber(0, 3, FirstRandom);

            Vector3 temp_Position = _btnGroup.GetChild(FirstRandom).localPosition;
            _btnGroup.GetChild(FirstRandom).localPosition = _btnGroup.GetChild(SecondRandom).localPosition;
            _btnGroup.GetChild(SecondRandom).localPosition = temp_Position;
            BtnGroupCanvasGroup.DOFade(1, 1f).SetEase(Ease.Linear).OnComplete(() => {
                //UI遮罩（不受控制）
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false);
                //恢复游戏状态
                LevelManager.Instance.IsPlaying = true;
            });
        });
    }

    /// <summary>
    /// Fades every button except index to transparent over 0.8 s; the chosen button keeps its
    /// alpha.
    /// </summary>
    private void DoFadeRight(int index) {
        for (int i = 0; i < 4; i++) {
            int childIndex = i;
            if (childIndex != index) {
                canvasGroups[childIndex].DOFade(0, 0.8f);
            }
        }
    }
}
