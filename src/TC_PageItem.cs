/*
 * Holds a RawImage that SetItemData fills with the given texture; Init does nothing.
 */
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class TC_PageItem : MonoBehaviour
{
    [SerializeField]
    private RawImage Img;


    #region Public Method

    public void Init()
    {
    }

    public void SetItemData(Texture2D itemData)
    {
        Img.texture = itemData;
    }

    #endregion Public Method
}
