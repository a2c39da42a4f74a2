// Stand-in for Unity's two-argument UnityAction, the type of SceneManager.sceneLoaded (move to Events/ if that part needs it).
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
