/*
 * On pad devices, Awake scales this UI element's size by 1.3333 on both axes.
 */
using UnityEngine;

/// <summary>
/// 物品大小扩展
/// </summary>
public class ItemSize : MonoBehaviour
{
    private void Awake()
    {
        if (Global.isPad)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta *= 1.3333f;
        }
    }
}
