/*
 * Fills every listed Text with the first entry of allcontent. Then, every intervalTime seconds, it
 * switches all of them to the next entry, wrapping to the start, while this object shrinks to 0.1
 * scale and grows back over 0.3 seconds each way.
 */
using System.Collections.Generic;

using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

public class TeacherText : MonoBehaviour
{
    //修改间隔时间
    public float intervalTime = 4;

    public List<Text> allText = new List<Text>();
    public List<string> allcontent = new List<string>();
    private int index;

    private void Start()
    {
        if (allText.Count >= 0 && allcontent.Count > 0)
        {
            for (int i = 0; i < allText.Count; i++)
            {
                allText[i].text = allcontent[0];
            }
            InvokeRepeating("UpdateText", intervalTime, intervalTime);
        }
    }

    private void UpdateText()
    {
        index++;
        if (index == allcontent.Count)
        {
            index = 0;
        }
        for (int i = 0; i < allText.Count; i++)
        {
            allText[i].text = allcontent[index];
        }
        transform.DOScale(0.1f, 0.3f);
        DOVirtual.DelayedCall(0.3f, () =>
        {
            transform.DOScale(1f, 0.3f);
        });
    }
}
