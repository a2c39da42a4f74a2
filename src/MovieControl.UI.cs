using UnityEngine;

public partial class MovieControl
{
    // The movie hidden and the one shown when the clip ends.
    [SerializeField] private GameObject cmovie;
    [SerializeField] private GameObject nmovie;
}
