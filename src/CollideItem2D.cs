/*
 * Forwards Unity's 2D physics messages to public delegate fields, mirroring the 3D forwarder, so
 * other scripts can handle contacts on this object. Each handler calls its delegate only when one
 * is assigned. The Collider2D delegates are driven by trigger messages, and the Collision2D
 * delegates by solid contacts.
 */
using UnityEngine;

public class CollideItem2D : MonoBehaviour
{
    public System.Action<Collision2D> CallBack_CollisionEnter2D;
    public System.Action<Collision2D> CallBack_CollisionStay2D;
    public System.Action<Collision2D> CallBack_CollisionExit2D;
    /// <summary>
    /// These three receive OnTrigger*2D messages, so at least one of the two colliders must be a
    /// trigger.
    /// </summary>
    public System.Action<Collider2D> CallBack_ColliderEnter2D;
    public System.Action<Collider2D> CallBack_ColliderStay2D;
    public System.Action<Collider2D> CallBack_ColliderExit2D;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // An unassigned delegate makes the message a no-op. Assigning with = drops any earlier
        // subscriber.
        if (CallBack_CollisionEnter2D != null)
        {
            CallBack_CollisionEnter2D(collision);
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if (CallBack_CollisionStay2D != null)
        {
            CallBack_CollisionStay2D(collision);
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (CallBack_CollisionExit2D != null)
        {
            CallBack_CollisionExit2D(collision);
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (CallBack_ColliderEnter2D != null)
        {
            CallBack_ColliderEnter2D(collision);
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (CallBack_ColliderStay2D != null)
        {
            CallBack_ColliderStay2D(collision);
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (CallBack_ColliderExit2D != null)
        {
            CallBack_ColliderExit2D(collision);
        }
    }
}
