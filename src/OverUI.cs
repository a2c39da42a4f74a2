/*
 * Sets IsJumpToAISummary, then loads MainParts with transitions, so the flag is in place before
 * the scene change.
 */
using GameFramework.GameStructure;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OverUI : SingleFrameworkWithPrefab<OverUI>
{
    public void GoToAI_Summary()
    {
        Global.IsJumpToAISummary = true;
        GameManager.LoadSceneWithTransitions("MainParts");
    }
}
