/*
 * Base for items whose abstract Init runs once in Awake, guarded by isInit.
 */
using UnityEngine;

public abstract class LC_UpateItem : MonoBehaviour {
    protected bool isInit;

    public abstract void Init();
    public abstract void UpdateItem();

    private void Awake()
    {
        if(!isInit)
        {
            Init();
            isInit = true;
        }
    }
}
