using UnityEngine;

public abstract partial class BasePager<T> where T : BasePager<T>
{
    // Backing field of PageGameObject: the page root, loaded on first access.
    private GameObject pageGameObject;
}
