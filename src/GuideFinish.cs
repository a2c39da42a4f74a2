/*
 * On start, reveals two images by fill and then fades in the text, one after another.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GuideFinish : MonoBehaviour
{
    public Image Image1;
    public Image Image2;
    public Text Text1;

    // Start is called before the first frame update
    void Start()
    {
        Image1.DOFillAmount(1, 0.5f);
        DOVirtual.DelayedCall(0.5f, () =>
        {
            Image2.DOFillAmount(1, 0.5f);
        });
        // One second matches both half-second fills, so the fade begins as Image2 finishes.
        DOVirtual.DelayedCall(1f, () =>
        {
            Text1.DOFade(1f, 0.5f);
        });
    }
}
