// Stand-in for Unity's obsolete members that the game still calls (GameObject.active).
using System;

namespace UnityEngine
{
    public sealed partial class GameObject
    {
        /// <summary>Whether the object is active in the scene; setting it is SetActive.</summary>
        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }
    }
}
