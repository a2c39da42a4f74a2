/*
 * Cycles activity images every LoopTim seconds, showing one at a time and highlighting its
 * matching indicator dot. When there is one image or none, the dots are hidden and nothing cycles.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  活动界面轮播
/// </summary>
public class LoopImage : MonoBehaviour
{
    private int Index;

    // 轮播时间
    public int LoopTim = 3;

    public Color deColor = new Color(1, 1, 1, 0.49803922f);
    public Color sColor = new Color(1, 1, 1, 1);
    [SerializeField]
    private List<GameObject> AllImage = new List<GameObject>();
    [SerializeField]
    private List<GameObject> AllPoint = new List<GameObject>();

    private void Start()
    {
        if (AllImage.Count > 1)
        {
            InvokeRepeating("UpdateTime", LoopTim, LoopTim);
        }
        else
        {
            //如果所有UI列表只存在一个的话
            for (int i = 0; i < AllPoint.Count; i++)
            {
                AllPoint[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Index starts at 0, so the first tick moves it to 1. It wraps around, for example 0→1→2→0
    /// with 3 images, and then only that image is shown. AllPoint needs at least as many entries as
    /// AllImage.
    /// </summary>
    private void UpdateTime()
    {
        Index++;
        if (Index >= AllImage.Count)
        {
            Index = 0;
        }
        for (int i = 0; i < AllImage.Count; i++)
        {
            AllImage[i].SetActive(false);
        }
        for (int j = 0; j < AllPoint.Count; j++)
        {
            AllPoint[j].GetComponent<Image>().color = deColor;
        }
        AllImage[Index].SetActive(true);
        AllPoint[Index].GetComponent<Image>().color = sColor;
    }
}
