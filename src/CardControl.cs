/*
 * Plays a card-draw animation. Awake finds the card image and its button and hooks the click,
 * OnEnable hides the card and disables the button, and Start loads the sprite that matches the
 * selected world's number. Pressing M runs a DOTween sequence that lifts the card off screen,
 * resets it small and visible, then drops, scales and shakes it before enabling the click.
 * Clicking plays the timeline's director if one is set, then hides this object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;
using UnityEngine.Playables;
using XLua;

//抽卡动画脚本
public partial class CardControl : MonoBehaviour
{
	#region 数据字段
	
	private Image _image_Card;
	//卡片图片路径
	private const string _str_image_Card = "CardGroup/CardAnim/Image";

	private Button _Btn_GetCard;
	//抽卡图片读取后的路径
	private const string _resources_Path = "Sprites/CardSprites/";
	
	#endregion

	#region Unity框架接口
	
	void Awake()
	{
		InitInfo();
	}
	
	void OnEnable()
	{
		_Btn_GetCard.interactable = false;
		_image_Card.gameObject.SetActive(false);
	}

	void Start()
	{
		CustomWorld _world_Card = GameManager.Instance.Worlds.Selected as CustomWorld;
		if (_world_Card != null)
		{
			// For a world whose number is 3, the path becomes "Sprites/CardSprites/Card_3". When
			// the selected world is not a CustomWorld, the image keeps its current sprite but is
			// still resized.
			_image_Card.sprite = Instantiate<Sprite>(Resources.Load<Sprite>(_resources_Path + "Card_" + _world_Card.number));
		}

		_image_Card.SetNativeSize();
    }
		
	//更新信息
	void InitInfo()
	{
		_image_Card = transform.Find(_str_image_Card).GetComponent<Image>();
		_Btn_GetCard = _image_Card.GetComponent<Button>();
		_Btn_GetCard.onClick.AddListener(EndAnimGetCard);
	}
	//测试动画使用
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.M))
		{
			BeginAnim();
		}
	}
	#endregion
	
	#region 业务逻辑
	//调用
	private void BeginAnim()
	{
		float _timeRecord = 0;

		Sequence sq = DOTween.Sequence();

		//拿出卡牌
		sq.Append(_image_Card.transform.DOLocalMoveY(_image_Card.transform.localPosition.y + Screen.height / 1.5f, 0));
		sq.AppendCallback(ReSetLocalInfo);
		sq.AppendInterval(0.05f);
		_timeRecord += 0.05f;
        //卡牌抽下
        sq.Append(_image_Card.transform.DOLocalMoveY(0, 1.2f).SetEase(Ease.Linear));
		// Inserting at 0.05 seconds makes the scale and shake run alongside the 1.2-second drop
		// instead of after it.
		sq.Insert(_timeRecord,_image_Card.transform.DOScale(Vector3.one, 1.2f).SetEase(Ease.OutBack));
		sq.Insert(_timeRecord,_image_Card.transform.DOShakeRotation(1.2f, 90,10, 90));
		//可以点击
		sq.AppendCallback(CanClick);
    }
    //点击获得卡牌抽动
    void EndAnimGetCard()
    {
	    if (timeline != null)
	    {
		    PlayableDirector timeLine = timeline.GetComponent<PlayableDirector>();
		    timeLine.Play();
	    }
	    this.gameObject.SetActive(false);
    }

    void ReSetLocalInfo()
	{
		_image_Card.transform.localRotation=Quaternion.identity;
		_image_Card.transform.localScale = Vector3.one * 0.2f;
		_image_Card.gameObject.SetActive(true);
	}

	void CanClick()
	{
		_Btn_GetCard.interactable = true;
	}
	#endregion

}
