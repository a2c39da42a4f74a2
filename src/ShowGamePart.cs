/*
 * Each time the object is enabled, it moves to the next panel and shows only that one. nowState
 * starts at -1, so the first enable shows panel 0.
 */
using UnityEngine;

public partial class ShowGamePart : MonoBehaviour
{

    /// <summary>
    /// Index of the panel now shown. Once it passes the last index, every panel is hidden.
    /// </summary>
    int nowState = -1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        ShowPanel();
    }

    void ShowPanel()
    {
        // The index is advanced before the loop, so enabling the object three times shows panels
        // 0, 1 and 2 in turn.
        nowState++;
        for (int i = 0; i < objPartPanel.Length; i++)
        {
            if (i == nowState)
            {
                objPartPanel[i].SetActive(true);
            }
            else
            {
                objPartPanel[i].SetActive(false);
            }
        }
    }
}
