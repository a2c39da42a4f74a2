/*
 * Sets both labels of a main-menu toggle and wires its value change. Turning the toggle on shows
 * the static label's parent and hides the dynamic label, and turning it off does the reverse. Each
 * handled change shows a wait tip for half a second, and the callback fires only on an on change.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主菜单 Toggle 扩展
/// </summary>
public class MainToggleTool : MonoBehaviour
{
    public Text Label_S;

    //动态字数文本
    public Text Label_D;

    //文本设置
    public void SetLabel(string text, System.Action<bool> call)
    {
        Label_S.text = text;
        Label_D.text = text;
        gameObject.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool e)
        {
            // An on event is ignored when the static label group is already visible, so the wait
            // tip and the callback do not repeat.
            if (Label_S.gameObject.transform.parent.gameObject.activeSelf && e)
            {
                return;
            }
            Label_S.gameObject.transform.parent.gameObject.SetActive(e);
            Label_D.gameObject.SetActive(!e);
            // The wait tip is closed in the delayed call, after the callback when the toggle
            // turned on with call set.
            SingleFrameworkWithPrefab<ShowTip>.Instance.StartWaiting("请稍候...",null);
            DOVirtual.DelayedCall(0.5f, () =>
            {
                if (call != null && e)
                {
                    call(e);
                }
                SingleFrameworkWithPrefab<ShowTip>.Instance.EndWaiting();
            });
        });

        if (Global.userInfo.FirstStudyStage != string.Empty || !SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            Label_S.gameObject.transform.parent.gameObject.SetActive(gameObject.GetComponent<Toggle>().isOn);
            Label_D.gameObject.SetActive(!gameObject.GetComponent<Toggle>().isOn);
        }
    }
}
