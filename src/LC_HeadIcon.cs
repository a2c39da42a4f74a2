/*
 * Shows a player's head icon in a RawImage and picks either a downloaded user picture or a bundled
 * AI icon from what the id contains.
 */
using UnityEngine;
using UnityEngine.UI;

public class LC_HeadIcon : LC_UpateItem
{
    private RawImage m_img_headIcon;

    private string m_iconId = string.Empty;

    /// <summary>
    /// Runs once; the Image is removed with DestroyImmediate before a RawImage is added, since a
    /// GameObject can carry only one Graphic.
    /// </summary>
    public override void Init()
    {
        if (isInit)
        {
            return;
        }

        isInit = true;

        GameObject icon = base.transform.Find("mask/icon").gameObject;
        if (icon.GetComponent<Image>() != null)
        {
            DestroyImmediate(icon.GetComponent<Image>());
        }

        if (icon.GetComponent<RawImage>() == null)
        {
            m_img_headIcon = icon.AddComponent<RawImage>();
        }
        else
        {
            m_img_headIcon = icon.GetComponent<RawImage>();
        }
    }

    public void InitItem(string _iconId)
    {
        m_iconId = _iconId;
        UpdateItem();
    }

    public override void UpdateItem()
    {
        Init();

        // Runs only in local games with a manager present; otherwise the texture is left
        // unchanged. Ids containing "/usericon/" show the default icon until the download replaces
        // it, and any other id is read as an AI icon index.
        if (LC_GameHall.Instance.isLoclGame && LC_HeadIconManager.Instance != null)
        {
            if (m_iconId.Contains("/usericon/"))
            {
                m_img_headIcon.texture = LC_HeadIconManager.Instance.GetDefualtIcon().texture;

                SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, m_iconId,
                    tex => { m_img_headIcon.texture = tex; }, base.gameObject);
            }
            else
            {
                m_img_headIcon.texture = LC_HeadIconManager.Instance.GetAIIcon(m_iconId).texture;
            }
        }
    }
}
