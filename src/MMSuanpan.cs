/*
 * Runs an abacus quiz round: Restartquestion takes or picks a number, shows it, plays prompts and
 * splits it into targets for the two bead managers on mHome. Submit checks suanpanS first and
 * checks suanpanS_Shiwei only if that passes; any failure goes to Wrong, and a double success goes
 * to Right. canClick stays false from submit until the feedback finishes. btn_keke starts a new
 * question only after a correct answer's animation has ended.
 */
using DG.Tweening;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class MMSuanpan : MonoBehaviour
{
    private static MMSuanpan _instance;

    public AudioClip[] clips;
    public AudioSource audioSource;

    MMHome mHome;

    Button btn_keke;
    Button btn_submit;
    Text txt_question;
    int rightCount;
    bool canClick = true;
    bool isQuestionOver = false;
    Transform _suanPanGroup;
    private Vector3 shakeV3 = new Vector3(60, 30, 1);

    public static MMSuanpan instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<MMSuanpan>();
            return _instance;
        }
    }

    /// <summary>
    /// Picks the wrong-answer clip as clips[wrongtype + 1]; Wrong cycles it 1, 2, 1, so clips[2]
    /// and clips[3] alternate.
    /// </summary>
    int wrongtype = 1;

    private void Awake()
    {
        btn_keke = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_keke");
        btn_submit = GameObjectHelper.GetChildComponentOnNamedGameObject<Button>(gameObject, "btn_submit");
        txt_question = GameObjectHelper.GetChildComponentOnNamedGameObject<Text>(gameObject, "txt_question");
        panel =  GameObjectHelper.GetChildNamedGameObject(gameObject, "questionPanel");
        rightBg = GameObjectHelper.GetChildNamedGameObject(panel, "rightBg");
        wrongBg = GameObjectHelper.GetChildNamedGameObject(panel, "wrongBg");
        ImageMask = transform.Find("ImageMask").gameObject;
        panel.SetActive(false);
        U.L(panel,rightBg,wrongBg);
        mHome = FindObjectOfType<MMHome>();
        btn_submit.onClick.AddListener(() =>
        {
            if (!canClick) return;
            canClick = false;
            // Callbacks are only set when empty, so an installed handler is kept; Right and Wrong
            // clear all four after each check, so the next submit installs them again.
            if (mHome.suanpanS.CallBack_SuccessOfTask == null)
                mHome.suanpanS.CallBack_SuccessOfTask = () =>
                {
                    Right_Ge();
                };
            if (mHome.suanpanS.CallBack_FailOfTask == null)
                mHome.suanpanS.CallBack_FailOfTask = () =>
                {
                    Wrong();
                };
            mHome.suanpanS.CheckSuccessOrFial();
        });
        btn_keke.onClick.AddListener(() =>
        {
            // isQuestionOver becomes true only at the end of Right, so this button does nothing
            // while a question is open or after a wrong answer.
            if (!canClick || !isQuestionOver) return;
            Restartquestion();
        });
    }
  

    private void OnEnable()
    {
        // Game time runs at full speed while this object is enabled and at half speed after it is
        // disabled.
        Time.timeScale = 1;
    }

    private void OnDisable()
    {
        Time.timeScale = 0.5f;
    }

    public void Restartquestion(int tmp = -1)
    {
        // Range with int bounds excludes the upper one, so a random question is 1 to 40.
        if (tmp == -1) tmp = UnityEngine.Random.Range(1, 41);
        isQuestionOver = false;
        panel.SetActive(true);
        wrongBg.SetActive(false);
        rightBg.SetActive(false);
        ImageMask.SetActive(true);
        PlayAudio(mHome.clips[59]);
        // The mask blocks input until the first clip ends and ReadNumber_New reports completion;
        // the second clip then plays.
        DOVirtual.DelayedCall(mHome.clips[59].length, () =>
        {
            SingleFramework<DataManager>.Instance.ReadNumber_New(tmp, () =>
            {
                ImageMask.SetActive(false);
                PlayAudio(mHome.clips[63]);   
            });
        });
        txt_question.text = tmp.ToString();
        Debug.Log("tmp:..."+tmp);
        // Splits the number into ones for suanpanS and tens for suanpanS_Shiwei, so 27 gives 7 and
        // 2; 9 takes the else branch but still gives 9 and 0.
        if (tmp < 9)
        {
            mHome.suanpanS.targetCalculateNumber = tmp;
            mHome.suanpanS_Shiwei.targetCalculateNumber = 0;
        }
        else
        {
            mHome.suanpanS.targetCalculateNumber = tmp % 10;
            mHome.suanpanS_Shiwei.targetCalculateNumber = tmp / 10;
        }
    }

    /// <summary>
    /// Reached only when suanpanS passed its check; the second manager's result decides between
    /// Right and Wrong.
    /// </summary>
    void Right_Ge()
    {
        if (mHome.suanpanS_Shiwei.CallBack_SuccessOfTask == null)
            mHome.suanpanS_Shiwei.CallBack_SuccessOfTask = () =>
               {
                   Right();
               };
        if (mHome.suanpanS_Shiwei.CallBack_FailOfTask == null)
            mHome.suanpanS_Shiwei.CallBack_FailOfTask = () =>
               {
                   Wrong();
               };
        mHome.suanpanS_Shiwei.CheckSuccessOrFial();
    }

    void Right()
    {
        _suanPanGroup = mHome.suanpanS.transform.parent;
        mHome.suanpanS.CallBack_FailOfTask = null;
        mHome.suanpanS.CallBack_SuccessOfTask = null;
        mHome.suanpanS_Shiwei.CallBack_FailOfTask = null;
        mHome.suanpanS_Shiwei.CallBack_SuccessOfTask = null;
        rightBg.SetActive(true);
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[1],1,1);
        mHome.suanpanS.targetCalculateNumber = -1; //让目标值设置为-1,防止作弊输入
        mHome.suanpanS_Shiwei.targetCalculateNumber = 0;
        rightCount++;
        // DOComplete finishes any tweens still running on the group, so the shake and the rotation
        // chain start from settled values.
        _suanPanGroup.DOComplete();
        _suanPanGroup.DOShakePosition(1, shakeV3);
        _suanPanGroup.DOLocalRotate(new Vector3(0, 0, 15), 0.3f).OnComplete(() => {

            _suanPanGroup.DOLocalRotate(new Vector3(0, 0, -15), 0.5f).OnComplete(() => {

                _suanPanGroup.DOLocalRotate(Vector3.zero, 0.2f).OnComplete(() => {

                    // This runs after the 0.3 + 0.5 + 0.2 second rotation chain, when mHome may
                    // already have been destroyed.
                    if (mHome == null) return;
                    mHome.suanpanS.RestMathsBead();
                    mHome.suanpanS_Shiwei.RestMathsBead();
                    panel.SetActive(false);

                    // The first three correct answers play clips[0] and unlock input after its
                    // length; later ones unlock at once.
                    if (rightCount <= 3)
                    {
                        PlayAudio(clips[0]);
                        DOVirtual.DelayedCall(clips[0].length, () =>
                        {
                            canClick = true;
                            isQuestionOver = true;
                        });
                    }
                    else
                    {
                        canClick = true;
                        isQuestionOver = true;
                    }
                    rightBg.SetActive(false);
                });
            });
        });
    }
    
    void Wrong()
    {
        mHome.suanpanS.CallBack_FailOfTask = null;
        mHome.suanpanS.CallBack_SuccessOfTask = null;
        mHome.suanpanS_Shiwei.CallBack_FailOfTask = null;
        mHome.suanpanS_Shiwei.CallBack_SuccessOfTask = null;

        wrongBg.SetActive(true);
        GameManager.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2],1,1);
        PlayAudio(clips[wrongtype + 1]);
        // Input stays locked and the beads keep the wrong answer until the chosen clip has played;
        // then both bead sets reset.
        DOVirtual.DelayedCall(clips[wrongtype + 1].length, () => {
            canClick = true;
            wrongBg.SetActive(false);

            mHome.suanpanS.RestMathsBead();
            mHome.suanpanS_Shiwei.RestMathsBead();
            wrongtype++;
            if (wrongtype >= 3)
            {
                wrongtype = 1;
            }
        });
    }
  
    /// <summary>
    /// Stops whatever is playing before switching clips, and returns the clip length in seconds, or
    /// 0 for a null clip.
    /// </summary>
    private float PlayAudio(AudioClip _clip)
    {
        if (_clip != null)
        {
            audioSource.Stop();
            audioSource.clip = _clip;
            audioSource.Play();
            return _clip.length;
        }
        else
        {
            return 0f;
        }
    }
}
