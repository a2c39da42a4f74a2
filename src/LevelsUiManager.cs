/*
 * Declares a UI component whose Start and Update do nothing, plus LevelUiName, a plain data holder
 * that pairs a level name with a prefab name through get/set properties.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsUiManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

public class LevelUiName
{
    private string levelName;
    private string prefabName;
    public string LevelName
    {
        get
        {
            return levelName;
        }
        set
        {
            levelName = value;
        }
    }
    public string PrefabName
    {
        get
        {
            return prefabName;
        }
        set
        {
            prefabName = value;
        }
    }
}
