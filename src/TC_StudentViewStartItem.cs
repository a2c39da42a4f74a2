/*
 * Draws one roster row for a started session. Idle students get attend and leave buttons, and any
 * other state gets a gray label. Each button opens a TC_ShowTip confirmation, and confirming runs
 * SetSign or SetNull. Those update the row, change the student's state in TC_StudentDataMgr and
 * queue the pk in TC_StudentView for posting.
 */
using UnityEngine;
using UnityEngine.UI;

public class TC_StudentViewStartItem:MonoBehaviour
{
	[SerializeField]
	[Header("Text")]
	Text txt_name;
	[SerializeField]
	Text txt_num;
	[SerializeField]
	Text txt_gray;
	[Header("Btn")]
	[SerializeField]
	UnityEngine.UI.Button btn_sing;
	[SerializeField]
	UnityEngine.UI.Button btn_null;
	[SerializeField][Header("Ohter")]
	Text txt_state;
	int mItemDataIndex=-1;

	/// <summary>
	/// TC_StudentView calls this once per pooled item, so listeners do not stack.
	/// </summary>
	public void Init()
	{
		btn_sing.onClick.AddListener(ClickAttend);
		btn_null.onClick.AddListener(ClickLeave);
	}

	public void SetItemData(TC_StudentData itemData, int itemIndex)
	{
		mItemDataIndex = itemIndex;
		txt_name.text = itemData.name;
		txt_num.text = itemData.pk.ToString();
		SetBtnActive(itemData.state);
	}
	/// <summary>
	/// Leave, Attend and Over set the label text; any other non-Idle state keeps the label's
	/// previous text.
	/// </summary>
	void SetBtnActive(TC_StudentState state)
	{
		btn_sing.gameObject.SetActive(state == TC_StudentState.Idle);
		btn_null.gameObject.SetActive(state == TC_StudentState.Idle);
		txt_gray.transform.parent.gameObject.SetActive(state != TC_StudentState.Idle);
		if(state== TC_StudentState.Leave)
		{
			txt_gray.text = "已请假";
		}else if(state==TC_StudentState.Attend)
		{
			txt_gray.text = "已签到";
		}else if(state==TC_StudentState.Over)
		{
			txt_gray.text = "已上课";
		}
	}

	/// <summary>
	/// The student is looked up by the row's current index so the confirmation can name them;
	/// SetNull runs only on confirm.
	/// </summary>
	void ClickLeave()
	{
        U.L("ClickStart", mItemDataIndex);
		var studentData = TC_StudentDataMgr.Get.GetItemDataByIndex(mItemDataIndex);
		SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelMessage("标注请假后,学生端该课将不解锁哦!", SetNull, string.Format("确定{0}已请假", studentData.name), "确定请假", false);
    }

	void ClickAttend()
	{
        U.L("ClickSign", mItemDataIndex);
		var studentData = TC_StudentDataMgr.Get.GetItemDataByIndex(mItemDataIndex); 
		SingleFrameworkWithPrefab<TC_ShowTip>.Instance.ShowPanelMessage("签到后本课将消课哦!", SetSign, string.Format("确定{0}已到课堂", studentData.name), "确定已到", false);
    }
    /// <summary>
    /// Updates the row directly and also changes the stored state, so a recycled row shows the
    /// label again. The mark stays in memory until TC_StudentView posts it.
    /// </summary>
    void SetSign()
    {
        btn_sing.gameObject.SetActive(false);
        btn_null.gameObject.SetActive(false);
        txt_gray.text = "已签到";
        txt_gray.transform.parent.gameObject.SetActive(true);
        var studentData=TC_StudentDataMgr.Get.GetItemDataByIndex(mItemDataIndex);
        studentData.state = TC_StudentState.Attend;

        SingleFrameworkWithPrefab<TC_StudentView>.Inst.AddAttendStudent2List(studentData.pk);
    }

    /// <summary>
    /// Mirrors SetSign but records leave and queues the pk in the leave list.
    /// </summary>
    void SetNull()
    {
        btn_sing.gameObject.SetActive(false);
        btn_null.gameObject.SetActive(false);
        txt_gray.text = "已请假";
        txt_gray.transform.parent.gameObject.SetActive(true);
        var studentData = TC_StudentDataMgr.Get.GetItemDataByIndex(mItemDataIndex);
        studentData.state = TC_StudentState.Leave;
        U.L("///////////////", txt_gray.text);
        SingleFrameworkWithPrefab<TC_StudentView>.Inst.AddLeaveStudent2List(studentData.pk);
    }
}
