/*
 * Waits for the number-input panel to report that every input is complete, then ends the level as
 * won.
 */
using GameFramework.GameObjects.Components;
using UnityEngine;
using XLua;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;

[Hotfix]
public class Canvas_Part3_3_old : MonoBehaviour
{
    private InputNumbers _inputNumbers;
    private const string _str_fillingWithNumber = "NumPanel";

    // Use this for initialization
    void Awake()
    {
        // Awake runs before Start, so the component is found before Start subscribes to it.
        _inputNumbers = transform.Find(_str_fillingWithNumber).GetComponent<InputNumbers>();
    }


    // Use this for initialization
    void Start()
    {
        _inputNumbers.CallBack_CompleteAllInput += CompleteAllInput;
    }

    private void OnDestroy()
    {
        // Unsubscribes so the panel stops calling into this destroyed object.
        _inputNumbers.CallBack_CompleteAllInput -= CompleteAllInput;
    }


    private void CompleteAllInput()
    {
        Singleton<LevelManager>.Instance.GameOver(true);
    }
}
