/*
 * Loads an image through ABManager from the URL and path, and puts the delivered texture on this
 * object's RawImage.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class RawLoadItem : MonoBehaviour
{
    public void UpdateUI(string url, string path)
    {
        SingleFramework<ABManager>.Instance.LoadHttpImage(url, path, (e) =>
        {
            gameObject.GetComponent<RawImage>().texture = e;
        }, gameObject);
    }

}
