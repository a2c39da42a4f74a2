/*
 * Holds one lesson's schedule, its state, its special-lesson flags and the JSON blocks that
 * describe its world, levels and lecture. Title builds the displayed heading from these.
 */
using UnityEngine;
using GameFramework;
using LitJson;

public class TC_ClassCourseData
{
    public int ID { get; set; }
    public string Time { get; set; }
    public double TimeStamp { get; set; }

    public bool is_game { get; set; }
    public bool is_hand { get; set; }

    public string special_name { get; set; }
    public bool is_special { get; set; }
    public bool is_next_special { get; set; }
    public string bookFace { get; set; }

    public TC_ClassState State { get; set; }

    public int order_index { get; set; }
    public string lecture_data_name { get; set; }
    public JsonData world_jd { get; set; }
    public JsonData levels_jd { get; set; }
    public JsonData lecture_jd { get; set; }
    public JsonData lecture_pre_jd { get; set; }
    public JsonData world_pre_jd { get; set; }

    public string Title
    {
        get
        {
            // Special lessons use special_name, and all others read the "name" key of world_jd, so
            // world_jd must hold that key whenever is_special is false. For example, order_index 3
            // puts 3 into the lesson-number prefix, and the name follows after a space.
            if (is_special)
                return string.Format("第{0}课 {1}", order_index, special_name);
            else
                return string.Format("第{0}课 {1}", order_index, world_jd["name"].ToString());
        }
    }
}
