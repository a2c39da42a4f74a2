/*
 * Keeps references to the target and waiting areas under an inspector-assigned SelectNumber, found
 * by name in Init; Start is overridden to do nothing.
 */
using UnityEngine;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using DG.Tweening;

public class Canvas_Part6_1_old : BasePart<Canvas_Part6_1_old>
{
    //数字选择集合 
    public SelectNumber selectNumber;

    //目标生成地点
    private Transform _trans_SelectNum_Target;
    private const string _str_trans_SelectNum_Target = "Target_Number";
    //等待生成地点
    private Transform _trans_SelectNum_Wait;
    private const string _str_trans_SelectNum_Select = "WaitingRoom";


    /// <summary>
    /// selectNumber must be assigned in the inspector before Init runs.
    /// </summary>
    public override void Init()
    {
        _trans_SelectNum_Target = selectNumber.transform.Find(_str_trans_SelectNum_Target);
        _trans_SelectNum_Wait = selectNumber.transform.Find(_str_trans_SelectNum_Select);
    }
    // Part6 连线配图（数字/碗）
    protected override void Start()
    {
    }
}
