/*
 * Drives a phone-binding panel. The "get code" button is enabled only when the phone field holds
 * exactly 11 characters, and the bind button only when the code field also holds 4 or more.
 * SendMsg posts the number with the user's UID and starts a 60-second countdown on the button,
 * ticking once per second. OnBindPhone posts the number, code and UID. On success it stores the
 * phone in Global.userInfo and hides the panel, sometimes after claiming an energy reward.
 * OnDisable then fires Bind_Succeed or Bind_Cancel depending on whether a phone is stored, so
 * hiding the panel is what reports the outcome.
 */
using System;
using System.Collections;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using XLua;

[Hotfix]
public class BindPhone : MonoBehaviour
{
	public InputField _InputField_BindPhone;

	public InputField _InputField_BindPhoneAuthCode;

	public Button _Btn_BindPhoneGetAuthCode;

	public Button _Btn_BindPhone;

	public Action Bind_Succeed;

	public Action Bind_Cancel;

	public bool AddEnergy;

	private int timer;

	private void Start()
	{
		_Btn_BindPhone.interactable = false;
		_Btn_BindPhoneGetAuthCode.interactable = false;
		_InputField_BindPhone.onValueChanged.AddListener(delegate(string text)
		{
			// Any edit to the number also stops a running countdown and restores the label, so
			// changing the number lets the user request a new code at once.
			_Btn_BindPhoneGetAuthCode.interactable = text.Length == 11;
			CancelInvoke("ReduceTimer");
			_Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>().text = "获取验证码";
		});
		_InputField_BindPhoneAuthCode.onValueChanged.AddListener(delegate(string text)
		{
			// This check runs only when the code field changes, not when the phone field changes
			// afterwards.
			_Btn_BindPhone.interactable = _InputField_BindPhone.text.Length == 11 && text.Length >= 4;
		});
	}

	[DoNotGen]
	public void SendMsg()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("mobile", _InputField_BindPhone.text);
		hashtable.Add("id", Global.userInfo.UID);
		_Btn_BindPhoneGetAuthCode.interactable = false;
		timer = 60;
		// With zero delay, ReduceTimer runs immediately, so the label first shows 59.
		InvokeRepeating("ReduceTimer", 0f, 1f);
		StartCoroutine(ToolKit.PostHttp(Http.userMobilevalidateUrl, hashtable, delegate(UnityWebRequest request)
		{
			// A non-200 HTTP status leaves the countdown running; only a JSON code other than 200
			// resets the button.
			if (request.responseCode == 200)
			{
				string text = request.downloadHandler.text;
				JsonData jsonData = JsonMapper.ToObject(text);
				if ((int)jsonData["code"] == 200)
				{
					SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("验证码发送成功");
				}
				else
				{
					if (jsonData["message"] != null)
					{
						SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jsonData["message"].ToString());
					}
					CancelInvoke("ReduceTimer");
					timer = 60;
					_Btn_BindPhoneGetAuthCode.interactable = true;
					_Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>().text = "获取验证码";
				}
			}
		}));
	}

	[DoNotGen]
	public void OnBindPhone()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("id", Global.userInfo.UID);
		hashtable.Add("mobile", _InputField_BindPhone.text);
		hashtable.Add("code", _InputField_BindPhoneAuthCode.text);
		StartCoroutine(ToolKit.PostHttp(Http.mobileBindUrl, hashtable, delegate(UnityWebRequest request)
		{
			if (request.responseCode == 200)
			{
				string text = request.downloadHandler.text;
				JsonData jsonData = JsonMapper.ToObject(text);
				if ((int)jsonData["code"] == 200)
				{
					// Storing the phone here is what makes OnDisable fire Bind_Succeed instead of
					// Bind_Cancel.
					Global.userInfo.Phone = _InputField_BindPhone.text;
					SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定成功！");
					if (AddEnergy)
					{
						// The energy claim is made only when no Bind_Succeed listener is set; with
						// a listener set and AddEnergy true, the panel stays open.
						if (Bind_Succeed == null)
						{
							Hashtable hashtable2 = new Hashtable();
							hashtable2.Add("name", "绑定手机号");
							StartCoroutine(ToolKit.PostHttp(Http.extra_energy, hashtable2, delegate(UnityWebRequest request1)
							{
								if (request1.responseCode == 200)
								{
									JsonData jsonData2 = JsonMapper.ToObject(request1.downloadHandler.text);
									if (jsonData2["code"].ToString() == "200")
									{
										SingleFrameworkWithPrefab<ShowTip>.Instance.ShareBackNum(int.Parse(jsonData2["data"]["energy"].ToString()));
										// The panel is hidden only after the reward response
										// reports code "200".
										gameObject.SetActive(false);
									}
								}
							}));
						}
					}
					else
					{
						gameObject.SetActive(false);
					}
				}
				else if ((int)jsonData["code"] == 304)
				{
					SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMaskBlock_BindTip();
				}
				else if (jsonData["message"] != null)
				{
					SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide(jsonData["message"].ToString());
				}
				else
				{
					SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定失败！");
				}
			}
			else
			{
				SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("绑定失败！");
			}
		}));
	}

	private void OnDisable()
	{
		// Any non-empty phone counts as success, including one already stored before this panel
		// opened.
		if (Global.userInfo.Phone != string.Empty)
		{
			if (Bind_Succeed != null)
			{
				Bind_Succeed();
			}
		}
		else if (Bind_Cancel != null)
		{
			Bind_Cancel();
		}
	}

	private void ReduceTimer()
	{
		// Starting from 60, the first call shows 59 and the 60th shows 0, which stops the repeat
		// and re-enables the button.
		timer--;
		_Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>().text = "倒计时 " + timer + " s";
		if (timer <= 0)
		{
			CancelInvoke("ReduceTimer");
			_Btn_BindPhoneGetAuthCode.interactable = true;
			_Btn_BindPhoneGetAuthCode.GetComponentInChildren<Text>().text = "获取验证码";
		}
	}
}
