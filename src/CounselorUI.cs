/*
 * Fills a teacher-contact card from DataManager's record for a teacher id and loads its QR image.
 * It also wires a copy button that copies the account id and, 2 seconds later, calls OpenWeChat.
 * The object destroys itself when disabled.
 */
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[Hotfix]
public class CounselorUI : MonoBehaviour
{
	public void InitUI(int teaid, string text_c = "")
	{
		// With no free course, the card is hidden and nothing is loaded.
		if (SingleFramework<HomeCourseDataManger>.Instance.free_course == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		// An id of 0 means choose by stage: 一年级 gives 2, 二年级 gives 3, and any other stage gives 1.
		if (teaid == 0)
		{
			if (Global.userInfo.StudyStage == "一年级")
			{
				teaid = 2;
			}
			else if (Global.userInfo.StudyStage == "二年级")
			{
				teaid = 3;
			}
			else
			{
				teaid = 1;
			}
		}
		JsonData userWechet = SingleFramework<DataManager>.Instance.GetUserWechet(teaid);
		string wechat = userWechet["wechat"].ToString();
		string text = userWechet["teacher_name"].ToString();
		string text2 = userWechet["qr_image"].ToString();
		transform.Find("Text_WechatName").gameObject.GetComponent<Text>().text = text;
		if (text_c != string.Empty)
		{
			transform.Find("Text_Wechat (4)").gameObject.GetComponent<Text>().text = text_c;
		}
		transform.Find("Text_Wechat").gameObject.GetComponent<Text>().text = "微信号：" + wechat;
		// The waiting indicator is ended only in the image callback.
		SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...");
		SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, text2, delegate(Texture2D e)
		{
			SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
			transform.Find("RawImage_Wechat").gameObject.GetComponent<RawImage>().texture = e;
		}, base.gameObject);
		// Each InitUI call adds another listener, so repeated calls make one click run the handler
		// repeatedly.
		transform.Find("copy").gameObject.GetComponent<Button>().onClick.AddListener(delegate
		{
			ToolKit.UM_Event("兑换成功_添加老师");
			UniClipboard.SetText(wechat);
			SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("复制成功\n正在跳转微信");
			DOVirtual.DelayedCall(2f, delegate
			{
				NotificationTest.OpenWeChat(delegate(bool bo)
				{
					if (!bo)
					{
						SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信打开失败");
					}
				});
			});
		});
	}

	private void OnDisable()
	{
		Object.Destroy(base.gameObject);
	}
}
