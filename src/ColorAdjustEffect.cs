using UnityEngine;

/// <summary>
/// Camera image effect adjusting brightness, saturation and contrast through its shader.
/// </summary>
public class ColorAdjustEffect : PostEffectBase
{
    [Range(0f, 3f)] public float brightness = 1f;
    [Range(0f, 3f)] public float saturation = 1f;
    [Range(0f, 3f)] public float contrast = 1f;

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (_Material == null)
            return;
        _Material.SetFloat("_Brightness", brightness);
        _Material.SetFloat("_Saturation", saturation);
        _Material.SetFloat("_Contrast", contrast);
    }
}
