using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public partial class QiqiClick : MonoBehaviour {

	public VideoPlayer vPlayer;
	public VideoClip vClip;

	// Audio Sound..
	public AudioClip c3;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Plays the click sound, swaps the highlight, hides the character, and moves the shared story
	/// state on by one.
	/// </summary>
	void OnMouseDown()
    {
		audio.GetComponent<AudioSource>().Play();
		flash2.SetActive(false);
		flash3.SetActive(true);
        gameObject.SetActive(false);
		// This is the step that takes state from 3 to 4.
		ToolKit.state++;
    }
}
