// Stand-in for the Spine runtime 3.6 (spine-unity): the Inspector attribute that picks an event name.
using UnityEngine;

namespace Spine.Unity
{
    public class SpineEvent : PropertyAttribute
    {
        public SpineEvent(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
        {
        }
    }
}
