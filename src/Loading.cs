/*
 * Runs a loading screen that shows a random tip and drives a progress bar while a scene loads
 * asynchronously. It can also cycle background sprites by fading a top image over a bottom one.
 * AsyncLoadScene resets the displayed percent, shows the panel, starts the slideshow and begins
 * the load. Update then moves the shown percent toward the real progress. At 100 it lets the scene
 * activate and hides the panel once loading is done. Init must run first, because it fills the
 * sprite queue that PPT rotates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Loading : SingleFrameworkWithPrefab<Loading>
{
    private List<string> listTips = new List<string>()
        {
            "在技能尚未冷却完全时,也能够拖动瞄准哦~",
            "利用属性相克可以让你在战斗中事半功倍！",
            "捕捉的怪物中可能会出现资质特别好的那一类哦~",
            "要合理配置好阵容,才能够在战斗中取得优势",
            "在尽情奔跑的时候，也别忘记关心精灵的体力值！",
            "战斗中使用趣味道具也许会起到意想不到的效果。",
            "没有最强的怪物,只有最强的玩家",
            "除了使自己的攻击命中，规避对方的攻击同样重要!",
            "水泡是打乱敌人部署阵型的绝佳利器。",
            "如果发现BUG，请不要大意的去调戏客服妹妹~"
        };

    private RectTransform RectCanvas;
    private RectTransform LayerTop;
    private RectTransform LayerBottom;
    private Image TopImg;
    private Image BottomImg;
    private Scrollbar scrollBar;
    private Text ProgressTxt;
    private Text Tip;

    private AsyncOperation asyncOperation;

    /// <summary>
    /// A value of 100 means no load is running, so AsyncLoadScene only proceeds at 100. It is set
    /// to 0 while a load runs.
    /// </summary>
    private int nowprocess = 100;

    public List<Sprite> SpritsPool;
    /// <summary>
    /// Rotation queue: the sprites currently on TopImg and BottomImg are taken out of it and go
    /// back in only when replaced.
    /// </summary>
    private Queue<Sprite> QueueSprits = new Queue<Sprite>();
    public float SwitchTime = 0.5f;	//闪图切换时间
    public bool PlayAnimation;

    public override void Init()
    {
        if (SpritsPool.Count == 0)
        {
            throw new System.Exception("没有指定图片可以轮播~~~");
        }
        RectCanvas = GetComponent<RectTransform>();

        //进度条
        scrollBar = transform.Find("Main/Scrollbar").GetComponent<Scrollbar>();
        ProgressTxt = transform.Find("Main/Scrollbar/NumValue").GetComponent<Text>();
        Tip = transform.Find("Main/TipBG/Tip").GetComponent<Text>();

        LayerTop = transform.Find("Main/BackGround/LayerTop").GetComponent<RectTransform>();
        TopImg = LayerTop.gameObject.GetComponent<Image>();
        LayerBottom = transform.Find("Main/BackGround/LayerBottom").GetComponent<RectTransform>();
        BottomImg = LayerBottom.gameObject.GetComponent<Image>();

        LayerBottom.sizeDelta = LayerTop.sizeDelta = RectCanvas.sizeDelta;
        LayerBottom.localPosition = LayerTop.localPosition = Vector3.zero; //矫正位置
        // Top must render above bottom so fading its alpha reveals the bottom image.
        LayerTop.SetAsLastSibling();	//把前面一层在放到最前面（方便过渡效果）

        //播放动画
        if (PlayAnimation)
        {
            for (int i = 0; i < SpritsPool.Count; i++)
            {
                QueueSprits.Enqueue(SpritsPool[i]);
            }
            TopImg.sprite = QueueSprits.Dequeue();
            // Bottom gets its own sprite only when more than one sprite is still queued, which
            // needs three or more in the pool; otherwise it repeats the top sprite.
            if (QueueSprits.Count > 1)
            {
                BottomImg.sprite = QueueSprits.Dequeue();
            }
            else
            { BottomImg.sprite = TopImg.sprite; }
        }
        //不播放动画
        else
        {
            TopImg.sprite = SpritsPool[Random.Range(0, SpritsPool.Count)];
        }

        Tip.text = listTips[Random.Range(0, listTips.Count)];	//随机显示一个文本提示
        Tip.DOColor(new Color32(95, 244, 133, 255), 3f);
    }
    void StartLoad()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        if (PlayAnimation)
        {
            // The first switch comes after 0.5 seconds, then one every SwitchTime seconds.
            InvokeRepeating("PPT", 0.5f, SwitchTime);
        }
    }
    void StopLoad()
    {
        if (PlayAnimation)
        {
            CancelInvoke("PPT");

        }
        transform.GetChild(0).gameObject.SetActive(false);
    }

    private bool hidden = true;
    /// <summary>
    /// Alternates the two layers. When hidden is true, the top fades out to show the bottom, and
    /// its sprite is swapped while invisible. On the next call the top fades back in, covering the
    /// bottom, and the bottom's sprite is then swapped unseen.
    /// </summary>
    void PPT()
    {
        if (hidden)
        {
            TopImg.DOFade(0, SwitchTime).OnComplete(() =>
            {
                QueueSprits.Enqueue(TopImg.sprite);
                TopImg.sprite = QueueSprits.Dequeue();
                hidden = false;
            }
            );
        }
        else
        {
            TopImg.DOFade(1, SwitchTime).OnComplete(() =>
            {
                QueueSprits.Enqueue(BottomImg.sprite);
                BottomImg.sprite = QueueSprits.Dequeue();
                hidden = true;
            }
            );
        }


    }

    //进度条
    void Update()
    {
        if (null == asyncOperation) { return; }
        int process;
        // With scene activation disabled, Unity's load progress stops at 0.9, so anything from 0.9
        // up is treated as finished.
        if (asyncOperation.progress < 0.9f)
        {
            process = (int)(asyncOperation.progress * 100);
        }
        else
        {
            process = 100;   //加载到90%以上时按100处理，进度条会继续走到满再跳转
        }
        // The shown value climbs by one per frame toward the target, so going from 0 to 100 takes
        // at least 100 frames. For example, at progress 0.45 it stops at 45 until loading
        // advances.
        if (nowprocess < process)
        {
            nowprocess++;
        }
        ProgressTxt.text = nowprocess + "%";
        scrollBar.size = nowprocess / 100f;

        //进度条满了，并且加载完毕
        if (nowprocess == 100)
        {
            // Activation lets the load complete; isDone turns true on a later frame, and StopLoad
            // then hides the panel.
            asyncOperation.allowSceneActivation = true;
            if (asyncOperation.isDone)
            {
                StopLoad();
            }
        }
    }

    //异步加载场景
    public void AsyncLoadScene(string sceneName)
    {
        // Ignores new requests while a load is still running.
        if (nowprocess != 100) { return; }
        nowprocess = 0;
        gameObject.SetActive(true);
        StartLoad();
        StartCoroutine(LoadSceneAsync(sceneName));
    }
    IEnumerator LoadSceneAsync(string sceneName)
    {
        asyncOperation = SceneManager.LoadSceneAsync(sceneName);
        asyncOperation.allowSceneActivation = false; //表示加载完场景后，不立即跳转到此场景
        yield return asyncOperation;
    }
}
