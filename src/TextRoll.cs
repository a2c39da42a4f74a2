/*
 * Scrolls copies of noticeText leftward as a ticker. Start reads the visible width. InitText
 * clones Text_Item once and starts a coroutine that waits a frame so the clone's width is laid
 * out, then fills the strip with copies spaced space units apart. Nothing scrolls until InitText
 * runs, because only that coroutine sets canUpdate. Update then shifts the strip left by speed
 * units per frame and, at copy boundaries, moves the first copy behind the last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
///  轮播
/// </summary>
public class TextRoll : MonoBehaviour
{
    public int speed = 2;
    private int AreaWidth;
    private float ItemWidth;//单个元素的宽度
    private int initial = 56;
    private int space = 50;
    public string noticeText=string.Empty;//轮播文字
    public Text Text_Item;
    public RectTransform slider;
    bool canUpdate;
    private bool index=true;

    void Start()
    {
        AreaWidth = (int)gameObject.GetComponent<RectTransform>().sizeDelta.x;
    }
    void InitText()
    {
        GameObject go = GameObject.Instantiate(Text_Item.gameObject, slider.transform);
        Text _text = go.GetComponent<Text>();
        _text.text = noticeText;
        _text.transform.localPosition = new Vector3(initial,0,0);
        StartCoroutine(delayed(_text));
    }
    IEnumerator delayed(Text text)
    {
        yield return new WaitForEndOfFrame();
        U.Log(">>>>>>>>>>>>>>>>>>" + AreaWidth / text.gameObject.GetComponent<RectTransform>().sizeDelta.x);
        ItemWidth = text.gameObject.GetComponent<RectTransform>().sizeDelta.x;
        // Copies cover about twice the area. For example, an area of 600 and text width 250 gives
        // ceil(2.4)=3, doubled to 6 copies, counting the clone from InitText.
        int count = 2 * (int)(System.Math.Ceiling(AreaWidth / text.gameObject.GetComponent<RectTransform>().sizeDelta.x));
        for (int i = 1; i < count; i++)
        {
            GameObject last = slider.GetChild(slider.childCount - 1).gameObject;
            GameObject copy = GameObject.Instantiate(Text_Item.gameObject, slider.transform);
            Text _text = copy.GetComponent<Text>();
            _text.text = noticeText;
            // Copy i sits at space*(i+1)+ItemWidth*i. With space 50 and width 250, copy 1 is at
            // 350 and copy 2 at 650, a pitch of ItemWidth+space.
            copy.transform.localPosition = new Vector3(space * (i + 1) + ItemWidth * i, 0, 0);
            U.Log(">>>>>>>>>>>>>>>>>>" + copy.transform.localPosition);
        }
        //初始文本均匀越界
        if (AreaWidth > ItemWidth)
        {
            slider.anchoredPosition = new Vector2(slider.anchoredPosition.x - (AreaWidth - ItemWidth) / 2, 0);
        }
        else
        {
            slider.anchoredPosition = new Vector2(slider.anchoredPosition.x - (ItemWidth - AreaWidth) / 2, 0);
        }
        
        canUpdate = true;
    }
    void Update()
    {
        if (canUpdate)
        {
            slider.anchoredPosition = new Vector2(slider.anchoredPosition.x-speed, 0);
            float middlePos = slider.localPosition.x % (ItemWidth + space);
            if (AreaWidth> ItemWidth)
            {
                 middlePos = (slider.localPosition.x- (AreaWidth - ItemWidth)/2) % (ItemWidth + space);
            }
            else
            {
                 middlePos = (slider.localPosition.x - (ItemWidth + AreaWidth) / 2) % (ItemWidth + space);
            }

            // The first boundary hit only clears the flag. Later hits within 2 units move the
            // first copy to one pitch past the last.
            if (System.Math.Abs(middlePos) < 2&&index)
            {
                index = false;
            }
            else if (System.Math.Abs(middlePos)<2)
            {
                if (slider.anchoredPosition.x < 0)
                {
                    GameObject first = slider.GetChild(0).gameObject;
                    GameObject last = slider.GetChild(slider.childCount - 1).gameObject;
                    first.transform.SetAsLastSibling();
                    first.transform.localPosition = new Vector3(space + last.transform.localPosition.x + ItemWidth, 0, 0);
                }
            }
        }
    }
}
