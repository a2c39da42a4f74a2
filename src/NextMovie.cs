/*
 * Waits for the PlayableDirector on this object to pause, then completes the current level,
 * selects the next level, marks it watched, saves preferences and loads the "loading" scene. The
 * name passed to that scene depends on whether the next world is unlocked.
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

public partial class NextMovie : MonoBehaviour
{
    public string n;

    void Start()
    {
        director = this.gameObject.GetComponent<PlayableDirector>();
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so the whole hand-off runs as soon as the timeline is paused.
        if (director.state == PlayState.Paused)
        {
			World nextWorld = GameManager.Instance.Worlds.GetNextItem();
            if (!nextWorld.IsUnlocked)
            {
                // A locked next world sends the loader to the scene named by n; an unlocked one
                // returns to "MainParts".
                ToolKit.loadName = n;
            }
            else
            {
                ToolKit.loadName = "MainParts";
            }
            Level nextLevel = GameManager.Instance.Levels.GetNextItem();
            GameHelper.ProcessCurrentLevelComplete(false);

            // A direct cast, so a next level that is not a CustomLevel throws InvalidCastException
            // here.
            CustomLevel level = (CustomLevel)nextLevel;
            GameManager.Instance.Levels.Selected = level;
            level.Watched = true;
            PreferencesFactory.Save();

            SceneManager.LoadScene("loading");
        }
    }
}
