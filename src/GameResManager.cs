/*
 * Declares a Unity component with an empty Start callback and no other behaviour.
 */
using UnityEngine;

public class GameResManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

}
