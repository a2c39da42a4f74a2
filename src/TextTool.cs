/*
 * Cycles a Text component through allText, showing one string per second from the first call on
 * and wrapping back to the start.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Sprites;
using UnityEngine.UI;
using UnityEngine;


public class TextTool : MonoBehaviour
{
    public List<string> allText = new List<string>();
    private Text showText;
    int index = 0;

    void Start()
    {
        showText = gameObject.GetComponent<Text>();
        // Nothing repeats without a Text or any strings.
        if (showText != null && allText.Count > 0)
        {
            InvokeRepeating("UpdateText", 0, 1f);
        }
    }

    void UpdateText()
    {
        if (index >= allText.Count)
            index = 0;
        showText.text = allText[index];
        index++;
    }
}
