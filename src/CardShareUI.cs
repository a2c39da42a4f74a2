/*
 * InitData uploads preferences and then requests the report for the chosen card. InitUI fills the
 * texts and two remote images from the response. OutputRt then renders Share_Cam into a 1080x1920
 * image file under persistentDataPath, keyed by the player's price_id and card number, and passes
 * the path to the callback. isInit links the two steps: without the card image loaded, the
 * callback gets an empty string.
 */
using System;
using System.Collections;
using System.IO;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.Preferences;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using XLua;

[Hotfix]
public class CardShareUI : SingleFrameworkWithPrefab<CardShareUI>
{
	public Camera Share_Cam;

	private CustomWorld selected;

	public RawImage RawImage_Icon1;

	public RawImage RawImage_Icon2;

	public Text Text_Name;

	public Text Text_WName;

	public Text Text_Content1;

	public Text Text_stage;

	public Text Text_Content2;

	public Text Text_Content3;

	public Text Text_Content4;

	private bool isInit;

	public void InitData(CustomWorld world)
	{
		selected = world;
		// The report request is sent from the upload callback whatever its bool result, but only
		// when isSimpleShow() is true.
		PreferencesFactory.UploadData(delegate(bool e)
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("book_id", ToolKit.GetBookId(Global.userInfo.StudyStage));
			hashtable.Add("card_num", world.number);
			hashtable.Add("user_id", Global.userInfo.UID);
			hashtable.Add("with_exercise", "0");
			if (isSimpleShow())
			{
				StartCoroutine(ToolKit.PostHttp(Http.GetCustomReport, hashtable, delegate(UnityWebRequest e1)
				{
					JsonData jsonData = JsonMapper.ToObject(e1.downloadHandler.text);
					// Any other code leaves the UI unfilled and isInit false.
					if (jsonData["code"].ToString() == "200")
					{
						InitUI(jsonData);
					}
				}, false));
			}
		}, 1);
	}

	private void InitUI(JsonData data)
	{
		SingleFramework<ABManager>.Instance.LoadHttpImage(data["data"]["prefix"].ToString(), data["data"]["card"]["cardcontentimage"].ToString(), delegate(Texture2D e)
		{
			if (e != null)
			{
				RawImage_Icon2.texture = e;
				// Only the card content image sets isInit; the wx_img load has no effect on it.
				isInit = true;
			}
		}, base.gameObject);
		string text = data["data"]["wx_img"].ToString();
		if (text != string.Empty)
		{
			// The last three characters are replaced with "0", e.g. "abc123" becomes "abc0".
			text = text.Substring(0, text.Length - 3);
			SingleFramework<ABManager>.Instance.LoadHttpImagePath(text + "0", delegate(Texture2D e)
			{
				if (e != null)
				{
					RawImage_Icon1.texture = e;
					RawImage_Icon1.gameObject.SetActive(true);
				}
			}, base.gameObject);
		}
		Text_stage.text = data["data"]["stage"].ToString();
		Text_Name.text = data["data"]["user_name"].ToString();
		if (Text_Name.text == string.Empty)
		{
			Text_Name.text = "可可";
		}
		// The day count comes from Global, not from the report.
		Text_Content1.text = Global.GetUserCreateDays().ToString();
		Text_Content2.text = string.Format("累计学习了<color=#ffffff>{0}</color>课，思维能力\n超过了<color=#ffffff>{1}%</color> 的小朋友", data["data"]["study_lessons_sum"].ToString(), data["data"]["siweiper"].ToString());
		Text_Content3.text = data["data"]["knowledgepoint"].ToString();
		Text_Content4.text = data["data"]["knowledgedesc"].ToString();
		Text_WName.text = "第" + SingleFramework<DataManager>.Instance.GetMainIndex(selected.number) + "课  " + selected.name;
	}

	[DoNotGen]
	public IEnumerator OutputRt(Action<string> call)
	{
		// Waiting for end of frame lets the UI finish updating before the camera renders.
		yield return new WaitForEndOfFrame();
		if (isInit)
		{
			CustomPlayer customPlayer = GameManager.Instance.Player as CustomPlayer;
			string text = string.Concat(Application.persistentDataPath, "/sharetexture/Share_", customPlayer.price_id, "_", selected.number, ".jpg");
			// An existing file is reused as is, without re-rendering.
			if (File.Exists(text))
			{
				call(text);
				yield break;
			}
			// This first render is released without being read; the captured image comes from the
			// second render one frame later.
			RenderTexture rt = new RenderTexture(1080, 1920, -5);
			Share_Cam.targetTexture = rt;
			Share_Cam.Render();
			RenderTexture.active = rt;
			RenderTexture.active = null;
			Share_Cam.targetTexture = null;
			Destroy(rt);
			yield return new WaitForEndOfFrame();
			RenderTexture rt2 = new RenderTexture(1080, 1920, -5);
			Share_Cam.targetTexture = rt2;
			Share_Cam.Render();
			RenderTexture.active = rt2;
			Texture2D texture2D = new Texture2D(1080, 1920, TextureFormat.RGB24, false);
			// ReadPixels copies from RenderTexture.active, so rt2 must stay active until this
			// call.
			texture2D.ReadPixels(new Rect(0f, 0f, 1080f, 1920f), 0, 0);
			texture2D.Apply();
			byte[] bytes = texture2D.EncodeToPNG();
			string directoryName = Path.GetDirectoryName(text);
			if (!Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
			FileStream fileStream = File.Open(text, FileMode.OpenOrCreate);
			fileStream.Write(bytes, 0, bytes.Length);
			fileStream.Flush();
			fileStream.Close();
			Destroy(texture2D);
			texture2D = null;
			RenderTexture.active = null;
			Share_Cam.targetTexture = null;
			Destroy(rt2);
			call(text);
		}
		else
		{
			call(string.Empty);
		}
	}
}
