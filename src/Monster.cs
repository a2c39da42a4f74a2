using UnityEngine;
using UnityEngine.SceneManagement;

public class Monster : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Sets the target scene before loading the shared loading scene, which reads it.
	/// </summary>
	void NextScene()
	{
		ToolKit.loadName = "PlayVideo";
		SceneManager.LoadScene("loading");
	}
}
