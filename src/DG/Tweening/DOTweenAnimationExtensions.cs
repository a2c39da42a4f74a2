/*
 * Adds a type test for components that also matches subclasses.
 */
namespace DG.Tweening
{
    using UnityEngine;

    public static class DOTweenAnimationExtensions
    {
        public static bool IsSameOrSubclassOf<T>(this Component t)
        {
            return t is T;
        }
    }
}
