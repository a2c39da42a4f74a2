using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Takes a photo or picks one from the gallery through the Android host. The host answers by sending
/// the picked file's path to OnPhotoPicked on this object; the photo is then loaded and handed to the
/// caller's callback.
/// </summary>
public class GalleryManager : MonoBehaviour
{
    const string BridgeClass = "com.evdaro.cysalix.alipay.Alipay";

    static GalleryManager instance;

    Action<Texture> onPhoto;

    public static GalleryManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("GalleryManager").AddComponent<GalleryManager>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    public void Init()
    {
        onPhoto = null;
    }

    /// <summary>
    /// Asks the host for a photo; cb gets it as a texture.
    /// </summary>
    public void GetPhoto(GetPhotoType type, Action<Texture> cb, bool isReadable = true)
    {
        onPhoto = cb;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject bridge = new AndroidJavaObject(BridgeClass))
        {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            bridge.Call(type == GetPhotoType.Camera ? "TakePhoto" : "OpenGallery", activity, gameObject.name, "OnPhotoPicked");
        }
    }

    /// <summary>
    /// The host's answer: the path of the photo taken or picked ("" when cancelled).
    /// </summary>
    public void OnPhotoPicked(string path)
    {
        Action<Texture> cb = onPhoto;
        onPhoto = null;
        if (cb == null || string.IsNullOrEmpty(path) || !File.Exists(path))
            return;
        Texture2D tex = new Texture2D(2, 2);
        tex.LoadImage(File.ReadAllBytes(path));
        tex.name = Path.GetFileNameWithoutExtension(path);
        cb(tex);
    }
}
