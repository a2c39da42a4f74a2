using UnityEngine;

/// <summary>
/// 恒等旋转
/// 因为本案例中的天平会倾斜，而UI有一个限制，物体的局部组建必须是world组件的相对旋转、缩放和位移，所以需要这个类设置那么一个旋转
/// v1.1.1
/// </summary>
public class RotationIdentity : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Holds the world rotation upright every frame while the parent beam tilts, so this object
        // stays level.
        if (this.transform.rotation != Quaternion.identity)
        {
            this.transform.rotation = Quaternion.identity;
        }
    }
}
