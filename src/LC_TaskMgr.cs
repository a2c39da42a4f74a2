/*
 * Keeps a small set of daily tasks, each with a type, a target amount and progress, saved as JSON
 * in preferences. Init builds the reward table and then chooses between two paths. When the day
 * count since a fixed reference date has grown past the stored one, it draws three new random task
 * types. Otherwise it reloads the saved list. TriggerTask adds one unit of progress to the first
 * task of the matching type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework.Preferences;
using UnityEngine;
using LitJson;

public class LC_TaskMgr : SingleFrameworkWithPrefab<LC_TaskMgr>
{
    private List<LC_TaskItem> taskList;     //任务条目
    private int[,] taskAmountTable;          //任务奖励条目

    #region 生命周期
    public LC_TaskMgr()
    {
        taskList = new List<LC_TaskItem>(8);
    }

    public override void Init()
    {
        // The table must exist before InitTaskList, because a refresh draws task targets from it.
        InitTaskAmountTable();
        InitComponent();
        BindingEvent();
        InitTaskList();
    }

    #region 初始化
    private void InitTaskAmountTable()
    {
        //初始化任务奖励条目
        taskAmountTable = new int[,]
        {
            //总进度 完成进度 任务完成进度单位 任务金币量
            {30,100,5,20},    //完成[ @Amount ]张卡牌样式
            {3,7,1,30},      //实现碰撞[ @Amount ]次
            {1,3,1,50},        //规划出[ @Amount ]个选择
            {3,10,1,20},      //集齐[ @Amount ]个暂存区里的图案
            {5,10,1,30},      //炸掉[ @Amount ]张卡牌
        };
    }

    private void InitComponent()
    {

    }

    private void BindingEvent()
    {

    }

    private void InitTaskList()
    {
        if (NeedRefreshTask)
        {
            //执行刷新
            RefreshTask(3);
        }
        else
        {
            //读取上次任务
            ReadTask();
        }
    }
    #endregion

    #region 任务功能
    /// <summary>
    /// 刷新任务列表
    /// </summary>
    /// <param name="totalTask">刷新任务的数量</param>
    private void RefreshTask(int totalTask)
    {
        List<int> ts = new List<int>() { 0, 1, 2, 3, 4 };
        // Ordering by fresh Guids shuffles the five types, so the first totalTask picks are
        // distinct; totalTask must not exceed 5.
        ts = ts.Select(a => new
        {
            a,
            newID = System.Guid.NewGuid()
        }).OrderBy(b => b.newID).Select(c => c.a).ToList();

        for (int i = 0; i < totalTask; i++)
        {
            LC_TaskItem task = TaskItemFactory((LC_TaskType)ts[i]);
            taskList.Add(task);
        }

        // The new tasks are saved at once, so a later start on the same day reloads the same
        // tasks.
        SaveTask();
    }

    /// <summary>
    /// 读取任务
    /// </summary>
    private void ReadTask()
    {
        // Each JSON entry needs Type, TotalAmount and FinishAmount, which are read as strings and
        // parsed back to ints.
        taskList.Clear();
        U.L("TaskJsonData", TaskJsonData);
        JsonData readData = JsonMapper.ToObject(TaskJsonData);
        for (int i = 0; i < readData.Count; i++)
        {
            LC_TaskItem item = new LC_TaskItem((LC_TaskType)int.Parse(readData[i]["Type"].ToString()),
                                               int.Parse(readData[i]["TotalAmount"].ToString()),
                                               int.Parse(readData[i]["FinishAmount"].ToString()));
            taskList.Add(item);
        }
    }

    /// <summary>
    /// 存储任务
    /// </summary>
    private void SaveTask()
    {
        string data = JsonMapper.ToJson(taskList);
        TaskJsonData = data;
        PreferencesFactory.Save();
    }

    /// <summary>
    /// 生成任务工厂
    /// </summary>
    /// <param name="type">任务条目类型</param>
    /// <returns>任务条目</returns>
    private LC_TaskItem TaskItemFactory(LC_TaskType type)
    {
        LC_TaskItem item = new LC_TaskItem(type, GenerateTaskTarget(type), 0);
        return item;
    }

    /// <summary>
    /// 生成任务目标
    /// </summary>
    /// <param name="type">任务条目类型</param>
    /// <returns>任务目标</returns>
    private int GenerateTaskTarget(LC_TaskType type)
    {
        //任务总量相对于完成量的倍数
        int i = (int)type;
        // Column 1 sets the maximum, column 0 the minimum and column 2 the step. For example, type
        // 0 gives 100/5=20 and 30/5=6, so the factor is drawn from 6 to 20 inclusive and the
        // target lies between 30 and 100 in steps of 5.
        int maxFinishAmount = taskAmountTable[i, 1] / taskAmountTable[i, 2];
        int minFinishAmount = taskAmountTable[i, 0] / taskAmountTable[i, 2];
        int randomFactor = UnityEngine.Random.Range(minFinishAmount, maxFinishAmount + 1);
        return randomFactor * taskAmountTable[i, 2];
    }
    #endregion

    #region 任务相关
    private bool NeedRefreshTask
    {
        get
        {
            //刷新任务
            //计算昨天到今天的差距 大于1刷新任务

            //获取一个特定时间
            DateTime time_1 = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(2020, 12, 15));
            //获取一个当前时间
            DateTime time_2 = System.DateTime.Now;
            //将当前时间修改为时间字符串的时间类型
            DateTime date2 = DateTime.Parse(time_2.ToString());
            //* 两个时间相减
            TimeSpan ts = date2.Subtract(time_1);
            // ts.Days counts whole days since the reference date, and a value above the stored one
            // means a new day, e.g. stored 10 and now 11 gives true. The getter stores the new day
            // and saves it, so a second read on the same day returns false.
            if (ts.Days - LastTimeRefreshTask > 0)
            {
                //刚登陆 赋值上次任务刷新
                LastTimeRefreshTask = ts.Days;
                PreferencesFactory.Save();
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    private int LastTimeRefreshTask
    {
        get
        {
            return PreferencesFactory.GetInt("lc.t.rt");
        }
        set
        {
            PreferencesFactory.SetInt("lc.t.rt", value);
        }
    }

    private string TaskJsonData
    {
        get
        {
            return PreferencesFactory.GetString("lc.t.da");
        }
        set
        {
            PreferencesFactory.SetString("lc.t.da", value);
        }
    }


    #endregion

    #endregion

    public void TriggerTask(LC_TaskType type)
    {
        for (int i = 0; i < taskList.Count; i++)
        {
            if (taskList[i].Type == type)
            {
                // Only the first matching task advances; the break stops the loop after one.
                taskList[i].FinichOne();
                break;
            }
        }
    }

    private bool IsComplete
    {
        get
        {
            for (int i = 0; i < taskList.Count; i++)
            {
                if (!taskList[i].IsComplete)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
