// Stand-in for the Unity namespaces the scripts import and use nothing from: each needs one type to exist.
namespace UnityEngine.Sprites
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.Profiling
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Unity.Collections.LowLevel.Unsafe
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace JetBrains.Annotations
{
    internal static class NamespacePlaceholder
    {
    }
}
