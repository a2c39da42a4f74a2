using UnityEngine;

public partial class TracingManager
{
    // Objects holding the PlayableDirectors resumed when the tracing ends.
    [SerializeField] private GameObject timeline;
    [SerializeField] private GameObject ftimeline;
}
