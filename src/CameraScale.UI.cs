/*
 * Adds an Inspector-set object array and object, an unserialized PlayableDirector, and
 * enabledObjects' public object field.
 */
using UnityEngine;
using UnityEngine.Playables;

public partial class CameraScale
{
    public partial class enabledObjects
    {
        public GameObject gameObject;
    }

    [SerializeField] private GameObject[] removeAnimators;
    [SerializeField] private GameObject timeline;
    private PlayableDirector director;
}
