/*
 * Lazily builds and caches a Material from the assigned shader for camera post effects.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class PostEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material _material;

    public Material _Material
    {
        get
        {
            // A null result is not cached, so a missing or unsupported shader is retried on every
            // access.
            if (_material == null)
            {
                _material = GenerateMaterial(shader);
            }
            return _material;
        }
    }

    protected Material GenerateMaterial(Shader shader)
    {
        if (shader == null)
        {
            return null;
        }

        if (!shader.isSupported)
        {
            return null;
        }

        Material material = new Material(shader);
        // DontSave keeps the material out of saved scenes, since this also runs in edit mode.
        material.hideFlags = HideFlags.DontSave;
        if (material)
        {
            return material;
        }

        return null;
    }
}
