/*
 * Turns a horizontal ScrollRect into a snapping carousel. Each child is scaled, and optionally
 * faded, by its horizontal distance from the viewport, and after a drag the nearest child is
 * pulled to the centre. OnEndDrag arms a check in LateUpdate: once inertia drops below
 * clampDistance, SetItemAtCentre gives the ScrollRect a velocity aimed at the nearest item. While
 * that glide runs, LateUpdate watches the item and hands off to CenterOnItem, which tweens
 * normalizedPosition for 0.3 s. Children are expected to carry a CanvasGroup, and Init is called
 * after the content is filled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections.Generic;
using UnityEngine.Video;
using DG.Tweening;

//item滑动效果

public class ScrollViewDrag : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
	public float clampDistance = 200; //比例
	public float scalef = 1.7f; //最大比例
	public float scalef_Min = 1;  //最小比例
	public bool isChangeAlpha = true; //是否设置透明度


	private AudioClip _audioWorldTip;


	private ScrollRect scrollViewRect;
	private Transform transContent;
	private Transform transView;
	private RectTransform rectScr;	//用于转换世界空间坐标系的UI元素
	private RectTransform rectScrContent;	// 内容
	private RectTransform rectScrView;		// 视口	

	bool isEndDrag = false;

	private Vector3[] mItemWorldCorners = new Vector3[4];
	private Vector2 mViewPortSnapPivot = Vector2.one * 0.5f;
	float _hNormalizedPos;

	List<CanvasGroup> List_canvasGroup = new List<CanvasGroup>(); //子物体CanoverGrop

	private float temp = 0;
	private float tempFloat = 0;
	private  float disAbsTemp = 0; 
	float minDisTemp = -1;
	int indeddd= 0;
	private float lastDistance = 0;
	private bool ismove = false;
    [XLua.Hotfix]
    void Awake()
	{
		scrollViewRect = this.transform.GetComponent<ScrollRect>();

		transContent = scrollViewRect.content;
		transView = scrollViewRect.viewport;
		rectScr = transContent as RectTransform;
		rectScrView = transView as RectTransform;
		rectScrContent = transContent as RectTransform;

		if (Screen.width < 1920) {
			// Scales the threshold to narrower screens, e.g. 1280 px wide gives 200 / 1920 * 1280
			// ≈ 133.
			clampDistance = clampDistance/1920f*Screen.width;
		}

	}
    [XLua.Hotfix]
    public void OnEnable()
	{
		// With 5 children, each step is 0.25 of the normalized range.
		_hNormalizedPos = 1f / (transContent.childCount - 1);
		List_canvasGroup.Clear();
		for (int i = 0; i < transContent.childCount; i++) {
			// Rebuilt on every enable so it matches the current children in sibling order.
			List_canvasGroup.Add (transContent.GetChild(i).GetComponent<CanvasGroup>());
		}


	}

	/// <summary>
	/// 界面赋值之后调用
	/// </summary>
    [XLua.Hotfix]
    public void Init (){
		OnEnable ();
		SetItemAtCentre();
		//设置滑动添加动画
		for (int i = 0; i < List_canvasGroup.Count; i++) {

			var differDis =List_canvasGroup [i].transform.position.x - transView.position.x;

			// Scale falls linearly with distance, e.g. clampDistance 200: 0 gives 1.7, 100 gives
			// 1.2, and 140 or more clamps to 1.
			var scalDif = scalef - Mathf.Abs(differDis) / clampDistance;
			scalDif = Mathf.Clamp(scalDif, scalef_Min, scalef);
			List_canvasGroup [i].transform.localScale = new Vector3 (scalDif,scalDif,1);

			if (isChangeAlpha) {
				// Alpha is scale minus 0.5, so it is 0.5 at minimum scale and rises toward the
				// centre.
				List_canvasGroup [i].alpha = scalDif-0.5f;
			}
		}

	}

	void Start () {
		

	}

	#region methods
    [XLua.Hotfix]
    public void OnBeginDrag (PointerEventData eventData)
	{


		// A new drag cancels any pending snap and stops current inertia.
		RestInfo ();
	}

    [XLua.Hotfix]
    public void OnEndDrag (PointerEventData eventData)
	{
		isEndDrag = true;
	}

    [XLua.Hotfix]
    void Update(){
		for (int i = 0; i < List_canvasGroup.Count; i++) {

			var differDis =List_canvasGroup [i].transform.position.x - transView.position.x;

			disAbsTemp = Mathf.Abs(differDis);

			// minDisTemp is not reset between frames, so indeddd keeps the closest item seen over
			// the component's lifetime.
			if (minDisTemp < 0 || disAbsTemp < minDisTemp) {
				minDisTemp = disAbsTemp;
				indeddd = i;
			}
		}
	}

    //中间计算比例
    [XLua.Hotfix]
    void LateUpdate ()
	{

		

		if (isEndDrag) {
			var velocity = scrollViewRect.velocity;
			// Velocity is compared with clampDistance, so snapping waits until the fling has
			// slowed below that value.
			if (Mathf.Abs(velocity.x) < clampDistance) {
				isEndDrag = false;
				SetItemAtCentre ();
			}
		}
		var velocitytt = scrollViewRect.velocity;
		if (velocitytt.x != 0)
        {
			for (int i = 0; i < List_canvasGroup.Count; i++) {
				

				var differDis =List_canvasGroup [i].transform.position.x - transView.position.x;
				// The peak scale here is the literal 1.7, while scalef still caps the result.
				var scalDif = 1.7f - Mathf.Abs(differDis) / clampDistance;

				scalDif = Mathf.Clamp(scalDif, scalef_Min, scalef);
				List_canvasGroup [i].transform.localScale = new Vector3 (scalDif,scalDif,1);
				if (isChangeAlpha) {
					List_canvasGroup [i].alpha = scalDif-0.5f;
				}




				//相当于自动吸附如果有特殊情况 就关掉
				if (ismove == true) {
					// While the snap glide runs, lastDistance tracks the target's closest
					// approach. The glide is handed to CenterOnItem once the target is within 6
					// units or starts moving away, and return ends this frame's scaling pass.
					float dis = Mathf.Abs(List_canvasGroup [indexItem].transform.position.x-transView.position.x);
					if (dis < lastDistance) {
						lastDistance = dis;
					}
					if (dis<=6 || dis > lastDistance ) {
						SetItemPosOnClose (indexItem,false);
						return;
					}
				}
			}
		}

	}

	//设置centreItem
	void SetItemAtCentre ()
	{
		// A disAbs of -1 marks that no item has been checked yet.
		float disAbs = -1;
		float disAbsTemp;
		distanceX = 0;
		for (int i = 0; i < List_canvasGroup.Count; i++) {
			
			var differDis =List_canvasGroup [i].transform.position.x - transView.position.x;
			disAbsTemp = Mathf.Abs(differDis);

			if (disAbs < 0 || disAbsTemp < disAbs) {
				disAbs = disAbsTemp;
				indexItem = i;
				distanceX = differDis;
				lastDistance = disAbsTemp;
			}
		}
		var time = 300*0.001f;

		// Gives the velocity that would cover the offset in 0.3 s: an item 150 units right of
		// centre gives -500, which moves the content left.
		float dis = distanceX/time;

		scrollViewRect.velocity = new Vector2(-1*dis,0);
		ismove = true;
	}


	//设置select位置和大小
	public void SetItemPosOnClose (int index = 0,bool isChangeScale = true) {
		
		// With isChangeScale, all items reset to minimum scale and half alpha, and only index gets
		// full scale and alpha.
		if (isChangeScale) {
			for (int i = 0; i < List_canvasGroup.Count; i++) {
				List_canvasGroup[i].transform.localScale = Vector3.one * scalef_Min;
				if (isChangeAlpha) {
					List_canvasGroup[i].alpha =0.5f;
				}
			}
			List_canvasGroup [index].transform.localScale = Vector3.one * scalef;
			if (isChangeAlpha) {
				List_canvasGroup [index].alpha = 1;
			}
		}
		// Centering uses indexItem from the last SetItemAtCentre, not the index argument.
		CenterOnItem(transContent.GetChild(indexItem) as RectTransform);
	}

	private float distanceX = 0;
	private int indexItem = 0;

	//重置滑动时的状态信息
	void RestInfo ()
	{
		ismove = false;
		isEndDrag = false;
		// Stops any inertia, so a new drag or a finished tween starts from rest.
		scrollViewRect.StopMovement ();
	}

	public void CenterOnItemIndex (int index = 0)
	{
		CenterOnItem(transContent.GetChild(index) as RectTransform);
	}

	public void CenterOnItem (RectTransform target)
	{
		// Both centres are expressed in content space; their difference is how far the content
		// must move.
		Vector3 viewPortCenterPos = GetWorldPointInWidget(rectScr, GetWidgetWorldPoint(target));
		Vector3 contentCenterPos = GetWorldPointInWidget(rectScr, GetWidgetWorldPoint(transView as RectTransform));
		Vector3 diff1 = contentCenterPos - viewPortCenterPos;
		diff1.z = 0;

		// The offset is divided by the scrollable range, e.g. content 3000 wide, viewport 1000 and
		// offset 500 shift x by 0.25.
		Vector2 pos = new Vector2(diff1.x/ (rectScrContent.rect.width - rectScrView.rect.width), diff1.y/ (rectScrContent.rect.height - rectScrView.rect.height));
		pos = scrollViewRect.normalizedPosition - pos;


		// Keeps the target within the ScrollRect's 0–1 range, so edge items stop short of exact
		// centre.
		pos.x = Mathf.Clamp01(pos.x);
		pos.y = Mathf.Clamp01(pos.y);
		DOTween.To (()=>scrollViewRect.normalizedPosition,x=>scrollViewRect.normalizedPosition = x,pos,0.3f).OnComplete (()=>{
			RestInfo();
		});

	}
    [XLua.Hotfix]
    Vector3 GetWidgetWorldPoint(RectTransform target)
	{
	
		//pivot position + item size has always value = (0.5 - pivot) * size
		Vector3 pivotOffset = new Vector3(
			(0.5f - target.pivot.x) * target.rect.size.x,
			(0.5f - target.pivot.y) * target.rect.size.y,
			0f
			);
		// Adding the offset moves from the pivot to the rect centre, e.g. pivot x 0 and width 200
		// adds 100; the parent then converts the point to world space.
		Vector3 localPosition = target.localPosition + pivotOffset;
		return target.parent.TransformPoint(localPosition);
	}
    [XLua.Hotfix]
    Vector3 GetWorldPointInWidget(RectTransform target, Vector3 worldPoint)
	{
	
		return target.InverseTransformPoint(worldPoint);
	}
	#endregion
}
