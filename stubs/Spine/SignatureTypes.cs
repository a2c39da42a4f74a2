// Stand-in for the Spine runtime 3.6 (spine-csharp): types the game's generated xLua code names in delegate signatures only.
namespace Spine
{
    /// <summary>
    /// MixPose has no values here, unlike the Spine runtime's; nor do these classes carry any of
    /// Spine's members.
    /// </summary>
    public enum MixPose
    {
    }

    public class ExposedList<T>
    {
    }

    public class Atlas
    {
    }

    public class AtlasRegion
    {
    }

    public abstract class Attachment
    {
    }

    public class RegionAttachment : Attachment
    {
    }

    public class PointAttachment : Attachment
    {
    }

    public abstract class VertexAttachment : Attachment
    {
    }

    public class MeshAttachment : VertexAttachment
    {
    }

    public class BoundingBoxAttachment : VertexAttachment
    {
    }

    public class ClippingAttachment : VertexAttachment
    {
    }

    public class PathAttachment : VertexAttachment
    {
    }

    public class Bone
    {
    }

    public class BoneData
    {
    }

    public class Slot
    {
    }

    public class SlotData
    {
    }

    /// <summary>
    /// Timeline declares nothing here, unlike Spine's, and RotateTimeline and most others skip
    /// Spine's CurveTimeline base.
    /// </summary>
    public interface Timeline
    {
    }

    public class RotateTimeline : Timeline
    {
    }

    public class TranslateTimeline : Timeline
    {
    }

    public class ScaleTimeline : TranslateTimeline
    {
    }

    public class ShearTimeline : TranslateTimeline
    {
    }

    public class ColorTimeline : Timeline
    {
    }

    public class TwoColorTimeline : Timeline
    {
    }

    public class AttachmentTimeline : Timeline
    {
    }

    public class DeformTimeline : Timeline
    {
    }

    public class DrawOrderTimeline : Timeline
    {
    }

    public class IkConstraintTimeline : Timeline
    {
    }
}

namespace Spine.Unity
{
    public class AtlasAsset : UnityEngine.ScriptableObject
    {
    }

    public class SkeletonDataAsset : UnityEngine.ScriptableObject
    {
    }

    public class SkeletonAnimator : SkeletonRenderer
    {
        public class MecanimTranslator
        {
        }
    }

    public class MeshGenerator
    {
        public struct Settings
        {
        }
    }

    public struct MeshGeneratorBuffers
    {
    }

    public class MeshRendererBuffers
    {
        public class SmartMesh
        {
        }
    }

    public struct SubmeshInstruction
    {
    }

    public class WaitForSpineAnimationComplete
    {
    }

    public class WaitForSpineEvent
    {
    }

    public class WaitForSpineTrackEntryEnd
    {
    }
}

namespace Spine.Unity.Modules
{
    public class SkeletonPartsRenderer : UnityEngine.MonoBehaviour
    {
    }

    public class SkeletonRenderSeparator : UnityEngine.MonoBehaviour
    {
    }

    public class SkeletonRendererCustomMaterials : UnityEngine.MonoBehaviour
    {
        public struct SlotMaterialOverride
        {
        }

        public struct AtlasMaterialOverride
        {
        }
    }

    public class SlotBlendModes : UnityEngine.MonoBehaviour
    {
        public struct MaterialTexturePair
        {
        }
    }
}
