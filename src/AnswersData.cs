/*
 * Holds one recorded answer event: its type, level, name, value, local and UTC trigger times, and
 * the device.
 */
using UnityEngine;
using UnityEngine.Networking;
using LitJson;

public class AnswersData
{
    public AnswersType LogType { get; set; }
    public string LevelNum { get; set; }
    public string AnswersName { get; set; }
    public string AnswersValue { get; set; }
    public long TriggerTime { get; set; }
    public long TriggerUtcTime { get; set; }
    public string TriggerDevice { get; set; }
}
