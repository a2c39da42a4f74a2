/*
 * An input field that waits for the pointer to come up before it starts editing, so that a long
 * press can show a paste button instead. OnPointerDown only records the press and broadcasts
 * "ClosePaste". Update adds up the hold time. OnPointerUp then either starts normal editing or
 * shows PasteBtn. TipMessage hides PasteBtn whenever a "ClosePaste" message arrives, and Append
 * filters typed characters when the content type is Custom.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text.RegularExpressions;
using System;
using GameFramework.Messaging;

public class MMInputField : InputField
{
    /// <summary>
    /// Set once a hold passes the threshold, and cleared at the end of every pointer-up, so each
    /// press is judged on its own.
    /// </summary>
    private bool isLongPress = false;
    private bool isDown = false;
    /// <summary>
    /// Seconds the pointer has been held. Only Update increases it, and OnPointerUp resets it.
    /// </summary>
    private float downTime = 0f;

    /// <summary>
    /// Looked up in Start as a child named "PasteBtn". If no such child exists, Start throws.
    /// </summary>
    UnityEngine.UI.Button PasteBtn;

   
/// <summary>
	/// Update function.
	/// </summary>
	void Update()
    {
        // Once isLongPress is set, counting stops, so the threshold branch runs at most once per
        // hold.
        if (isDown && !isLongPress)
        {
            downTime += Time.deltaTime;
            // At 60 fps the threshold is passed after about 46 frames (46 × 1/60 ≈ 0.767 s >
            // 0.75).
            if (downTime > 0.75f)
            {
                // The button appears only for non-empty clipboard text that checkText accepts.
                // isLongPress is set either way, so the check is not repeated on later frames.
                if (!string.IsNullOrEmpty(UniClipboard.GetText()) && UniClipboard.GetText() != "UniClipboard.GetText()" && checkText(UniClipboard.GetText()))
                {
                    PasteBtn.gameObject.SetActive(true);
                }
                isLongPress = true;
            }
        }

    }


    protected override void Start()
    {
        base.Start();

        PasteBtn = transform.Find("PasteBtn").gameObject.GetComponent<UnityEngine.UI.Button>();

        PasteBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            // The whole field text is replaced with the clipboard text; nothing is inserted at the
            // caret.
            text = UniClipboard.GetText();
            PasteBtn.gameObject.SetActive(false);
        });

        // Subscribes TipMessage so that "ClosePaste" broadcasts hide this field's button.
        // OnDestroy removes the subscription.
        SingleFramework<MM_Messager>.Instance.AddListener<MessageCallBack>(TipMessage);
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        // The listener is removed only when Instance1 is non-null.
        if (SingleFramework<MM_Messager>.Instance1 != null)
            SingleFramework<MM_Messager>.Instance.RomoveListener<MessageCallBack>(TipMessage);
    }
    /// <summary>
    /// 取消点击
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData) { 
    
    }


    /// <summary>
    /// 按下
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {

        // The broadcast reaches every subscribed field, including this one, so any visible paste
        // button is hidden. Base OnPointerDown is not called here, so editing does not start on
        // press.
        SingleFramework<MM_Messager>.Instance.TriggerMessage(new MessageCallBack("ClosePaste"));

        isDown = true;
    }
	/// <summary>
	/// On pointer up.
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public override void OnPointerUp(PointerEventData eventData)
    {
        // The base handler receives new event data for the current EventSystem, not the incoming
        // eventData.
        base.OnPointerUp(new PointerEventData(EventSystem.current));

        downTime = 0f;
        isDown = false;

        // A short press starts editing only now, on release, by calling base OnPointerDown.
        if (!isLongPress)
        {
            base.OnPointerDown(new PointerEventData(EventSystem.current));
        }
        else
        {
            // On a long-press release the clipboard is checked again. If the text is not
            // pasteable, the field falls back to normal activation.
            if (!string.IsNullOrEmpty(UniClipboard.GetText()) && UniClipboard.GetText() != "UniClipboard.GetText()" && checkText(UniClipboard.GetText()))
            {
                PasteBtn.gameObject.SetActive(true);
            }
            else
            {
                base.OnPointerDown(new PointerEventData(EventSystem.current));
            }
        }

        isLongPress = false;
    }
    /// <summary>
    /// 检测粘贴板类容是否符合输入
    /// </summary>
    /// <param name="txt"></param>
    /// <returns></returns>
    bool checkText(string txt)
    {
        // For integer fields, text passes only if Convert.ToInt64 parses it. For example, "123"
        // passes, while "12a" and "99999999999999999999" (overflow) fail. Every other content type
        // accepts any text.
        if (this.contentType == ContentType.IntegerNumber)
        {
            long a = -1;
            try
            {
                a = Convert.ToInt64(txt);
                return true;
            }
            catch
            {
                return false;
            }

        }
        return true;
    }

    /// <summary>
    /// 限制所有非ASCII字符
    /// </summary>
    /// <param name="input"></param>
    protected override void Append(char input)
    {
        // With Custom content, digits, a–z and A–Z match the first, second and fourth patterns and
        // are appended. A character that matches none of the four patterns is dropped.
        if (contentType == ContentType.Custom)
        {
            Regex firstReg = new Regex(@"[0-9]");
            Regex secondReg = new Regex(@"[a-z]");
            Regex thirdReg = new Regex(@"(?=([!-~]+)[^a-zA-Z0-9])");
            Regex fourReg = new Regex(@"[A-Z]");
            if (firstReg.IsMatch(input.ToString()) || secondReg.IsMatch(input.ToString()) || thirdReg.IsMatch(input.ToString()) || fourReg.IsMatch(input.ToString()))
            {
                base.Append(input);
            }
        }
        else
        {
            // Every content type other than Custom uses the base input rules unchanged.
            base.Append(input);
        }
    }

    private bool TipMessage(BaseMessage msgMessage)
    {
        // The cast assumes every message routed here is a MessageCallBack, which matches the type
        // registered in Start.
        MessageCallBack message = (MessageCallBack)msgMessage;
        // Only "ClosePaste" is handled. Every other UiName falls through, and the method still
        // returns true.
        switch (message.UiName)
        {
            case "ClosePaste":
                if (PasteBtn != null)
                {
                    PasteBtn.gameObject.SetActive(false);
                }
                break;
        }
        return true;
    }
}
