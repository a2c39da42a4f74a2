/*
 * Makes the target camera render into a new 1024×1024 texture without a depth buffer and shows
 * that texture in the raw image.
 */
using UnityEngine.Sprites;
using UnityEngine.UI;
using UnityEngine;

public class UIEffects : MonoBehaviour
{
    public RawImage TarRawImage;
    public Camera TarCamera;

    void Start()
    {
        RenderTexture renderTexture = new RenderTexture(1024, 1024, 0); ;
        TarCamera.targetTexture = renderTexture;
        RenderTexture.active = renderTexture;
        TarRawImage.texture = renderTexture;
    }
}
