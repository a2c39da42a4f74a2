using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

/*
1: Play Video v1;
2:  Video play v2;
3:  Video Play v3;
4:  Video Pause; Load Scene First
5: Play Video4;
6:  Video Play v4;
7:  Video Play v5;
8:  Video Pause; Load Scene Troll
  */
  
public partial class TestVideo : MonoBehaviour {

	public VideoPlayer vPlayer;
	public VideoClip v1, v2, v3, v4, v5;
	public AudioSource a1;
	public AudioClip c2, c3, c4, c5;

	// Use this for initialization
	void Start () {
		// Each scene entry begins the narration for the state it arrives in; states 5 and 7 are
		// reached when this scene loads again.
		if(ToolKit.state == 0){
			a1.Play();
			flash1.SetActive(true);
			ToolKit.state++;
		}
		// If the state == 6, 7 video still there, We don't need to do that.
		if(ToolKit.state == 5 && !a1.isPlaying){
			a1.clip = c4;
			a1.Play();
			flash3.SetActive(false);
			flash4.SetActive(true);
			ToolKit.state++;
		}

		if(ToolKit.state == 7 && !a1.isPlaying) {
			a1.clip = c5;
			a1.Play();
			flash4.SetActive(false);
			flash5.SetActive(true);
			ToolKit.state++;
		}
	}

	/// <summary>
	/// When a video ends, the shared state decides the next clip or scene; every branch adds one,
	/// so each stage runs once.
	/// </summary>
	void EndReached(UnityEngine.Video.VideoPlayer vplayer){
		if(ToolKit.state == 1){ // Start Video2;
				vplayer.clip = v2;
				vplayer.Play();
				ToolKit.state++;
		}else if(ToolKit.state == 2){  // Play Video 3;
				vplayer.clip = v3;
				vplayer.Play();
				qiqi.SetActive(true);
				ToolKit.state++;
		}else if(ToolKit.state == 4){  // Load Scene First;
				SceneManager.LoadScene("First");
				ToolKit.state++;
		}else if(ToolKit.state == 6){  // Pause Video4; Load Scene Challenge;
				SceneManager.LoadScene("Challenge");
				ToolKit.state++;
		}else if(ToolKit.state == 8){  // Pasue Video5; Load Troll Scene;
				SceneManager.LoadScene("Suger");
				ToolKit.state++;
		}
	}

	// Update is called once per frame
	void Update () {

		// Update does the same steps using narration end instead of video end, so whichever ends
		// first moves state on and the other check then fails.
		if(ToolKit.state == 1 && !a1.isPlaying){
			a1.clip = c2;
			a1.Play();
			flash1.SetActive(false);
			flash2.SetActive(true);
			ToolKit.state++;
		}

		if(ToolKit.state == 2 && !a1.isPlaying){
			a1.clip = c3;
			a1.Play();
			qiqi.SetActive(true);
			ToolKit.state++;
		}

		if(ToolKit.state == 4 && !a1.isPlaying){
			ToolKit.loadName = "First";
			SceneManager.LoadScene("loading");
			ToolKit.state++;
		}

		if(ToolKit.state == 6 && !a1.isPlaying){
			flash4.SetActive(false);
			ToolKit.loadName = "Challenge";
			SceneManager.LoadScene("loading");
			ToolKit.state++;
		}
		
		if(ToolKit.state == 8 && !a1.isPlaying) {
			ToolKit.loadName = "Suger";
			SceneManager.LoadScene("loading");
			ToolKit.state++;
		}
	}
}
