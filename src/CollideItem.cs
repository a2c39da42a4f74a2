/*
 * Forwards Unity's 3D collision and trigger messages to public delegate fields, so other code can
 * react to physics events on this object without writing its own MonoBehaviour. Each handler calls
 * its delegate only when one is assigned. The Collider delegates are fed by trigger messages, and
 * the Collision delegates by solid contacts.
 */
using UnityEngine;

public class CollideItem : MonoBehaviour
{
    /// <summary>
    /// Pertains to 3D Physics
    /// </summary>
    public System.Action<Collision> CallBack_CollisionEnter;
    public System.Action<Collision> CallBack_CollisionStay;
    public System.Action<Collision> CallBack_CollisionExit;
    /// <summary>
    /// The three Collider delegates receive OnTrigger messages, which need a trigger collider on
    /// one of the two objects.
    /// </summary>
    public System.Action<Collider> CallBack_ColliderEnter;
    public System.Action<Collider> CallBack_ColliderStay;
    public System.Action<Collider> CallBack_ColliderExit;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter(Collision collision)
    {

        // The null check skips the event when nothing is subscribed. Because these are plain
        // delegate fields, assigning with = replaces any earlier subscriber, while += adds one.
        if (CallBack_CollisionEnter != null)
        {
            CallBack_CollisionEnter(collision);
        }
    }

    void OnCollisionStay(Collision collision)
    {
        if (CallBack_CollisionStay != null)
        {
            CallBack_CollisionStay(collision);
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (CallBack_CollisionExit != null)
        {
            CallBack_CollisionExit(collision);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (CallBack_ColliderEnter != null)
        {
            CallBack_ColliderEnter(other);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (CallBack_ColliderStay != null)
        {
            CallBack_ColliderStay(other);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (CallBack_ColliderExit != null)
        {
            CallBack_ColliderExit(other);
        }
    }
}
