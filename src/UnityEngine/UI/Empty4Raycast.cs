/*
 * An invisible graphic that takes raycasts and masking over its rect but builds no mesh.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    public class Empty4Raycast : MaskableGraphic
    {
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }

        protected Empty4Raycast() { useLegacyMeshGeneration = false; }
    }
}
