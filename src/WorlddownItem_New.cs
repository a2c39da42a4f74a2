/*
 * Download item for a world, reading byte counts from a WorldDownLoad to work out progress and
 * setting the fill of the DownLoadPriority image.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Qiniu.Util;

public class WorlddownItem_New : MonoBehaviour
{
    public Image DownLoadPriority;
    public Button DelDownLoadButton;
    public Button DownLoadButton;
    public Button WaitLoadButton;
    private WorldDownLoad worldDownLoad;
    private long downLength = 0;
    private long totalDownLength = 0;
    private void Init()
    {
        worldDownLoad = new WorldDownLoad();
    }


    private void OnPriorityChange()
    {

    }

    /// <summary>
    /// A total of 0 counts as finished and returns 1. Otherwise 50 of 200 bytes gives 0.25, and any
    /// ratio above 1 returns 0.99.
    /// </summary>
    private float GetworldDownLoadsProgress()
    {
        float curlength = worldDownLoad.adddownLength;
        float totallength = worldDownLoad.addtotalDownLength;
        if (totallength == 0f)
        {
            return 1f;
        }
        return curlength / totallength > 1f ? 0.99f : curlength / totallength;
    }

    private void changePriority(float p)
    {
        // suma and suma1 are remaining and downloaded sizes in megabytes, so 1048576 bytes gives
        // 1.0, and a negative result becomes 0.1.
        float suma = (worldDownLoad.addtotalDownLength - worldDownLoad.adddownLength) / 1024f / 1024f;
        float suma1 = worldDownLoad.adddownLength / 1024f / 1024f;
        if (suma < 0f)
        {
            suma = 0.1f;
        }
        if (suma1 < 0f)

        {
            suma1 = 0.1f;
        }
        // The fill comes straight from p, which Image clamps to the 0 to 1 range.
        DownLoadPriority.fillAmount = p;
    }
    void Update() { }
}
