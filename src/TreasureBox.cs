/*
 * On Awake, hides its own object at once and shows the OverUI singleton.
 */
using UnityEngine;
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using XLua;

public class TreasureBox : MonoBehaviour
{
    void Awake()
    {
        gameObject.SetActive(false);
        SingleFrameworkWithPrefab<OverUI>.simpleShow();
    }
}
