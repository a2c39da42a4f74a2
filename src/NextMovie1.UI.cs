/*
 * Gives NextMovie1 a private PlayableDirector field that Unity does not serialize.
 */
using UnityEngine.Playables;

public partial class NextMovie1
{
    private PlayableDirector director;
}
