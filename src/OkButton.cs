/*
 * Checks two answers whose correctness is held in the isCorrect flags of the CalculateItemScript
 * on g1 and g2. Each wrong answer flashes its field through ToolKit.ColorChange and, if audio is
 * idle, plays it and activates g3, which Update deactivates once audio stops. When both answers
 * are correct, the flags are reset and n1 to n4 take the next set of numbers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class OkButton : MonoBehaviour {

	public Button bok;
	public InputField i1;
    public InputField i2;
    public Text n1;
    public Text n2;
    public Text n3;
    public Text n4;
    public AudioSource audio;


    // Use this for initialization
    void Start () {
		bok.onClick.AddListener(onOkClick);
	}

	// Update is called once per frame
	void Update () {
		if(!audio.isPlaying){
			g3.SetActive(false);
		}
	}

	void onOkClick()
    {
		if(!g1.GetComponent<CalculateItemScript>().isCorrect){
			StartCoroutine(ToolKit.ColorChange(i1));
			if(!audio.isPlaying){
				audio.Play();
				g3.SetActive(true);
			}
		}
		if(!g2.GetComponent<CalculateItemScript>().isCorrect){
			StartCoroutine(ToolKit.ColorChange(i2));
			if(!audio.isPlaying){
				audio.Play();
				g3.SetActive(true);
			}
		}
       if(g1.GetComponent<CalculateItemScript>().isCorrect && g2.GetComponent<CalculateItemScript>().isCorrect)
        {
            // Flags are cleared so the next set needs fresh correct answers from
            // CalculateItemScript.
            g1.GetComponent<CalculateItemScript>().isCorrect = false;
            g2.GetComponent<CalculateItemScript>().isCorrect = false;
            // The n2 text marks the round: 3 moves to the set with n2 of 7, and 7 moves to the set
            // with n2 of 4. Any other value sets ToolKit.loadName to PlayVideo and loads the
            // loading scene.
            if (n2.text == "3")
            {
                  n1.text = "2";
                  n2.text = "7";
                  n3.text = "12";
                  n4.text = "7";
                  i1.GetComponent<InputField>().text = String.Empty;
                  i2.GetComponent<InputField>().text = String.Empty;
            }else if(n2.text == "7")
                {
                  n1.text = "4";
                  n2.text = "4";
                  n3.text = "14";
                  n4.text = "4";
                  i1.GetComponent<InputField>().text = String.Empty;
                  i2.GetComponent<InputField>().text = String.Empty;
            
            }else
                {
                    ToolKit.loadName = "PlayVideo";
                    SceneManager.LoadScene("loading");
                }
        }
    }

}
