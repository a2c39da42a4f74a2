/*
 * Holds two nested enums naming dialog source types and which buttons to show.
 */
using UnityEngine;

public class DialogEnums : MonoBehaviour
{
    //剧情对白类传入对白的类型 Daily剧情库/Task任务 Function系统
    public enum DialogType
    {
        Daily, Task, Function
    }
    //显示按钮枚举，分别为无按钮，导航按钮，和选择按钮，默认弹出两个按钮
    public enum ShowButtonType
    {
        None, NextSkip, YesNo
    }
}
