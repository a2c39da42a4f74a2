/*
 * Drives three kinds of prompt from one prefab: a one-button message panel, a two-button confirm
 * panel and a short toast that slides in and hides itself. Init must run first, because it fetches
 * every text, image and button by fixed child positions and wires the buttons to the click
 * handlers. Each Show call stores its callbacks in fields, and the matching click handler fires
 * them after hiding its panel, so a second Show before a click replaces the earlier callbacks.
 * Update counts down ShowTime, which holds the toast's remaining lifetime.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class TC_ShowTip : SingleFrameworkWithPrefab<TC_ShowTip> {

    Text Panel_TextTitle;
    Text Panel_TextContent;
    Button btnKnow;
    Text btnKnowText;

    Text Panel_ResultTitle;
    Text Panel_ResultContent;
    Button btnApply;
    Text btnApplyText;
    Button btnCancel;
    Text btnCancelText;

    Action _OnClickYes;
    Action _OnClickNo;
    Action _OnClickKnow;


	/// <summary>
	/// Set by the confirm panel's buttons, true after apply and false after cancel, and kept until
	/// the next such click.
	/// </summary>
	[HideInInspector]
	public bool LastClickResult = false;

	Text delayTipText;
	Image imgDelayTip;
	CanvasGroup delayFade;
	float ShowTime;

	public override void Init ()
	{
		// The toast is the second child of the inner container, and its text is that image's first
		// child, so changing the prefab's child order breaks these lookups.
		delayTipText = this.transform.GetChild(0).GetChild(0).GetChild(1).GetChild(0).GetComponent<Text> ();
		imgDelayTip = this.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image> ();
		delayFade = imgDelayTip.GetComponent<CanvasGroup> ();
        // The first child of the container holds the message mask at index 0 and the confirm mask
        // at index 1.
        Transform childTrans = this.transform.GetChild(0).GetChild(0).GetChild(0);
        MaskBlock_Text = childTrans.GetChild(0).gameObject;
        Panel_Text = MaskBlock_Text.transform.GetChild(0).gameObject;
        Panel_TextTitle = Panel_Text.transform.GetChild(0).GetComponent<Text>();
        Panel_TextContent = Panel_Text.transform.GetChild(1).GetComponent<Text>();
        btnKnow = Panel_Text.transform.GetChild(2).GetComponent<Button>();
        btnKnowText = btnKnow.transform.GetChild(0).GetComponent<Text>();

        MaskBlock_Result = childTrans.GetChild(1).gameObject;
        Panel_Result = MaskBlock_Result.transform.GetChild(0).gameObject;
        Panel_ResultTitle = Panel_Result.transform.GetChild(0).GetComponent<Text>();
        Panel_ResultContent = Panel_Result.transform.GetChild(1).GetComponent<Text>();
        btnCancel = Panel_Result.transform.Find("btnCancel").GetComponent<Button>();
        btnCancelText = btnCancel.transform.GetChild(0).GetComponent<Text>();
        btnApply = Panel_Result.transform.Find("btnApply").GetComponent<Button>();
        btnApplyText = btnApply.transform.GetChild(0).GetComponent<Text>();

        btnKnow.onClick.AddListener(btnKnow_OnClick);
        btnApply.onClick.AddListener(btnApply_OnClick);
        btnCancel.onClick.AddListener(btnCancel_OnClick);
    }
    public void ShowPanelMessage(string message, Action OnClickKnow = null, string title = "提示信息", string btnKnowName = "知道了", bool force = false) {
        _OnClickKnow = OnClickKnow;
        MaskBlock_Text.SetActive(true);
        Panel_TextTitle.text = title;
        Panel_TextContent.text = message;
        btnKnowText.text = btnKnowName;
        // With force true the panel's close child is hidden; with the default false it is shown
        // again, since every call sets it.
        MaskBlock_Text.transform.Find("Panel_Text/close").gameObject.SetActive(!force);
    }
    public void ShowPanelGetResult(string message, Action OnClickYes = null, Action OnClickNo = null, string title = "提示信息", string btnApplyName = "好的", string btnCancelName = "取消") {
        _OnClickYes = OnClickYes;
        _OnClickNo = OnClickNo;
        MaskBlock_Result.SetActive(true);
        Panel_ResultTitle.text = title;
        Panel_ResultContent.text = message;
        btnApplyText.text = btnApplyName;
        btnCancelText.text = btnCancelName;
    }
    /// <summary>
    /// Clears all three callbacks, including the message panel's, but hides only the confirm panel.
    /// </summary>
    public void HidePanelGetResult() {
        MaskBlock_Result.SetActive(false);
        _OnClickYes = null;
        _OnClickNo = null;
        _OnClickKnow = null;
    }


    public void btnKnow_OnClick() {
        // The panel is hidden before the callback runs, so a callback that opens a new message is
        // not hidden straight away.
        MaskBlock_Text.SetActive(false);
        if (_OnClickKnow != null) {
            _OnClickKnow();
        }
    }
    public void btnApply_OnClick() {
        // Set before the callback runs so the callback can read the choice.
        LastClickResult = true;
        MaskBlock_Result.SetActive(false);
        if (_OnClickYes != null) {
            _OnClickYes();
        }
    }
    public void btnCancel_OnClick() {
		LastClickResult = false;
        MaskBlock_Result.SetActive(false);
        if (_OnClickNo != null) {
            _OnClickNo();
        }
    }

	public void ShowMessageDelayHide(string msg,float showTime = 1.5f)
	{
		// Each call restarts the toast at alpha 0 and y 250, then fades it to full and slides it
		// up to y 350 over 0.2 seconds.
		delayFade.alpha = 0f;
		imgDelayTip.transform.localPosition = new Vector3(0,250,0);
		imgDelayTip.transform.DOKill ();
		delayFade.DOFade (1f,0.2f);
		delayFade.transform.DOLocalMoveY (350,0.2f);
		imgDelayTip.gameObject.SetActive(true);
		ShowTime = showTime;
		delayTipText.text = msg;
		// Width grows by 35 for each character past ten; a 14-character message gets 518 + 4 × 35
		// = 658, and the height stays 112.
		if (msg.Length > 10) {
			imgDelayTip.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2(518 + (msg.Length-10) * 35 , 112);
		} else {
			imgDelayTip.transform.GetComponent<RectTransform> ().sizeDelta = new Vector2(518 , 112);
		}
	}

	void Update()
	{
		// The toast hides once the countdown drops below zero; a showTime of zero or less never
		// starts the countdown, so Update leaves the toast shown.
		if (ShowTime > 0) {
			ShowTime -= Time.deltaTime;
			if (ShowTime < 0) {
				imgDelayTip.gameObject.SetActive (false);
			}
		}
	}
}
