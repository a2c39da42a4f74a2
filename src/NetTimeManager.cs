/*
 * Keeps a server time and extrapolates the current time from it using Unity's unscaled real time
 * since startup.
 */
using UnityEngine;
using System;

public class NetTimeManager : SingleFramework<NetTimeManager>
{
    //后台时间
    DateTime NetTime = DateTime.Now;
    public DateTime NetNowTime
    {
        get
        {
            //在进入游戏后，获取时间，然后第二天进入游戏再更新时间
            return NetTime.AddSeconds(Time.realtimeSinceStartup - starttime);
        }
    }


    void Start()
    {
        ManualInitialization(true);
    }


    //开始时间
    float starttime = 0;
    public void SetTime(string stime)
    {
        NetTime = ToolKit.ConvertStringToDateTime(stime);
        starttime = Time.realtimeSinceStartup;
    }

}
