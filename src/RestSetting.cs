/*
 * Settings view for study length, rest length and a nightly time kept in Global.setting. Children
 * of learn_time and rest_time are buttons whose names are minute counts. Clicks store that count
 * times 60, and InitUI marks the child whose name matches the stored value divided by 60. The
 * sleep-time button opens TimeManager, whose picker reports back through SetSleepTime.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class RestSetting : MonoBehaviour {
	public Button btn_sleep_time;

	public Text txt_sleep_time;

	// Use this for initialization
	void Start () {
		// tmp is declared inside the loop body, so each lambda captures its own child rather than
		// the last one.
		for (int i = 0; i < learn_time.transform.childCount; i++) {
			Transform tmp = learn_time.transform.GetChild (i);
			tmp.GetComponent<Button>().onClick.AddListener(()=>{
				OnClickLearnBtn(tmp);
			});
		}

		for (int i = 0; i < rest_time.transform.childCount; i++) {
			Transform tmp = rest_time.transform.GetChild (i);
			tmp.GetComponent<Button>().onClick.AddListener(()=>{
				OnClickRestBtn(tmp);
			});
		}

		btn_sleep_time.onClick.AddListener (() => {
			TimeManager.SetActive(true);
		});

		var tm =TimeManager.GetComponent<SuperScrollView.SpinTimePickerDemoScript> ();
		if (tm)
			tm.OKBtnClicked += SetSleepTime;

		// NightTime packs a time as hour*100+minute, so 2130 shows as "21:30" and 905 as "09:05".
		txt_sleep_time.text = string.Format("{0}:{1}",(((int)Global.setting.NightTime)/100).ToString().PadLeft(2,'0'),(Global.setting.NightTime%100) .ToString().PadLeft(2,'0'));

		InitUI ();
	}

	private void OnClickLearnBtn (Transform btn) {
		// A child named "100" in learn_time means no study length is set.
		if (btn.name == "100")
		{
			Global.setting.isSetStudyTime = false;
		} else
		{
			Global.setting.isSetStudyTime = true;
			// A button named "30" stores 1800, the seconds in 30 minutes.
			var t = int.Parse (btn.name) * 60;
			if (Global.setting.StudyTime != t) 
			{
				Global.setting.StudyTime = t;
			}
		}
		InitUI();
	}

	private void OnClickRestBtn (Transform btn) {
		var t = int.Parse (btn.name) * 60;
		if (Global.setting.RectTime!=t) {
			Global.setting.RectTime = t;
			InitUI ();
		}
	}

	void SetSleepTime(int hour,int minute){
		int nowHour = System.DateTime.Now.Hour;
		int nowMin = System.DateTime.Now.Minute;
		int Now = nowHour * 100 + nowMin;
		int buydate = hour * 100 + minute;
		// Both sides use the same hour*100+minute form, so at 14:05 (1405) picking 13:50 (1350) is
		// rejected and nothing is stored.
		if (Now > buydate) {
			SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("早于上课时间，请重新选择！",1.5f);
			return;
		}
		Global.setting.NightTime = hour*100 + minute;
		txt_sleep_time.text = string.Format("{0}:{1}",hour.ToString().PadLeft(2,'0'),minute.ToString().PadLeft(2,'0'));
	}

	private void OnOpenTimeManger(){
		TimeManager.SetActive (true);
	}

	void InitUI(){
		for (int i = 0; i<learn_time.transform.childCount; i++) {
			Transform tmp = learn_time.transform.GetChild (i);
			tmp.Find ("select").gameObject.SetActive (false);
		}
		var str = string.Empty;
		if (Global.setting.isSetStudyTime)
			str = (Global.setting.StudyTime / 60f).ToString ();
		else
			str = "100";
		// The float division turns a stored 1800 back into "30" to find the child of that name.
		learn_time.transform.Find(str).Find("select").gameObject.SetActive(true);

		for (int i = 0; i<rest_time.transform.childCount; i++) {
			Transform tmp = rest_time.transform.GetChild (i);
			tmp.Find ("select").gameObject.SetActive (false);
		}

		string str1 = (Global.setting.RectTime / 60f).ToString ();
		rest_time.transform.Find(str1).Find("select").gameObject.SetActive(true);
	}
}
