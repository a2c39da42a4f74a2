/*
 * Builds the end-of-section results screen, which shows energy bars, stars, a grade band and a
 * card or gift reward. Start sums the levels' scores into a ratio, splitting them by whether each
 * level belongs to BelongToScollView.怪兽屋_1. SetEnergyCount turns that ratio into staged DOTween
 * delayed calls. The challenge path then goes on to GiftAniBeign and the other path to
 * CardAniBeign, and both end in EndAni, which plays the character animations and then one of the
 * exchange, share or time-bonus prompts. Reward image loading and reward sound loading finish in
 * either order, so CardCall/CardisLoad and GiftCall/GiftisLoad form a handshake in which whichever
 * side finishes second runs the reveal. Sharing renders and uploads a card picture and posts it
 * through ShareSDK, and disabling the object moves on to the next scene or panel.
 */
using cn.sharesdk.unity3d;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Game;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameStructure.Worlds.ObjectModel;
using GameFramework.Preferences;
using LitJson;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 小节结束后，显示能量、星级和奖励的结算界面
/// </summary>
public partial class NewOverAwarkUI : SingleFrameworkWithPrefab<NewOverAwarkUI>
{
    public Text Text_EnergyCount;                            // 能量值
    public Text Text_EnergyTotalCount;                       // 总能量值

    public Image Img_EnergyCount;    //能量框
    public Image Img_EnergyCount1;    //能量框
    public Image Img_EnergyCount2;    //能量框
    public Image Img_EnergyCount3;    //能量框

    public Image Img_star1;    //三个星星
    public Image Img_star2;
    public Image Img_star3;

    public Sprite Sp_star1;    
    public Sprite Sp_star2;
    public Sprite Sp_star3;

    
    /// <summary>
    /// Sum of HighScore over every level in Levels.Items that is not in 怪兽屋_1; scoreTotal below is
    /// the matching sum of scoretarget.
    /// </summary>
    private float scoreCount;// 小节得分
    private float scoreTotal;// 小节总分

    /// <summary>
    /// Same sums as above, taken only over levels in 怪兽屋_1.
    /// </summary>
    private float scoreMonsterCount;// 挑战小节得分
    private float scoreMonsterTotal;// 挑战小节总分
    /// <summary>
    /// Grade label picked by the study bands in SetEnergyCount.
    /// </summary>
    private string level_Name = string.Empty;
    /// <summary>
    /// Set in Start when the selected level is in 怪兽屋_1; it chooses the challenge branch in
    /// SetEnergyCount, EndAni, nextScene and ExChangeOver.
    /// </summary>
    private bool isMonster;

    public Image Img_Card;   // 获得卡片图片
    public Text Text_Card;   // 获得卡片名称字符串
    public AudioClip ShareErrTip1;
    public AudioClip ShareErrTip2;
    private string share_title = string.Empty;

    /// <summary>
    /// Filled asynchronously by GetGiftTipData in Start and stays null until that callback runs,
    /// which is why GetExChangeInfo checks for null.
    /// </summary>
    List<JsonData> GiftTipData = null;
    /// <summary>
    /// Score ratio kept by SetEnergyCount so EndAni can later decide which characters appear.
    /// </summary>
    float fillAmount;

    public AudioClip AudioClip_Gift;

    public SkeletonGraphic Ani_YangYang;
    public SkeletonGraphic Ani_KeKe;
    public SkeletonGraphic Ani_QiQi;

    JsonData CardInfo;

    JsonData jd;
    /// <summary>
    /// World selected when Start runs; it supplies number, card and gift names, and the image and
    /// sound file names used by the reward loaders.
    /// </summary>
    CustomWorld selected;

    protected override void Awake()
    {
        base.Awake();
    }

    private void Start()
    {
        // Registered first so that share results reported later by ShareSDK reach this instance.
        Global.shareSDK.shareHandler = OnShareResultHandler;
        CustomLevel selectd = (CustomLevel)Singleton<GameManager>.Instance.Levels.Selected;
        selected = Singleton<GameManager>.Instance.Worlds.Selected as CustomWorld;
        // Example: two 怪兽屋_1 levels with targets 50 and 50 and high scores 40 and 30 give
        // scoreMonsterTotal 100 and scoreMonsterCount 70, so the ratio is 0.7.
        for (int i = 0; i < Singleton<GameManager>.Instance.Levels.Items.Length; i++)
        {
            var level = Singleton<GameManager>.Instance.Levels.Items[i];
            if ((level as CustomLevel).belongToScollViewIndex == BelongToScollView.怪兽屋_1)
            {
                scoreMonsterTotal += level.scoretarget;
                scoreMonsterCount += level.HighScore;
            }
            else
            {
                scoreTotal += level.scoretarget;
                scoreCount += level.HighScore;
            }
        }

        if (selectd.belongToScollViewIndex == BelongToScollView.怪兽屋_1)
        {
            PreferencesFactory.UploadData(null, 1);
            isMonster = true;
            // Clamped so the ratio passed on never exceeds 1, even when high scores beat the
            // targets.
            if (scoreMonsterCount >= scoreMonsterTotal)
                scoreMonsterCount = scoreMonsterTotal;

            // Deactivating here raises OnDisable, so the screen navigates away at once without
            // showing any score.
            if (!ToolKit.isShowGift())
            {
                gameObject.SetActive(false);
                return;
            }
            SetChallengeLevel(scoreMonsterCount / scoreMonsterTotal);
        }
        else
        {
        }
       
        // Requested on every path; GetExChangeInfo reads the result much later in the sequence.
        SingleFramework<ShopDataManager>.Instance.GetGiftTipData((e) => { 
            GiftTipData = e;
        });
    }

