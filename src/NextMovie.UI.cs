/*
 * Adds an unserialized PlayableDirector field, null until code assigns it.
 */
using UnityEngine.Playables;

public partial class NextMovie
{
    private PlayableDirector director;
}
