#region Header
/**
 * Drag2And3Ctrl  从第二关关始后的 拖动 实现挂载脚本
 */
#endregion

using DG.Tweening;
using GameFramework;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;

/// <summary>
/// Two-stage drag level: the first panel's DragManager must finish, then the second panel is shown,
/// and only the second completion ends the level.
/// </summary>
public class Drag2And3Ctrl : BasePart<Drag2And3Ctrl>
{

    private Transform _Trans_Drag1Panel;
    private const string _str_Trans_Drag1Panel = "Drag1Panel";

    private Transform _Trans_Drag2Panel;
    private const string _str_Trans_Drag2Panel = "Drag2Panel";

    private DragManager _dragManager_1;
    private DragManager _dragManager_2;

    private Transform _Trans_ImageWait;
    private Transform _Trans_GuideTrans;

    private UIBtnControl _uiBtnCtrl;

    protected override void Awake()
    {
        base.Awake();
        _Trans_Drag1Panel = transform.Find(_str_Trans_Drag1Panel);
        _Trans_Drag2Panel = transform.Find(_str_Trans_Drag2Panel);
        // These lookups rely on sibling order inside the panel, so reordering the panel's children
        // breaks the guide and the manager lookup.
        _Trans_ImageWait = _Trans_Drag1Panel.GetChild(1).GetChild(1);
        _Trans_GuideTrans = _Trans_Drag1Panel.GetChild(1).GetChild(2);
        // Each panel's DragManager sits on the panel's second child.
        _dragManager_1 = _Trans_Drag1Panel.GetChild(1).GetComponent<DragManager>();
        _dragManager_2 = _Trans_Drag2Panel.GetChild(1).GetComponent<DragManager>();

        _uiBtnCtrl = transform.GetComponent<UIBtnControl>();
    }

    private void Start()
    {
        // Each manager gets its own handler, so the two stages finish differently.
        _dragManager_1.CallBack_DragComplete = CompleteDrag1;
        _dragManager_2.CallBack_DragComplete = CompleteDrag2;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // PlayerGuide reads _Trans_ImageWait at call time, so after SwitchToSecondDrag the help
        // button points at stage-two items.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help += PlayerGuide;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.CallBack_Help -= PlayerGuide;
    }

    /// <summary>
    /// 第一个拖动物体拖动结束
    /// </summary>
    private void CompleteDrag1()
    {
        // Called with false here and with no argument in CompleteDrag2; the parameter belongs to
        // BasePart.
        OnSendRight(false);
        // SwitchToSecondDrag is handed to the menu's GameOver as its callback, so stage one leads
        // into stage two rather than ending the level.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.GameOver(SwitchToSecondDrag);
    }
    /// <summary>
    /// 第二个拖动物体拖动结束
    /// </summary>
    private void CompleteDrag2()
    {
        OnSendRight();
        // Only the second stage reaches LevelManager's GameOver.
        Singleton<LevelManager>.Instance.GameOver();
    }

    private Transform transFingerTemp;
    /// <summary>
    /// 引导玩家
    /// </summary>
    /// <param name="hintTemp">提示特效</param>
    private void PlayerGuide(Transform hintTemp, bool isFirstGuide)
    {
        //第一次的 强制从最上层向下找提示
        transFingerTemp.DOComplete(false);
        // Same first-filled-slot scan as the single-stage part: the first child of the first
        // non-empty waiting slot is guided, then the loop stops.
        for (int i = 0; i < _Trans_ImageWait.childCount; i++)
        {
            if (_Trans_ImageWait.GetChild(i).childCount != 0)
            {
                transFingerTemp = _Trans_ImageWait.GetChild(i).GetChild(0);
                SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayerGuideMoveWithParent(transFingerTemp, _Trans_GuideTrans, isFirstGuide, 2);
                return;
            }
        }
    }
    private void SwitchToSecondDrag()
    {
        //第一波拖出成功
        //切换第二波拖动物体
        _Trans_Drag1Panel.gameObject.SetActive(false);
        // The wait and guide references are repointed to the second panel, using the same child
        // indices as in Awake, before that panel is activated.
        _Trans_ImageWait = _Trans_Drag2Panel.GetChild(1).GetChild(1);
        _Trans_GuideTrans = _Trans_Drag2Panel.GetChild(1).GetChild(2);
        _Trans_Drag2Panel.gameObject.SetActive(true);

        //播放关卡介绍语音
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayAudioTipsVoice(1, _uiBtnCtrl.GameTipsTalk);
    }

}
