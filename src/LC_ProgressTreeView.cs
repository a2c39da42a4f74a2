/*
 * A named group keeps an ordered list of LC_ProgressItemData entries, each a name, mode and id.
 * The constructor creates the list, so ChildCount and AddChild work at once.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;


public class LC_ProgressTreeViewItemData
{
    public string name;

    private List<LC_ProgressItemData> mChildItemDataList;

    public int ChildCount
    {
        get
        {
            return mChildItemDataList.Count;
        }
    }

    
    /// <summary>
    /// 添加item
    /// </summary>
    /// <param name="data"></param>
    public void AddChild(LC_ProgressItemData data)
    {
        // Null and duplicate entries are accepted; the order of adding sets each entry's index.
        mChildItemDataList.Add(data);
    }
    
    /// <summary>
    /// 获取item
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public LC_ProgressItemData GetChild(int index)
    {
        // Out-of-range indexes return null instead of throwing, e.g. index 3 with three children.
        if (index < 0 || index >= mChildItemDataList.Count)
        {
            return null;
        }
        else
        {
            return mChildItemDataList[index];
        }
    }

    public LC_ProgressTreeViewItemData()
    {
        mChildItemDataList = new List<LC_ProgressItemData>();
    }
}

public class LC_ProgressItemData
{
    public string name;
    public string mode;
    public int id;
}
