/*
 * Starts a photo capture from the camera or a pick from the gallery, forwarding the caller's
 * texture callback to GalleryManager.
 */
using UnityEngine;

public class PhoneCamManager : SingleFramework<PhoneCamManager>
{ 
    private System.Action<Texture> TexBack;

    public void TakePhoto(System.Action<Texture> callBack)
    {
        // Only the latest callback is kept.
        TexBack = callBack;
        GalleryManager.Instance.GetPhoto(GetPhotoType.Camera, TexBack, false);
    }

    public void OpenGallery(System.Action<Texture> callBack)
    {
        TexBack = callBack;
        GalleryManager.Instance.GetPhoto(GetPhotoType.Gallery, TexBack, false);
    }

    private void OnDisable()
    {
    }
}
