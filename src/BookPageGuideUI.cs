/*
 * Fades in the flip book, turns one page and then reveals UI0. Meanwhile Start activates one
 * animation and one image chosen by the user's study stage.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using XLua;

[Hotfix]
public class BookPageGuideUI : SingleFrameworkWithPrefab<BookPageGuideUI>
{
	public AutoFlip FlipBook;

	private void Start()
	{
		StartCoroutine(DelayedShowBook());
		string studyStage = Global.userInfo.TrueStudyStage;
		// The three kindergarten stages share one set; any stage not listed activates nothing.
		if (studyStage == "小班" || studyStage == "中班" || studyStage == "大班")
		{
			transform.Find("UI0/Image_1/Gif_RawImage0").gameObject.SetActive(true);
			transform.Find("UI1/Image_YSX").gameObject.SetActive(true);
		}
		else if (studyStage == "一年级")
		{
			transform.Find("UI0/Image_1/Gif_RawImage1").gameObject.SetActive(true);
			transform.Find("UI1/Image_1A").gameObject.SetActive(true);
		}
		else if (studyStage == "二年级")
		{
			transform.Find("UI0/Image_1/Gif_RawImage2").gameObject.SetActive(true);
			transform.Find("UI1/Image_2A").gameObject.SetActive(true);
		}
	}

	[DoNotGen]
	private IEnumerator DelayedShowBook()
	{
		FlipBook.gameObject.GetComponent<CanvasGroup>().DOFade(1f, 0.3f);
		// The waits match the 0.3 s fade, then allow 1.3 s for the page turn before UI0 appears.
		yield return new WaitForSeconds(0.3f);
		FlipBook.FlipRightPage();
		yield return new WaitForSeconds(1.3f);
		transform.Find("UI0").gameObject.SetActive(true);
	}

	private void Update()
	{
	}

	private void OnDisable()
	{
	}
}
