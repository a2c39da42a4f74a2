/*
 * Runs a singleton page that shows the player's score against the current star tier, plus a gift
 * button and floating score pop-ups. Init schedules the first top-bar build after 0.2 s and wires
 * the gift button. InitTopBar scales scores above 20000 down into the base range, picks a
 * threshold table, shows the matching star icons, sizes the progress bar and counts the score
 * label up. GetData fetches ranking JSON into fields. The remaining public methods are DOTween
 * animations triggered from outside, and ShowEnergyEffect rebuilds the bar when its effect
 * arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;

public class RankPage : SingleFrameworkWithPrefab<RankPage>
{
	public Text txt_shareScore;
	public AudioClip[] clips;
	public MMHome mHome;
	[SerializeField] private GameObject gift, energyEffect;
	/// <summary>
	/// Written only by GetData. isDataReady is true only when the HTTP status is 200 and the body's
	/// "code" is "200".
	/// </summary>
	JsonData jsonData;
	bool isDataReady;

	public override void Init()
	{
		DOVirtual.DelayedCall(0.2f, () => InitTopBar());
		gift.GetComponent<Button>().onClick.AddListener(() => OnClickGift());
		// The gift's first child is shown only while the update has not finished.
		if (!MainManager.Instance.isUpdateOver && gift.transform.childCount != 0)
			gift.transform.GetChild(0).gameObject.SetActive(true);
	}

	void GetData()
	{
		// Sends user_id to the ranking endpoint. A non-200 HTTP response leaves both fields
		// unchanged.
		HttpGetMode mode = new HttpGetMode(Http.ranking);
		mode.addParam("user_id", Global.userInfo.UID);
		StartCoroutine(ToolKit.GetHttp(mode.Url, request =>
		{
			if (request.responseCode == 200)
			{
				string responseText = request.downloadHandler.text;
				jsonData = JsonMapper.ToObject(responseText)["data"];
				isDataReady = JsonMapper.ToObject(responseText)["code"].ToString() == "200";
			}
		}, true));
	}

	void InitTopBar()
	{
		Text txt_levelScore = transform.Find("topBar/txt_levelScore").GetComponent<Text>();
		Text txt_preLevelScore = transform.Find("topBar/txt_preLevelScore").GetComponent<Text>();
		Text txt_selfScore = transform.Find("topBar/txt_selfScore").GetComponent<Text>();
		Transform bar = transform.Find("topBar/bar");
		Transform icon = transform.Find("topBar/icon");
		int curLevel = (int)mHome.KekeLevel;
		int curScore = Singleton<GameManager>.Instance.Player.KekeScore;
		var levelScore = mHome.levelScore; //不同难度的同一等级 星标分数门槛不同
		// Example: a score of 34500 gives 34500/10000 - 1 = 2, so the bar works with 14500 and the
		// labels add 20000 back. A score of 20000 or less is not changed.
		int score_addition = 0; //额外增添分数 1w,2w,3w...
		if (curScore > 20000)
		{
			score_addition = (curScore / 10000) - 1;
			curScore -= score_addition * 10000;
		}
		// Switches to the second threshold table once the reduced score reaches its first entry.
		if (curScore >= mHome.levelScore_step2[0])
		{
			levelScore = mHome.levelScore_step2;
		}
		// InitTopBar runs again after each energy effect. Resetting every icon to hidden at its
		// home position stops the 156-unit left shifts from adding up.
		for (int i = 0; i < icon.transform.childCount; i++)
		{
			Transform s = icon.transform.GetChild(i);
			s.gameObject.SetActive(false);
			s.transform.localPosition = new Vector3(85, 17, 0); //和星级的位置归位
		}
		if (mHome.KekeLevel == KekeLevel.钻石)
		{
			// The top tier uses a fixed 10000–10500 range and shows icons 5 and 4, with 4 moved
			// left. Example: 10250 fills the bar to 0.5.
			int star = 5;
			txt_levelScore.text = (10500 + score_addition * 10000).ToString();
			txt_preLevelScore.text = (10000 + score_addition * 10000).ToString();

			Transform s = icon.Find(star.ToString());
			s.gameObject.SetActive(true);
			Transform s2 = icon.Find((star - 1).ToString());
			s2.gameObject.SetActive(true);
			s2.localPosition += Vector3.left * 156;
			int min = 10000;
			int max = 10500;
			txt_selfScore.transform.localPosition += Vector3.right * 20;
			float value = ((curScore - min) * 1.0f) / ((max - min) * 1.0f);
			value = Mathf.Clamp(value, 0, 1);
			bar.transform.localScale = new Vector3(value, 1, 1);

			// Tested on the unscaled score, because the reduced score cannot show that 30000 or
			// more was reached.
			if (Singleton<GameManager>.Instance.Player.KekeScore >= 30000)
			{
				txt_preLevelScore.text = "26500";
				txt_levelScore.text = "30000";
				bar.transform.localScale = new Vector3(1, 1, 1);
			}
		}
		else
		{
			// max holds the current tier's threshold and min the next one. Example: thresholds
			// 1000 and 2000 with a score of 1500 give 0.5. curLevel + 1 must be inside the table.
			int max = levelScore[curLevel];
			int min = levelScore[curLevel + 1];
			txt_levelScore.text = (levelScore[curLevel + 1] + score_addition * 10000).ToString();
			txt_preLevelScore.text = (levelScore[curLevel] + score_addition * 10000).ToString();
			if (curLevel != 0)
			{
				Transform s = icon.Find(curLevel.ToString());
				s.localPosition += Vector3.left * 156;
				s.gameObject.SetActive(true);
			}
			Transform s2 = icon.Find((curLevel + 1).ToString());
			s2.gameObject.SetActive(true);
			float value = ((curScore - max) * 1.0f) / ((min - max) * 1.0f);
			value = Mathf.Clamp(value, 0, 1);
			// The self-score label moves right by up to 50 units as progress grows.
			txt_selfScore.transform.localPosition += Vector3.right * 50 * value;
			bar.transform.localScale = new Vector3(value, 1, 1);
		}

		int number = 0;
		// Adds back the scaled-off amount so the label counts from 0 up to the full score over 1
		// s.
		curScore += score_addition * 10000;
		DOTween.To(() => number, x =>
		{
			number = x;
			txt_selfScore.text = number.ToString();
		}, curScore, 1);
	}

	public void GiftShow()
	{
		gift.SetActive(true);
	}

	public void GiftHide()
	{
		gift.SetActive(false);
	}

	public void GiftGuide()
	{
		// The two tweens start together, but the second waits 1 s, so the gift grows first and
		// then returns to normal size.
		gift.transform.DOScale(1.2f * Vector3.one, 1).SetEase(Ease.OutElastic);
		gift.transform.DOScale(Vector3.one, 1).SetEase(Ease.Linear).SetDelay(1);
	}

	public void ShowEnergyEffect()
	{
		Transform top = transform.Find("topBar");

		energyEffect.SetActive(true);
		// The bar is rebuilt only after the effect reaches the top bar, so the new score appears
		// when the effect lands.
		energyEffect.transform.DOMove(top.position, 1).OnComplete(() =>
		{
			InitTopBar();
			energyEffect.SetActive(false);
		});
	}

	public void GuideTopBar()
	{
		Transform top = transform.Find("topBar");

		top.DOScale(1.2f * Vector3.one, 0.5f).SetEase(Ease.Linear);
		// Grows over 0.5 s, holds until the 1 s delay ends, then springs back.
		top.DOScale(Vector3.one, 1).SetEase(Ease.OutElastic).SetDelay(1);
	}

	void OnClickGift()
	{
		mHome.MoveToGift();
	}

    public void SetGiftButton(bool isShow)
    {
        gift.gameObject.SetActive(isShow);
    }

    public void ShowScore(int score)
    {
        // Moves right 15 units for each digit after the first, so 120 moves 30. After 1.5 s it
        // rises to y 140 and shrinks away over 0.5 s, and OnComplete then restores position, scale
        // and visibility.
        txt_shareScore.text = "<size=70>+</size>" + score;
        Vector3 pos = txt_shareScore.transform.localPosition;
        txt_shareScore.transform.localPosition += Vector3.right* (score.ToString().Length-1)* 15; 
        txt_shareScore.gameObject.SetActive(true);
        txt_shareScore.transform.DOLocalMoveY(140, 0.5f).SetEase(Ease.Linear).SetDelay(1.5f).SetAutoKill();
        txt_shareScore.transform.DOScale(0, 0.5f).SetEase(Ease.Linear).SetDelay(1.5f).SetAutoKill().OnComplete(() =>
        {
            txt_shareScore.gameObject.SetActive(false);
            txt_shareScore.transform.localPosition = pos;
            txt_shareScore.transform.localScale = Vector3.one;
        });

    }

    /// <summary>
    /// Same pop-up as ShowScore, with the same offset and timing.
    /// </summary>
    public void ShowShareScore(int score)
    {
        txt_shareScore.text = "<size=70>+</size>" + score;
        // As in ShowScore, position and scale are restored when the pop-up ends, so later calls
        // start from the original state.
        Vector3 pos = txt_shareScore.transform.localPosition;
        txt_shareScore.transform.localPosition += Vector3.right * (score.ToString().Length - 1) * 15;
        txt_shareScore.gameObject.SetActive(true);
        txt_shareScore.transform.DOLocalMoveY(140, 0.5f).SetEase(Ease.Linear).SetDelay(1.5f).SetAutoKill();
        txt_shareScore.transform.DOScale(0, 0.5f).SetEase(Ease.Linear).SetDelay(1.5f).SetAutoKill().OnComplete(() =>
        {
            txt_shareScore.gameObject.SetActive(false);
            txt_shareScore.transform.localPosition = pos;
            txt_shareScore.transform.localScale = Vector3.one;
			
        });
    }
}
