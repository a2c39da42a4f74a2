/*
 * Passes a question's target number and a completion callback to the MathsBeadManager on the same
 * object, keeping bead movement locked until BeginMove is called.
 */
using System;
using UnityEngine;
using DG.Tweening;
using GameFramework.GameObjects;
using UnityEngine.UI;
using GameFramework.GameStructure;

public class MMMathsBead : MonoBehaviour
{
    private MathsBeadManager mathsBeadManager;
    private void Awake()
    {
        mathsBeadManager = transform.GetComponent<MathsBeadManager>();
    }
    private void Start()
    {
     
    }
    public void GetQuestion(int taskNumber)
    {
        mathsBeadManager.targetCalculateNumber = taskNumber;
        mathsBeadManager.RestMathsBead();
        mathsBeadManager.IsCanMove = false;
    }
    public void BeginMove(Action action)
    {
        mathsBeadManager.IsCanMove = true;
        // A null action leaves the manager's existing success callback in place.
        if (action != null)
        {
            Debug.Log("算珠移动完成...");
            mathsBeadManager.CallBack_SuccessOfTask = action;
        }
    }
}
