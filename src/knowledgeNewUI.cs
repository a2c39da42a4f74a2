/*
 * Switches the canvas to a 1920×1080 landscape layout while this knowledge-guide page is enabled
 * and restores the layout when it is disabled. Awake wires the back button to destroy the page and
 * two entry buttons to open other pages, then starts Wave, a repeating shake of those buttons.
 * OnDisable may request portrait again or show a gift pager, then calls InWorldUI on WorldsManager
 * when Instance1 is not null.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public partial class knowledgeNewUI : SingleFrameworkWithPrefab<knowledgeNewUI>
{
    Vector3 vector1;
    Vector3 vector2;
    CanvasScaler canvasScaler;
    Vector2 v2CanvasScale;
    protected override void Awake()
    {
        base.Awake();
        transform.Find("Btn_Back (1)").gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Destroy(gameObject);
        });
        btn1 = transform.Find("Viewport/Content/Image (1)/openBG").gameObject;
        btn1.GetComponent<Button>().onClick.AddListener(() =>
        {
            SingleFrameworkWithPrefab<IntroductionPage>.simpleShow();
        });
        btn2 = transform.Find("Viewport/Content/Image (2)/openBook").gameObject;
        btn2.GetComponent<Button>().onClick.AddListener(() =>
        {
            SingleFrameworkWithPrefab<MMMagicBookPager>.simpleShow(transform.parent);
        });
        Wave();
    }

    void Wave()
    {
        DOVirtual.DelayedCall(1, () =>
        {
            btn1.transform.DOShakePosition(5, new Vector3(20, 3, 0), 0, 5).SetLink(gameObject);
            btn2.transform.DOShakePosition(5, new Vector3(30, 5, 0), 0, 5).SetLink(gameObject);
        }).SetLink(gameObject);

        // Each cycle lasts 6.3 s: the buttons shake from 1 s to 6 s, then the next cycle is
        // scheduled and the buttons snap back to the positions saved in OnEnable. SetLink ends the
        // chain when the page is destroyed.
        DOVirtual.DelayedCall(6.3f, () =>
        {
            Wave();
            btn1.transform.localPosition = vector1;
            btn2.transform.localPosition = vector2;
        }).SetLink(gameObject);
    }
    void OnEnable()
    {
        DOVirtual.DelayedCall(1, () =>
        {
            vector1 = btn1.transform.localPosition;
            vector2 = btn2.transform.localPosition;
        }).SetLink(gameObject);
        canvasScaler = GetComponentInParent<CanvasScaler>();
        // The original reference resolution is kept so OnDisable can restore it and can tell
        // whether the previous layout was portrait, with width 1080.
        v2CanvasScale = canvasScaler.referenceResolution;
        canvasScaler.referenceResolution = new Vector2(1920, 1080);
        Global.SetRequestedLandscapeOrientation();
        Global.BeginPager("知识指南");
    }
    void OnDisable()
    {
        // The gift pager is considered only when this portrait branch is not taken, and its user
        // flag is cleared before the pager is shown.
        if (v2CanvasScale.x == 1080 && Input.deviceOrientation != DeviceOrientation.LandscapeLeft && Input.deviceOrientation != DeviceOrientation.LandscapeRight)
        {
            Global.SetRequestedPortrait();
        }
        else if (Global.userInfo.ShowGiftBox_EndKnowledge && Global.ShowGift_EndKnowledge)
        {
            Global.userInfo.ShowGiftBox_EndKnowledge = false;
            if (SingleFramework<ABManager>.Instance.GetConfigWithName("openwechatui") == null && SingleFramework<MainManager>.Instance.isUpdateOver)
            {
                SingleFrameworkWithPrefab<TeacherGiftPager>.simpleShow(GameObject.FindGameObjectWithTag("MainCanvas").transform);
            }
        }
        Global.ShowGift_EndKnowledge = true;
        canvasScaler.referenceResolution = v2CanvasScale;
        if (SingleFramework<WorldsManager>.Instance1 != null)
        {
            SingleFramework<WorldsManager>.Instance.InWorldUI();
        }
      
    }

}
