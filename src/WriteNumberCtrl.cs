/*
 * Runs a sequence of digits to trace. Each digit is one child transform, and its own children are
 * IsNum points. RestListNumber builds list_Number for one digit and uses the matching
 * WriteNumberInfo entry to flag which points may start a stroke and which allow lifting the mouse.
 * RestImageActive shows the points in two sections, split at the first lift index. WriteSuccess is
 * called by IsNum when the last point passes; it clears lines, reports the finished digit and then
 * moves to the next child or reports that all are done.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure;
using GameFramework.GameObjects;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WriteNumberCtrl : MonoBehaviour
{
    /// <summary>
    /// One entry per digit, set in the Inspector. childOfParent_Index matches a child index, and
    /// the other two fields are point indices joined by underscores, such as "3_7".
    /// </summary>
    [Serializable]
    public class WriteNumberInfo
    {
        [Tooltip("当前数字在父节点下的下标.")]
        public int childOfParent_Index;
        [Tooltip("可以作为起点的下标.(以_分割).")]
        public string canBegin_Index;
        [Tooltip("可以抬起鼠标的下标.(以_分割).")]
        public string isPointerUp_Index;
    }

    #region 写字记录
    public List<WriteNumberInfo> list_writeNumberInfo;
    #endregion
    #region 回调
    /// <summary>
    /// CallBack_CompleteOneNum receives the child index of each finished digit.
    /// CallBack_CompleteWriteNums fires once, after the last child.
    /// </summary>
    public Action CallBack_CompleteWriteNums;
    public Action<int> CallBack_CompleteOneNum;
    #endregion

    #region 自动添加
    [HideInInspector]
    public List<IsNum> list_Number = new List<IsNum>();
    /// <summary>
    /// The first index in isPointerUp_Index. It splits the points into a first section [0,
    /// _endIndexShow) and the rest.
    /// </summary>
    private int _endIndexShow;
    #endregion

    /// <summary>
    /// Child index of the digit being traced.
    /// </summary>
    private int list_index;

    private void Awake()
    {
        RestListNumber(0);
    }

    public void RestListNumber(int _index)
    {
        list_Number.Clear();
        // An index past the last child leaves list_Number empty and list_index unchanged.
        if (_index >= transform.childCount)
        {
            return;
        }
        list_index = _index;
        Transform child2 = transform.GetChild(_index);
        string _strCanBegin = string.Empty;
        // Each child needs a matching entry with non-empty numeric lists; otherwise int.Parse
        // throws a FormatException on the empty string.
        string _indexStr = GetPointerUpIndex(_index, ref _strCanBegin);
        String[] _strList = _indexStr.Split('_');
        String[] _strCanBeginList = _strCanBegin.Split('_');
        // For example, "3_7" gives _endIndexShow 3 and marks points 3 and 7 as places where
        // lifting is allowed.
        _endIndexShow = int.Parse(_strList[0]);
        for (int i = 0; i < child2.childCount; i++)
        {
            IsNum _isNum = child2.GetChild(i).GetComponent<IsNum>();
            if (_isNum == null)
            {
                // Children without an IsNum get one added, so every child becomes a point.
                _isNum = child2.GetChild(i).gameObject.AddComponent<IsNum>();
            }
            bool _isPointerUp = false;
            for (int j = 0; j < _strList.Length; j++)
            {
                if (i == int.Parse(_strList[j]))
                {
                    _isPointerUp = true;
                }
            }

            bool _isCanBegin = false;
            for (int k = 0; k < _strCanBeginList.Length; k++)
            {
                if (i == int.Parse(_strCanBeginList[k]))
                {
                    _isCanBegin = true;
                }
            }
            _isNum.InitInfo(i, _isPointerUp, _isCanBegin, this);
            list_Number.Add(_isNum);
        }
        RestImageActive(0);
    }

    public void RestNumberInfo()
    {
        DrawLine.Instance.isCanDrawLine = false;
        for (int i = 0; i < list_Number.Count; i++)
        {
            list_Number[i].IsPass = false;
        }
        RestImageActive(0);
    }

    /// <summary>
    /// Example with _endIndexShow 3 and eight points: nowIndex 0 shows points 0–2 and hides 3–7.
    /// nowIndex 2 also shows point 3. nowIndex 3 hides 0–2 and shows 3–7. Any other index changes
    /// nothing. The branch order means 0 wins when _endIndexShow is 1.
    /// </summary>
    public void RestImageActive(int nowIndex)
    {
        bool onOff = true;
        if (nowIndex == 0)
        {
            onOff = true;
        }
        else if (nowIndex == _endIndexShow)
        {
            onOff = false;
        }
        else if (nowIndex == _endIndexShow - 1)
        {
            // Requires _endIndexShow to be a valid index into list_Number.
            list_Number[_endIndexShow].gameObject.SetActive(true);
            return;
        }
        else
        {
            return;
        }

        for (int i = 0; i < _endIndexShow; i++)
        {
            list_Number[i].gameObject.SetActive(onOff);
        }

        for (int i = _endIndexShow; i < list_Number.Count; i++)
        {
            list_Number[i].gameObject.SetActive(!onOff);
        }
    }

    /// <summary>
    /// Scans every entry, and the last match for the part wins. When nothing matches, it returns an
    /// empty string and strCanBegin keeps the value it had.
    /// </summary>
    public string GetPointerUpIndex(int part, ref string strCanBegin)
    {
        string _index = string.Empty;
        if (list_writeNumberInfo != null)
        {
            for (int i = 0; i < list_writeNumberInfo.Count; i++)
            {
                if (list_writeNumberInfo[i].childOfParent_Index == part)
                {
                    _index = list_writeNumberInfo[i].isPointerUp_Index;
                    strCanBegin = list_writeNumberInfo[i].canBegin_Index;
                }
            }
        }
        return _index;
    }

    public void WriteSuccess()
    {
        // Also turns drawing off before the next digit is set up.
        DrawLine.Instance.DeleteAllLine();
        if (list_index >= transform.childCount)
        {
            return;
        }
        if (CallBack_CompleteOneNum != null)
        {
            CallBack_CompleteOneNum(list_index);
        }

        // The last child finishes the whole sequence; any earlier child advances to the next
        // digit, which rebuilds list_Number.
        if (list_index == transform.childCount - 1)
        {
            Debug.Log("完成所有任务~~~");
            if (CallBack_CompleteWriteNums != null)
            {
                CallBack_CompleteWriteNums();
            }
        }
        else
        {
            RestListNumber(list_index + 1);
        }
    }
}
