/*
 * Tracks counted tasks: each has a type, a fixed target total and a finished count that FinichOne
 * advances by one until it reaches the total. The five subclasses only fix the type passed to the
 * base constructor, so a caller chooses the kind of task by the class it constructs.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public enum LC_TaskType
{
    /// <summary>
    /// 答题正确{0}道
    /// </summary>
    Answer,
    /// <summary>
    /// 开心答题赢得{0}场
    /// </summary>
    Win,
    /// <summary>
    /// 分享海报{0}次
    /// </summary>
    Share,
    /// <summary>
    /// 使用技能{0}次
    /// </summary>
    Skill,
    /// <summary>
    /// 开心玩{0}个游戏
    /// </summary>
    Play,
}

public class LC_TaskItem
{
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    private LC_TaskType _type;
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    private int _totalAmount;
    /// <summary>
    /// Writable from outside the class; only FinichOne clamps it to the range 0 to TotalAmount.
    /// </summary>
    public int FinishAmount;

    public LC_TaskItem(LC_TaskType _type,int _totalAmount, int _finishAmount = 0)
    {
        U.L("LC_TaskItem", _type,_totalAmount, _finishAmount);
        this.Type = _type;
        this.TotalAmount = _totalAmount;
        this.FinishAmount = _finishAmount;
    }

    /// <summary>
    /// Private setters mean the type and total are set only inside the class, here only by the
    /// constructor.
    /// </summary>
    public LC_TaskType Type
    {
        get { return this._type; }
       private set { this._type = value; }
    }

    /// <summary>
    /// 总数量
    /// </summary>
    public int TotalAmount
    {
        get { return this._totalAmount; }
        private set { this._totalAmount = value; }
    }

    /// <summary>
    /// 完成一次任务
    /// </summary>
    public void FinichOne()
    {

        // A complete task stops counting; otherwise the count rises by one and is clamped, so with
        // a total of 3 it goes 0, 1, 2, 3 and stays at 3.
        if (!IsComplete)
            FinishAmount = Mathf.Clamp(++FinishAmount, 0, TotalAmount);
    }


    /// <summary>
    /// 任务是否完成
    /// </summary>
    public bool IsComplete
    {
        get
        {
            // Exact equality: a finished count passed in above the total reads as incomplete until
            // one FinichOne call clamps it down to the total.
            return TotalAmount == FinishAmount;
        }
    }
}

//答题正确X道
public class LC_AnswerTask : LC_TaskItem
{
    public LC_AnswerTask(int _totalAmount, int _finishAmount = 0)
        : base(LC_TaskType.Answer, _totalAmount, _finishAmount) {
    }
}

/// <summary>
/// 开心答题赢得X场 
/// </summary>
public class LC_WinTask : LC_TaskItem
{
    public LC_WinTask(int _totalAmount, int _finishAmount = 0)
        : base(LC_TaskType.Win, _totalAmount, _finishAmount)
    {
    }
}
/// <summary>
/// 分享海报X次
/// </summary>
public class LC_ShareTask : LC_TaskItem
{
    public LC_ShareTask(int _totalAmount, int _finishAmount = 0)
        : base(LC_TaskType.Share,_totalAmount, _finishAmount)
    {
    }
}
/// <summary>
/// 使用技能X次
/// </summary>
public class LC_SkillTask : LC_TaskItem
{
    public LC_SkillTask(int _totalAmount, int _finishAmount = 0)
     : base(LC_TaskType.Skill, _totalAmount, _finishAmount)
    {
    }
}
/// <summary>
/// 开心玩X个游戏
/// </summary>
public class LC_PlayTask : LC_TaskItem
{
    public LC_PlayTask(int _totalAmount, int _finishAmount = 0)
      : base(LC_TaskType.Play, _totalAmount, _finishAmount)
    {
    }
}