    /// <summary>
    /// 显示能量条的涨幅
    /// </summary>
    /// <param name="count">占总能量值的百分比</param>
    private void SetEnergyCount(float count)
    {
        // count is the score ratio, normally between 0 and 1.
        fillAmount = count;
        if (isMonster)
        {
            Text_EnergyCount.text = scoreMonsterCount.ToString();
            Text_EnergyTotalCount.text = scoreMonsterTotal.ToString();
        }
        else
        {
            Text_EnergyCount.text = scoreCount.ToString();
            Text_EnergyTotalCount.text = scoreTotal.ToString();
        }

        // Moves the score label with the bar end: a ratio of 0.7 gives x = 300 × 0.7 + 49 = 259.
        Text_EnergyCount.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(300 * count + 49, -38);
        Img_EnergyCount.transform.parent.gameObject.SetActive(true);


        //星星控制
        Img_star1.sprite = Sp_star1;
        // Stars two and three start on Sp_star3 and are upgraded half a second later.
        Img_star2.sprite = Sp_star3;
        Img_star3.sprite = Sp_star3;

        // Thresholds are checked in order and later ones overwrite earlier ones. For a ratio of
        // 0.7, star two goes to Sp_star2 and then to Sp_star1 (≥ 0.5), and star three goes to
        // Sp_star2 (≥ 0.67) but not to Sp_star1.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            if (count >= 0.35f)
            {
                Img_star2.sprite = Sp_star2;
            }
            if (count >= 0.5f)
            {
                Img_star2.sprite = Sp_star1;
            }
            if (count >= 0.67f)
            {
                Img_star3.sprite = Sp_star2;
            }
            if (count >= 0.85f)
            {
                Img_star3.sprite = Sp_star1;
            }

            Obj_starBG.SetActive(true);

        });

        //光效控制
        DOVirtual.DelayedCall(0.5f, () =>
        {
            // Runs in a second half-second call scheduled next to the star call, so stars and bars
            // change together.
            Obj_lightingBG.SetActive(true);

            // Challenge bands fill earlier segments to the fixed breakpoints 0.7 and 0.9, and the
            // last active segment takes the ratio itself. For example, 0.8 sets the first segment
            // to 0.7 and the second to 0.8 and shows Level_2.
            if (isMonster)
            {
                //能量框控制
                if (count >= 0.9f)
                {
                    Img_EnergyCount.fillAmount = 0.7f;
                    Img_EnergyCount1.fillAmount = 0.9f;
                    Img_EnergyCount2.fillAmount = count;
                    transform.Find("Canvas/ChallengeLevel/Level_3").gameObject.SetActive(true);
                }
                else if (count >= 0.7f)
                {
                    Img_EnergyCount.fillAmount = 0.7f;
                    Img_EnergyCount1.fillAmount = count;
                    transform.Find("Canvas/ChallengeLevel/Level_2").gameObject.SetActive(true);
                }
                else
                {
                    Img_EnergyCount.fillAmount = count;
                    transform.Find("Canvas/ChallengeLevel/Level_1").gameObject.SetActive(true);
                }

                // The gift sequence starts half a second after the bars.
                DOVirtual.DelayedCall(0.5f, GiftAniBeign);
                
            }
            else
            {
                //能量框控制
                if (count >= 0.95f)
                {
                    // Study bands use breakpoints 0.6, 0.8 and 0.95 across four segments. For
                    // example, 0.85 fills 0.6, 0.8 and 0.85, shows Level_3 and sets the label used
                    // for {E} in the share title.
                    Img_EnergyCount.fillAmount = 0.6f;
                    Img_EnergyCount1.fillAmount = 0.8f;
                    Img_EnergyCount2.fillAmount = 0.95f;
                    Img_EnergyCount3.fillAmount = count;
                    transform.Find("Canvas/StudyLevel/Level_4").gameObject.SetActive(true);
                    level_Name = "非常优秀";
                }
                else if (count >= 0.8f)
                {
                    Img_EnergyCount.fillAmount = 0.6f;
                    Img_EnergyCount1.fillAmount = 0.8f;
                    Img_EnergyCount2.fillAmount = count;
                    transform.Find("Canvas/StudyLevel/Level_3").gameObject.SetActive(true);
                    level_Name = "优秀";
                }
                else if (count >= 0.6f)
                {
                    Img_EnergyCount.fillAmount = 0.6f;
                    Img_EnergyCount1.fillAmount = count;
                    transform.Find("Canvas/StudyLevel/Level_2").gameObject.SetActive(true);
                    level_Name = "良好";
                }
                else
                {
                    Img_EnergyCount.fillAmount = count;
                    transform.Find("Canvas/StudyLevel/Level_1").gameObject.SetActive(true);
                    level_Name = "继续努力";
                }

                // The card sequence starts half a second after the bars.
                DOVirtual.DelayedCall(0.5f, CardAniBeign);
            }
        });

    }

    private void CardAniBeign()
    {
        CustomPlayer myPlayer = (CustomPlayer)Singleton<GameManager>.Instance.Player;

        // Default voice clip, kept when the study stage does not match or the number is negative.
        string url2 = "Sprites" + myPlayer.folder_prefix + "/CardSprites/sharePager.mp3";

        if (Global.userInfo.StudyStage == "二年级")
        {
            // For this study stage the world number picks the clip: 0–15 or above 45 give
            // sharePager1, 16–30 give sharePager2 and 31–45 give sharePager3.
            if (selected.number >= 0 && selected.number <= 15 || selected.number > 45)
            {
                url2 = "Sprites" + myPlayer.folder_prefix + "/CardSprites/sharePager1.mp3";
            }
            else if (selected.number >= 16 && selected.number <= 30)
            {
                url2 = "Sprites" + myPlayer.folder_prefix + "/CardSprites/sharePager2.mp3";
            }
            else if (selected.number >= 31 && selected.number <= 45)
            {
                url2 = "Sprites" + myPlayer.folder_prefix + "/CardSprites/sharePager3.mp3";
            }
        }

        // The local clip loads first and the remote card sound loads inside its callback, so
        // CardCall is only built once both requests have answered.
        SingleFramework<ABManager>.Instance.LoadAudioClip(url2, (e) =>
        {
            SingleFramework<ABManager>.Instance.LoadHttpAudioClip(Http.PicPrefix, selected.cardsoundfile, (e1) =>
            {
                // CardCall shows the card and schedules EndAni. It plays clip e, then e1 after
                // e.length, and shows the share button 0.5 s after e1 ends. If e is null neither
                // sound plays and this path does not show the button.
                CardCall = () =>
                {
                    Img_Card.gameObject.SetActive(true);
                    Text_Card.text = selected.cardname;
                    Text_Card.gameObject.SetActive(true);
                    DOVirtual.DelayedCall(0.5f, EndAni);
                    if (e != null)
                    {
                        SingleFramework<AudioManager>.Instance.PlayUIAudio(e, AudioUIType.basics, 1);
                        DOVirtual.DelayedCall(e.length, () =>
                        {
                            if (e1 != null)
                            {
                                SingleFramework<AudioManager>.Instance.PlayUIAudio(e1, AudioUIType.basics, 1);

                                float ff = 0.5f;

                                DOVirtual.DelayedCall(e1.length + ff, () =>
                                {
                                    transform.Find("Canvas/Btn_share").gameObject.SetActive(true);
                                });
                            }
                        });
                    }
                };
                // The image arrived first, so the reveal runs now; otherwise LoadRewardImage_Card
                // runs it when the image arrives.
                if (CardisLoad)
                {
                    CardCall();
                }
            });
        });
       

    }

    private void GiftAniBeign()
    {
        // The closed box shows straight away, while the gift sound is still loading.
        transform.Find("Canvas/Gift_Box_Close").gameObject.SetActive(true);
        SingleFramework<ABManager>.Instance.LoadHttpAudioClip(Http.PicPrefix, selected.giftsoundfile, (e1) =>
        {
            GiftCall = () =>
            {
                // Timeline from the moment GiftCall runs: the gift sound and the open box at 0 s,
                // the glow at 0.2 s, EndAni at 0.5 s, the boxes swapped for the gift at 1 s, and
                // the gift voice after AudioClip_Gift.length.
                SingleFramework<AudioManager>.Instance.PlayUIAudio(AudioClip_Gift, AudioUIType.basics, 1);

                transform.Find("Canvas/Gift_Box_Open").gameObject.SetActive(true);


                DOVirtual.DelayedCall(0.2f, () => {
                    transform.Find("Canvas/Gift_Box_Guang").gameObject.SetActive(true);

                });

                DOVirtual.DelayedCall(1f, () =>
                {

                    transform.Find("Canvas/Gift_Box_Close").gameObject.SetActive(false);
                    transform.Find("Canvas/Gift_Box_Open").gameObject.SetActive(false);
                    Text_Gift.gameObject.SetActive(true);
                    Img_Gift.gameObject.SetActive(true);

                });

                DOVirtual.DelayedCall(0.5f, EndAni);
                DOVirtual.DelayedCall(AudioClip_Gift.length, () =>
                {
                    SingleFramework<AudioManager>.Instance.PlayUIAudio(e1, AudioUIType.basics, 1);

                });
            };
            // Same handshake as the card path; LoadRewardImage_Gift sets GiftisLoad when the image
            // wins the race.
            if (GiftisLoad)
            {
                GiftCall();
            }
            
        });
    }


    public AudioClip TipClip;

    public AudioClip CanBuyClip;
    public AudioClip ShareAudioClip;

    private void EndAni()
    {

        // YangYang and QiQi appear only for a ratio of at least 0.85 on the study path or 0.9 on
        // the challenge path; KeKe always appears.
        Ani_YangYang.gameObject.SetActive((fillAmount >= 0.85f && !isMonster) || (fillAmount >= 0.9f && isMonster));
        Ani_KeKe.gameObject.SetActive(true);
        Ani_QiQi.gameObject.SetActive((fillAmount >= 0.85f && !isMonster) || (fillAmount >= 0.9f && isMonster));
        // Animations are queued on track 0 with the given delays, so each character plays its
        // sequence and ends looping on an idle or happy clip.
        Ani_KeKe.AnimationState.AddAnimation(0, "shengli", false, 0);
        Ani_KeKe.AnimationState.AddAnimation(0, "idle", true, 1.667f);

        if (Ani_YangYang.gameObject.activeSelf)
        {
            Ani_YangYang.AnimationState.AddAnimation(0, "happy", true, 0);
            Ani_YangYang.AnimationState.AddAnimation(0, "happy jump", false, 0.5f);
            Ani_YangYang.AnimationState.AddAnimation(0, "paishou", false, 0.567f);
            Ani_YangYang.AnimationState.AddAnimation(0, "happy", true, 0.5f);
        }
        if (Ani_QiQi.gameObject.activeSelf)
        {
            Ani_QiQi.AnimationState.AddAnimation(0, "idle-happy", true, 0);
            Ani_QiQi.AnimationState.AddAnimation(0, "jump", false, 0.5f);
            Ani_QiQi.AnimationState.AddAnimation(0, "paishou", false, 0.567f);
            Ani_QiQi.AnimationState.AddAnimation(0, "idle-happy", true, 0.5f);
        }




        // The tape background shows after one second, and only on the study path.
        DOVirtual.DelayedCall(1f, () =>
        {
            Obj_tapeBG.SetActive(!isMonster);
        });

        SingleFramework<DataManager>.Instance.GetKekeLevelData();

        // After four seconds one prompt chain starts: the exchange tip, or GetExChangeInfo when
        // the tip is not shown.
        DOVirtual.DelayedCall(4, () =>
        {
            bool needshow = true;
            float tt = 0;
            DOVirtual.DelayedCall(tt, () => {
                if (needshow)
                {
                    // The "ExChange_Tip" counter is stored in preferences, so this tip shows at
                    // most three times across sessions, and only once MainManager reports
                    // isUpdateOver.
                    int count = PreferencesFactory.GetInt("ExChange_Tip", 0);

                    if (count < 3 && SingleFramework<MainManager>.Instance.isUpdateOver)
                        {
                            count++;
                            PreferencesFactory.SetInt("ExChange_Tip", count);
                            ExChange_Tip.SetActive(true);
                            SingleFramework<AudioManager>.Instance.PlayUIAudio(TipClip, AudioUIType.basics, 1);
                            // The tip hides after five seconds. On the study path the share prompt
                            // then plays, and after it the finger guide and JieSuanBestTime
                            // follow; on the challenge path nothing further follows.
                            DOVirtual.DelayedCall(5, () => {
                                ExChange_Tip.SetActive(false);
                                if (!isMonster)
                                {
                                    SingleFramework<AudioManager>.Instance.PlayUIAudio(ShareAudioClip, AudioUIType.basics, 1);
                                    DOVirtual.DelayedCall(ShareAudioClip.length, () => {
                                        transform.Find("Canvas/Btn_share/fingerGuide").gameObject.SetActive(true);
                                        JieSuanBestTime();
                                    });
                                }

                            });

                        }
                        else
                        {
                            // Runs when the counter has reached three or isUpdateOver is false; in
                            // the second case GetExChangeInfo returns at once.
                            GetExChangeInfo();
                        }
                    
                }
            });
        });


    }

    private void SetStudyLevel(float count)
    {
        // Unlocks the next world when one exists, unless the "Sunflower" preference is non-zero.
        if (Singleton<GameManager>.Instance.Worlds.GetNextItem() != null)
        {
            if (PreferencesFactory.GetInt("Sunflower", 0) == 0)
                Singleton<GameManager>.Instance.Worlds.GetNextItem().IsUnlocked = true;
        }

        PreferencesFactory.Save();

        // Called before SetEnergyCount so the card image request is already out when CardAniBeign
        // builds CardCall.
        InitCardInfo();

        SetEnergyCount(count);

    }

    private void SetChallengeLevel(float count)
    {
        // Same ordering on the challenge path: the gift image request starts before the gift
        // animation.
        InitGiftInfo();
        SetEnergyCount(count);
    }

    public  void CloseOver()
    {
        // The flag must be set before deactivating, because OnDisable reads it to choose where to
        // go.
        Global.isFastOpenIsland = true;
        this.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // The global flag sends the player to the hall through the loading scene; otherwise the
        // normal next step runs. The flag is not cleared here.
        if (Global.isFastOpenIsland)
        {
            ToolKit.loadName = "Teacher_Hall";
            GlobalFunManager.isPartToWorld = false;
            SceneManager.LoadScene("loading");
        }
        else
        {
            nextScene();
        }
    }

    private void nextScene()
    {
        // Stops any voice prompt still playing from this screen before the next panel opens.
        SingleFramework<AudioManager>.Instance.StopUIAudio();
        if (isMonster)
        {
            // CurrentClassType 2 opens NewContinuePanel; any other value opens OverPanelUI.
            if (Global.userInfo.CurrentClassType == 2)
            {
                SingleFrameworkWithPrefab<NewContinuePanel>.simpleShow();
            }
            else
            {
                SingleFrameworkWithPrefab<OverPanelUI>.simpleShow();    
            }
        }
        else
        {
            CustomLevel can = (CustomLevel)Singleton<GameManager>.Instance.Levels.Selected;
            // Non-challenge levels only open a panel when the selected level is in 魔数总结_2; all
            // others jump into that section through GotoXiaoJie.
            if (can.belongToScollViewIndex == BelongToScollView.魔数总结_2)
            {
                if (Global.userInfo.CurrentClassType == 2)
                {
                    SingleFrameworkWithPrefab<NewContinuePanel>.simpleShow();
                }
                else
                {
                    SingleFrameworkWithPrefab<OverPanelUI>.simpleShow();
                }
            }
            else
            {
                GotoXiaoJie();
            }
        }
    }

    private void GotoXiaoJie()
    {
        // Marks the current level complete, then loads the selected world's 魔数总结_2 level through
        // the loading scene.
        GameHelper.ProcessCurrentLevelComplete(showWin: false);
        for (int i = 0; i < Singleton<GameManager>.Instance.Worlds.Selected.Levels.Items.Length; i++)
        {
            CustomLevel custom = (CustomLevel)Singleton<GameManager>.Instance.Worlds.Selected.Levels.Items[i];
            // The loop has no break, so every matching level goes through these steps, and with
            // several matches the last one ends up Selected.
            if (custom.belongToScollViewIndex == BelongToScollView.魔数总结_2)
            {
                ToolKit.loadName = custom.firstscenename;
                Singleton<GameManager>.Instance.Levels.Selected = custom;
                custom.Watched = true;
                SceneManager.LoadScene("loading");
            }
        }
    }
 
    /// <summary>
    /// 初始化当前的卡片信息
    /// </summary>
    private void InitCardInfo()
    {
        // Card id from the world number, e.g. number 12 gives "KP_12".
        string curCardId = "KP_" + selected.number;
        GameHelper.ProcessCurrentLevelComplete(showWin: false);
        Singleton<GameManager>.Instance.CompleteGourse();
        // CardSum is a comma-terminated list; matching with the trailing comma stops "KP_1" from
        // matching inside "KP_12,", and an id already present is not added again.
        if (!Singleton<GameManager>.Instance.Player.CardSum.Contains(curCardId + ","))
        {
            Singleton<GameManager>.Instance.Player.CardSum += curCardId + ",";
        }
        // Writes the updated player fields to preferences before saving.
        Singleton<GameManager>.Instance.Player.UpdatePlayerPrefs();
        PreferencesFactory.Save();

        LoadRewardImage_Card();

    }

    /// <summary>
    /// 加载图片
    /// </summary>
    private void LoadRewardImage_Card()
    {
        SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, selected.cardimage, (e) =>
        {

            if (e != null)
            {
                // Builds a sprite covering the whole downloaded texture. When the download returns
                // null nothing here runs, so the card reveal never fires.
                Sprite sprite = Sprite.Create(e, new Rect(0, 0, e.width, e.height), Vector2.zero);
                Img_Card.sprite = sprite;
                // CardCall is non-null only when the sounds finished first; otherwise the flag
                // tells CardAniBeign to run the reveal itself.
                if (CardCall != null)
                {
                    CardCall();
                }
                else
                {
                    CardisLoad = true;
                }
            }
        }, this.gameObject);
    }


    Action CardCall = null;
    private bool CardisLoad =false;

    /// <summary>
    /// Local path of the rendered share picture; an empty value means rendering failed.
    /// </summary>
    private string imgPath = string.Empty;

    /// <summary>
    /// 分享
    /// </summary>
    public void ShareCard()
    {
        // NewCardShareUI renders the card inside a coroutine and returns the path. An empty path
        // plays the error tip; otherwise the picture is shared to WeChat Moments.
        StartCoroutine(SingleFrameworkWithPrefab<NewCardShareUI>.Instance.OutputRt((e) =>
        {
            imgPath = e;
            if (imgPath == string.Empty)
            {
                SingleFramework<AudioManager>.Instance.PlayUIAudio(ShareErrTip2, AudioUIType.basics, 1);
            }
            else
            {
                NewShareTask(PlatformType.WeChatMoments);
            }

        }));
    }
    private void ShareTask(PlatformType plantform = PlatformType.WeChat)
    {
        ToolKit.UM_Event("fenxiangkapian");
        StopShareAudioTip();
        ShareContent content = new ShareContent();

        content.SetImageUrl("http://wap.app.example/share89.png");
        int num = Global.GetUserCreateDays();
        string time = num.ToString();
        string ss = string.Format("在魔数精灵可可学习第{0}天，宝贝今天掌握了“{1}”，思维能力又提升了！", time, selected.name);

        if (share_title != string.Empty)
        {
            JsonData jd = null;
            CustomWorld world = Singleton<GameManager>.Instance.Worlds.Selected as CustomWorld;
            jd = SingleFramework<DataManager>.Instance.GetCardInfoById(world.id);
            string[] arrs = jd["siwei"].ToString().Split(',');

            ss = share_title;
            ss = ss.Replace("{A}", time);
            ss = ss.Replace("{B}", Global.userInfo.Name == string.Empty ? "宝贝" : Global.userInfo.Name);
            ss = ss.Replace("{C}", selected.name);
            ss = ss.Replace("{D}", arrs.Length.ToString());
            ss = ss.Replace("{E}", level_Name);
        }

        content.SetTitle(ss);
        content.SetText("5-8岁儿童数学思维训练专家，情景代入式课程，每课10分钟，轻松学数学。");// 描述

        string url = string.Format("http://test.app.example/new-card/{0}?userId={1}&price_id={2}", Singleton<GameManager>.Instance.Worlds.Selected.number, Global.userInfo.UID, ToolKit.GetBookId(Global.userInfo.StudyStage));
        content.SetTitleUrl(url);
        content.SetSiteUrl(url);
        content.SetUrl(url);
        content.SetShareType(ContentType.Webpage);
        Global.shareSDK.ShareContent(plantform, content);
    }

    /// <summary>
    /// Share cooldown in seconds; Update lowers it every frame.
    /// </summary>
    float timer;
    private void NewShareTask(PlatformType plantform = PlatformType.WeChat)
    {
        // Allows a share only once the timer has gone below zero and then blocks for two seconds,
        // so repeated taps start at most one upload every two seconds.
        if (timer >= 0)
        {
            return;
        }
        timer = 2;
        ToolKit.UM_Event("fenxiangkapian");
        StopShareAudioTip();
        // The upload name joins the network time and the user id, e.g. "<time>_<UID>.jpg", so each
        // share gets its own file.
        string strname = ToolKit.ConvertDateTimeToInt(SingleFramework<NetTimeManager>.Instance.NetNowTime) +"_"+ Global.userInfo.UID + ".jpg";
        SingleFramework<DataManager>.Instance.UpLoadQiNiuPic(imgPath, strname, (int e) => {
            // Any result code below 400 counts as a successful upload, and the image is then
            // shared from the same "sharepic/" folder it was uploaded to.
            if (e < 400)
            {
                ToolKit.UM_Event("fenxiangkapian");
                ShareContent content = new ShareContent();
                content.SetImageUrl(Http.PicPrefix + "/sharepic/" + strname);
                content.SetShareType(ContentType.Image);
                Global.shareSDK.ShareContent(plantform, content);
            }
            else
            {
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("网络异常", 1.5f);
            }
        }, "sharepic/");
    }


    private void Update()
    {
        // Keeps counting down without a floor; NewShareTask only tests whether the value is
        // negative.
        timer -= Time.deltaTime;
    }
    

    //分享的回调方法
    //参数repID表示当前分享任务的ID，可以判断分享任务之间的区别
    //state表示分享的状态Success表示成功，Fail表示失败，Cancel表示取消，Begin表示开始
    //参数type表示分享平台类型
    //参数response表示带回的私有数据
    private void OnShareResultHandler(int repID,
	ResponseState state, PlatformType type, Hashtable response)
    {
        // Only Success triggers server work: the energy request and a separate share-log request
        // run as two independent coroutines.
        if (state == ResponseState.Success)
        {
            Debug.Log("分享成功");
            Hashtable ht = new Hashtable();
            ht.Add("user_id" , Global.userInfo.UID);
            ht.Add("chapter", Singleton<GameManager>.Instance.Worlds.Selected.number.ToString());

            StartCoroutine(ToolKit.PostHttp(Http.moshu_energy, ht, request1 => {
                if (request1.responseCode == 200)
                {
                    JsonData jd = JsonMapper.ToObject(request1.downloadHandler.text);
                    if (jd["code"].ToString() == "200")
                    {
                        // The server's new_energy value replaces the world's ShareScore and is
                        // shown as a tip, but only when both the HTTP status and the body code are
                        // 200.
                        Singleton<GameManager>.Instance.Worlds.Selected.ShareScore = int.Parse(jd["data"]["new_energy"].ToString());
                        SingleFrameworkWithPrefab<ShowTip>.Instance.ShareBackNum(int.Parse(jd["data"]["new_energy"].ToString()));
                    }
                }
                // Saves preferences whether or not the energy request succeeded.
                PreferencesFactory.Save();
            }));
            Hashtable ht1 = new Hashtable();
            ht1.Add("page", "App_卡片分享");
            StartCoroutine(ToolKit.PostHttp(Http.shareLog, ht1, request1 => {}));
        }
        else if (state == ResponseState.Fail)
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowMessageDelayHide("微信分享失败", 2f);
        }
        else if (state == ResponseState.Cancel)
        {
        
        }
    }
    private void StopShareAudioTip()
    {
        // Stops prompts from this screen so they do not overlap the share flow.
        SingleFramework<AudioManager>.Instance.StopUIAudio();
    }


    private string rewardName;
    private AudioClip rewardClip;

    /// <summary>
    /// 初始化当前的奖励信息
    /// </summary>
    private void InitGiftInfo()
    {

        // Gift id from the world number, e.g. number 12 gives "TB_12", added to the
        // comma-terminated GiftSum list once, in the same way as the card ids.
        rewardName = "TB_" + Singleton<GameManager>.Instance.Worlds.Selected.number;

        if (!Singleton<GameManager>.Instance.Player.GiftSum.Contains(rewardName + ","))
        {
            Singleton<GameManager>.Instance.Player.GiftSum += rewardName + ",";
        }
        Singleton<GameManager>.Instance.Player.UpdatePlayerPrefs();

        PreferencesFactory.Save();
        // Progress is sent to the server after the local save.
        SingleFramework<DataManager>.Instance.PostUserProgress();//上传进度

        LoadRewardImage_Gift();

    }


    /// <summary>
    /// 加载图片
    /// </summary>
    private void LoadRewardImage_Gift()
    {
        // Same handshake as LoadRewardImage_Card, using GiftCall and GiftisLoad.
        SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, selected.giftimage.ToString(), (e) =>
         {
             if (e != null)
             {
                 Sprite sprite = Sprite.Create(e, new Rect(0, 0, e.width, e.height), Vector2.zero);
                 Img_Gift.sprite = sprite;
                 if (GiftCall != null)
                 {
                     GiftCall();
                 }
                 else
                 {
                     GiftisLoad = true;
                 }
             }
         }, this.gameObject);
        
    }

    public Image Img_Gift;
    public Text Text_Gift;

    Action GiftCall = null;
    bool GiftisLoad = false;

    void GetExChangeInfo()
    {
        // Until MainManager reports isUpdateOver this does nothing, so neither the exchange tip
        // nor the share prompt appears.
        if (!SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            return;
        }

        // Skipped while the first exchange tip is still on screen.
        if (!ExChange_Tip.activeSelf)
        {
            if (GiftTipData != null && GiftTipData.Count > 0)
            {
                // The newest entry's id is compared with the stored "Card_ECGTip" and then saved,
                // so each newest entry is announced only once.
                if (GiftTipData[GiftTipData.Count - 1]["id"].ToString() != PreferencesFactory.GetString("Card_ECGTip"))
                {
                    PreferencesFactory.SetString("Card_ECGTip", GiftTipData[GiftTipData.Count - 1]["id"].ToString());
                    ExChange_Tip1.SetActive(true);
                    RectTransform RawPre = ExChange_Tip1.transform.Find("RawPre").gameObject.GetComponent<RectTransform>();
                    // Shifts the image row by entry count so the shown images stay centred: one
                    // gives x 5.4, two give -51, three give -114.7, and four or more give -166.7.
                    if (GiftTipData.Count >= 4)
                    {
                        RawPre.anchoredPosition = new Vector3(-166.7f, -28, 0);
                    }
                    else if (GiftTipData.Count == 3)
                    {
                        RawPre.anchoredPosition = new Vector3(-114.7f, -28, 0);
                    }
                    else if (GiftTipData.Count == 2)
                    {
                        RawPre.anchoredPosition = new Vector3(-51.0f, -28, 0);
                    }
                    else if (GiftTipData.Count == 1)
                    {
                        RawPre.anchoredPosition = new Vector3(5.4f, -28, 0);
                    }
                    // Four slots, with slot i showing entry Count − 1 − i so the newest comes
                    // first. For example, two entries fill slot 0 from entry 1 and slot 1 from
                    // entry 0, and slots 2 and 3 are hidden.
                    for (int i = 0; i < 4; i++)
                    {
                        // A copy of i for the async callback, so each callback fills its own slot
                        // and not the last value of the loop.
                        int ii = i;
                        int index = GiftTipData.Count - i - 1;
                        if (index >= 0)
                        {
                            SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, GiftTipData[index]["gift_image"].ToString(), (e) =>
                            {
                                RawImage RawImage = RawPre.transform.Find("RawImage" + ii).gameObject.GetComponent<RawImage>();
                                RawImage.texture = e;
                                RawImage.gameObject.SetActive(true);
                            }, this.gameObject);
                        }
                        else
                        {
                            RawPre.transform.Find("RawImage" + ii).gameObject.SetActive(false);
                        }
                    }
                    SingleFramework<AudioManager>.Instance.PlayUIAudio(CanBuyClip, AudioUIType.basics, 1);
                    // The tip hides after the clip, and JieSuanBestTime follows; the share prompt
                    // is not played on this path.
                    DOVirtual.DelayedCall(CanBuyClip.length, () =>
                    {
                        ExChange_Tip1.SetActive(false);
                        JieSuanBestTime();
                    });
                }
                else
                {
                    ExChangeOver();
                }
            }
            else
            {
                ExChangeOver();
            }
        }
    }
    void ExChangeOver()
    {
        // The study path plays the share prompt, then the finger guide and JieSuanBestTime. The
        // challenge path only shows the add-class image for three seconds, when student_learn is
        // below 3.
        if (!isMonster)
        {
            SingleFramework<AudioManager>.Instance.PlayUIAudio(ShareAudioClip, AudioUIType.basics, 1);
            DOVirtual.DelayedCall(ShareAudioClip.length, () => {
                transform.Find("Canvas/Btn_share/fingerGuide").gameObject.SetActive(true);
                JieSuanBestTime();
            });
        }
        else if (SingleFramework<DataManager>.Instance.student_learn < 3)
        {
            transform.Find("Canvas/Image_AddClass").gameObject.SetActive(true);
            DOVirtual.DelayedCall(3, () => {
                transform.Find("Canvas/Image_AddClass").gameObject.SetActive(false);
            });
        }
    }
    void JieSuanBestTime()
    {
        // Shows the add-class image for three seconds when student_learn is below 3.
        if (SingleFramework<DataManager>.Instance.student_learn < 3)
        {
            transform.Find("Canvas/Image_AddClass").gameObject.SetActive(true);
            DOVirtual.DelayedCall(3, () => {
                transform.Find("Canvas/Image_AddClass").gameObject.SetActive(false);
            });
        }
        if (ToolKit.PartShowType == LevelAbType.主线课程)
        {
            CustomWorld world = Singleton<GameManager>.Instance.Worlds.Selected as CustomWorld;
            float t1 = world.LevelTimeTargetTotal;
            float t2 = world.LevelTimeMaxTargetTotal;
            float best = world.LevelBestTimeTotal;
            // For 主线课程 only, a world best total above zero and below the target total sets
            // TimeBestScore to 5 and shows the time bonus.
            if (best > 0 && best < t1)
            {
                transform.Find("Canvas/ImageTimeAdd").gameObject.SetActive(true);
                world.TimeBestScore = 5;
            }
        }
    }
}
