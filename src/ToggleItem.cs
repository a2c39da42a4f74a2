/*
 * Handles a wrong answer on a single numbered toggle: it reports the mistake to LevelManager under
 * the item's number, unticks the toggle, plays the error sound, shakes the item and flashes its
 * error image while input is masked.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;
using UnityEngine.UI;

public class ToggleItem : MonoBehaviour
{
    public int number;
    private Image _imageError;
    private const string _str_ImageError = "image_error";
    private Toggle _toggle;

    void Awake()
    {
        InitInfo();
    }

    private void InitInfo()
    {
        _imageError = transform.Find(_str_ImageError).GetComponent<Image>();
        _toggle = transform.GetComponent<Toggle>();
    }

    public void ErrorTask()
    {
        SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(true, false, false);

        Singleton<LevelManager>.Instance.GetWrong("题目" + number, string.Empty);

        _toggle.isOn = false;
        Singleton<GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_GameItemAudio[2]);
        transform.DOShakePosition(1f, new Vector3(10, 10, 0), 10, 90, false);
        // Four 0.1 s yoyo loops flash the image twice and end on its starting colour, lifting the
        // mask after 0.4 s.
        _imageError.DOColor(new Color32(255, 255, 255, 255), 0.1f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
        {
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.UiMaskImageState(false, false, false);
        });
    }
}
