/*
 * Ends the level when the assigned InputNumbers reports that all input is complete. It subscribes
 * in OnEnable and unsubscribes in OnDisable, so a disabled panel does not react.
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using UnityEngine;

/// <summary>
/// 冬天过来了
/// </summary>
public class Canvas_Part8_5 : BasePart<Canvas_Part8_5>
{
    /// <summary>
    /// This can be left unassigned, because both handlers check it for null.
    /// </summary>
    public InputNumbers _inputNumbers;

    protected override void OnEnable()
    {
        base.OnEnable();
        if (_inputNumbers != null)
        {
            _inputNumbers.CallBack_CompleteAllInput += CompleteAll;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (_inputNumbers != null)
        {
            _inputNumbers.CallBack_CompleteAllInput -= CompleteAll;
        }
    }

    private void CompleteAll()
    {
        OnSendRight(true, true);
        Singleton<LevelManager>.Instance.GameOver(true, 0f);
    }
}
