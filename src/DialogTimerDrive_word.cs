/*
 * Plays a conversation by typing each sentence one character at a time into the frame's text.
 * DialogNext dequeues a sentence and resets the index and timer. Update appends a character
 * whenever more than timerWordInterval seconds have built up, then after the last character either
 * ends the dialog or shows the hand to wait for a click.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用于控制显示句子的状态：为句子显示  
///   常用为：一次性显示整句话，每帧逐词显示。
/// </summary>
public class DialogTimerDrive_Word : MonoBehaviour
{

    public DialogFrame dialogFrame;
    private bool isStart;
    private SentenceItem nowSentence;

    //以下为逐词读取定义变量：
    private float timerWordInterval = 0.1f;
    /// <summary>
    /// DialogNext resets this to 0, so the first character of each sentence appears only after a
    /// full interval, just over 0.1 s.
    /// </summary>
    private float timerWordAddup = 0.1f;
    private int indexOfNowSentence;
    /// <summary>
    /// 外部传进来的画布对象赋值类
    /// </summary>
    public Text content;
    public void Init(DialogFrame _dialogFrame)
    {
        dialogFrame = _dialogFrame;
        content = _dialogFrame.getTextComponent();
    }

    /// <summary>
    /// 每次调用开始时
    /// </summary>
    public void DialogStart()
    {
        DialogNext();
    }

    void ResetContentIsEmpty()
    {
        content.text = string.Empty;
    }
    /// <summary>
    /// 对下一句话处理，下一句话都不存在时返回false.
    /// </summary>
    /// <returns></returns>
    public bool DialogNext()
    {
        if (dialogFrame.conversitionItem.queueSentence.Count == 0)
        {
            return false;
        }
        nowSentence = dialogFrame.DeQueueConversition();
        if (nowSentence != null)
        {
            ResetContentIsEmpty();
            isStart = true;
            dialogFrame.IsWordOneByOne = true;
            dialogFrame.LoadSentenceInfo(nowSentence);
            indexOfNowSentence = 0;
            this.timerWordAddup = 0;

        }
        return true;
    }

    public void DialogEnd()
    {
        isStart = false;
    }

    //每帧检测当前是否已经结束，结束则清空残留内容，恢复到正常情况
    private void Update()
    {
        if (isStart)
        {
            //若处于打字状态则每帧计算一词或者半词
            timerWordAddup += Time.deltaTime;
            // The timer restarts per character, so a 5-character sentence at 0.1 s per step takes
            // a little over half a second, rounded up to whole frames.
            if (timerWordAddup > timerWordInterval && indexOfNowSentence < nowSentence.Sentence.Length && dialogFrame.IsWordOneByOne)
            {
                content.text += nowSentence.Sentence[indexOfNowSentence++];
                this.timerWordAddup = 0;
                //在跳其字完了后可继续播放.
                if (indexOfNowSentence == nowSentence.Sentence.Length)
                {
                    //单次单句跳出上一句话
                    if (dialogFrame.conversitionItem.queueSentence.Count == 0)
                    {

                        dialogFrame.Func_EndDialog();
                        DialogEnd();
                        if (dialogFrame.dlg_EndConversition != null)
                        {
                            dialogFrame.dlg_EndConversition.Invoke();
                        }
                    }
                    else
                    {
                        dialogFrame.ShowHand();
                    }
                }
            }
            //每帧都会检测，除非别定义跳出标记符，否则都默认执行下一句.
            else if (dialogFrame.IsClickFlag && dialogFrame.conversitionItem.queueSentence.Count != 0)
            {
                // This branch runs only on frames that add no character, so a click while a
                // sentence is still typing starts the next sentence. IsClickFlag is read before
                // the count, so the click is consumed even when the queue is empty.
                DialogNext();
            }
        }
    }
}
