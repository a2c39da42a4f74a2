/*
 * Component that only stores a scene name string, set in the Inspector.
 */
using UnityEngine;

public class Canvas_SceneName : MonoBehaviour
{
    public string nextSceneName;
}
