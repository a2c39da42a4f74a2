/*
 * Runs a jump sequence in which the jump buttons must be pressed in index order. Awake stores
 * three three-point paths from the PosGroup children and wires each button to OnJumpBtnClick with
 * its own index. _nowState holds the index expected next. A right press reports progress and moves
 * _trans_keke along the matching path in 1.5 s. A wrong press only logs. isBtnClick blocks further
 * presses until the jump tween completes or the wrong press has been handled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using XLua;

// 科科跳跃
[Hotfix]
public class Canvas_Part4_2 : BasePart<Canvas_Part4_2>
{

    private Transform _trans_keke;
    private const string _str_trans_keke = "JumpPanel/JumpTipsGroup/Image_keke";
    private Transform _trans_BtnGroup;
    private const string _str_trans_BtnGroup = "JumpPanel/BtnJumpGroup";
    private Transform _trans_PosGroup;
    private const string _str_trans_PosGroup = "JumpPanel/PosGroup";
    private Animator _animator;

    /// <summary>
    /// World positions of the three children of one PosGroup child, read once in Awake; later moves
    /// of those markers are not seen.
    /// </summary>
    private Vector3[] v_path1 = new Vector3[3];
    private Vector3[] v_path2 = new Vector3[3];
    private Vector3[] v_path3 = new Vector3[3];
    /// <summary>
    /// Rises only on right presses, so each path is used at most once, in the order 0, 1, 2.
    /// </summary>
    private int _nowState = 0;
    private Tween _tweenPath = null;
    private Vector3[] v3Temp;

    /// <summary>
    /// Input lock, cleared in OnWrong and in the jump tween's OnComplete.
    /// </summary>
    private bool isBtnClick = false;

    #region --- method

    protected override void Awake()
    {
        base.Awake();
        InitInfo();
    }

    void Start()
    {

    }

    private void InitInfo()
    {
        _trans_keke = transform.Find(_str_trans_keke);
        _trans_BtnGroup = transform.Find(_str_trans_BtnGroup);
        _trans_PosGroup = transform.Find(_str_trans_PosGroup);
        _animator = _trans_keke.GetComponent<Animator>();

        for (int i = 0; i < 3; i++)
        {
            v_path1[i] = _trans_PosGroup.GetChild(0).GetChild(i).position;
            v_path2[i] = _trans_PosGroup.GetChild(1).GetChild(i).position;
            v_path3[i] = _trans_PosGroup.GetChild(2).GetChild(i).position;
        }

        for (int i = 0; i < _trans_BtnGroup.childCount; i++)
        {
            // A per-iteration copy for the lambda; capturing i directly would hand every listener
            // the final loop value.
            int index = i;
            Button btnTemp = _trans_BtnGroup.GetChild(i).GetComponent<Button>();
            btnTemp.onClick.AddListener(() =>
            {
                OnJumpBtnClick(index);
            });
        }
    }

    private void OnJumpBtnClick(int index)
    {
        // 点击跳跃按钮后
        if (isBtnClick)// 当前正在跳跃动画中，无视玩家点击操作
        {
            return;
        }

        isBtnClick = true;

        // Example: with _nowState 1, pressing button 0 is wrong; pressing 1 sets the state to 2
        // and jumps along v_path2.
        if (index != _nowState)
        {
            OnWrong();
        }
        else
        {
            _nowState++;
            Debug.Log(" 正确 index:" + index + "      nowstate:" + _nowState);
            OnSendRight(false,true);
            OnRight(index);
        }
    }

    private void DoPlayDoTweenPath()
    {

        if (_tweenPath != null)
        {
            _tweenPath.Play();
        }

    }

    private void DoStopDoTweenPath()
    {
        if (_tweenPath != null)
        {
            // Rewinding puts the target back at the path's start, which is why OnComplete then
            // places it at the last point.
            _tweenPath.Rewind(true);
        }
    }

    private void OnWrong()
    {
        Debug.Log("错误！");
        isBtnClick = false;
    }

    private void OnRight(int index)
    {
        switch (index)
        {
            case 0:
                v3Temp = v_path1;
                break;
            case 1:
                v3Temp = v_path2;
                break;
            case 2:
                v3Temp = v_path3;
                break;
        }

        // The character snaps to the first point, then a CatmullRom path through all three points
        // runs at linear speed with path resolution 10.
        _trans_keke.position = v3Temp[0];
        _tweenPath = _trans_keke.DOPath(v3Temp, 1.5f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.Linear).OnComplete(() =>
        {
            DoStopDoTweenPath();
            // Keeps the character at the landing point after the rewind moved it back.
            _trans_keke.position = v3Temp[2];
            isBtnClick = false;
        });
        DoPlayDoTweenPath();
    }
    #endregion
}
