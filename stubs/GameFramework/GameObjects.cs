// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): singletons and game object helpers.
using System;
using UnityEngine;

namespace GameFramework.GameObjects.Components
{
    /// <summary>
    /// One live instance of T. The GameScope prefab that held the framework's singletons is not in
    /// the repo, so a missing instance is made on first use, on a new GameObject named after T that
    /// survives scene loads.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Component
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    // Awake of an instance found or added here registers it.
                    var found = FindObjectOfType<T>();
                    if (found != null)
                    {
                        instance = found;
                    }
                    else
                    {
                        var go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        instance = go.AddComponent<T>();
                    }
                }
                return instance;
            }
        }

        /// <summary>True while an instance is registered and not destroyed.</summary>
        public static bool IsActive
        {
            get { return instance != null; }
        }

        /// <summary>
        /// The first instance registers itself and is set up; a later one destroys its GameObject.
        /// </summary>
        protected virtual void Awake()
        {
            if (instance != null && instance != this)
            {
                Destroy(gameObject);
                return;
            }
            instance = this as T;
            GameSetup();
        }

        protected virtual void OnDestroy()
        {
            if (instance == this)
            {
                GameDestroy();
                instance = null;
            }
        }

        /// <summary>Runs once, when this instance becomes the singleton.</summary>
        protected virtual void GameSetup()
        {
        }

        /// <summary>Runs when the registered instance is destroyed.</summary>
        protected virtual void GameDestroy()
        {
        }
    }
}

namespace GameFramework.GameObjects
{
    public static class GameObjectHelper
    {
        /// <summary>
        /// The first GameObject under root (root itself left out) with the given name, inactive ones
        /// only when includeInactive. A placeholder root makes a missing direct child through
        /// Transform.Find.
        /// </summary>
        public static GameObject GetChildNamedGameObject(GameObject root, string name, bool includeInactive = false)
        {
            if (root == null)
            {
                return null;
            }
            foreach (var t in root.GetComponentsInChildren<Transform>(includeInactive))
            {
                if (t != root.transform && t.name == name)
                {
                    return t.gameObject;
                }
            }
            var child = root.transform.Find(name);
            return child != null ? child.gameObject : null;
        }

        /// <summary>The component T on the named child, or null.</summary>
        public static T GetChildComponentOnNamedGameObject<T>(GameObject root, string name, bool includeInactive = false) where T : Component
        {
            var child = GetChildNamedGameObject(root, name, includeInactive);
            return child != null ? child.GetComponent<T>() : null;
        }
    }

    /// <summary>An inclusive number range, e.g. the level numbers of one world.</summary>
    [Serializable]
    public struct MinMax
    {
        public int Min;
        public int Max;

        public MinMax(int min, int max)
        {
            Min = min;
            Max = max;
        }
    }
}
