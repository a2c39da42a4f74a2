/*
 * Loads a prefab of the same name from an asset bundle and instantiates it as a hidden child that
 * persists across scene loads; when this object is destroyed, the bundle is unloaded along with
 * its assets.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class ScUiTool : MonoBehaviour
{
    public string PrefabName;

    AssetBundle _ab;
    void Awake()
    {
        transform.localPosition = Vector3.zero;
        DontDestroyOnLoad(this);
        gameObject.SetActive(false);
        string abpath = SingleFramework<ABManager>.Instance.GetAbPathWithName(PrefabName);
        if (!string.IsNullOrEmpty(PrefabName) && abpath != null)
        {
            _ab = AssetBundle.LoadFromFile(abpath);
            if (_ab != null)
            {
                Instantiate(_ab.LoadAsset<GameObject>(PrefabName), transform);
            }
        }
    }

    private void OnDestroy()
    {
        if (_ab != null)
        {
            // Passing true also destroys objects loaded from the bundle.
            _ab.Unload(true);
        }
    }
}
