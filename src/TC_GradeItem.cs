/*
 * Builds one selectable grade entry in a list. Init caches the child components by path, so it has
 * to run before SetItemData, which uses them to fill in the name and wire the toggle. Turning the
 * toggle on shows the marker, runs the caller's action, recolors the point and name, and stops
 * clicks on the background.
 */
using DG.Tweening;
using GameFramework;
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class TC_GradeItem : MonoBehaviour
{
    Text Text_Name;
    Toggle bg_image;
    Image Image_Point;

    public TC_GradeItem()
    {
    }
    private void Start() { }

    public void Init()
    {
        bg_image = transform.Find("Image").gameObject.GetComponent<Toggle>();
        image_s = transform.Find("zjName/Image_s").gameObject;
        Image_Point = transform.Find("Image_Point").gameObject.GetComponent<Image>();
        Text_Name = transform.Find("zjName").gameObject.GetComponent<Text>();
    }

    public void SetItemData(LitJson.JsonData itemdata, int index, Action ac, int Last_Grade)
    {
        Text_Name.text = itemdata["name"].ToString();
        // Turning the toggle off restores raycasts and the other color. While it is on, raycasts
        // on the background are disabled, so the chosen entry cannot be clicked again.
        bg_image.onValueChanged.AddListener((e)=> {
            image_s.SetActive(e);
            if (e)
            {
                ac();
                bg_image.GetComponent<Image>().raycastTarget = false;
                Image_Point.color = new Color(0.2470588f,0.4823529f,1);
                Text_Name.color = new Color(0.2470588f, 0.4823529f, 1);
            }
            else
            {
                bg_image.GetComponent<Image>().raycastTarget = true;
                Image_Point.color = new Color(0.3294118f,0.3294118f,0.3294118f);
                Text_Name.color = new Color(0.3294118f, 0.3294118f, 0.3294118f);
            }
        });
        // Preselects the entry whose index equals Last_Grade. For example, Last_Grade 2 selects
        // the entry passed with index 2. Setting isOn fires the listener above only when the value
        // changes, and that listener runs ac.
        if (index == Last_Grade)
        {
            bg_image.gameObject.GetComponent<Toggle>().isOn = true;
            bg_image.gameObject.GetComponent<Toggle>().Select();
            bg_image.GetComponent<Image>().raycastTarget = false;
        }
    }



    // Update is called once per frame
    void Update()
    {

    }
}
