/*
 * Drives a horizontal page carousel. A swipe or a repeating timer tweens SwipeObj by one page
 * width (ItemW), then updates PageIndex and the indicator dots. isMoveing blocks new moves during
 * the 0.5 second slide, and the follow-up runs at 0.51 seconds so it lands after the tween ends.
 * Auto-advance re-arms itself after each step; manual swipes and OnDisable kill it, and a finished
 * swipe restarts it when IsLoop is set. The dots are built lazily, one for each child of SwipeObj.
 */
using DG.Tweening;

using UnityEngine;

public partial class SwipeTool : MonoBehaviour
{
    public RectTransform SwipeObj;
    public int ItemW;
    public bool IsLoop = true;
    public float LoopTime = 5f;
    private int PageIndex;
    public Transform content;
    public Transform point_Pre;
    private bool isMoveing;
    public int MaxIndex;
    private Tween lunboTween;
    public bool HavePoint = true;//是否有下面的点点
    private void Start()
    {
        if (IsLoop)
        {
            lunbo();
        }
    }

    private void OnSwipe(SwipeGesture gesture)
    {
        if (gesture.Direction == FingerGestures.SwipeDirection.Left)
        {
            // A left swipe moves forward. It stops at the last content child or at MaxIndex, and a
            // MaxIndex of 0 means there is no extra limit.
            if (isMoveing || PageIndex == content.childCount - 1 || (PageIndex == MaxIndex && MaxIndex != 0))
            {
                return;
            }
            if (lunboTween != null)
            {
                lunboTween.Kill();
            }
            isMoveing = true;
            SwipeObj.DOAnchorPosX(SwipeObj.anchoredPosition.x - ItemW, 0.5f);
            DOVirtual.DelayedCall(0.51f, () =>
            {
                isMoveing = false;
                //恢复轮播
                if (IsLoop)
                {
                    lunbo();
                }
                PageIndex += 1;
                InitPoint();
            });
        }
        else if (gesture.Direction == FingerGestures.SwipeDirection.Right)
        {
            // A right swipe moves back and stops at the first page.
            if (isMoveing || PageIndex == 0)
            {
                return;
            }
            if (lunboTween != null)
            {
                lunboTween.Kill();
            }
            isMoveing = true;
            SwipeObj.DOAnchorPosX(SwipeObj.anchoredPosition.x + ItemW, 0.5f);
            DOVirtual.DelayedCall(0.51f, () =>
            {
                isMoveing = false;
                //恢复轮播
                if (IsLoop)
                {
                    lunbo();
                }
                PageIndex -= 1;
                InitPoint();
            });
        }
    }

    /// <summary>
    /// 添加轮播动画检测
    /// </summary>
    private void lunbo()
    {
        lunboTween = DOVirtual.DelayedCall(LoopTime, () =>
        {
            // At a limit, the callback returns without re-arming, so auto-advance stops until a
            // swipe restarts it.
            if (isMoveing || PageIndex == content.childCount - 1 || (PageIndex == MaxIndex && MaxIndex != 0))
            {
                return;
            }
            SwipeObj.DOAnchorPosX(SwipeObj.anchoredPosition.x - ItemW, 0.5f);
            isMoveing = true;
            DOVirtual.DelayedCall(0.51f, () =>
            {
                isMoveing = false;
                InitPoint();
                lunbo();
                PageIndex += 1;
            });
        });
    }

    private void Update()
    {
        if (SwipeObj.childCount != 0)
        {
            InitPoint();
        }
    }

    //初始化点点
    private void InitPoint()
    {
        if (HavePoint)//是否有不够点点
        {
            if (point_Pre.childCount == 0)
            {
                //动态添加点
                for (int i = 0; i < SwipeObj.childCount; i++)
                {
                    GameObject t = Instantiate(itemPoint, point_Pre).gameObject;
                    t.SetActive(true);
                    // Dots are spaced 50 units apart and centred on zero. For example, with 4
                    // children the x positions are -100, -50, 0 and 50.
                    t.GetComponent<RectTransform>().anchoredPosition = new Vector2(50 * (i - SwipeObj.childCount / 2f), 0);
                }
            }

            //修改点的选中状态
            for (int i = 0; i < point_Pre.childCount; i++)
            {
                // Each dot's first child marks selection and is shown only for the dot at
                // PageIndex.
                point_Pre.GetChild(i).GetChild(0).gameObject.SetActive(PageIndex == i);
            }
        }
    }

    /// <summary>
    /// Destroys the dots so that InitPoint rebuilds them for the current child count. SwipeObj's
    /// position is left unchanged.
    /// </summary>
    public void RestUI()
    {
        PageIndex = 0;
        for (int i = point_Pre.childCount - 1; i >= 0; i--)
        {
            Destroy(point_Pre.GetChild(i).gameObject);
        }
    }

    private void OnDisable()
    {
        if (lunboTween != null)
        {
            lunboTween.Kill();
        }
    }
}
