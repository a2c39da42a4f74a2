using UnityEngine;

/// <summary>
/// 物体坐标扩展位置
/// </summary>
public class ItemPos : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Runs once in Start. On tablets the anchored position grows by 4/3, e.g. (30, 60) becomes
        // about (40, 80).
        if (Global.isPad)
        {
            RectTransform postion = gameObject.GetComponent<RectTransform>();
            postion.anchoredPosition = new Vector2(postion.anchoredPosition.x * 1.3333f, postion.anchoredPosition.y * 1.3333f);
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
