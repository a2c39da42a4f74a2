/*
 * Runs a three-page swipeable introduction whose pages are switched by horizontal drags or a next
 * button, plus an entry point that opens a knowledge guide web view. Init picks the tablet or
 * phone layout, gathers each page's DOTween animations and wires the input handlers. Every page
 * change goes through SetContentIndex, which updates index at once but switches pages and releases
 * the isMove lock only after two chained 0.5 s delays. The web view callback can open a magic book
 * pager whose close action reopens the web view.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XLua;

public class IntroductionPage : SingleFrameworkWithPrefab<IntroductionPage>
{

    private ScrollRect scrollRect;
    private Transform transContent;
    private Button btn_next;
    private float oldContentPos = 0;
    private int index = 0;//0,1,2分别代表三个内容
    /// <summary>
    /// Set by the input handlers before a transition and cleared only at the end of
    /// SetContentIndex's second delay, so drags and clicks made during the roughly one second
    /// switch are ignored.
    /// </summary>
    private bool isMove = false;

    DOTweenAnimation item3Ani;

    /// <summary>
    /// One list per page, filled from every DOTweenAnimation on each direct child of the first
    /// three Content children.
    /// </summary>
    List<DOTweenAnimation>[] anis;

    public override void Init()
    {
        anis = new List<DOTweenAnimation>[3] {
            new List<DOTweenAnimation>(),
            new List<DOTweenAnimation>(),
            new List<DOTweenAnimation>()
        };

        // Global.isPad selects which layout root is activated and supplies Content; the other
        // root's state is left untouched.
        if (Global.isPad)
        {
            transContent = transform.Find("IntroductionPage2/Content");
            transform.Find("IntroductionPage2").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("IntroductionPage").gameObject.SetActive(true);
            transContent = transform.Find("IntroductionPage/Content");
        }

        for (var i = 0; i < 3; i++)
        {
            var item = transContent.GetChild(i);
            for (int j = 0; j < item.childCount; j++)
            {
                var anilist = item.GetChild(j).GetComponents<DOTweenAnimation>();
                if (anilist != null)
                {
                    for (int k = 0; k < anilist.Length; k++)
                    {
                        anis[i].Add(anilist[k]);
                    }
                }

            }
        }

        item3Ani = transContent.GetChild(2).GetComponent<DOTweenAnimation>();
        btn_next = transform.Find("btn_next").GetComponent<Button>();
        BindingEvent();
    }

    public void BindingEvent()
    {
        var scroll = transContent.GetComponent<ScrollViewEvent>();

        scroll.OnBeginDragEvent += (data) =>
        {
            oldContentPos = data.position.x;
        };

        scroll.OnEndDragEvent += (data) =>
        {
            if (isMove) return;
            isMove = true;

            int newpos = -1;

            // A drag ending less than 10 units to the right of its start moves forward, so a
            // leftward swipe from x 300 to x 100 (difference -200) goes to the next page, while
            // ending at x 320 (difference 20) goes back.
            if (data.position.x - oldContentPos < 10)
            {
                // At either end the lock is released here, because SetContentIndex will not run to
                // clear it.
                if (index == 2)
                {
                    isMove = false;
                    return;
                }
                newpos = Mathf.Clamp(index + 1, 0, 2);
            }
            else if (data.position.x - oldContentPos >= 10)
            {
                if (index == 0)
                {
                    isMove = false;
                    return;
                }
                newpos = Mathf.Clamp(index - 1, 0, 2);
            }

            if (newpos != -1)
            {
                SetContentIndex(index, newpos);
            }
        };

        // The button needs no bounds check of its own because SetContentIndex hides it once index
        // reaches 2.
        btn_next.onClick.AddListener(delegate
        {
            if (isMove) return;
            isMove = true;
            SetContentIndex(index, index + 1);
        });
    }

    private void SetContentIndex(int oldindex, int newIndex)
    {
        // index changes before the animations, so input during the delays already sees the new
        // page.
        index = newIndex;

        //动画表现   新旧画面切换 
        List<DOTweenAnimation> aniList = anis[oldindex];

        for (var i = 0; i < aniList.Count; i++)
        {
            aniList[i].DOPlayBackwards();
        }

        // The third page has an extra animation on its own root, played and restarted separately
        // from the per-page lists.
        if (oldindex == 2)
        {
            //角标
            item3Ani.DOPlayBackwards();
        }

        // The first 0.5 s lets the backward tweens finish before the old page is deactivated and
        // the new one shown.
        DOVirtual.DelayedCall(0.5f,  ()=>
        {
            transContent.GetChild(oldindex).gameObject.SetActive(false);
            transContent.GetChild(newIndex).gameObject.SetActive(true);

            if (newIndex == 2)
            {
                item3Ani.DORestart(false);
            }

            aniList = anis[newIndex];
            for (var i = 0; i < aniList.Count; i++)
            {
                aniList[i].DORestart(false);
            }

            // The second 0.5 s covers the new page's intro tweens before the button visibility is
            // updated and input is unlocked.
            DOVirtual.DelayedCall(0.5f,  ()=>
            {
                if (index < 2)
                {
                    btn_next.gameObject.SetActive(true);
                }
                else if (index == 2)
                {
                    btn_next.gameObject.SetActive(false);
                }
                isMove = false;
            });
        });

    }

    /// <summary>
    /// Switches to portrait before opening the web view; the OnClose handler added in OpenWeb
    /// switches back to landscape.
    /// </summary>
    public void Back()
    {
        Global.SetRequestedPortrait();
        OpenWeb();
    }

    private void OpenWeb()
    {
        // The callback reacts only when the page returns resultType "OpenPage" with resultValue
        // "MMM"; any other message is ignored.
        SingleFrameworkWithPrefab<WebviewUI>.Instance.OpenWebviewWithRectobj("知识指南", Http.knowledgeGuideUrl,null,
        message =>
        {
            //消息回调函数，用于取得从知识蓝图返回的数据
            if (message.Args["resultType"] == "OpenPage" && message.Args["resultValue"] == "MMM")
            {
                //打开MagicBook    
                //关闭知识蓝图  
                if (SingleFrameworkWithPrefab<WebviewUI>.Instance._webView != null)
                {
                    SingleFrameworkWithPrefab<WebviewUI>.Instance.HideWebview();
                }
                
                SingleFrameworkWithPrefab<MMMagicBookPager>.simpleShow(GameObject.FindGameObjectWithTag("MainCanvas").transform);
                SingleFrameworkWithPrefab<MMMagicBookPager>.Instance.isRotate = false;
                // Closing the book calls OpenWeb again, so the user returns to the guide web view.
                SingleFrameworkWithPrefab<MMMagicBookPager>.Instance.CloseBack = OpenWeb;
            }
        });
        SingleFrameworkWithPrefab<WebviewUI>.Instance.OnClose += () =>
        {
            Global.SetRequestedLandscapeOrientation();
        };
    }


    private void OnEnable()
    {
        // Each time the page becomes enabled it returns to the first page, and the button's first
        // child is shown after one second.
        SetContentIndex(index, 0);
        DOVirtual.DelayedCall(1,  ()=>
        {
            btn_next.transform.GetChild(0).gameObject.SetActive(true);
        });
    }
}
