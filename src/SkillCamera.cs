/*
 * Drives a skill camera that eases toward a chosen transform. Awake finds the camera and its
 * background sprite by child path. CamerFollowTar starts following and pops targetTrans in with a
 * scale tween, and CloseCamerFollow shrinks targetTrans and stops following only when that tween
 * ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


/// <summary>
/// 摄像机控制
/// </summary>
public class SkillCamera : SingleFramework<SkillCamera>
{
    public Transform targetTrans;
    /// <summary>
    /// This is the transform that is actually followed, set by CamerFollowTar. targetTrans is only
    /// the object scaled in and out.
    /// </summary>
    private Transform _targetTrans;
    public Vector3 offsetV3 = Vector3.zero;
    public Vector3 velocityV3 = Vector3.zero;

    public float smoothTime;

    private bool isFollow;
    private Camera _cameraSkill;
    private SpriteRenderer _BGSprite;

    public Camera cameraSkill
    {
        get
        {
            return _cameraSkill;
        }
        private set
        {
            _cameraSkill = value;
        }
    }

    public SpriteRenderer BGSprite
    {
        get
        {
            return _BGSprite;
        }
        set
        {
            _BGSprite = value;
        }
    }

    protected override void Awake()
    {
        cameraSkill = transform.Find("Camera").GetComponent<Camera>();
        BGSprite = transform.Find("Camera/BG").GetComponent<SpriteRenderer>();
    }

    public void CamerFollowTar(Transform _trans)
    {
        _targetTrans = _trans;
        isFollow = true;
        cameraSkill.gameObject.SetActive(true);

        targetTrans.DOScale(Vector3.one , 0.2f).SetEase(Ease.OutBack);
    }

    public void CloseCamerFollow()
    {
        // 相机推出效果
        targetTrans.DOScale(Vector3.zero, 0.2f).OnComplete(delegate 
        {
            isFollow = false;
        });        
    }

    void LateUpdate()
    {
        // Following keeps running during the 0.2 s close tween, and CamerFollowTar must have been
        // called first so that _targetTrans is set.
        if (isFollow)
        {
            cameraSkill.transform.position = Vector3.SmoothDamp(cameraSkill.transform.position, _targetTrans.position + offsetV3, 
                ref velocityV3, smoothTime);
        }
    }
}
