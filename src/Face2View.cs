/*
 * Billboards this object by copying the camera's rotation in each LateUpdate, after movement, and
 * falls back to the main camera when none is set.
 */
using UnityEngine;
using XLua;

public class Face2View : MonoBehaviour
{
    public Transform transformCameraView;
    private void Awake()
    {
        if (transformCameraView == null)
        {
            transformCameraView = Camera.main.transform;
        }

    }

    void LateUpdate()
    {

        transform.rotation = transformCameraView.rotation;
    }
}
