/*
 * Sits on each input field and caches its InputField, Outline, Image and the parent InputNumCtrl
 * in Awake. In Start it hands its clicks to that controller. On a wrong answer it flashes the
 * controller's wrong sprite when one is set, or else flashes the outline red, and in both cases it
 * clears the text afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂载在input field上
/// </summary>
public class InputFieldItem : MonoBehaviour 
{
    [HideInInspector]
    public InputField inputField;
    [HideInInspector]
    public Outline outLine;
    [HideInInspector]
    public Image image;
    InputNumCtrl _inputNumCtrl;
    private void Awake()
    {
        InitInfo();
    }
    void Start()
    {
        BtnAddListener();
    }
    private void InitInfo()
    {
        inputField = GetComponent<InputField>();
        outLine = GetComponent<Outline>();
        image = GetComponent<Image>();
        _inputNumCtrl = GetComponentInParent<InputNumCtrl>();
    }
    /// <summary>
    /// 添加点击事件
    /// </summary>
    private void BtnAddListener()
    {
        // The listener is added in Start rather than Awake so that _inputNumCtrl is already cached
        // by InitInfo.
        EventTriggerListener.Get(gameObject).onClick = _inputNumCtrl.OnInputClick;
    }
    public void OnWrongClick()
    {
        if (_inputNumCtrl.wrong != null)
        {
            StartCoroutine(WrongSpriteChange());
        }
        else
        {
            ColorChange();
        }
        // The audio tip plays straight away, while the flash runs on afterwards.
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.PlayWrongAudioTip();
    }
    private void ColorChange()//颜色渐变
    {
        outLine.DOComplete(false);
        Color32 color = new Color32(255, 000, 000, 255);
        // Four 0.08 s yoyo loops take about 0.32 s and end back at the starting colour before the
        // text is cleared.
        outLine.DOColor(color, 0.08f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
        {
           inputField.text = string.Empty;
        });
    }
    IEnumerator WrongSpriteChange()
    {
        // The field ends up showing the selected sprite, not whatever it showed before, because
        // the restore uses the controller's selected sprite. The flash takes about 0.3 s.
        Sprite image_Old = this._inputNumCtrl.selected;
        this.image.overrideSprite = this._inputNumCtrl.wrong;
        yield return new WaitForSeconds(0.1f);
        this.image.overrideSprite = image_Old;
        yield return new WaitForSeconds(0.1f);
        this.image.overrideSprite = this._inputNumCtrl.wrong;
        yield return new WaitForSeconds(0.1f);
        this.image.overrideSprite = image_Old;
        this.inputField.text = string.Empty;
    }
}
