/*
 * Fits an orthographic camera to the screen so that a 1920×1080 layout keeps its full width on
 * screens taller than 16:9. Awake first applies each entry's active flag, clears the runtime
 * animator controllers on the listed objects and caches the PlayableDirector from timeline. It
 * then scales orthographicSize once and records the result. LateUpdate repeats the scaling while
 * that director is not paused, but only after something else has changed the size. Both paths keep
 * the device screen from sleeping.
 */
using XLua;
using UnityEngine;
using UnityEngine.Playables;

public partial class CameraScale : MonoBehaviour {

    [System.Serializable]
    public partial class enabledObjects
    {
        public bool isEnable;
    }


    public enabledObjects[] enableObjects;

    /// <summary>
    /// Holds the size left by the last scaling, with -1 meaning none yet. LateUpdate uses it to
    /// tell a newly set size from one it has already scaled.
    /// </summary>
    private float lastAppliedSize = -1f;

    void Awake() {

        if (enableObjects != null && enableObjects.Length > 0)
        {
            foreach (enabledObjects _gameObject in enableObjects)
            {
                if (_gameObject.gameObject != null)
                {
                    _gameObject.gameObject.SetActive(_gameObject.isEnable);
                }
            }
        }

        if (removeAnimators != null && removeAnimators.Length > 0)
        {
            foreach (GameObject _gameObject in removeAnimators)
            {
                if (_gameObject != null && _gameObject.GetComponent<Animator>() != null)
                {
                    _gameObject.GetComponent<Animator>().runtimeAnimatorController = null;
                }
            }
        }

        if (timeline != null)
        {
            director = timeline.GetComponent<PlayableDirector>();
        }

       Camera cam=GetComponent<Camera>();
       cam.backgroundColor=new  Color(0/255f,0/255f,0/255f);
       float prevOrthographic=cam.orthographicSize;
       var ratio = Screen.width*1.0f / Screen.height;//1.7777f

       var setWidth = 1920;
       var setHeight = 1080;

       int scaledHeight;
        // For a 1440×1080 screen, 0.75 > 0.5625, so scaledHeight = round(1920/1440×1080) = 1440
        // and the zoom is 1440/1080 ≈ 1.333, which widens the view enough to keep the full 1920
        // width. A 2340×1080 screen takes the else branch and the zoom stays at 1.
        if (System.Convert.ToSingle(Screen.height) / Screen.width > System.Convert.ToSingle(setHeight)  / setWidth)
        {
            scaledHeight = Mathf.RoundToInt(System.Convert.ToSingle(setWidth) / Screen.width * Screen.height);
        }
        else
        {
            scaledHeight = setHeight;
        }

        var scaledZoom=System.Convert.ToSingle(scaledHeight/ 1080.0f);

        cam.orthographicSize *= scaledZoom;
        lastAppliedSize = cam.orthographicSize;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void LateUpdate() {

        if (director != null)
        {
            if (director.state != PlayState.Paused)
            {

                Camera cam = GetComponent<Camera>();
                float prevOrthographic = cam.orthographicSize;
                var ratio = Screen.width * 1.0f / Screen.height;//1.7777f

                var setWidth = 1920;
                var setHeight = 1080;

                int scaledHeight;
                if (System.Convert.ToSingle(Screen.height) / Screen.width > System.Convert.ToSingle(setHeight) / setWidth)
                {
                    scaledHeight = Mathf.RoundToInt(System.Convert.ToSingle(setWidth) / Screen.width * Screen.height);
                }
                else
                {
                    scaledHeight = setHeight;
                }

                var scaledZoom = System.Convert.ToSingle(scaledHeight / 1080.0f);

                // Scales only a size that other code has changed since the last scaling. Without
                // this check the zoom would be multiplied in again on every frame.
                if (cam.orthographicSize != lastAppliedSize)
                {
                    cam.orthographicSize *= scaledZoom;
                    lastAppliedSize = cam.orthographicSize;
                }

                Screen.sleepTimeout = SleepTimeout.NeverSleep;

            }
        }
    }



}
