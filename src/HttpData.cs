/*
 * Plain data holders for network and app state: a temporary VIP window with its keys, a cached
 * HTTP response, learning counters, a teacher contact record with default values, and one world's
 * JSON data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;


public class TempVip
{
    public DateTime temporary_end;
    public string[] temporary_vipkeys;
}

public class HttpCache
{
    public DateTime updateTime;
    public string receivetext;
    public long responseCode;
}

public class LearnData
{
    public DateTime time;
    public int weekday;
    public int WeekCount;
    public int DayCount;
}

public class wechatdata
{
    public int id = 999;
    public string teacher_name = "示范导师";
    public string wechat = "example_wechat_01";
    public string qr_image = "/uploads/example/qr_code_example.jpg";
}

public class WorldInfo
{
    public JsonData worldData;
    public int price_id;
    public int worldNum;
    public JsonData worldCardData;
    public List<JsonData> levelsData;

    /// <summary>
    /// levelsData starts empty so levels can be appended directly.
    /// </summary>
    public WorldInfo()
    {
        levelsData = new List<JsonData>();
    }

}
