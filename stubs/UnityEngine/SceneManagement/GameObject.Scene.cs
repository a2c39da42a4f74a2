// Stand-in for Unity's GameObject.scene: the scene of the object's root (DontDestroyOnLoad ones have their own).
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed partial class GameObject
    {
        public Scene scene
        {
            get
            {
                if (m_IsAsset)
                    return new Scene(0);
                GameObject root = m_Transform.root.gameObject;
                return new Scene(root.m_DontDestroyOnLoad ? SceneManager.DontDestroyHandle : root.m_SceneHandle);
            }
        }
    }
}
