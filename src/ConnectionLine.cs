/*
 * Makes one source point draggable. Dragging stretches a LineRenderer from the source to the
 * pointer. Releasing on the assigned target locks the line, plays a trail and colour tween, and
 * asks the LigatureManager whether every line is done. LigatureManager calls InitInfo from its
 * Awake to fill the references that Start needs. Start caches the positions and registers the
 * three drag handlers. While the manager reports all lines complete, every handler returns at
 * once.
 */
using GameFramework.GameObjects.Components;
using UnityEngine;
using XLua;
using GameFramework.GameStructure;
using DG.Tweening;
using EventTriggerType = UnityEngine.EventSystems.EventTriggerType;

[Hotfix]
public class ConnectionLine : MonoBehaviour
{
    //连线预制
    private LineRenderer lineRenderPrefab;

    private TrailRenderer trailRendererPrefab;

    //目标点的父节点
    private Transform trans_targertParent;
    //当前的线段
    private LineRenderer _currentLine;
    //目标trans
    private Transform _targertTrans;

    private bool _isRight;
    public bool IsRight
    {
        get { return _isRight; }
        set { _isRight = value; }
    }

    //连线管理器
    private LigatureManager _ligatureManager;

    //原始位置
    private Vector3 _originalPos;
    //连线位置
    private Vector3 _targertPos;
    //trail old位置
    private Vector3 _TrailOldPos;
    //trial new位置
    private Vector3 _TrailNewPos;

    /// <summary>
    /// Index of this line's correct target among the children of the target parent passed to
    /// InitInfo.
    /// </summary>
    [Tooltip("目标在父节点的下标")]
    public int index_targertLine;
    

    #region 接口
    public void InitInfo(LineRenderer lineRenderTemp, Transform targertParentTemp, LigatureManager ligatureManagerTemp)
    {
        lineRenderPrefab = lineRenderTemp;
        // The trail is expected on this object's first child.
        trailRendererPrefab = transform.GetChild(0).GetComponent<TrailRenderer>();
        trans_targertParent = targertParentTemp;
        _ligatureManager = ligatureManagerTemp;
    }

    // Use this for initialization
    void Start()
    {
        _originalPos = transform.position;
        // Line points sit at z -5 and the trail runs at z -10. The trail's start and end are the
        // source and target positions with only z changed.
        _originalPos.z = -5;
        _TrailOldPos = _originalPos;
        _TrailOldPos.z = -10;

        _targertTrans = trans_targertParent.GetChild(index_targertLine);

        _targertPos = _targertTrans.position;
        _targertPos.z = -5;
        _TrailNewPos = _targertPos;
        _TrailNewPos.z = -10;

        C_EventTrigger.Add_PointEvent(gameObject, C_TriggerType_Point.BeginDrag, p =>
         {
             if (_ligatureManager.IsCompleteAllLine) return;

             // A new drag clears a previous correct result, so the manager counts this line as
             // unfinished until it is released on its target again.
             _isRight = false;
             //生成当前连线
             if (_currentLine == null)
             {
                 //创建连线
                 _currentLine = Instantiate(lineRenderPrefab).GetComponent<LineRenderer>();
                 _currentLine.transform.parent = transform;
                 _currentLine.transform.localPosition = Vector3.zero;
                 _currentLine.transform.localScale = Vector3.one;
                 _currentLine.positionCount = 2;
                 _currentLine.SetPosition(0, _originalPos);
             }
             // Finishing a running trail move fires its OnComplete, which hides the trail and
             // returns it to the source.
             trailRendererPrefab.transform.DOComplete();
             _currentLine.startColor = new Color32(255, 255, 255, 0);
             _currentLine.endColor = new Color32(255, 255, 255, 255);
         });


        C_EventTrigger.Add_PointEvent(gameObject, C_TriggerType_Point.Drag, p =>
        {
            if (_ligatureManager.IsCompleteAllLine) return;

            Vector3 posTemp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The pointer's world position is flattened to z 0 for the moving end.
            posTemp.z = 0;
            _currentLine.SetPosition(1, posTemp);
        });


        C_EventTrigger.Add_PointEvent(gameObject, C_TriggerType_Point.EndDrag, p =>
        {
            if (_ligatureManager.IsCompleteAllLine) return;

            //检查是不是有物体在指向自己
            if (p.pointerCurrentRaycast.gameObject != null)
            {
                Transform transTemp = p.pointerCurrentRaycast.gameObject.transform;

                // Only objects tagged LineTargert count. Releasing on a wrong tagged target shakes
                // both objects and returns without resetting the line, so it keeps its last
                // dragged end. Releasing anywhere else pulls the end back onto the source.
                if (transTemp != null && transTemp.CompareTag("LineTargert"))
                {
                    //正确答案
                    if (transTemp == _targertTrans) { OnRight(); return; }
                    //错误答案
                    else { OnError(transTemp); return; }
                }

            }
            //清空连接线
            _currentLine.SetPosition(1, _originalPos);
        });

    }
    #endregion

    #region 触发事件
    /// <summary>
    /// 连线成功
    /// </summary>
    void OnRight()
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[0]);
        _isRight = true;
        // Snaps the loose end exactly onto the target before the manager check.
        _currentLine.SetPosition(1, _targertPos);

        TrailDOMove();
        _ligatureManager.ChcekCompleteAllLine();
    }

    /// <summary>
    /// 连线失败
    /// </summary>
    void OnError(Transform tempTrans)
    {
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[1]);
        // Shakes for one second with up to 10 units on x and y, vibrato 10 and randomness 90, on
        // both this source and the wrong target.
        transform.DOShakePosition(1f, new Vector3(10, 10, 0), 10, 90, false);
        tempTrans.DOShakePosition(1f, new Vector3(10, 10, 0), 10, 90, false);
    }
    #endregion

    #region 特效

    void TrailDOMove()
    {
        trailRendererPrefab.gameObject.SetActive(true);
        trailRendererPrefab.transform.DOMove(_TrailNewPos, 2f).SetEase(Ease.Linear).OnComplete(() =>
         {
             trailRendererPrefab.gameObject.SetActive(false);
             // A zero-duration move puts the hidden trail back at its start for the next success.
             trailRendererPrefab.transform.DOMove(_TrailOldPos, 0f).SetEase(Ease.Linear);
         });
        // Over 2 seconds, tweens the line's white fade (transparent start, opaque end) into the
        // same fade in green.
        _currentLine.DOColor(new Color2(new Color32(255, 255, 255, 0), new Color32(255, 255, 255, 255)), new Color2(new Color32(0, 255, 0, 0), new Color32(0, 255, 0, 255)), 2);
    }
    #endregion
}
