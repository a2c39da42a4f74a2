/*
 * Builds one selectable list entry whose width follows its name text. SetItemData calls Init
 * itself and resets the toggle. It fills both name labels, swaps in a fresh listener and
 * preselects when index equals sele. RefeUI resizes the entry after layout, once the text width is
 * final.
 */
using DG.Tweening;
using GameFramework;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TC_ZJItem : MonoBehaviour
{
    Text Text_Name;
    Text Text_Name1;
    Toggle bg_image;

    public TC_ZJItem()
    {
    }
    void Awake()
    {
    }

    public void Init()
    {
        bg_image = transform.Find("Image").gameObject.GetComponent<Toggle>();
        Text_Name = transform.Find("Image/zjName").gameObject.GetComponent<Text>();
        Image_S = transform.Find("Image_S").gameObject;
        Text_Name1 = transform.Find("Image_S/zjName1").gameObject.GetComponent<Text>();
    }

    public void SetItemData(LitJson.JsonData itemdata, int index, Action ac, int sele)
    {
        Init();

        // This reset runs while any earlier listener is still attached. That listener only calls
        // its action on true, so turning it off just hides Image_S.
        bg_image.gameObject.GetComponent<Toggle>().isOn = false;
        Image_S.SetActive(false);
        Text_Name.text = itemdata["name"].ToString();
        Text_Name1.text = itemdata["name"].ToString();
        StartCoroutine(RefeUI());

        // Removes the listeners added by earlier calls, so reusing an entry does not stack
        // actions.
        bg_image.onValueChanged.RemoveAllListeners();

        bg_image.onValueChanged.AddListener((e)=> {
            
            Image_S.SetActive(e);
            if (e)
            {
                ac();
            }
            
        });

        // Setting isOn to true after the reset fires the new listener, which shows Image_S and
        // runs ac for the preselected entry.
        if (index == sele)
        {
            bg_image.gameObject.GetComponent<Toggle>().isOn = true;
            bg_image.gameObject.GetComponent<Toggle>().Select();
        }
    }

    /// <summary>
    /// Waits for the end of the frame so the text width reflects its content. For example, a text
    /// width of 120 gives an entry of 200 by 150 and backgrounds of 170 by 108.
    /// </summary>
    IEnumerator RefeUI()
    {
        yield return new WaitForEndOfFrame();

        float _widthX = Text_Name.GetComponent<RectTransform>().sizeDelta.x;

        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(_widthX + 80, 150);
        bg_image.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(_widthX + 50, 108);
        Image_S.GetComponent<RectTransform>().sizeDelta = new Vector2(_widthX + 50, 108);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
