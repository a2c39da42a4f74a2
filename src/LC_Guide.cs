/*
 * Runs the first-time guide: a mascot greets the player through timed tips and a voice clip, then
 * lets them pick a boy or girl character and hands off to the room. Init builds the two preview
 * characters and wires pointer-down handlers, and m_canClick holds the enter and finish buttons
 * back until the current voice clip has had time to finish. Picking a sex writes it into
 * LC_PersistentData.Instance.SelfInfo. Finishing reclaims the previews, initialises room 0,
 * announces the player and removes this object.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using UnityEngine.UI;
using GameFramework.GameStructure;

public class LC_Guide : SingleFrameworkWithPrefab<LC_Guide>
{
    /// <summary>
    /// Indexed by step: 0 greeting, 1 selection prompt, 2 boy choice, 3 girl choice, so the array
    /// needs at least four clips.
    /// </summary>
    [SerializeField] private AudioClip[] m_clips;

    [SerializeField] private Text m_txt_tip;

    [SerializeField] private SkeletonGraphic m_ani_keke;

    [SerializeField] private Transform m_btn_enter;

    [SerializeField] private Transform m_select;
    [SerializeField] private Transform m_boy;
    [SerializeField] private Transform m_girl;

    [SerializeField] private Transform m_btn_select;

    [SerializeField] private Transform m_finger;

    [SerializeField] private SkeletonGraphic ani_light;

    private bool m_canClick;

    private LC_Character m_boyC;
    private LC_Character m_girlC;

    /// <summary>
    /// Starts as Boy, so tapping Boy before any other choice returns early, with no audio and no
    /// move of the light.
    /// </summary>
    private Sex_Type defualtSex = Sex_Type.Boy;

    public override void Init()
    {
        InitComponent();

        BindingEvent();

        m_txt_tip.text = "小朋友你好\n我是可可";

        // The tip changes at 2.8 s and again 3 s later (5.8 s in all), on unscaled time and apart
        // from the greeting clip's length.
        DOVirtual.DelayedCall(2.8f, () =>
        {
            m_txt_tip.text = "欢迎来到口算\n酷跑游乐园";

            DOVirtual.DelayedCall(3f, () => { m_txt_tip.text = "点击这里\n开始游戏吧"; }, true);
        }, true);

        GameManager.Instance.PlayEffect(m_clips[0], 1, 1);

        // Enter stays blocked and the finger hint hidden until the greeting clip has had time to
        // finish.
        DOVirtual.DelayedCall(m_clips[0].length, () =>
        {
            m_canClick = true;

            m_finger.gameObject.SetActive(true);

            m_ani_keke.AnimationState.SetAnimation(0, "idle", true);
        });

        // Zero scale hides the selection light until Enter shows it at 0.6.
        ani_light.transform.localScale = Vector3.zero;
    }

    private void InitComponent()
    {
        var boyParent = m_boy.Find("character");
        var girlParent = m_girl.Find("character");

        m_boyC = InitCharacter(Sex_Type.Boy, boyParent);
        m_girlC = InitCharacter(Sex_Type.Girl, girlParent);
    }

    /// <summary>
    /// Fetches character 0 of the given sex in its idle state from the game hall and seats it at
    /// the parent's origin at unit scale.
    /// </summary>
    private LC_Character InitCharacter(Sex_Type _sex, Transform _characterParent)
    {
        var result = LC_GameHall.Instance.GetCharacter(0, _sex, "idle");

        result.transform.parent = _characterParent;
        result.transform.localPosition = Vector3.zero;
        result.transform.localScale = Vector3.one;

        return result;
    }

    private void BindingEvent()
    {
        // All four handlers fire on pointer down; only Enter and the finish button check
        // m_canClick.
        C_EventTrigger.Add_PointEvent(m_btn_enter.gameObject, C_TriggerType_Point.PointerDown,
            p => { Btn_Enter_OnClick(); });

        C_EventTrigger.Add_PointEvent(m_boy.Find("btn").gameObject, C_TriggerType_Point.PointerDown,
            p => { Btn_SelectSex_OnClick(Sex_Type.Boy); });

        C_EventTrigger.Add_PointEvent(m_girl.Find("btn").gameObject, C_TriggerType_Point.PointerDown,
            p => { Btn_SelectSex_OnClick(Sex_Type.Girl); });

        C_EventTrigger.Add_PointEvent(m_btn_select.gameObject, C_TriggerType_Point.PointerDown,
            p => { Btn_Over_OnClick(); });
    }

    private void Btn_SelectSex_OnClick(Sex_Type _sex)
    {
        if (defualtSex == _sex)
            return;
        defualtSex = _sex;

        Transform parent;
        AudioClip clip;

        if (_sex == Sex_Type.Boy)
        {
            parent = m_boy;
            clip = m_clips[2];
        }
        else
        {
            parent = m_girl;
            clip = m_clips[3];
        }

        SingleFramework<AudioManager>.Instance.PlayUIAudio(clip, AudioUIType.basics);

        // The light moves under the chosen option, plays its appear animation once, then loops
        // idle.
        ani_light.transform.SetParent(parent);
        ani_light.transform.localPosition = new Vector3(0, -43);

        ani_light.AnimationState.SetAnimation(0, "chuxian", false);
        ani_light.AnimationState.AddAnimation(0, "idle", true, 0);

        LC_PersistentData.Instance.SelfInfo.sex = _sex;
    }

    private void Btn_Enter_OnClick()
    {
        if (!m_canClick)
            return;

        m_btn_enter.gameObject.SetActive(false);
        m_select.gameObject.SetActive(true);

        // Stays cleared until the prompt clip ends, which also keeps the finish button inert
        // during the prompt.
        m_canClick = false;

        m_ani_keke.AnimationState.SetAnimation(0, "talk2", true);

        ani_light.transform.localScale = Vector3.one * 0.6f;

        m_txt_tip.text = "请选择\n一个角色";

        SingleFramework<AudioManager>.Instance.PlayUIAudio(m_clips[1], () =>
        {
            m_canClick = true;

            m_ani_keke.AnimationState.SetAnimation(0, "idle", true);

            // Syncs the stored sex with defualtSex, in case it was changed earlier.
            LC_PersistentData.Instance.SelfInfo.sex = defualtSex;
        });
    }

    private void Btn_Over_OnClick()
    {
        if (!m_canClick)
            return;

        LC_PersistentData.Instance.Guide = 1;

        // Unity's object bool test skips previews that are null or already destroyed.
        if (m_boyC)
        {
            LC_GameHall.Instance.ReclaimCharacter(m_boyC);
        }

        if (m_girlC)
        {
            LC_GameHall.Instance.ReclaimCharacter(m_girlC);
        }

        LC_Room.Instance.InitRoom(0, true);

        SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_PlayerJoin(LC_PersistentData.Instance.SelfInfo));

        // Hidden at once, the object is destroyed half a second later.
        this.gameObject.SetActive(false);

        Destroy(this.gameObject, 0.5f);
    }
}
