/*
 * Lets a player draw a path over a grid of buttons four columns wide, where each button's grid
 * position is its sibling index. BtnClickManager holds the shared path: List_pressBtn in press
 * order, with NowBtn as its current end. A path must start in the first row, each later press must
 * be an up, down, left or right neighbour of NowBtn, and pressing a button already on the path
 * takes it back off.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameFramework;
using UnityEngine;
using UnityEngine.UI;

public class BtnClickForPath : MonoBehaviour
{
    private BtnClickManager _btnClickManager;

    private bool _isPress;

    private Button _button;
    private Image _image;
    private int _index;
    public int Index
    {
        get
        {
            return _index;
        }
    }

    /// <summary>
    /// Must run before any click, since it caches the Button, Image and sibling index that every
    /// other method relies on.
    /// </summary>
    public void InitInfo(BtnClickManager btnManager)
    {
        _btnClickManager = btnManager;

        _button = transform.GetComponent<Button>();
        _image = transform.GetComponent<Image>();
        _index = transform.GetSiblingIndex();

        _button.onClick.AddListener(() => { ClickBtn(); });
    }

    public void ClickBtn(bool _isInteractable = true)
    {
        GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect
            (SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2]);

        // With an empty path only indices 0 to 3 can start it; a press on index 5, for example,
        // falls to the return below and does nothing.
        if (_index <= 3 && _btnClickManager.List_pressBtn.Count == 0)
        {
            _btnClickManager.NowBtn = this;
            _btnClickManager.List_pressBtn.Add(this);
            BtnColorChange(_isInteractable);
        }
        else if (_index > 3 && _btnClickManager.List_pressBtn.Count == 0)
        {
            return;
        }
        else
        {
            if (isPress)
            {
                //如果Index>0，则找他上个按钮，赋给NowBtn
                //如果为0，则寻找其他按过的按钮赋给NowBtn
                int nowIndex = _btnClickManager.List_pressBtn.IndexOf(this);
                if (nowIndex > 0)
                {
                    _btnClickManager.NowBtn = _btnClickManager.List_pressBtn[nowIndex - 1];
                    _btnClickManager.List_pressBtn.Remove(this);
                }
                else
                {
                    _btnClickManager.List_pressBtn.Remove(this);
                    if (_btnClickManager.List_pressBtn.Count > 0)
                        _btnClickManager.NowBtn = _btnClickManager.List_pressBtn[0];
                    else
                        _btnClickManager.NowBtn = null;
                }

                BtnColorChange(_isInteractable);
            }
            else
            {
                CheckCanClick(_isInteractable);
            }
        }
    }

    //检测如果按的按钮和之前的按钮相邻，则能点
    public void CheckCanClick(bool _isInteractable = true)
    {
        int nowIndex0 = _btnClickManager.NowBtn.Index;

        bool canClick = false;

        // With rows of 4, left-edge indices (0, 4, 8) have no left neighbour and right-edge ones
        // (3, 7, 11) no right one: from 4 the allowed indices are 5, 8 and 0, while from 5 they
        // are 4, 6, 9 and 1.
        if (nowIndex0 % 4 == 0)
        {
            if (_index == nowIndex0 + 1 || _index == nowIndex0 + 4 || _index == nowIndex0 - 4)
                canClick = true;
        }
        else if ((nowIndex0 + 1) % 4 == 0)
        {
            if (_index == nowIndex0 - 1 || _index == nowIndex0 + 4 || _index == nowIndex0 - 4)
                canClick = true;
        }
        else
        {
            if (_index == nowIndex0 + 1 || _index == nowIndex0 - 1 || _index == nowIndex0 + 4 || _index == nowIndex0 - 4)
                canClick = true;
        }

        if (canClick)
        {
            // The button is inserted just after NowBtn in the list, or appended when NowBtn is the
            // last entry.
            int index = _btnClickManager.List_pressBtn.IndexOf(_btnClickManager.NowBtn);
            if (index >= _btnClickManager.List_pressBtn.Count - 1)
            {
                _btnClickManager.List_pressBtn.Add(this);
            }
            else
            {
                _btnClickManager.List_pressBtn.Insert(index + 1, this);
            }

            _btnClickManager.NowBtn = this;
            BtnColorChange(_isInteractable);
        }
    }

    bool isPress = false;

    /// <summary>
    /// Toggles the pressed flag; DOComplete ends any running tween before fading to white when
    /// pressed or back to the base colour when not, and passing false also disables the button.
    /// </summary>
    void BtnColorChange(bool _isCanClick = true)
    {
        isPress = !isPress;

        _image.DOComplete();
        if (isPress)
            _image.DOColor(new Color32(255, 255, 255, 255), 0.25f);
        else
            _image.DOColor(new Color32(151, 181, 221, 255), 0.25f);

        if (!_isCanClick)
            _button.interactable = false;
    }

    public void SetBtnInterToFalse()
    {
        _button.interactable = false;
    }

    public void RestInfo()
    {
        isPress = false;

        _image.DOColor(new Color32(151, 181, 221, 255), 0.25f);
    }
}
