using UnityEngine;

public partial class RestSetting
{
    // Button groups whose children are named by minutes.
    [SerializeField] private GameObject learn_time;
    [SerializeField] private GameObject rest_time;
    // Holds the SpinTimePickerDemoScript for the bedtime.
    [SerializeField] private GameObject TimeManager;
}
