/*
 * Runs an interactive home scene: a Spine-animated keke, a camera panned along x by touch,
 * clickable props that start timed sequences, an energy bottle whose drink is reported to a
 * server, a level ladder derived from KekeScore, and first-visit guides. Update feeds MobileInput,
 * which raycasts taps into OnClick. OnClick dispatches by object name to handlers that chain
 * DOTween delays and PlayVoied callbacks. The shared flags canClick, isInteraction, isKekeMove,
 * isClickStick and isSleep coordinate these chains, and the tween t locks input while a panel is
 * open. Start must run first; it halves Time.timeScale, which OnDestroy restores.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;
using System.Linq;

public partial class MMHome : MonoBehaviour
{
    /// <summary>
    /// Root whose children Start and the handlers look up by name (keke, Lightning, Card3, bottle1
    /// and so on). Every Objs.Find path used here must exist under it, or the .gameObject access
    /// throws.
    /// </summary>
    public Transform Objs;
    /// <summary>
    /// Indexed directly throughout, up to clips[95], so the array must hold at least 96 entries. A
    /// null entry passed to PlayVoied only re-enables clicking and skips its callback.
    /// </summary>
    public AudioClip[] clips;
    private Spine.AnimationState spineAnimationState;
    private Spine.AnimationState lightAni;
    private Spine.AnimationState lightAni2;
    private Spine.AnimationState benAni;
    private Spine.AnimationState baduAni;
    private Animator StickAni;
    private Button btn_suanpanBack;
    public Button btn_challenge;
    /// <summary>
    /// Set to 10 when keke goes to sleep and back to 5 on waking. The idle trigger in Update
    /// compares intervalTimer against a literal 6 instead.
    /// </summary>
    private static float INTERVALTIME = 5f;
    private ColorAdjustEffect screenEffect;
    public AudioSource audioSource;
    /// <summary>
    /// Pool of spell numbers 1–4 that showType draws from without replacement and refills once
    /// empty, so each number comes up once per round of four draws.
    /// </summary>
    private List<int> mofaType = new List<int>();
    /// <summary>
    /// This list and the two below are pools passed by ref to ToolKit.LimetRandom, for the
    /// lightning card, the idle actions and the idle lines. Their contents are managed by that
    /// call.
    /// </summary>
    private List<int> lightningType = new List<int>();
    private List<int> kekeAniType = new List<int>();
    private List<int> kekeSpeak = new List<int>();
    [HideInInspector]
    public MathsBeadManager suanpanS;       //买算盘个位
    [HideInInspector]
    public MathsBeadManager suanpanS_Shiwei;//买算盘十位
    [HideInInspector]
    public MMBalance mm_Balance;

    /// <summary>
    /// Pointer position captured when a press starts. A release counts as a tap only if the pointer
    /// is back at this spot (within 0.05 pixels for touch, same x for mouse).
    /// </summary>
    private Vector2 _screenpos = new Vector2();
    private Vector2 limitCamera = new Vector2(-4.8f, 9.72f);


    /// <summary>
    /// Central input gate. OnClick ignores taps while it is false, panning needs it true, and the
    /// idle timer only runs while it is true. Almost every sequence clears it when it starts and
    /// sets it again in its last callback. PlayVoied sets it to its canBreak argument while a clip
    /// plays and to true when the clip ends.
    /// </summary>
    public bool canClick = true;
    /// <summary>
    /// Cleared by the third card while keke is sent off screen. MoveKeke1 and MoveKeke2 restore
    /// them in turn as the camera is dragged right and then left. Update's follow behaviour stays
    /// off until both are true again.
    /// </summary>
    private bool canSeeKeke1 = true;
    private bool canSeeKeke2 = true;
    /// <summary>
    /// Every OnClick kills the tweens in this list. Only ReadScore adds to it, and the list is
    /// never cleared, so killed entries stay in it.
    /// </summary>
    private List<Tween> tweens = new List<Tween>();

    //科科能量等级相关
    public int[] levelScore = { 0, 500, 1500, 3500, 6500, 10000 };
    /// <summary>
    /// levelScore holds the lower bound of each first-cycle level, indexed by the level's integer
    /// value: a score of 1200 sits between [1]=500 and [2]=1500. This array is the same ladder
    /// offset by 10000 for the second cycle; LevelUp and LevelUpFail switch to it once the folded
    /// score reaches 10000. InitLevelScore may replace levelScore, and the getter reads up to index
    /// 5, so a replacement needs six entries.
    /// </summary>
    public int[] levelScore_step2 = { 10000, 10500, 11500, 13500, 16500, 20000 };

    /// <summary>
    /// 每天可以领取的固定能量值
    /// </summary>
    public int shareScore;
    /// <summary>
    /// 周任务完成时获得的能量值
    /// </summary>
    public int weekPlanScore;





    //交互需要的参数
    float intervalTimer = 0;            //互动间隔时间
    float moveCameraTimer = 0;          //相机移动计时器
    bool isKekeMove = false;                //科科是否移动？
    bool isMoveScene = false;         //是否移动场景
    int clickStickCount = 1;            //点击魔法棒次数
    bool isClickStick = false;          //是否点击了魔法棒
    Vector3 stickOrigin;                //魔法棒原始位置
    /// <summary>
    /// The same field locks input for the balance, abacus and gift panels. Each panel's close path
    /// (its back button or the ExChangeUIClose message) kills it.
    /// </summary>
    Tween t;                            //购买算盘、平衡成长值的进度条计时器
    int clickLightingCardCount = 1;            //点击雷电卡片次数
    bool isLightningCooling = false;    //雷电卡片是否处于冷却中
    float lightingCoolingTimer = 0;     //雷电卡片冷却计时器

    /// <summary>
    /// Only one pending voice end exists at a time. PlayVoied kills the previous one before
    /// scheduling a new one, so an interrupted line's callback never runs.
    /// </summary>
    public Tween v_tween;                //语音的计时器Tween

    bool isInteraction = false;         //是否正在交互
    bool isSleep = false;               //科科是否在睡觉
    KekeLevel kekeLevel;                //科科等级

    /// <summary>
    /// Derives the level from Player.KekeScore on every read and caches it in kekeLevel. Scores of
    /// 30000 and up are 钻石 outright. Above 20000 the score is folded down by whole 10000s into the
    /// 10000–20000 band before the threshold checks.
    /// </summary>
    public KekeLevel KekeLevel
    {
        get
        {
            int score = GameManager.Instance.Player.KekeScore;
            if (score >= 30000)
            {
                kekeLevel = KekeLevel.钻石;
                return kekeLevel;
            }
            if (score > 20000)
            {
                // Fold example: 25000 / 10000 = 2, minus 1 gives 1, so 10000 is removed and 15000
                // falls in the second-cycle range for 白银. 20000 itself is not folded.
                score -= (score / 10000 - 1) * 10000;
            }
            // The first cycle uses levelScore, so its bounds follow InitLevelScore; the second
            // cycle uses fixed 10000-based bounds. A score that matches no branch returns the
            // previously cached kekeLevel.
            if (score < levelScore[1]) kekeLevel = KekeLevel.空;
            else if (score >= levelScore[1] && score < levelScore[2]) kekeLevel = KekeLevel.黑铁;
            else if (score >= levelScore[2] && score < levelScore[3]) kekeLevel = KekeLevel.青铜;
            else if (score >= levelScore[3] && score < levelScore[4]) kekeLevel = KekeLevel.白银;
            else if (score >= levelScore[4] && score < levelScore[5]) kekeLevel = KekeLevel.黄金;
            else if (score >= 10000 && score < 10500) kekeLevel = KekeLevel.钻石;
            else if (score >= 10500 && score < 11500) kekeLevel = KekeLevel.黑铁;
            else if (score >= 11500 && score < 13500) kekeLevel = KekeLevel.青铜;
            else if (score >= 13500 && score < 16500) kekeLevel = KekeLevel.白银;
            else if (score >= 13500 && score <= 20000) kekeLevel = KekeLevel.黄金;
            return kekeLevel;
        }
    }


    /// <summary>
    /// Wires the scene in order: it looks up scene objects, registers the back-button handlers,
    /// caches the Spine animation states, copies the scores from Global into the player, and picks
    /// one of three entry flows from IsFirstMMHome. Input starts locked, and each flow is
    /// responsible for unlocking it.
    /// </summary>
    private void Start()
    {
        balancePanel.SetActive(false);



        // Runs game time at half speed for the whole scene until OnDestroy. Update's timers and
        // DOTween movement tweens use scaled time, so the 6-second idle wait takes 12 real
        // seconds. DOVirtual.DelayedCall ignores time scale by default, so its delays match real
        // clip lengths.
        Time.timeScale = 0.5f;



        keke = Objs.Find("keke").gameObject;
        crown = keke.transform.Find("crown").gameObject;
        lightning = Objs.Find("Lightning").gameObject;
        lightningSkill = Objs.Find("LightSkill").gameObject;
        screenEffect = GetComponent<ColorAdjustEffect>();
        StickAni = Objs.Find("Stick").GetComponent<Animator>();
        cardEffect = Objs.Find("cardEffect").gameObject;
        ben = Objs.Find("benAni").gameObject;
        badu = Objs.Find("baduAni").gameObject;
        suanpanIcon = Objs.Find("AbacusShow").gameObject;
        balanceIcon = Objs.Find("BalanceShow").gameObject;
        gift = Objs.Find("Gift").gameObject;
        bubble = keke.transform.Find("bubble").gameObject;
        lightEffect = keke.transform.Find("lightEffect").gameObject;
        turnEffect = keke.transform.Find("turnEffect").gameObject;
        dunEffect = keke.transform.Find("dunEffect").gameObject;
        fangyuEffect = keke.transform.Find("fangyuEffect").gameObject;

        baduObj = Objs.Find("badu").gameObject;
        benbenObj = Objs.Find("benben").gameObject;
        smoke = Objs.Find("smoke").gameObject;



        // Ends the abacus interaction: the handler unlocks input, silences keke, hides the panel
        // and kills the lock tween t that OnClickAbacus started.
        btn_suanpanBack = suanpan.transform.Find("back").GetComponent<Button>();
        btn_suanpanBack.onClick.AddListener(() =>
        {
            canClick = true;
            isInteraction = false;

            StopTalk();
            suanpan.SetActive(false);


            if (t != null)
                t.Kill();
        });
        // The balance back button does the same for the balance panel, but it leaves the audio and
        // the animation as they are.
        Button btn_balanceBack = balancePanel.transform.Find("back").GetComponent<Button>();
        btn_balanceBack.onClick.AddListener(() =>
        {
            canClick = true;
            isInteraction = false;
            if (t != null)
                t.Kill();
            balancePanel.SetActive(false);
        });




        

        // Seeds the spell pool with 1–4 before the first showType draw.
        for (int i = 1; i < 5; i++)
        {
            mofaType.Add(i);
        }
        // The tens-row bead manager is looked up under the ones-row manager's transform, so it
        // must be that object's child.
        suanpanS = suanpan.transform.Find("SuanPanGroup/SuanPanManagerInToolkit_Ge").GetComponent<MathsBeadManager>();
        suanpanS_Shiwei = suanpanS.transform.Find("SuanPanManagerInToolkit_Shi").GetComponent<MathsBeadManager>();
        mm_Balance = balancePanel.GetComponentInChildren<MMBalance>();

        spineAnimationState = keke.GetComponentInChildren<SkeletonAnimation>().AnimationState;

        SkeletonAnimation anim = lightningSkill.GetComponent<SkeletonAnimation>();

        lightAni = anim.AnimationState;
        lightningSkill2 = Objs.Find("LightSkill2").gameObject;
        anim = lightningSkill2.GetComponentInChildren<SkeletonAnimation>();

        lightAni2 = anim.AnimationState;

        // The lightning effect and the two creature Spine objects start hidden. They are shown
        // only while their animations play.
        lightningSkill.SetActive(false);
        spineAnimationState = keke.GetComponentInChildren<SkeletonAnimation>().AnimationState;

        anim = ben.GetComponent<SkeletonAnimation>();
        benAni = anim.AnimationState;

        anim = badu.GetComponent<SkeletonAnimation>();
        baduAni = anim.AnimationState;

        ben.SetActive(false);
        badu.SetActive(false);

        // A dedicated AudioSource for keke's voice, separate from GameManager.PlayEffect.
        // PlayVoied, PlayClip, StopTalk and the panel lock tweens all pause or replace this one
        // source.
        audioSource = this.gameObject.AddComponent<AudioSource>();

        // Grays the third card, but the two Card3 lines after the entry flows reverse it, so Card3
        // ends up active and its gray version hidden.
        CloseCard(3);


        // Input stays locked until the chosen entry flow finishes: GuideTools and Check unlock it
        // through PlayVoied or MoveToGift.
        canClick = false;
        // The scores come from Global, which AddKekeScore keeps in step after each server update.
        GameManager.Instance.Player.Score = Global.shareScore;
        GameManager.Instance.Player.KekeScore = Global.kekeScore;

        // 0 runs the tool guide after 1 second, 1 runs the returning-user guide, and 2 or more
        // goes straight to Check. GuideTools and OldUserGuide both set the value to 2, and
        // OnDisable advances 2 to 3.
        if (Global.userInfo.IsFirstMMHome == 0)
        {
            canClick = false;

            DOVirtual.DelayedCall(1f, () =>
            {
                //新手引导
                GuideTools();
            });
        }
        else if (Global.userInfo.IsFirstMMHome == 1)
        {
            // The guide starts after 6 seconds instead of 1 when shareScore is positive.
            canClick = false;

            //老用户友好指引
            DOVirtual.DelayedCall(shareScore > 0 ? 6 : 1, delegate
            {
                OldUserGuide();
            });

        }
        else if (Global.userInfo.IsFirstMMHome >= 2)
        {
            Check();
        }

        Objs.Find("Card3_gray").gameObject.SetActive(false);
        GameObject card3 = Objs.Find("Card3").gameObject; card3.SetActive(true);



        // The empty bottle is shown only when Player.Score is 0. OnClickBottle uses the same test
        // to choose between drinking and the empty-bottle line.
        Objs.Find("EmptyBottle").gameObject.SetActive(GameManager.Instance.Player.Score == 0);

        // Asynchronous: the gift shelf fills in when the HTTP response and the images arrive.
        InitGift();

        ShowCrown();
        // ShowCrown runs before InitLevelScore, so the first crown is chosen with the default
        // levelScore thresholds.
        InitLevelScore();

        if (btn_challenge != null)
        {
            // Hides the challenge button only for the StudyStage value 二年级.
            if (Global.userInfo.StudyStage == "二年级")
            {
                btn_challenge.gameObject.SetActive(false);
            }
        }


        Global.BeginPager("魔数家");
    }



    /// <summary>
    /// 引导使用工具
    /// </summary>
    void GuideTools()
    {
        // Highlights the bottle with the card glow at double size while clip 78 plays. It then
        // restores the glow, sets IsFirstMMHome to 2 and hands over to Check, so Check's gift
        // guidance follows the tool guide.
        GameObject Bottle = Objs.transform.Find("Bottle").gameObject;
        cardEffect.transform.localPosition = Bottle.transform.localPosition;
        cardEffect.SetActive(true);
        cardEffect.transform.localScale = Vector3.one * 2;

        PlayVoied(clips[78], () =>
        {
            cardEffect.SetActive(false);
            cardEffect.transform.localScale = Vector3.one;

            Global.userInfo.IsFirstMMHome = 2;
            Check();
        });
    }

    /// <summary>
    /// 刷新时调用
    /// </summary>
    void Check()
    {
        // Chooses what happens after entry. A pending gift flag clears itself and scrolls to the
        // gift shelf; canClick is set first because MoveToGift returns at once while it is false.
        // Otherwise the one-time bottle guidance runs unless isGuideRank marks it done, in which
        // case input is simply unlocked.
        if (Global.mmHomeCanGetGift)
        {
            Global.mmHomeCanGetGift = false;
            canClick = true;

            MoveToGift();
        }
        else
        {
            if (!Global.isGuideRank)
            {
                GuideGift();
            }
            else
            {
                canClick = true;
            }
        }
    }


    /// <summary>
    /// Plays the happy animation and effect, then after 2.2 seconds reads out the bottle state:
    /// clip 32 when Player.Score is 0, clip 27 otherwise. Random.Range(1, 4) yields 1, 2 or 3, so
    /// one time in three clip 30 is spoken first. The scheduling tween goes into tweens, so the
    /// next OnClick kills it.
    /// </summary>
    void ReadScore()
    {
        canClick = false;

        GameManager.Instance.PlayEffect(clips[46], 1, 1);
        spineAnimationState.SetAnimation(0, "happy2", true);

        Tween tween1 = DOVirtual.DelayedCall(2.2f, delegate
        {
            int index = UnityEngine.Random.Range(1, 4);
            if (index == 1)
            {
                PlayVoied(clips[30], () =>
                {
                    canClick = false;
                    if (GameManager.Instance.Player.Score == 0)
                    {
                        PlayVoied(clips[32], () =>
                        {
                        }, true);
                    }
                    else
                    {
                        PlayVoied(clips[27], () =>
                        {
                        }, true);
                    }
                }, true);
            }
            else
            {
                canClick = false;
                if (GameManager.Instance.Player.Score == 0)
                {
                    PlayVoied(clips[32], () =>
                    {
                    }, true);
                }
                else
                {
                    PlayVoied(clips[27], () =>
                    {
                    }, true);
                }
            }

        }, true);

        tweens.Add(tween1);
    }

    /// <summary>
    /// 科科走到指定位置
    /// </summary>
    void KeKeMove(Vector3 pos, Action callBack = null)
    {
        // Walks keke in local space at a constant 5 units per second: the duration is the
        // straight-line distance divided by 5, so a 10-unit move takes 2 scaled seconds. keke
        // faces left only for a leftward move and faces right again on arrival. isKekeMove is
        // cleared before the callback runs.
        isKekeMove = true;

        if (pos.x < keke.transform.localPosition.x)
        {
            //科科转向左
            keke.transform.localScale = new Vector3(-1, 1, 1);
        }

        Vector3 manhattanDistanceVector = keke.transform.localPosition - pos;
        float seconds = manhattanDistanceVector.magnitude;
        keke.transform.DOLocalMove(pos, seconds / 5)
            .OnComplete(() =>
            {
                isKekeMove = false;
                keke.transform.localScale = Vector3.one;

                if (callBack != null)
                    callBack();
            });
    }



    /// <summary>
    /// Runs touch input first, then keke's follow and idle behaviour, then the lightning cooldown.
    /// All timers here use scaled deltaTime.
    /// </summary>
    private void Update()
    {
        MobileInput();

        #region 科科互动代码


        // Follow-the-view behaviour runs only when nothing else controls keke or the camera and
        // both canSeeKeke flags are set.
        if (!isMoveScene && !isKekeMove && canClick && canSeeKeke1 && canSeeKeke2)
        {
            //转身
            Vector3 screenMousePos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            // keke faces the world point at the screen centre and drifts toward it horizontally. A
            // sleeping keke never turns left; the mirrored scale flips the whole Spine rig.
            if (keke.transform.position.x - screenMousePos.x > 0.0001 && !isSleep)
            {
                keke.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                keke.transform.localScale = Vector3.one;
            }
            if (Mathf.Abs(keke.transform.position.x - screenMousePos.x) < 0.2f)
            {
            }
            else
            {
                // SmoothStep with t = deltaTime × 10 covers only part of the gap each frame, and
                // within 0.2 units keke stops drifting. z is pinned at -2 to keep keke in front.
                if (!isSleep)
                    keke.transform.position = new Vector3(Mathf.SmoothStep(keke.transform.position.x, screenMousePos.x, Time.deltaTime * 10), keke.transform.position.y, -2f);
            }

            //跟踪移动
            if (Camera.main.transform.position.x >= -3.1 && Camera.main.transform.position.x <= 5.8 && Camera.main.transform.position.x != 1.2f)
            {
                // When the camera rests inside [-3.1, 5.8] for 2 accumulated seconds, it eases to
                // x 1.3 over 2 seconds. Outside that band, for example at the gift shelf at x 8.1,
                // it stays where it is. OnPlay resets the timer as the tween starts.
                moveCameraTimer += Time.deltaTime;
                if (moveCameraTimer >= 2)
                {
                    Camera.main.transform.DOMoveX(1.3f, 2).OnPlay(() =>
                    {
                        moveCameraTimer = 0;
                    });
                }
            }



            // Past x 5.5 the gift shelf is in view, so RankPage's gift entry is hidden; it is
            // shown again below that.
            if (Camera.main.transform.position.x >= 5.5)
            {
                RankPage.Instance.GiftHide();
            }
            else
            {
                RankPage.Instance.GiftShow();
            }

        }
        else
        {
            // Any drag, walk, locked input or hidden keke restarts the 2-second recentering
            // countdown.
            moveCameraTimer = 0;
        }
        

        // Idle timer: after 6 scaled seconds without an interaction, KekeAni picks an idle action.
        // KekeAni and SetActiveCrown(false) reset it.
        if (!isInteraction && !isMoveScene && canClick && canSeeKeke1)
        {
            intervalTimer += Time.deltaTime;
            if (intervalTimer >= 6)
            {
                KekeAni();
            }
        }
        #endregion


        //雷电卡片倒计时相关
        if (isLightningCooling)
        {
            // Lightning card cooldown: OnClickCard1 starts it on its fourth use. After 20 scaled
            // seconds the count returns to 1 and the card casts spells again.
            lightingCoolingTimer += Time.deltaTime;
            if (lightingCoolingTimer >= 20)
            {
                lightingCoolingTimer = 0;
                clickLightingCardCount = 1;
                isLightningCooling = false;
            }
        }

    }



    #region 科科互动方法

    /// <summary>
    /// 科科转圈
    /// </summary>
    void kekeAround()
    {
        // Plays the turn animation and queues idle. 1.4 seconds later keke speaks clip 31, and
        // input unlocks when that clip ends.
        canClick = false;
        spineAnimationState.SetAnimation(0, "turn", false);

        spineAnimationState.AddAnimation(0, "idle", true, 0);
        DOVirtual.DelayedCall(1.4f, () =>
        {
            PlayVoied(clips[31], () =>
            {
            }, false);
        });
    }

    /// <summary>
    /// Brings keke to (1.05, -0.81, -2) first if it is elsewhere, then replays the DOTweenPath
    /// attached to keke. isKekeMove is held for a fixed 4 seconds after the path restarts, not for
    /// the path's own duration.
    /// </summary>
    void kekeGoToRight()
    {
        isKekeMove = true;
        if (keke.transform.localPosition != new Vector3(1.05f, -0.81f, -2))
        {
            keke.transform.DOLocalMove(new Vector3(1.05f, -0.81f, -2), 1)
                .OnComplete(() =>
                {
                    keke.GetComponent<DOTweenPath>().DORestart();

                    DOVirtual.DelayedCall(4, () =>
                    {
                        isKekeMove = false;
                        intervalTimer = 0;
                        canClick = true;
                    });
                });
        }
        else
        {
            keke.GetComponent<DOTweenPath>().DORestart();

            DOVirtual.DelayedCall(4, () =>
            {
                isKekeMove = false;
                intervalTimer = 0;
                canClick = true;
            });
        }

    }

    /// <summary>
    /// Pans the camera to x -5.85 while keke walks to (-6, 1, -3). On arrival both head back: keke
    /// to world (0, 0, its z) and the camera to 1.2. isKekeMove and canClick are released as the
    /// return starts, not when it finishes.
    /// </summary>
    void kekeGoToLeft()
    {
        isKekeMove = true;
        Camera.main.transform.DOMoveX(-5.85f, 2);
        keke.transform.DOLocalMove(new Vector3(-6, 1, -3), 2).OnComplete(() =>
        {
            canClick = false;
            keke.transform.DOMove(Vector3.forward * keke.transform.position.z, 2);
            Camera.main.transform.DOMoveX(1.2f, 2);
            isKekeMove = false;
            canClick = true;
        });
    }
    #endregion



    #region 交互操作
    /// <summary>
    /// Mouse version of MobileInput. Dragging with the left button pans the camera by 16 × mouse
    /// delta × smoothDeltaTime, clamped to [-5.8, 8.58]. A release at the exact x of the press is
    /// handled as a click.
    /// </summary>
    void DesktopInput()
    {
        //拖拽地图方法
        var mouseX = Input.GetAxis("Mouse X");
        var mouseY = Input.GetAxis("Mouse Y");
        if (mouseX != 0 || mouseY != 0)
        {
            if (Input.GetMouseButton(0))
            {
                if (!isKekeMove && canClick && !isClickStick)
                {
                    isMoveScene = true;
                    float cameraPosX = Camera.main.transform.position.x + -mouseX * Time.smoothDeltaTime * 16;
                    cameraPosX = Mathf.Clamp(cameraPosX, -5.8f, 8.58f);
                    Camera.main.transform.position = new Vector3(cameraPosX, Camera.main.transform.position.y, Camera.main.transform.position.z);

                    //控制科科出现
                    MoveKeke1();

                    MoveKeke2();
                }
            }
        }
        else
        {
            isMoveScene = false;
        }

        //点击东西之类的
        if (Input.GetMouseButtonDown(0))//获取鼠标左键点击
        {
            _screenpos.x = Input.mousePosition.x;
        }

        if (Input.GetMouseButtonUp(0))//获取鼠标左键放开
        {
            // Only x is compared, so a purely vertical drag still counts as a click.
            if (_screenpos.x == Input.mousePosition.x)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Hits on the BG collider are ignored. Objects named item only bounce through
                    // their Animator; everything else goes through OnClick.
                    if (hit.collider.gameObject.name != "BG")
                    {
                        clickObj = hit.collider.gameObject;
                        if (clickObj.name == "item")
                        {
                            GameManager.Instance.PlayEffect(clips[40]);
                            clickObj.GetComponent<Animator>().SetTrigger("up");
                        }
                        else
                        {
                            OnClick();
                        }

                    }
                }


            }
        }
    }
    /// <summary>
    /// Single-touch handling: a moving touch pans the camera, and a touch that ends within 0.05
    /// pixels of where it began is a tap. Multi-touch, and any touch while keke is walking, is
    /// ignored.
    /// </summary>
    void MobileInput()
    {
        if (Input.touchCount > 0)
        {
            //移动操作
            if (Input.touchCount == 1 && !isKekeMove)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    _screenpos = Input.touches[0].position;
                }
                else if (Input.touches[0].phase == TouchPhase.Moved && canClick && !isClickStick)
                {
                    // Pan example: a 40-pixel swipe to the right with smoothDeltaTime 0.01 moves
                    // the camera 40 × 0.01 × 0.51 = 0.204 units left. The clamp keeps x in [-5.8,
                    // 8.58], the same range DesktopInput uses.
                    float cameraPosX = Camera.main.transform.position.x + -Input.touches[0].deltaPosition.x * Time.smoothDeltaTime * 0.51f;
                    cameraPosX = Mathf.Clamp(cameraPosX, -5.8f, 8.58f);

                    Camera.main.transform.position = new Vector3(cameraPosX, Camera.main.transform.position.y, Camera.main.transform.position.z);
                    //控制科科出现
                    MoveKeke1();

                    // MoveKeke1 and MoveKeke2 act only while the third card has keke hidden.
                    MoveKeke2();

                    isMoveScene = true;

                }
                if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
                {
                    if (Vector3.Distance(_screenpos, Input.touches[0].position) <= 0.05f)
                    {
                        //click

                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        // Taps are resolved with a physics raycast, so clickable props need 3D
                        // colliders. The hit object is stored in clickObj for OnClick and its
                        // handlers.
                        RaycastHit hit;
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.gameObject.name != "BG")
                            {
                                clickObj = hit.collider.gameObject;
                                if (clickObj.name == "item")
                                {
                                    GameManager.Instance.PlayEffect(clips[40]);
                                    clickObj.GetComponent<Animator>().SetTrigger("up");
                                    return;
                                }
                                else
                                {
                                    OnClick();
                                }

                            }
                        }
                    }
                    isMoveScene = false;
                }
            }
        }
    }

    /// <summary>
    /// 点击
    /// </summary>
    void OnClick()
    {
        // Dispatches a tap on clickObj by its name. It first lowers a raised wand unless keke was
        // the target, then locks input, resets both timers and wakes a sleeping keke. Each handler
        // is responsible for unlocking input; unlisted names unlock it at once. Tweens stored in
        // tweens are killed after the handler has started.
        if (!canClick) return;
        GameManager.Instance.PlayEffect(clips[40]);
        if (StickAni.GetBool("move"))
        {
            if (isClickStick == true && clickObj.name != "keke")
            {
                isClickStick = false;
                spineAnimationState.SetAnimation(0, "idle", true);
                StickAni.SetBool("move", false);

            }
        }
        canClick = false;
        intervalTimer = 0;
        moveCameraTimer = 0;//防止拖拽科科时，挪动科科和背景

        keke.transform.localScale = Vector3.one;

        // Every target except item and Card1 recenters the camera to 1.2 and brings keke to its
        // home spot (1, -0.8, -2). Card1 plans its own walk.
        if (clickObj.name != "item" && clickObj.name != "Card1")
        {
            Camera.main.transform.DOMoveX(1.2f, 0.5f);
            keke.transform.DOMove(new Vector3(1f, -0.8f, -2f), 0.5f)
                .OnComplete(() =>
                {
                    keke.transform.localScale = Vector3.one;//防止本来科科朝左，利用moveScene隐藏科科后科科朝向消失导致的出现形象为朝左
                });
        }

        // Any tap wakes a sleeping keke, without the move back that KekeAni performs.
        if (isSleep)
        {
            isSleep = false;
            bubble.SetActive(false);
        }

        switch (clickObj == null ? string.Empty : clickObj.name)
        {
            case "Book":
                OnClickBook();
                break;
            case "Stick":
                OnClickStick();
                break;
            case "Bottle":
                SetActiveCrown(true);
                OnClickBottle();
                break;
            case "EmptyBottle":
                SetActiveCrown(true);
                PlayVoied(clips[66]);
                break;
            case "Balance":
            case "BalanceShow":
                OnClickBalance();
                break;
            case "Abacus":
            case "AbacusShow":
                OnClickAbacus();
                break;
            case "Card1":
                // The first tapped card object is cached for its handler, which keeps using it
                // across the delayed callbacks.
                if (card1Obj == null)
                    card1Obj = clickObj;
                OnClickCard1();
                break;
            case "Card2":
                if (card2Obj == null)
                    card2Obj = clickObj;
                OnClickCard2();
                break;
            case "Card3":
                if (card3Obj == null)
                    card3Obj = clickObj;
                OnClickCard3();
                break;
            case "magicBook":
                OnMagicBook();
                break;
            case "magicBox":
                OnMagicBox();
                break;
            // With the wand raised, tapping keke casts the next wand spell; otherwise it starts an
            // idle action at once.
            case "keke":
                if (isClickStick)
                    ClickKeke();
                else
                    KekeAni();
                break;
            case "Gift":
                OnClickGift();
                break;
            default:
                canClick = true;
                break;
        }


        //点击时杀死开始了的Tween
        KillTween();
    }

    //点击书本
    void OnClickBook()
    {
        // Opens MMMagicBookPager on the MainCanvas and unlocks input when the pager closes. The
        // crown is hidden while clip 0 plays, and PlayVoied also sets canClick true when that clip
        // ends.
        SetActiveCrown(false);
        canClick = false;

        SingleFrameworkWithPrefab<MMMagicBookPager>.simpleShow(GameObject.FindGameObjectWithTag("MainCanvas").transform);
        SingleFrameworkWithPrefab<MMMagicBookPager>.Instance.CloseBack += () =>
        {
            canClick = true;
        };
        PlayVoied(clips[0], () =>
        {
            SetActiveCrown(true);
        });
    }

    //点击魔法棒
    void OnClickStick()
    {
        // Raises the wand through the Stick Animator's move flag and enters wand mode. 1.5 seconds
        // later keke takes the wand idle pose and ClickKeke casts the first spell. isClickStick
        // also switches PlayVoied's talk and idle animations to the wand variants.
        canClick = false;

        isClickStick = true;
        StickAni.SetBool("move", true);
        keke.transform.localScale = Vector3.one;//防止科科朝向导致举棒子时位置不正常

        DOVirtual.DelayedCall(1.5f, () =>
        {
            spineAnimationState.SetAnimation(0, "mofabang-idle", true);
            ClickKeke();
        });
    }

    //点击能量瓶子
    void OnClickBottle()
    {
        // Drinks the bottle. With energy, it animates the bottle into keke, swaps in the empty
        // bottle, asks the server to add the energy and finally runs the gift check. With
        // Player.Score at 0 it only plays the empty-bottle line.
        StopTalk();
        canClick = false;


        if (GameManager.Instance.Player.Score > 0)
        {
            bool canBuyGift = false;

            // Fetched while the animation runs; the result is read only inside the AddKekeScore
            // continuation several seconds later.
            SingleFramework<ShopDataManager>.Instance.GetGiftTipData((jd) =>
            {
                if (jd != null && jd.Count > 0) canBuyGift = true;
                else canBuyGift = false;
            });


            // Copied to a local because clickObj changes on the next tap while these callbacks are
            // still pending.
            GameObject _clickObj = clickObj;
            Vector3 origin = _clickObj.transform.position;

            GameObject tile = _clickObj.transform.Find("tile").gameObject;
            tile.SetActive(true);
            _clickObj.transform.DOMove(new Vector3(1, 0, 1), 0.5f);
            // Timeline: the bottle shrinks over 1 second, then keke plays henengliang for 3
            // seconds. After that the energy effect shows for 3 seconds while EmptyBottle grows
            // from the shrunken bottle's place back to the original spot at scale 0.556.
            _clickObj.transform.DOScale(0.2f, 1)
                .OnComplete(() =>
                {
                    _clickObj.SetActive(false);

                    spineAnimationState.SetAnimation(0, "henengliang", true);
                    spineAnimationState.AddAnimation(0, "idle", true, 0f);


                    canClick = false;

                    DOVirtual.DelayedCall(3, () =>
                    {
                        _clickObj.SetActive(true);
                        tile.SetActive(false);
                        GameObject temp = keke.transform.Find("EnergyEffect").gameObject;
                        temp.SetActive(true);

                        Transform tempTransform = Objs.Find("EmptyBottle");
                        tempTransform.position = _clickObj.transform.position;
                        tempTransform.localScale = _clickObj.transform.localScale;
                        DOVirtual.DelayedCall(3, () =>
                        {
                            temp.SetActive(false);
                        });
                        tempTransform.gameObject.SetActive(true);
                        tempTransform.DOMove(origin, 1);
                        tempTransform.DOScale(0.556f, 1)
                            .OnComplete(() =>
                            {
                                // Once the empty bottle has taken its place, the full bottle stays
                                // hidden, and EmptyBottle stays active for later taps.
                                if (_clickObj.name == "Bottle")
                                {
                                    _clickObj.SetActive(false);
                                }
                                canClick = true;
                            });
                        int tmpLevel = (int)KekeLevel;

                        // AddKekeScore calls this continuation only after a successful response,
                        // and after LevelUp when the level changed.
                        AddKekeScore(() =>
                        {
                            CheckBuyGift(canBuyGift);
                        });

                    });
                });
        }
        else
        {
            PlayVoied(clips[66]);
        }

    }

    //点击天平
    void OnClickBalance()
    {
        // Opens the balance panel. HaveBalance moves from 0 to 1 on the first tap. State 1 runs
        // FirstLoadStep1 and then becomes 2; later taps run SecondLoad.
        StopTalk();

        if (Global.userInfo.HaveBalance == 0)
            Global.userInfo.HaveBalance = 1;


        canClick = false;
        isInteraction = true;

        balancePanel.SetActive(true);
        if (Global.userInfo.HaveBalance == 1)
        {
            mm_Balance.FirstLoadStep1();
            Global.userInfo.HaveBalance = 2;
        }
        else if (Global.userInfo.HaveBalance == 2)
        {
            mm_Balance.SecondLoad();
        }

        // Lock tween: counting 0 to 100 over 30 scaled seconds (60 real seconds at time scale 0.5)
        // only gives OnUpdate a per-frame hook. That hook keeps the voice paused and input locked
        // while the panel is open. The back button kills it.
        int number = 0;
        if (t != null) t.Kill();
        t = DOTween.To(() => number,
            x =>
            {
                number = x;
            },
            100, 30);

        t.OnUpdate(() =>
        {
            audioSource.Pause();
            canClick = false;
        });
    }

    //点击算盘
    void OnClickAbacus()
    {
        // Opens the abacus with both bead rows reset. HaveSuanpan 0 or -1 becomes 1, which runs
        // the first-time intro; state 2 restarts a question with argument -1. The same lock tween
        // as the balance panel keeps input off until the back button kills it.
        if (Global.userInfo.HaveSuanpan == 0 || Global.userInfo.HaveSuanpan == -1)
            Global.userInfo.HaveSuanpan = 1;



        StopTalk();

        canClick = false;
        suanpan.SetActive(true);
        suanpanS.RestMathsBead();
        suanpanS_Shiwei.RestMathsBead();
        if (Global.userInfo.HaveSuanpan == 1)
        {
            FirstSuanpan();
        }
        else if (Global.userInfo.HaveSuanpan == 2)
        {
            MMSuanpan.instance.Restartquestion(-1);
        }

        int number = 0;
        if (t != null) t.Kill();
        t = DOTween.To(() => number,
            x =>
            {
                number = x;
            },
            100, 30);

        t.OnUpdate(() =>
        {
            audioSource.Pause();
            canClick = false;
        });
    }

    /// <summary>
    /// First-time abacus intro: the back button is hidden while clips 57 and 58 play back to back,
    /// each delay being the previous clip's length. The button then reappears and question 6
    /// starts. HaveSuanpan is set to 2 immediately, so the intro runs only once.
    /// </summary>
    void FirstSuanpan()
    {
        Transform upBead = suanpan.transform.Find("SuanPanManagerInToolkit/UpBead/MoveGroup/Image (1)");
        Transform downBead = suanpan.transform.Find("SuanPanManagerInToolkit/DownBead/MoveGroup/Image_1");

        btn_suanpanBack.gameObject.SetActive(false);
        GameManager.Instance.PlayEffect(clips[57]);

        DOVirtual.DelayedCall(clips[57].length, () =>
         {
             GameManager.Instance.PlayEffect(clips[58]);

             DOVirtual.DelayedCall(clips[58].length, () =>
             {
                 btn_suanpanBack.gameObject.SetActive(true);
                 MMSuanpan.instance.Restartquestion(6);
             });
         });
        Global.userInfo.HaveSuanpan = 2;

        // Each bead scales to 1.2 and back twice (4 yoyo loops of 0.2 seconds): the upper bead
        // after 1 second, the lower after 2.
        upBead.DOScale(1.2f, 0.2f).SetLoops(4, LoopType.Yoyo).SetDelay(1);
        downBead.DOScale(1.2f, 0.2f).SetLoops(4, LoopType.Yoyo).SetDelay(2);
    }

    /// <summary>
    /// Lightning card. clickLightingCardCount (1–4) picks the line, clips[36] to clips[39]. On
    /// count 4 the card only starts its cooldown, and the count stays 4 until Update resets it, so
    /// taps during the cooldown replay clip 39 without a spell. Otherwise a spell type drawn by
    /// LimetRandom over 1–5 runs, and the count advances.
    /// </summary>
    void OnClickCard1()
    {
        SetActiveCrown(false);
        canClick = false;

        card1Obj.transform.DOScale(1.3f, 0.5f);

        cardEffect.transform.localPosition = card1Obj.transform.localPosition;
        cardEffect.SetActive(true);

        lightEffect.SetActive(true);

        PlayVoied(clips[35 + clickLightingCardCount], () =>
        {
            canClick = false;

            if (clickLightingCardCount == 4)
            {
                isLightningCooling = true;//开始冷却
                card1Obj.transform.DOScale(1f, 0.5f);

                lightEffect.SetActive(false);
                cardEffect.SetActive(false);
                canClick = true;
            }
            else
            {
                int type = ToolKit.LimetRandom(ref lightningType, 1, 5);
                // Types 1–3 strike a shelf bottle: bottle{type} is swapped for break{type} for 2
                // seconds and then restored.
                if (type >= 1 && type <= 3)//三种边界魔法
                {
                    Transform bottle = Objs.Find("bottle" + type).transform;
                    Transform breakbottle = Objs.Find("break" + type).transform;

                    isKekeMove = true;
                    Tween tween = null;
                    // Type 2 uses fixed positions for keke and for the strike. The other types
                    // stand keke 6 units left of and 0.5 below the bottle, and place the strike
                    // 0.6 left of and 0.1 below it.
                    if (type == 2)
                    {
                        tween = keke.transform.DOLocalMove(new Vector3(-1.66f, 1.12f, -2), 1);
                    }
                    else
                    {
                        tween = keke.transform.DOLocalMove(new Vector3(bottle.transform.localPosition.x - 6, bottle.transform.localPosition.y - 0.5f, -2), 1);
                    }

                    Camera.main.transform.DOMoveX(1.2f, 1);

                    tween.OnComplete(() =>
                    {
                        GameManager.Instance.PlayEffect(clips[29]);
                        spineAnimationState.SetAnimation(0, "1skill3", false);
                        spineAnimationState.AddAnimation(0, "idle", true, 0f);

                        // The strike waits for clip 29 to finish. The impact sound follows 0.1
                        // seconds later, or 0.2 seconds for type 2.
                        DOVirtual.DelayedCall(clips[29].length, () =>
                        {
                            float time = 0.1f;
                            lightningSkill.transform.localPosition = new Vector3(bottle.transform.localPosition.x - 0.6f,
                                bottle.transform.localPosition.y - 0.1f,
                                bottle.transform.localPosition.z);
                            if (type == 2)
                            {
                                time = 0.2f;
                                lightningSkill.transform.localPosition = new Vector3(3.91f, 1.9f, -1);
                            }
                            DOVirtual.DelayedCall(time, () =>
                            {
                                GameManager.Instance.PlayEffect(clips[35]);
                            });
                            bottle.gameObject.SetActive(false);
                            breakbottle.gameObject.SetActive(true);
                            lightningSkill.SetActive(true);
                            lightAni.SetAnimation(0, "animation1", false);

                            canClick = false;

                            DOVirtual.DelayedCall(2, () =>
                            {
                                // keke returns to its home spot, but isKekeMove and canClick are
                                // released only after the card has shrunk back.
                                keke.transform.DOMove(new Vector3(1f, -0.81f, -2f), 1);

                                bottle.gameObject.SetActive(true);
                                breakbottle.gameObject.SetActive(false);


                                SetActiveCrown(true);
                                cardEffect.SetActive(false);
                                card1Obj.transform.DOScale(1f, 0.5f).OnComplete(() =>
                                {
                                    lightEffect.SetActive(false);

                                    //科科回到原来的位置开始乱走动
                                    isKekeMove = false;

                                    canClick = true;
                                });

                            });
                        });
                    });
                }
                else if (type == 4)//本子魔法
                {
                    // Type 4 strikes benben: the static object is swapped for the ben Spine object
                    // while its shandian animation plays, and swapped back on its Complete event.
                    // Clip 56 plays twice, the second starting 0.1 seconds before the first ends.
                    isKekeMove = true;
                    lightningSkill.transform.localPosition = new Vector3(4.36f, -3.59f, -1);
                    Camera.main.transform.DOMoveX(1.2f, 1);
                    keke.transform.DOLocalMove(new Vector3(-0.88f, -4.33f, -2), 1).OnComplete(() =>
                    {
                        GameManager.Instance.PlayEffect(clips[29]);
                        spineAnimationState.SetAnimation(0, "1skill3", false);
                        spineAnimationState.AddAnimation(0, "idle", true, 0f);

                        DOVirtual.DelayedCall(clips[29].length, () =>
                        {
                            lightningSkill.gameObject.SetActive(true);
                            lightAni.SetAnimation(0, "animation1", false);

                            canClick = false;
                            DOVirtual.DelayedCall(0.2f, () =>
                            {
                                GameManager.Instance.PlayEffect(clips[56]);
                                DOVirtual.DelayedCall(clips[56].length - 0.1f, () =>
                                {
                                    GameManager.Instance.PlayEffect(clips[56]);
                                });
                                ben.SetActive(true);
                                benbenObj.SetActive(false);
                                benAni.SetAnimation(0, "shandian", false).Complete += (trackEntry) =>
                                {
                                    ben.SetActive(false);
                                    benbenObj.SetActive(true);
                                };
                            });
                            DOVirtual.DelayedCall(2, () =>
                            {
                                keke.transform.DOMove(new Vector3(1f, -0.81f, -2f), 1);
                                SetActiveCrown(true);
                                cardEffect.SetActive(false);
                                card1Obj.transform.DOScale(1f, 0.5f).OnComplete(() =>
                                {
                                    lightEffect.SetActive(false);

                                    //科科回到原来的位置开始乱走动
                                    isKekeMove = false;

                                    canClick = true;
                                });

                            });
                        });
                    });
                }
                else if (type == 5)//球魔法
                {
                    // Type 5 runs the same sequence aimed at badu and baduObj, from its own keke
                    // and strike positions.
                    isKekeMove = true;
                    lightningSkill.transform.localPosition = new Vector3(7.35f, -3.31f, -1);
                    Camera.main.transform.DOMoveX(1.2f, 1);
                    keke.transform.DOLocalMove(new Vector3(2.5f, -4f, -2), 1).OnComplete(() =>
                    {
                        GameManager.Instance.PlayEffect(clips[29]);
                        spineAnimationState.SetAnimation(0, "1skill3", false);
                        spineAnimationState.AddAnimation(0, "idle", true, 0f);

                        DOVirtual.DelayedCall(clips[29].length, () =>
                        {
                            lightningSkill.gameObject.SetActive(true);
                            lightAni.SetAnimation(0, "animation1", false);

                            canClick = false;

                            DOVirtual.DelayedCall(0.2f, () =>
                            {
                                GameManager.Instance.PlayEffect(clips[56]);
                                DOVirtual.DelayedCall(clips[56].length - 0.1f, () =>
                                {
                                    GameManager.Instance.PlayEffect(clips[56]);
                                });
                                badu.SetActive(true);
                                baduObj.SetActive(false);
                                baduAni.SetAnimation(0, "shandian", false).Complete += (trackEntry) =>
                                {
                                    badu.SetActive(false);
                                    baduObj.SetActive(true);
                                };
                            });
                            DOVirtual.DelayedCall(2, () =>
                            {
                                keke.transform.DOMove(new Vector3(1f, -0.81f, -2f), 1);
                                SetActiveCrown(true);
                                cardEffect.SetActive(false);
                                card1Obj.transform.DOScale(1f, 0.5f).OnComplete(() =>
                                {
                                    lightEffect.SetActive(false);

                                    //科科回到原来的位置开始乱走动
                                    isKekeMove = false;

                                    canClick = true;
                                });

                            });
                        });
                    });
                }
                // Advances only when a spell ran, so the fourth tap is the one that starts the
                // cooldown.
                clickLightingCardCount++;
            }
        }, false);
    }

    /// <summary>
    /// Shield card. Random.Range(1, 6) gives 1–5: benben for 1–2 and badu for 3–5, so badu comes up
    /// 3 times in 5. The chosen creature slides to local (8, 0.5, 0) with its effect on, a shield
    /// forms around keke, and the creature returns to its saved position before input unlocks.
    /// </summary>
    void OnClickCard2()
    {
        SetActiveCrown(false);
        canClick = false;

        cardEffect.transform.localPosition = card2Obj.transform.localPosition;
        cardEffect.SetActive(true);

        card2Obj.transform.DOScale(1.3f, 0.5f);

        spineAnimationState.SetAnimation(0, "1fangyu", true);
        spineAnimationState.AddAnimation(0, "idle", true, 0f);

        GameManager.Instance.PlayEffect(clips[19]);

        int number = UnityEngine.Random.Range(1, 6);
        GameObject obj = null;
        switch (number)
        {
            case 1:
            case 2:
                obj = benbenObj;
                break;
            case 3:
            case 4:
            case 5:
                obj = baduObj;
                break;
            default:
                break;
        }
        Vector3 ops = obj.transform.localPosition;
        GameObject effect = obj.transform.Find("effect").gameObject;
        effect.SetActive(true);
        obj.transform.DOLocalMove(new Vector3(8, 0.5f, 0), 0.5f);
        // Timeline after clip 19's length minus 0.5 seconds: a 1-second pause, then the shield
        // animation, with fangyuEffect toggled off and on 0.2 seconds in to restart it. 1.5
        // seconds later comes the unhappy line clip 45; when it ends the card shrinks and input
        // returns.
        DOVirtual.DelayedCall(clips[19].length - 0.5f, () =>
        {
            canClick = false;
            keke.transform.localScale = Vector3.one;

            //保护罩效果出来前停1秒，否则可能有特效没有完全成长起来
            DOVirtual.DelayedCall(1, () =>
            {

                DOVirtual.DelayedCall(0.2f, () =>
                {
                    fangyuEffect.SetActive(false);
                    fangyuEffect.SetActive(true);
                });


                lightningSkill2.transform.localPosition = new Vector3(2.7f, 0.7f, -2.5f);
                lightningSkill2.SetActive(true);
                dunEffect.SetActive(true);
                lightAni2.SetAnimation(0, "1", false).Complete += (trackEntry) =>
                {
                    dunEffect.SetActive(false);
                    lightningSkill2.SetActive(false);
                };

                DOVirtual.DelayedCall(1.5f, () =>
                {
                    GameManager.Instance.PlayEffect(clips[45]);
                    spineAnimationState.SetAnimation(0, "talk-unhappy", true);
                    obj.transform.DOLocalMove(ops, 0.5f).OnComplete(() =>
                    {
                        effect.SetActive(false);
                    });
                    DOVirtual.DelayedCall(clips[45].length, () =>
                    {
                        spineAnimationState.SetAnimation(0, "idle", true);
                        cardEffect.SetActive(false);
                        card2Obj.transform.DOScale(1f, 0.5f).OnComplete(() =>
                        {

                            canClick = true;
                        });
                    });
                });

            });



        });
    }

    /// <summary>
    /// Sends keke away. After three chained lines keke dashes 10 units left, then is placed 20
    /// units right of that point (10 right of where it started) and moveSmoke is shown. canSeeKeke1
    /// stays false, so keke neither follows the view nor idles until a drag triggers MoveKeke1.
    /// </summary>
    void OnClickCard3()
    {
        canClick = false;
        canSeeKeke1 = false;

        SetActiveCrown(false);

        cardEffect.transform.localPosition = card3Obj.transform.localPosition;
        cardEffect.SetActive(true);

        card3Obj.transform.DOScale(1.3f, 0.5f);

        if (moveSmoke == null)
        {
            moveSmoke = Objs.Find("moveSmoke").gameObject;
        }
        moveSmoke.SetActive(false);

        PlayVoied(clips[22], () =>
        {
            PlayVoied(clips[14], () =>
            {
                keke.transform.localScale = new Vector3(-1, 1, 1);
                spineAnimationState.SetAnimation(0, "1skill4", false);
                spineAnimationState.AddAnimation(0, "idle", true, 0f);
                DOVirtual.DelayedCall(1, () =>
                {
                    keke.transform.DOMove(keke.transform.position - Vector3.right * 10, 0.5f);

                    PlayVoied(clips[13], () =>
                    {
                        cardEffect.SetActive(false);
                        card3Obj.transform.DOScale(1f, 0.5f);

                        keke.transform.position = keke.transform.position + Vector3.right * 20;
                        moveSmoke.SetActive(true);
                    }, false);
                });
            }, false);
        }, false);


    }

    /// <summary>
    /// Leaves for MainPage through the loading scene, the same way as GoTo_MainPart.
    /// </summary>
    void OnMagicBook()
    {
        ToolKit.loadName = "MainPage";
        SceneManager.LoadScene("loading");
    }

    /// <summary>
    /// Opens BagPager under this object; input unlocks when the bag hides.
    /// </summary>
    void OnMagicBox()
    {
        SingleFrameworkWithPrefab<BagPager>.simpleShow(transform);
        SingleFrameworkWithPrefab<BagPager>.Instance.BeforeHideEvent += () =>
        {
            canClick = true;
        };
    }

    /// <summary>
    /// First return step, checked during drags. Once the camera reaches x 2.6 keke speaks; then
    /// canSeeKeke2 is cleared and keke jumps 20 units left, so the player must drag back to x -4
    /// for MoveKeke2. The gift button stays off meanwhile.
    /// </summary>
    void MoveKeke1()
    {
        if (!canSeeKeke1)
        {
            if (Camera.main.transform.position.x >= 2.6 && !isKekeMove)
            {
                canSeeKeke1 = true;

                RankPage.Instance.SetGiftButton(false);

                //科科说话
                PlayVoied(clips[15], () =>
                {
                    canSeeKeke2 = false;
                    DOVirtual.DelayedCall(0.5f, () =>
                    {
                        keke.transform.position = keke.transform.position - Vector3.right * 20;
                    });
                }, false);
            }
        }
    }

    /// <summary>
    /// Final step: at camera x -4 or less the gift button returns. After clip 2, keke walks to
    /// world x 0 over 3 seconds, and then input and the crown are restored.
    /// </summary>
    void MoveKeke2()
    {
        if (!canSeeKeke2)
        {
            if (Camera.main.transform.position.x <= -4 && !isKekeMove)
            {
                canSeeKeke2 = true;

                RankPage.Instance.SetGiftButton(true);

                PlayVoied(clips[2], () =>
                {
                    DOVirtual.DelayedCall(0.5f, () =>
                    {
                        keke.transform.DOMoveX(0, 3).OnComplete(() =>
                        {
                            canClick = true;
                            SetActiveCrown(true);
                        });
                    });
                }, false);
            }
        }
    }

    /// <summary>
    /// Casts the next wand spell. clickStickCount 1–4 picks the spoken line (clips 8, 12, 1, 10),
    /// which is followed by the rising spell and showType. Once the count reaches 5 it resets to 1,
    /// and clip 9 ends wand mode instead, lowering the stick and unlocking input.
    /// </summary>
    void ClickKeke()
    {
        canClick = false;
        SetActiveCrown(false);

        AudioClip audioClip = clips[9];
        AudioClip clipEnd = clips[21];
        keke.transform.localScale = Vector3.one;

        if (clickStickCount >= 5)
        {
            clickStickCount = 1;
            PlayVoied(audioClip, () =>
            {
                StickAni.SetBool("move", false);
                spineAnimationState.SetAnimation(0, "idle", true);
                SetActiveCrown(true);
                canClick = true;
                isClickStick = false;
            }, false);
            return;
        }
        switch (clickStickCount)
        {
            case 1:
                audioClip = clips[8];
                clipEnd = clips[21];
                break;
            case 2:
                audioClip = clips[12];
                clipEnd = clips[26];
                break;
            case 3:
                audioClip = clips[1];
                clipEnd = clips[26];
                break;
            case 4:
                audioClip = clips[10];
                clipEnd = null;
                break;
            default:
                break;
        }
        clickStickCount++;


        keke.transform.localScale = Vector3.one;

        PlayVoied(audioClip, () =>
        {
            canClick = false;
            clipEnd = null;
            keke.transform.localScale = Vector3.one;
            DOVirtual.DelayedCall(1, () =>
            {
                canClick = false;

                GameManager.Instance.PlayEffect(clips[29]);//魔法球上升
                keke.transform.localScale = Vector3.one;
                // The animation chain runs 1skill2, then 1skill, then the looping wand idle. The
                // spell effect appears 2 seconds after the chain starts.
                spineAnimationState.SetAnimation(0, "1skill2", false);
                spineAnimationState.AddAnimation(0, "1skill", false, 0f);
                spineAnimationState.AddAnimation(0, "mofabang-idle", true, 0f);
                DOVirtual.DelayedCall(2, () =>
                {
                    GameManager.Instance.PlayEffect(clips[33]);//魔法球变大

                    showType();

                    if (clipEnd != null)
                    {
                        canClick = false;
                        DOVirtual.DelayedCall(6, () =>
                        {
                            PlayVoied(clipEnd, () =>
                            {
                                canClick = true;
                                SetActiveCrown(true);
                            }, false);
                        });
                    }
                    else
                    {
                        SetActiveCrown(true);
                    }
                    isKekeMove = false;
                });
            });
        }, false);
    }

    /// <summary>
    /// 展示魔法类型
    /// </summary>
    void showType()
    {
        // Draws a spell without replacement. A drawn 1 is turned into 4, so each round of four
        // draws shows the leaf twice, the candy once and the clasp once, and showBird is never
        // reached from here.
        int index = UnityEngine.Random.Range(0, mofaType.Count);
        int number = mofaType[index];
        mofaType.RemoveAt(index);
        if (mofaType.Count == 0)
        {
            for (int i = 1; i < 5; i++)
            {
                mofaType.Add(i);
            }
        }
        if (number == 1)
        {
            number = 4;
        }
        switch (number)
        {
            case 1:
                showBird();
                break;
            case 2:
                showCandy();
                break;
            case 3:
                showClasp();
                break;
            case 4:
                showLeaf();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 铅笔魔法
    /// </summary>
    void showBird()
    {
        // Fades the bird in over 1.5 seconds behind the smoke and speaks clip 6 after 2 seconds;
        // both hide 2 seconds later. The tween reads myValue only for its start, so alpha runs
        // from 0 to 1.
        GameObject bird = Objs.Find("bird").gameObject;
        smoke.SetActive(true);
        bird.SetActive(true);
        SpriteRenderer sprit = bird.GetComponent<SpriteRenderer>();
        sprit.color = new Color(1, 1, 1, 0);
        float myValue = 0;
        DOTween.To(() => myValue,
            x =>
            {
                sprit.color = new Color(1, 1, 1, x);
            },
            1, 1.5f);

        canClick = false;
        DOVirtual.DelayedCall(2, () =>
        {
            PlayVoied(clips[6], () =>
            {
            }, true);
            DOVirtual.DelayedCall(2, () =>
            {
                bird.SetActive(false);
                smoke.SetActive(false);
            });
        });
    }

    /// <summary>
    /// 糖果魔法
    /// </summary>
    void showCandy()
    {
        // Same pattern for five candies found as candys/candy1 to candy5. They and the smoke hide
        // once clip 4 has finished. Input is left to PlayVoied, which unlocks it when the line
        // ends; canBreak true makes the line interruptible meanwhile.
        canClick = false;
        smoke.SetActive(true);
        SpriteRenderer[] sprites = new SpriteRenderer[5];
        for (int i = 1; i <= 5; i++)
        {
            GameObject candy = Objs.Find("candys/candy" + i).gameObject;
            candy.SetActive(true);
            SpriteRenderer sprit = candy.GetComponent<SpriteRenderer>();
            sprites[i - 1] = sprit;
            sprit.color = new Color(1, 1, 1, 0);
        }
        float myValue = 0;
        DOTween.To(() => myValue,
                    x =>
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            sprites[i].color = new Color(1, 1, 1, x);
                        }
                    },
                    1, 1.5f);

        DOVirtual.DelayedCall(2, () =>
        {
            PlayVoied(clips[4], () =>
            {
            }, true);
            DOVirtual.DelayedCall(clips[4].length, () =>
            {
                for (int i = 0; i < 5; i++)
                {
                    sprites[i].gameObject.SetActive(false);
                }
                smoke.SetActive(false);
            });

        });
    }

    /// <summary>
    /// 曲别针魔法
    /// </summary>
    void showClasp()
    {
        // Three clasps under clasps/ with clip 7, otherwise identical to showCandy.
        canClick = false;
        smoke.SetActive(true);
        SpriteRenderer[] sprites = new SpriteRenderer[3];
        for (int i = 1; i <= 3; i++)
        {
            GameObject candy = Objs.Find("clasps/clasp" + i).gameObject;
            candy.SetActive(true);
            SpriteRenderer sprit = candy.GetComponent<SpriteRenderer>();
            sprites[i - 1] = sprit;
            sprit.color = new Color(1, 1, 1, 0);
        }
        float myValue = 0;
        DOTween.To(() => myValue,
                    x =>
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            sprites[i].color = new Color(1, 1, 1, x);
                        }
                    },
                    1, 1.5f);

        DOVirtual.DelayedCall(2, () =>
        {
            PlayVoied(clips[7], () =>
            {
            }, true);
            DOVirtual.DelayedCall(clips[7].length, () =>
            {
                for (int i = 0; i < 3; i++)
                {
                    sprites[i].gameObject.SetActive(false);
                }
                smoke.SetActive(false);
            });
        });
    }

    /// <summary>
    /// 树叶魔法
    /// </summary>
    void showLeaf()
    {
        // A single leaf with clip 5, hidden after that clip's length.
        GameObject leaf = Objs.Find("leaf").gameObject;
        smoke.SetActive(true);
        leaf.SetActive(true);
        SpriteRenderer sprit = leaf.GetComponent<SpriteRenderer>();
        sprit.color = new Color(1, 1, 1, 0);
        float myValue = 0;
        DOTween.To(() => myValue,
            x =>
            {
                sprit.color = new Color(1, 1, 1, x);
            },
            1, 1.5f);
        DOVirtual.DelayedCall(2, () =>
        {
            PlayVoied(clips[5], () =>
            {
            }, true);
            DOVirtual.DelayedCall(clips[5].length, () =>
            {
                leaf.SetActive(false);
                smoke.SetActive(false);
            });
        });
    }

    #endregion

    /// <summary>
    /// 播放科科对话,默认不能打断
    /// </summary>
    /// <param name="audio"></param>
    /// <param name="callBack"></param>
    /// <param name="canBreak"></param>
    public float PlayVoied(AudioClip audio, Action callBack = null, bool canBreak = false)
    {
        // Convenience overload whose wait equals the clip's own length.
        return PlayVoied(audio, audio.length, callBack, canBreak);
    }

    /// <summary>
    /// 播放科科对话
    /// </summary>
    /// <returns>The voied.</returns>
    /// <param name="audio">Audio clip.</param>
    /// <param name="time">Time.</param>
    /// <param name="callBack">Call back.</param>
    /// <param name="canBreak">If set to <c>true</c> can break.</param>
    public float PlayVoied(AudioClip audio, float time, Action callBack = null, bool canBreak = false)
    {
        // Plays one voice line on audioSource with keke's talk animation and schedules the end
        // after time real seconds: idle animation, isInteraction off, canClick on, then the
        // callback. During playback canClick equals canBreak. A null clip only unlocks input and
        // returns 0, without calling back. The return value is the clip length even when time
        // differs.
        if (audio == null)
        {
            canClick = true;
            return 0;
        }
        isInteraction = true;
        canClick = canBreak;
        bubble.SetActive(false);
        if (v_tween != null)
            v_tween.Kill();

        if (isClickStick)
            spineAnimationState.SetAnimation(0, "mofabang-talk", true);
        else
            spineAnimationState.SetAnimation(0, "talk2", true);
        audioSource.Pause();
        audioSource.clip = audio;
        audioSource.Play();


        v_tween = DOVirtual.DelayedCall(time, () =>
        {

            canClick = true;
            if (isClickStick)
                spineAnimationState.SetAnimation(0, "mofabang-idle", true);
            else
                spineAnimationState.SetAnimation(0, "idle", true);
            isInteraction = false;

            if (callBack != null)
                callBack();

        });

        return audio.length;
    }

    /// <summary>
    /// Stops the current line at once and kills its pending end, so that line's callback never
    /// runs; input and animation are restored here instead.
    /// </summary>
    public void PauseVoied()
    {
        audioSource.Pause();
        if (v_tween != null)
            v_tween.Kill();
        canClick = true;
        if (isClickStick)
            spineAnimationState.SetAnimation(0, "mofabang-idle", true);
        else
            spineAnimationState.SetAnimation(0, "idle", true);
        isInteraction = false;
    }

    /// <summary>
    /// 关闭卡片
    /// </summary>
    void CloseCard(int CardID)
    {
        // Swaps CardN for its gray version; both objects must exist under Objs.
        Objs.Find("Card" + CardID + "_gray").gameObject.SetActive(true);
        Objs.Find("Card" + CardID).gameObject.SetActive(false);
    }

    /// <summary>
    /// Crown visibility doubles as the interaction flag. Hiding the crown marks keke busy and
    /// restarts the idle timer; showing it clears isInteraction so idling can resume.
    /// </summary>
    void SetActiveCrown(bool isActive)
    {
        crown.gameObject.SetActive(isActive);
        isInteraction = !isActive;
        if (!isActive)
        {
            intervalTimer = 0;
        }
    }

    /// <summary>
    /// Reacts to an idle tick or a tap. A sleeping keke only wakes: the bubble hides, idle is
    /// queued and keke moves back to y -0.8. Otherwise the wand is lowered, and Random.Range(0, 2)
    /// gives 0 or 1 with equal chance: an action followed by speech, or speech followed by an
    /// action.
    /// </summary>
    void KekeAni()
    {
        if (isSleep)
        {
            canClick = true;
            isSleep = false;
            bubble.SetActive(false);
            INTERVALTIME = 5;
            spineAnimationState.AddAnimation(0, "idle", true, 0f);

            keke.transform.DOLocalMoveY(-0.8f, 1);
            return;
        }

        if (StickAni.GetBool("move"))
        {
            if (isClickStick == true)
            {
                isClickStick = false;
                spineAnimationState.SetAnimation(0, "idle", true);
                StickAni.SetBool("move", false);

            }
        }

        canClick = false;
        intervalTimer = 0;

        int something = UnityEngine.Random.Range(0, 2);
        switch (something)
        {
            case 0://自个展示才艺
                KekeDoing(0);
                break;
            case 1://说话
                KekeSpeak(1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// type科科自个儿做些啥
    /// </summary>
    void KekeDoing(int type)
    {


        // Plays an idle action drawn by LimetRandom over 1–9. type 0 chains into KekeSpeak
        // afterwards; any other type only unlocks input, which stops the speech/action pair from
        // looping. Draws 8 and 9 skip the animation and go straight to the pugongying-talk line
        // and the sleep sequence.
        int num = ToolKit.LimetRandom(ref kekeAniType, 1, 9);
        switch (num)
        {
            case 1:
            case 7:
                turnEffect.SetActive(true);
                // The turn effect lasts exactly as long as the turn animation; its Complete event
                // ends both.
                TrackEntry trackEntry = spineAnimationState.SetAnimation(0, "turn", false);
                trackEntry.Complete += (trackEntry1) =>
                {
                    turnEffect.SetActive(false);
                    spineAnimationState.SetAnimation(0, "idle", true);
                    if (type == 0)
                    {
                        KekeSpeak(type);
                    }
                    else
                    {
                        canClick = true;
                    }
                };
                break;
            case 2://高兴
                spineAnimationState.SetAnimation(0, "happy", true);
                GameManager.Instance.PlayEffect(clips[46]);

                DOVirtual.DelayedCall(2.2f, () =>
                {
                    spineAnimationState.AddAnimation(0, "idle", true, 0f);


                    if (type == 0)
                    {
                        DOVirtual.DelayedCall(1.2f, () =>
                        {
                            KekeSpeak(type);
                        });
                    }
                    else
                    {
                        canClick = true;
                    }
                });
                break;
            case 3://不高兴
                spineAnimationState.SetAnimation(0, "happy2", true);
                GameManager.Instance.PlayEffect(clips[46]);

                DOVirtual.DelayedCall(2.2f, () =>
                {
                    spineAnimationState.AddAnimation(0, "idle", true, 0f);

                    if (type == 0)
                    {
                        DOVirtual.DelayedCall(1.2f, () =>
                        {
                            KekeSpeak(type);
                        });
                    }
                    else
                    {
                        canClick = true;
                    }
                });

                break;
            case 4://炸炸嘴
            case 6:
                spineAnimationState.SetAnimation(0, "zhayan", false);
                spineAnimationState.AddAnimation(0, "idle", true, 0f);
                if (type == 0)
                {
                    DOVirtual.DelayedCall(1.2f, () =>
                    {
                        KekeSpeak(type);
                    });
                }
                else
                {
                    canClick = true;
                }
                break;
            // Draw 5 shows nothing and only unlocks input.
            case 5://faint(晕过去)
                canClick = true;
                break;
            case 8://拍拍自己//or 摇ball
                if (type == 0)
                {
                    KekeSpeak(3);
                }
                else
                {
                    canClick = true;
                }
                break;
            case 9://摇ball or 拍拍自己
                if (type == 0)
                {
                    KekeSpeak(4);
                }
                else
                {
                    canClick = true;
                }
                break;
            default://默认调用科科说话
                canClick = true;
                break;
        }

    }

    /// <summary>
    /// type科科说话，其中1表示intanl科科说话
    /// </summary>
    void KekeSpeak(int type)
    {
        // type 4 is the sleep sequence. Otherwise a line is drawn by LimetRandom over 1–8, with 2
        // and 3 sharing clip 49. type 3 plays the line with pugongying-talk through PlayClip,
        // outside PlayVoied's state handling. Other types go through PlayVoied and run a follow-up
        // when it completes.
        if (type == 4)
        {
            // Sleep: after clip 54, keke walks to (1, -3.8, -2), plays sleep-01 and then loops
            // sleep-02. 1.5 seconds later isSleep and the bubble are set and input unlocks; the
            // next tap or idle tick wakes keke.
            INTERVALTIME = 10;
            PlayVoied(clips[54], () =>
            {
                keke.transform.localScale = Vector3.one;
                Camera.main.transform.DOMoveX(1.2f, 1);
                isKekeMove = true;
                keke.transform.DOLocalMove(new Vector3(1f, -3.8f, -2), 1).OnComplete(() =>
                {
                    keke.transform.localScale = Vector3.one;
                    spineAnimationState.SetAnimation(0, "sleep-01", false);
                    spineAnimationState.AddAnimation(0, "sleep-02", true, 0f);
                    DOVirtual.DelayedCall(1.5f, () =>
                    {
                        intervalTimer = 0;
                        bubble.SetActive(true);
                        canClick = true;
                        isSleep = true;
                        isKekeMove = false;
                    });
                });
            }, true);
            return;
        }
        int tmp = ToolKit.LimetRandom(ref kekeSpeak, 1, 8);
        AudioClip audioClip = null;
        switch (tmp)
        {
            case 1:
                audioClip = clips[47];
                break;
            case 2:
            case 3:
                audioClip = clips[49];
                break;
            case 4:
                audioClip = clips[50];
                break;
            case 5:
                audioClip = clips[51];
                break;
            case 6:
                audioClip = clips[52];
                break;
            case 7:
                audioClip = clips[53];
                break;
            case 8:
                audioClip = clips[55];
                break;
            case 9:
                audioClip = clips[54];
                break;
            default:
                break;
        }


        if (audioClip != null)
        {
            if (type == 3)
            {
                spineAnimationState.SetAnimation(0, "pugongying-talk", true);
                PlayClip(audioClip);
                // Manual end for the PlayClip path, which has no completion of its own.
                DOVirtual.DelayedCall(audioClip.length, () =>
                {
                    intervalTimer = 0;
                    canClick = true;
                    spineAnimationState.SetAnimation(0, "idle", true);
                });
            }
            else
            {


                PlayVoied(audioClip, () =>
                {
                    intervalTimer = 0;
                    canClick = false;
                    if (tmp == 4)
                    {
                        spineAnimationState.SetAnimation(0, "happy2", true);
                        PlayClip(clips[46]);
                        DOVirtual.DelayedCall(2.2f, () =>
                        {
                            canClick = true;
                            spineAnimationState.AddAnimation(0, "idle", true, 0f);
                        });
                    }
                    else if (type == 1)
                    {
                        KekeDoing(type);
                    }
                    else if (type == 0)
                    {
                        canClick = true;
                        DOVirtual.DelayedCall(0.2f, () =>
                        {
                            canClick = true;
                            spineAnimationState.AddAnimation(0, "idle", true, 0f);
                        });
                    }
                }, false);
                // Set right after the line starts, so ordinary idle lines can be interrupted by a
                // tap even though canBreak is false.
                canClick = true;
            }
        }
    }

    /// <summary>
    /// Kills every stored tween, skipping null entries; the list itself is not cleared.
    /// </summary>
    void KillTween()
    {
        for (int i = 0; i < tweens.Count; i++)
        {
            if (tweens[i] != null)
                tweens[i].Kill();
        }
    }

    /// <summary>
    /// Plays a clip on keke's source without touching the animation, the flags or v_tween; callers
    /// handle the end themselves.
    /// </summary>
    void PlayClip(AudioClip clip)
    {
        audioSource.Pause();
        audioSource.clip = clip;
        audioSource.Play();
    }

    /// <summary>
    /// Restores the normal time scale that Start set to 0.5, so the next scene runs at full speed.
    /// </summary>
    void OnDestroy()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// 返回主页面通过Load也
    /// </summary>
    public void GoTo_MainPart()
    {
        // The destination travels through the static ToolKit.loadName, since only the loading
        // scene is opened directly.
        ToolKit.loadName = "MainPage";
        SceneManager.LoadScene("loading");
    }


    /// <summary>
    /// 转到魔法怪物占
    /// </summary>
    public void GoTo_Monster()
    {
        // Same pattern, with MonsterHouse as the destination.
        ToolKit.loadName = "MonsterHouse";
        SceneManager.LoadScene("loading");
    }
    /// <summary>
    /// 失败升级
    /// </summary>
    /// <param name="fun"></param>
    void LevelUpFail(Action fun)
    {
        // Tells the player how much energy is missing for the next level and then names that
        // level. The score is folded the same way as in the KekeLevel getter, and the step2 table
        // is used from 10000 up. Example for a level valued 1 with a score of 1200: levelScore[2]
        // = 1500, minus 1200, gives 300.
        GameManager.Instance.PlayEffect(clips[67]);
        spineAnimationState.SetAnimation(0, "talk2", true);
        int cha_de_neng_liang = 0;
        int score = GameManager.Instance.Player.KekeScore;
        int[] levelScroe = levelScore;
        int guo = 0;
        if (score > 20000)
        {
            guo = score / 10000 - 1;
            score -= guo * 10000;
        }
        if (score >= levelScore_step2[0])
        {
            levelScroe = levelScore_step2;
        }
        if (this.KekeLevel == KekeLevel.钻石)
        {
            cha_de_neng_liang = levelScroe[5] - score;
        }
        else
        {
            cha_de_neng_liang = levelScroe[(int)this.KekeLevel + 1] - score;
        }
        cha_de_neng_liang += guo * 10000;
        U.L(cha_de_neng_liang, levelScroe[Math.Min((int)this.KekeLevel + 1, levelScroe.Length - 1)], score);


        DOVirtual.DelayedCall(clips[67].length, () =>
             {

                 SingleFramework<DataManager>.Instance.ReadNumber_New(cha_de_neng_liang, () =>
                 {
                     PlayVoied(clips[68], () =>
                     {
                         // ReadLevel returns null for a level without a name clip; in that case
                         // only clip 69 plays before the continuation.
                         KekeLevel nextLevel = (KekeLevel)((int)this.KekeLevel + 1);
                         AudioClip levelClip = ReadLevel(nextLevel);//读出下一等级
                         if (levelClip == null)
                         {
                             PlayVoied(clips[69], fun);
                             return;
                         }
                         PlayVoied(levelClip, () =>
                         {
                             PlayVoied(clips[69], fun);
                         });
                     });
                 });

             });

    }

    /// <summary>
    /// 升级
    /// </summary>
    void LevelUp(Action fun)
    {
        // Announces a new level: it refreshes the crown, reads out the energy threshold just
        // reached, shows levelUpEffect, then plays clip 76 and calls the continuation. Example:
        // 20500 folds to 10500 with guo 1, selects levelScore_step2, and for a level valued 1
        // reads 10500 + 10000 = 20500.
        ShowCrown();
        int neng_liang = 0;
        int score = GameManager.Instance.Player.KekeScore;
        int[] levelScroe = levelScore;
        int guo = 0;
        if (score > 20000)
        {
            guo = score / 10000 - 1;
            score -= guo * 10000;
        }
        if (score >= levelScore_step2[0])
        {
            levelScroe = levelScore_step2;
        }
        if (this.KekeLevel == KekeLevel.钻石)
        {
            neng_liang = levelScroe[5] + (guo - 1) * 10000;
        }
        else
        {
            neng_liang = levelScroe[(int)this.KekeLevel] + guo * 10000;
        }


        PlayVoied(clips[75], () =>
        {
            SingleFramework<DataManager>.Instance.ReadNumber_New(neng_liang,()=>
            {
                GameObject tempLeffect = keke.transform.Find("levelUpEffect").gameObject;
                tempLeffect.SetActive(true);
                PlayVoied(clips[76],fun);
            });
        });
    }

    #region 老用户友好指引

    /// <summary>
    /// Shows exactly one crown child, at index level minus 1, so the crown's children must be
    /// ordered by level. For 空 it returns early and leaves whatever was shown before.
    /// </summary>
    void ShowCrown()
    {
        U.L("*** 55555555555555 **********", KekeLevel);
        if (KekeLevel == KekeLevel.空)
            return;

        for (int i = 0; i < crown.transform.childCount; i++)
        {
            crown.transform.GetChild(i).gameObject.SetActive(false);
        }
        crown.transform.GetChild((int)KekeLevel - 1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Maps each level to its spoken name, clips 70–74; 空 and any other value give null.
    /// </summary>
    AudioClip ReadLevel(KekeLevel level)
    {
        switch (level)
        {
            case KekeLevel.空:
                return null;
            case KekeLevel.黑铁:
                return clips[70];
            case KekeLevel.青铜:
                return clips[71];
            case KekeLevel.白银:
                return clips[72];
            case KekeLevel.黄金:
                return clips[73];
            case KekeLevel.钻石:
                return clips[74];
            default:
                break;
        }
        return null;
    }

    /// <summary>
    /// 老用户友好指引
    /// </summary>
    void OldUserGuide()
    {
        // Returning-user walkthrough. It marks IsFirstMMHome as 2 right away; after clip 81 it
        // highlights the top bar and names the current level when there is one (clip 82, the level
        // clip, clip 83). Finally it points at the gift box with clip 84; input unlocks when that
        // last line ends.
        Global.userInfo.IsFirstMMHome = 2;
        PlayVoied(clips[81], () =>
        {
            DOVirtual.DelayedCall(0.2f, () =>
            {
                //开始動畫=======開始動畫=======開始動畫=======開始動畫=======開始動畫=======
                RankPage.Instance.GuideTopBar();

                if (KekeLevel != KekeLevel.空)
                {
                    PlayVoied(clips[82], () =>
                    {
                        AudioClip levelClip = ReadLevel(KekeLevel);//读出等级
                        PlayVoied(levelClip, () =>
                        {
                            PlayVoied(clips[83], () =>
                            {
                                RankPage.Instance.GiftGuide();//开始指引礼物盒子
                                PlayVoied(clips[84]);
                            });
                        });
                    });
                }
                else
                {
                    RankPage.Instance.GiftGuide();//开始指引礼物盒子
                    PlayVoied(clips[84]);
                }
            });
        });
    }
    #endregion

    /// <summary>
    /// 加载礼物
    /// </summary>
    void InitGift()
    {
        // Loads the gift shelf. Commodities are filtered by review_switch against
        // MainManager.isUpdateOver: "1" is skipped when it is true, "0" when it is false. Each
        // kept commodity fills the next child of gift in order, and its image is downloaded into
        // that child's third child.
        HttpGetMode http = new HttpGetMode(Http.gift_view);
        http.addParam("user_id", Global.userInfo.UID);
        StartCoroutine(ToolKit.GetHttp(http.Url, (request) =>
        {
            if (request.responseCode == 200)
            {
                string metadata = request.downloadHandler.text;
                JsonData jsonData = JsonMapper.ToObject(metadata);
                int index = 0;
                // The JSON code field must be 200 as well as the HTTP status; if either check
                // fails, the shelf is left as it is.
                if ((int)jsonData["code"] == 200)
                {
                    jsonData = jsonData["data"];
                    string prefix = jsonData["prefix"].ToString();
                    for (int i = 0; i < jsonData["commodity"].Count; i++)
                    {
                        if (jsonData["commodity"][i]["review_switch"].ToString() == "1" && SingleFramework<MainManager>.Instance.isUpdateOver)
                            continue;

                        if (jsonData["commodity"][i]["review_switch"].ToString() == "0" && !SingleFramework<MainManager>.Instance.isUpdateOver)
                            continue;


                        Transform _giftItem = gift.transform.GetChild(index);
                        if (_giftItem)
                        {
                            _giftItem.gameObject.SetActive(true);
                            SpriteRenderer img = _giftItem.GetChild(2).GetComponent<SpriteRenderer>();
                            string imageUrl = jsonData["commodity"][i]["gift2_image"].ToString();

                            SingleFramework<ABManager>.Instance.LoadHttpImage(prefix, imageUrl, (icon) =>
                            {
                                // The sprite covers the whole downloaded texture with a centred
                                // pivot.
                                Sprite sProduct = Sprite.Create(icon, new Rect(0f, 0f, icon.width, icon.height), new Vector2(0.5f, 0.5f));
                                img.sprite = sProduct;
                            }, gameObject);
                        }

                        index++;
                    }
                }
            }
        }));
    }

    /// <summary>
    /// 点击礼物
    /// </summary>
    void OnClickGift()
    {
        // Locks input with the same 30-second tween as the panels: directly when isUpdateOver is
        // true, and otherwise only after VerifyPager_New completes. The lock ends when
        // ExchangeClose receives ExChangeUIClose.
        canClick = false;
        if (SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            int number = 0;
            t = DOTween.To(() => number,
                x =>
                {
                    number = x;
                },
                100, 30);

            t.OnUpdate(() =>
            {
                audioSource.Pause();
                canClick = false;
            });
        }
        else
        {
            SingleFrameworkWithPrefab<VerifyPager_New>.simpleShow();
            SingleFrameworkWithPrefab<VerifyPager_New>.Instance.VerifyComplete(() =>
            {
                int number = 0;
                t = DOTween.To(() => number,
                    x =>
                    {
                        number = x;
                    },
                    100, 30);

                t.OnUpdate(() =>
                {
                    audioSource.Pause();
                    canClick = false;
                });
            });
        }

    }

    /// <summary>
    /// 初始化能量相关参数
    /// </summary>
    void InitLevelScore()
    {
        // Uses the DataManager thresholds when they exist; a null or empty array keeps the
        // defaults.
        if (SingleFramework<DataManager>.Instance.levelScroe != null && SingleFramework<DataManager>.Instance.levelScroe.Length > 0)
        {
            levelScore = SingleFramework<DataManager>.Instance.levelScroe;
        }
    }

    #region 礼物相关

    /// <summary>
    /// Registers for the exchange-close message; OnDisable removes the same handler.
    /// </summary>
    void OnEnable()
    {
        SingleFramework<MM_Messager>.Instance.AddListener<MessageCallBack>(ExchangeClose);
    }

    void OnDisable()
    {
        // Leaving the scene after a guide has run (state 2) records state 3.
        if (Global.userInfo.IsFirstMMHome == 2)
        {
            Global.userInfo.IsFirstMMHome = 3;
        }

        SingleFramework<MM_Messager>.Instance.RomoveListener<MessageCallBack>(ExchangeClose);
    }

    /// <summary>
    /// Ends the gift lock: on ExChangeUIClose it kills t and unlocks input. It returns true for
    /// every message.
    /// </summary>
    bool ExchangeClose(GameFramework.Messaging.BaseMessage msgMessage)
    {
        var msg = (MessageCallBack)msgMessage;
        if (msg.UiName == "ExChangeUIClose")
        {
            if (t != null)
                t.Kill();
            canClick = true;
        }
        return true;
    }

    /// <summary>
    /// Scrolls to the gift shelf at x 8.1, outside Update's recentering band, so the camera stays
    /// there. It does nothing while input is locked, which is why Check and CheckBuyGift set
    /// canClick first.
    /// </summary>
    public void MoveToGift()
    {
        if (!canClick) return;
        StopTalk();
        canClick = false;
        moveCameraTimer = 0;

        Camera.main.transform.DOMoveX(8.1f, 1).OnComplete(() =>
        {
            moveCameraTimer = 0;
            canClick = true;
        });
    }

    /// <summary>
    /// Silences the voice and resets the animation but leaves v_tween running, so a pending
    /// PlayVoied end and its callback still fire on schedule.
    /// </summary>
    void StopTalk()
    {
        audioSource.Pause();
        if (isClickStick)
            spineAnimationState.SetAnimation(0, "mofabang-idle", true);
        else
            spineAnimationState.SetAnimation(0, "idle", true);
    }

    /// <summary>
    /// Reports the drink to the server (GET drinkEnergy with user_id) and adopts the returned
    /// energy as KekeScore. The new score is saved, mirrored into Global, and shareScore is
    /// cleared. The level is compared before and after: a change plays LevelUp before the
    /// continuation. On a failed request or a non-200 code, the continuation never runs.
    /// </summary>
    void AddKekeScore(Action fun)
    {
        HttpGetMode http = new HttpGetMode(Http.drinkEnergy);
        http.addParam("user_id", Global.userInfo.UID);
        StartCoroutine(ToolKit.GetHttp(http.Url, (request) =>
        {
            if (request.responseCode == 200)
            {
                string metadata = request.downloadHandler.text;
                JsonData data = JsonMapper.ToObject(metadata);
                if (data["code"].Equals(200))
                {
                    string num = data["data"]["energy"].ToString();
                    // Captured before the score changes, so the comparison below can detect a
                    // level change.
                    int tempLevel = (int)KekeLevel;
                    GameManager.Instance.Player.KekeScore = int.Parse(num);
                    GameManager.Instance.Player.UpdatePlayerPrefs();


                    Global.kekeScore = GameManager.Instance.Player.KekeScore;
                    Global.shareScore = 0;

                    RankPage.Instance.ShowEnergyEffect();

                    if (tempLevel != (int)KekeLevel)
                    {
                        LevelUp(fun);
                    }
                    else
                    {
                        fun();
                    }
                }
            }
        }, false));
    }

    /// <summary>
    /// One-time bottle guidance. isGuideRank is set first so that Check does not repeat it, and the
    /// line depends on whether the bottle holds energy.
    /// </summary>
    public void GuideGift()
    {
        Global.isGuideRank = true;
        if (GameManager.Instance.Player.Score == 0)
        {
            //空的魔法瓶引导
            PlayVoied(clips[91]);
        }
        else
        {
            //有能量魔法瓶引导
            PlayVoied(clips[92]);
        }
    }

    /// <summary>
    /// Runs after drinking. When gift tip data exists, it unlocks input so MoveToGift can run; 1.6
    /// seconds later, after the 1-second scroll, it reads out KekeScore between clips 93 and 94.
    /// Otherwise it reads the score between clips 93 and 95 without moving.
    /// </summary>
    public void CheckBuyGift(bool canBuyGift)
    {
        if (canBuyGift)
        {
            canClick = true;
            MoveToGift();
            DOVirtual.DelayedCall(1.6f, () =>
            {
                PlayVoied(clips[93], () =>
                 {
                     U.L("+=====", GameManager.Instance.Player.KekeScore);
                     SingleFramework<DataManager>.Instance.ReadNumber_New(GameManager.Instance.Player.KekeScore, () =>
                     {
                         PlayVoied(clips[94]);
                     });
                 });
            });
        }
        else
        {
            PlayVoied(clips[93], () =>
             {
                 SingleFramework<DataManager>.Instance.ReadNumber_New(GameManager.Instance.Player.KekeScore, () =>
                 {
                     PlayVoied(clips[95]);
                 });
             });
        }
    }
    #endregion
}
