/*
 * Shows a tool tip panel only when ToolKit.isWorldFirstPlay() returns true. It plays the voice
 * clip, bounces the icon up to full scale, then grows the tip image and pulses the icon, and hides
 * the panel once the clip's length has passed.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using UnityEngine;

public class GuideKitTip : MonoBehaviour
{

    public Transform GuidToolKit;  //工具提示界面
    public AudioClip audioClip;   //音频

    private Transform _Icon;
    private const string _str_icon = "Icon";

    private Transform _tips;
    private const string _str_tips = "Image";

    private void Awake()
    {
        // The children named Icon and Image are looked up in Awake, so both must exist before
        // Start runs the guide.
        _Icon = GuidToolKit.Find(_str_icon);
        _tips = GuidToolKit.Find(_str_tips);
    }
    // Use this for initialization
    void Start()
    {
        if (!ToolKit.isWorldFirstPlay())
        {
            return;
        }
        ToolKitGuide();
    }

    //工具指引
    void ToolKitGuide()
    {
        // Without a clip there is no length to time the hiding by, so the guide is skipped.
        if (audioClip == null)
        {
            return;
        }
        GuidToolKit.gameObject.SetActive(true);
        GameManager.Instance.PlayEffect(audioClip, 1f, 1f);
        _Icon.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            _tips.DOScale(Vector3.one, 1f).SetEase(Ease.OutBack);
            _Icon.DOScale(Vector3.one * 1.25f, 1f).SetLoops(-1, LoopType.Yoyo); ;

        });
        // Hiding is timed by the clip, so a 3 second clip keeps the panel up for 3 seconds.
        DOVirtual.DelayedCall(audioClip.length, () =>
        {
            GuidToolKit.gameObject.SetActive(false);
        });
    }
}
