/*
 * Quits only when Escape is pressed a second time within about two seconds of the first press.
 */
using UnityEngine;

public class QuitHelper : MonoBehaviour {
    private float trueQuitTime;
    public bool QuitTrue = false;

    void Update()
    {
        if( Input.GetKeyDown( KeyCode.Escape ) )
        {
            if( QuitTrue ) {
                Application.Quit();
            }
            // The first press arms the quit flag and restarts the timer.
            QuitTrue = true;
            trueQuitTime = 0f;
        }
        if( QuitTrue ) {
            trueQuitTime += Time.deltaTime;
            // Once more than 2 seconds have passed, the flag is disarmed and the next press starts
            // over.
            if( trueQuitTime > 2 ) {
                QuitTrue = false;
            }
        }
    }
}
