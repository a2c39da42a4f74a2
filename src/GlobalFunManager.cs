/*
 * Static state and helpers shared by the UI code: a part-to-world flag that CantPartToWorld can
 * force off, a shared timeline reference, and utilities for buttons, random numbers and
 * input-field lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GlobalFunManager : MonoBehaviour
{
    static public bool CantPartToWorld = false;

    static bool ispartToWorld = false;

    public static bool isPartToWorld{
        get
        {
            return ispartToWorld;
        }
        // While CantPartToWorld is true, every assignment stores false, so setting true has no
        // effect until that switch is cleared.
        set
        {
            if (CantPartToWorld)
            {
                ispartToWorld = false;
            }
            else
                ispartToWorld = value;
        }
    }

    static public TimeLineControl timeLineCtrl;
    

    /// <summary>
    /// 添加按钮动画（点击按钮时会放大缩小，需要按钮有个3D的层级）
    /// </summary>
    /// <param name="BtnTemp">参加点击的按钮</param>
    static public void AddAnim_BtnOnClick(Button BtnTemp)
    {
        BtnTemp.gameObject.AddComponent<Anim_OnBtnClick>();
    }

    /// <summary>
    /// 获得beginNum到endNum之间的整数（不包括dontNum）
    /// </summary>
    static public int GetRandomNumber(int beginNum, int endNum, int dontNum)
    {
        int result = Random.Range(beginNum, endNum);

        // Integer Random.Range excludes endNum, so (1, 4, 2) draws from 1, 2, 3 and redraws on 2;
        // with a span of one or less, dontNum can still be returned.
        if (result == dontNum && System.Math.Abs((long)endNum - beginNum) > 1)
        {
            return GetRandomNumber(beginNum, endNum, dontNum);
        }
        else
        {
            return result;
        }

    }

    /// <summary>
    /// 检查该List是不是都不为空
    /// </summary>
    static public bool CheckInputIsNotEmpty(List<InputField> inputFields, out int emptyIndex)
    {
        for (int i = 0; i < inputFields.Count; i++)
        {
            if (string.IsNullOrEmpty(inputFields[i].text))
            {
                emptyIndex = i;
                return false;
            }
         }
        // On success emptyIndex is 0, which also names the first field, so callers must check the
        // return value first.
        emptyIndex = 0;
        return true;
    }

    /// <summary>
    /// 输入框选中时，获取要选择的下一个框的对象
    /// </summary>
    /// <param name="nowInputList">当前选中的框列表（用于遍历找当前的框）</param>
    /// <param name="nowInput">select的对象</param>
    /// <returns>要选择的下一个框的对象</returns>
    static public GameObject OnDeleteInputSelectBefore(List<InputField> nowInputList, GameObject nowInput)
    {
        for (int i = 0; i < nowInputList.Count; i++)
        {
            int temp = i;
             if(nowInput == nowInputList[temp].gameObject)
            {
                Debug.Log("哈哈哈哈。。。。"+ temp);
                // The first field has no predecessor and falls through, as does an object not in
                // the list, so both return nowInput unchanged.
                if (temp > 0)
                {
                    return nowInputList[temp - 1].gameObject;
                }
            }
        }
        Debug.Log("wocao.....");
        return nowInput;
    }

}
