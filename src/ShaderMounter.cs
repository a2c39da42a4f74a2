/*
 * Reassigns the shaders of a model's materials by name. A shader is taken from the CustomShaders
 * array when one has a matching name, and otherwise from Shader.Find. Four near-identical methods
 * walk the renderers of a given type under a GameObject and can optionally enable them and
 * activate the root. The same shader-lookup path serves every renderer type.
 */
using UnityEngine;

public class ShaderMounter : SingleFramework<ShaderMounter>
{
    /// <summary>
    /// Null slots are skipped during lookup, and the first entry whose name equals the requested
    /// name wins.
    /// </summary>
    public Shader[] CustomShaders = new Shader[2];

    #region 获取指定shaer，优先从用自定义shader，没有再从系统shader查找
    /// <summary>
    /// 获取指定shaer，优先从用自定义shader，没有再从系统shader查找
    /// </summary>
    public Shader _GetShaderWithName(string shaderName)
    {
        for (int i = 0; i < CustomShaders.Length; i++)
        {
            if (CustomShaders[i] != null && CustomShaders[i].name == shaderName)
                return CustomShaders[i];
        }

        // Shader.Find gives null when no shader of that name is available, and that null is
        // returned as is.
        return _GetShaderWithSystem(shaderName);
    }
    #region 获取系统shader

    /// <summary>
    /// 获取系统shader
    /// </summary>
    public Shader _GetShaderWithSystem(string shaderName)
    {
        return Shader.Find(shaderName);
    }
    #endregion

    /// <summary>
    /// 替换模型shader材质
    /// </summary>
    public void SetSkinnedMeshRenderer(GameObject clone_pet_object, bool isSetObjActive)
    {
        var skinnedMeshRenderers = clone_pet_object.transform.GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i = 0; i < skinnedMeshRenderers.Length; i++)
        {
            // Enabling and activation run once per renderer found, so nothing is activated when
            // the search returns no renderers.
            if (isSetObjActive)
            {
                skinnedMeshRenderers[i].enabled = true;
                clone_pet_object.SetActive(true);
            }

            // Renderer.materials hands back per-renderer material instances, so shader changes
            // here affect this object only, not the shared material assets.
            Material[] mats = skinnedMeshRenderers[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                // The lookup uses the material's current shader name, so a material on a shader
                // named X moves to a custom shader named X if one exists, else to whatever
                // Shader.Find returns for X.
                mats[j].shader = _GetShaderWithName(mats[j].shader.name);
            }
        }
    }

    /// <summary>
    /// 替换模型shader材质
    /// </summary>
    public void SetMeshRenderer(GameObject clone_pet_object, bool isSetObjActive)
    {
        var meshRenderer = clone_pet_object.transform.GetComponentsInChildren<MeshRenderer>();

        for (int i = 0; i < meshRenderer.Length; i++)
        {
            if (isSetObjActive)
            {
                meshRenderer[i].enabled = true;
                clone_pet_object.SetActive(true);
            }

            Material[] mats = meshRenderer[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                mats[j].shader = _GetShaderWithName(mats[j].shader.name);
            }
        }
    }

    /// <summary>
    /// 替换模型shader材质
    /// </summary>
    public void SetParticleSystemRenderer(GameObject clone_pet_object, bool isSetObjActive)
    {
        var meshRenderer = clone_pet_object.transform.GetComponentsInChildren<ParticleSystemRenderer>();

        for (int i = 0; i < meshRenderer.Length; i++)
        {
            if (isSetObjActive)
            {
                meshRenderer[i].enabled = true;
                clone_pet_object.SetActive(true);
            }

            Material[] mats = meshRenderer[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                mats[j].shader = _GetShaderWithName(mats[j].shader.name);
            }
        }
    }

    /// <summary>
    /// 替换模型shader材质
    /// </summary>
    public void SetRenderer(GameObject clone_pet_object, bool isSetObjActive)
    {
        // Renderer is the base type of mesh, skinned mesh and particle renderers, so this variant
        // covers all three in one pass.
        var meshRenderer = clone_pet_object.transform.GetComponentsInChildren<Renderer>();

        for (int i = 0; i < meshRenderer.Length; i++)
        {
            if (isSetObjActive)
            {
                meshRenderer[i].enabled = true;
                clone_pet_object.SetActive(true);
            }

            Material[] mats = meshRenderer[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                mats[j].shader = _GetShaderWithName(mats[j].shader.name);
            }
        }
    }
    #endregion
}
