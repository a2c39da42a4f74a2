/*
 * Runs a portrait scrolling page whose Content children each carry a CheckLine and a DynamicItems
 * group of DOTween animations. The page collects these into lists indexed by child position. Init
 * must run first: InitComment finds the scroll parts by fixed paths and fills the lists, then
 * AddScrollListener forwards every scroll change to CallBack_ValueChanged. The page requests
 * portrait while enabled and landscape when disabled. The three OtherSomeThing methods only raise
 * their matching events.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NewIntroPage : SingleFrameworkWithAbPrefab<NewIntroPage>
{
    [HideInInspector]
    public ScrollRect scrollRect;
    [HideInInspector]
    public RectTransform rectTransContent;
    [HideInInspector]
    public RectTransform rectTransView;

    private Transform transUpCheckLine;
    private Transform transDownCheckLine;

    /// <summary>
    /// Entry i holds the animations of Content child i; list_transItem, list_transCheckLine and
    /// list_animState use the same index.
    /// </summary>
    [HideInInspector]
    public List<List<DOTweenAnimation>> list_Anims;
    [HideInInspector]
    public List<Transform> list_transItem;
    [HideInInspector]
    public List<Transform> list_transCheckLine;
    [HideInInspector]
    public List<bool> list_animState;

    /// <summary>
    /// A plain public delegate field, not an event, so any caller can replace or clear it; it
    /// receives each scroll position.
    /// </summary>
    public Action<Vector2> CallBack_ValueChanged;

    public event Action CallBack_SomeThing_1;

    public event Action CallBack_SomeThing_2;

    public event Action CallBack_SomeThing_3;

    /// <summary>
    /// InitComment must run before AddScrollListener, since the listener is attached to the
    /// scrollRect that InitComment finds.
    /// </summary>
    public override void Init()
    {
        base.Init();
        InitComment();
        AddScrollListener();
    }

    public void OnEnable()
    {
        Global.SetRequestedPortrait();
    }

    public void OnDisable()
    {
        Global.SetRequestedLandscapeOrientation();
    }

    public void InitComment()
    {
        // The lists are created anew, so calling this again rebuilds them from scratch instead of
        // appending.
        this.list_Anims = new List<List<DOTweenAnimation>>();
        this.list_transCheckLine = new List<Transform>();
        this.list_transItem = new List<Transform>();
        this.list_animState = new List<bool>();

        // These paths must exist in the prefab; Find returns null for a missing one, and
        // GetComponent on it throws.
        this.scrollRect = base.transform.Find("Canvas/Scroll View").GetComponent<ScrollRect>();
        this.rectTransView = base.transform.Find("Canvas/Scroll View/Viewport").GetComponent<RectTransform>();
        this.rectTransContent = base.transform.Find("Canvas/Scroll View/Viewport/Content").GetComponent<RectTransform>();
        this.transUpCheckLine = base.transform.Find("Canvas/Scroll View/Viewport/UpCheckLine");
        this.transDownCheckLine = base.transform.Find("Canvas/Scroll View/Viewport/DownCheckLine");

        for (int i = 0; i < this.rectTransContent.transform.childCount; i++)
        {
            this.list_Anims.Add(new List<DOTweenAnimation>()); 
            this.list_animState.Add(false);

            var item = this.rectTransContent.transform.GetChild(i);  
            this.list_transItem.Add(item);

            // A missing CheckLine is stored as null, which keeps the lists aligned by index.
            var line = item.transform.Find("CheckLine");  
            this.list_transCheckLine.Add(line);

            // Every item needs a DynamicItems child, or the childCount read below throws.
            var dynamicItem = item.transform.Find("DynamicItems");

            for (int j = 0; j < dynamicItem.childCount; j++)
            {
                // Only components on direct children of DynamicItems are collected, not those on
                // deeper descendants.
                var anims = GetDOTweenAnimations(dynamicItem.GetChild(j));
                if (anims != null)
                    for (int k = 0; k < anims.Length; k++)
                    {
                        this.list_Anims[i].Add(anims[k]);  
                    }
            }
        }
    }

    public DOTweenAnimation[] GetDOTweenAnimations(Transform _trans)
    {
        return _trans.GetComponents<DOTweenAnimation>();  
    }

    public void AddScrollListener()
    {
        this.scrollRect.onValueChanged.AddListener(delegate (Vector2 p)
        {
            CheckAnimState(p);  
        });
    }

    public void CheckAnimState(Vector2 p)
    {
        // Does nothing when no handler has been assigned.
        if (CallBack_ValueChanged != null)
        {
            this.CallBack_ValueChanged(p);
        }
    }

    public void OtherSomeThing_1()
    {
        if (this.CallBack_SomeThing_1 != null)
        {
            CallBack_SomeThing_1();
        }
    }

    public void OtherSomeThing_2()
    {
        if (this.CallBack_SomeThing_2 != null)
        {
            CallBack_SomeThing_2();
        }
    }

    public void OtherSomeThing_3()
    {
        if (this.CallBack_SomeThing_3 != null)
        {
            CallBack_SomeThing_3();
        }
    }
}
