/*
 * Polls the PlayableDirector on this object each frame; once it pauses, stores n as the name for
 * the loading scene and loads "loading".
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Game;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameStructure.Worlds.ObjectModel;
using GameFramework.Preferences;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

public partial class NextMovie1 : MonoBehaviour
{
    public string n;

    // Use this for initialization
    void Start()
    {
        director = this.gameObject.GetComponent<PlayableDirector>();
    }

    // Update is called once per frame
    void Update()
    {
        if (director.state == PlayState.Paused)
        {
            ToolKit.loadName = n;

            SceneManager.LoadScene("loading");
        }
    }

}
