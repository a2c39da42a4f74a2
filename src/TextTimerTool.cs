/*
 * Shows a live countdown in this object's UI Text by filling the [DD], [HH], [mm] and [ss]
 * placeholders of a template with the time left until an end time, measured against network time.
 * UpdateTimer_Text stores the state and schedules UpdateTimer once per second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TextTimerTool : MonoBehaviour
{
    DateTime Endtime;
    string Text_Show;

    Text text_text;
    
    public void UpdateTimer_Text(string text, DateTime endtime)
    {
        text_text = this.gameObject.GetComponent<Text>();
        text_text.text = String.Empty;
        Text_Show = text;
        Endtime = endtime;
        // The zero delay fills the text at once rather than after one second.
        InvokeRepeating("UpdateTimer", 0f, 1f);
    }
    private void UpdateTimer()
    {
        var time = Endtime - SingleFramework<NetTimeManager>.Instance.NetNowTime;
        if (time.TotalSeconds > 0)
        {
            // Each placeholder takes only its own component, without padding: 1 day, 2 h, 5 m, 9 s
            // remaining gives 1, 2, 5 and 9.
            string text = Text_Show.Replace("[DD]", time.Days.ToString());
            text = text.Replace("[HH]", time.Hours.ToString());
            text = text.Replace("[mm]", time.Minutes.ToString());
            text = text.Replace("[ss]", time.Seconds.ToString());
            text_text.text = text;
        }
        else
        {
            // At or past the end time the text is blanked.
            text_text.text = String.Empty;
        }

    }
}
