/*
 * Queues numeric error codes with countdowns, and when a countdown ends it shows a result panel
 * whose two-digit image pair spells the code minus 400. SetMsg shows a code at once when forced.
 * Otherwise it enqueues the code into allmsgdic through dicaddkey, and Update ticks every queued
 * timer each frame. Choosing to keep waiting re-enqueues the code at -5, which later opens the
 * WeChat contact panel. While CurrMsg is 499, SetMsg only re-shows that panel and Update does
 * nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ErrorUI : SingleFrameworkWithPrefab<ErrorUI>
{
    public List<GameObject> AllNumberObj = new List<GameObject>();

    public void SetMsg(int message, bool force = false)
    {

        // With 499 current, the incoming code is dropped and only the panel for 499 is shown
        // again.
        if (CurrMsg == 499)
        {
            CallMsgTip();
            return;
        }
        if (force)
            U.LogError("这里发生了错误===>" + message);
        for (int i = 0; i < AllNumberObj.Count; i++)
        {
            AllNumberObj[i].SetActive(false);
        }
        IsForce = force;
        Obj_Tip.SetActive(false);
        Obj_WeChat.SetActive(false);
        // A forced code skips the queue and is shown now with the cancel button hidden. Otherwise
        // it waits 20 seconds, so SetMsg(425) appears about 20 s later.
        if (force)
        {
            CurrMsg = message;
            CallMsgTip();
        }

        else
            dicaddkey(message, 20f);
    }

    void dicremovekey(int msg)
    {
        for (int i = 0; i < allmsgdic.Count; i++)
        {
            if (msg == allmsgdic[i].msg)
            {
                U.LogError("=================" + msg);
                allmsgdic.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Keeps at most one entry per code: a repeat of a queued code resets its timer instead of
    /// adding a second entry, so dicremovekey only needs to remove the first match.
    /// </summary>
    void dicaddkey(int msg, float time)
    {
        bool isadd = true;
        for (int i = 0; i < allmsgdic.Count; i++)
        {
            if (msg == allmsgdic[i].msg)
            {
                isadd = false;
                allmsgdic[i].timer = time;
                break;
            }
        }
        if (isadd)
        {
            allmsgdic.Add(new MsgData(msg, time));
        }
    }


    public void SetMsg(int message, float timer)
    {
        if (CurrMsg == 499)
        {
            CallMsgTip();
            return;
        }
        for (int i = 0; i < AllNumberObj.Count; i++)
        {
            AllNumberObj[i].SetActive(false);
        }
        IsForce = false;
        Obj_Tip.SetActive(false);
        Obj_WeChat.SetActive(false);
      
        dicaddkey(message, timer);

    }

    void CallMsgTip()
    {

        if (WechatLoginviewUI.Inst != null)
            WechatLoginviewUI.Inst.gameObject.SetActive(false);
        ShowPanelGetResult(CurrMsg, null, null, "退出", "继续等待");
        U.LogError("这里发生了错误===>" + CurrMsg);
    }

    void CallMsgTip2()
    {
        Obj_WeChat.SetActive(true);
        Obj_WeChat.transform.Find("Text_Wechat").gameObject.GetComponent<Text>().text = SingleFramework<DataManager>.Instance.GetUserWechet(1)["wechat"].ToString();

    }

    /// <summary>
    /// Copies the wechat value that CallMsgTip2 shows, then opens WeChat after 2 s; a false result
    /// shows a failure toast.
    /// </summary>
    public void CopyWechat()
    {
        UniClipboard.SetText(SingleFramework<DataManager>.Instance.GetUserWechet(1)["wechat"].ToString());
        SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功\n正在前往微信", 1.5f);
        DG.Tweening.DOVirtual.DelayedCall(2.0f, () =>
        {

            NotificationTest.OpenWeChat((e) =>
            {
                if (!e)
                {
                    SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信打开失败", 1.5f);
                }
            });
        });
    }

    void Update()
    {
        if (CurrMsg == 499)
        {
            return;
        }
        if (isOpen)
        {
            return;
        }
        if (allmsgdic.Count > 0)
        {


            // Each entry's timer is its state. Above 0 it counts down. Reaching (-1, 0] shows the
            // result panel and parks it at -2, which no branch changes. From -5 to -10 it counts
            // down again after a cancel. Reaching (-11, -10] shows the WeChat panel and parks it
            // at -11. For example, cancel sets -5, and roughly 5 s of frames bring it past -10.
            foreach (MsgData t in allmsgdic)
            {
                if (t.timer <= 0 && t.timer > -1f)
                {
                    t.timer = -2;
                    CurrMsg = t.msg;
                    CallMsgTip();
                }
                if (t.timer <= -10 && t.timer > -11f)
                {
                    t.timer = -11;
                    CurrMsg = t.msg;
                    CallMsgTip2();
                }
                else if (t.timer > 0 || (t.timer <= -5 && t.timer >= -10))
                    t.timer -= Time.deltaTime;
            }

        }
    }

    public void CloseCopyWechat()
    {

        Application.Quit();
    }

    /// <summary>
    /// Removes the code's queue entry and restores the login view; the panels are left as they are
    /// while 499 is current.
    /// </summary>
    public void CallOffMsgTip(int msg)
    {
        if (WechatLoginviewUI.Inst != null)
            WechatLoginviewUI.Inst.gameObject.SetActive(true);
        dicremovekey(msg);
        if (CurrMsg == 499)
        {
            return;
        }

        Obj_Tip.SetActive(false);
        Obj_WeChat.SetActive(false);
    }

    public Text btnApplyText;

    public Text btnCancelText;

    private Action _OnClickYes;

    private Action _OnClickNo;

    public void ShowPanelGetResult(int message, Action OnClickYes = null, Action OnClickNo = null, string btnApplyName = "好的", string btnCancelName = "取消")
    {
        Obj_Tip.SetActive(true);
        _OnClickYes = OnClickYes;
        _OnClickNo = OnClickNo;
        // Splits the code into a tens image and a units image. For 425, lastMsg is 25, secView 20
        // and firView 5, so Image_20 and Image_5 are activated after the loop hides Image_00 to
        // Image_90 and Image_0 to Image_9. Codes outside 400 to 499 name children the loop does
        // not cover.
        int lastMsg = message - 400;
        int secView = lastMsg - lastMsg % 10;
        int firView = lastMsg % 10;
        for (int i = 0; i < 10; i++)
        {
            transform.Find("MaskBlock_Result/Panel_Result/Image_" + (i * 10).ToString("00")).gameObject.SetActive(false);
            transform.Find("MaskBlock_Result/Panel_Result/Image_" + i).gameObject.SetActive(false);
        }
        transform.Find("MaskBlock_Result/Panel_Result/Image_" + secView.ToString("00")).gameObject.SetActive(true);
        transform.Find("MaskBlock_Result/Panel_Result/Image_" + firView).gameObject.SetActive(true);
        // A forced code gets a single centred apply button; otherwise cancel is shown and apply
        // moves right to x 202.5.
        btnCancelText.transform.parent.gameObject.SetActive(!IsForce);
        btnApplyText.transform.parent.transform.localPosition = new Vector3(IsForce ? 0 : 202.5f, -233);
        btnApplyText.text = btnApplyName;
        btnCancelText.text = btnCancelName;
    }

    public void btnApply_OnClick()
    {
        Obj_Tip.SetActive(false);
        Application.Quit();
    }

    public void btnCancel_OnClick()
    {
        dicaddkey(CurrMsg, -5f);
        Obj_Tip.SetActive(false);
        isOpen = false;
    }

    int CurrMsg = 400;
    bool IsForce;
    List<MsgData> allmsgdic = new List<MsgData>();
    bool isOpen;
    List<int> removedit = new List<int>();
}

class MsgData
{
    public int msg;
    public float timer;

    public MsgData(int m, float t)
    {
        msg = m;
        timer = t;
    }
}
