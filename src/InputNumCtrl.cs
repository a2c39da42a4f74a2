/*
 * Tracks which input field is selected and highlights it. It uses the selected sprite when
 * distinct selected and normal sprites are set, and an outline colour otherwise. The previous
 * field goes back to normal, and UIMenuControl is told the new current input.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 输入Field上选中挂载
/// </summary>
public partial class InputNumCtrl : MonoBehaviour
{
    public Sprite selected;
    public Sprite normal;
    public Sprite wrong;

    //点击Input_Field
    private InputFieldItem _lastInputItem;

    /// <summary>
    /// Reclicking the field that is already selected does nothing, so no sound plays and no
    /// highlight changes.
    /// </summary>
    public void OnInputClick(GameObject _currentObj)
    {
        InputFieldItem _currentItem = _currentObj.GetComponent<InputFieldItem>();
        if (this._lastInputItem != _currentItem)
        {
            GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.PlayEffect(SingleFrameworkWithPrefab<ListAudioControl>.Instance.list_EffectsAudio[2], 1, 1);

            if ((selected != normal) && selected != null && normal != null)
            {
                _currentItem.image.overrideSprite = selected;
            }
            else
            {
                Debug.Log(_currentItem.outLine);
                if (_currentItem.outLine != null)
                    _currentItem.outLine.effectColor = new Color32(0, 60, 255, 160);
            }
            if (_lastInputItem != null)
            {
                // Only selected and normal are compared here, so with one sprite missing the
                // previous field may get the normal sprite even though the current one got an
                // outline.
                if ((selected != normal))
                {
                    _lastInputItem.image.overrideSprite = normal;
                }
                else
                {
                    if (_lastInputItem.outLine != null)
                        _lastInputItem.outLine.effectColor = new Color32(255, 255, 255, 0);
                }
            }
            _lastInputItem = _currentItem;
            _lastObj = _currentObj;
            /*切换至新选项， 保存item_currentObj */
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.CurrentInputObj = _currentObj;
            // Clearing inputNumbers on every switch gives the newly selected field a fresh entry.
            SingleFrameworkWithPrefab<UIMenuControl>.Instance.inputNumbers = null;
            Debug.Log("Select InpuField...");
        }
    }
}
