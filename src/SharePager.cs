/*
 * Hides itself as soon as it is enabled and calls OverUI.simpleShow(null, null, 1) instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharePager : MonoBehaviour
{


    private void OnEnable()
    {
        this.gameObject.SetActive(false);
        OverUI.simpleShow(null, null, 1);
    }

}
