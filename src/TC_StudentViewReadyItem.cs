using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// List item for sessions not started: name, number and avatar, with no actions.
/// </summary>
public class TC_StudentViewReadyItem:MonoBehaviour
{
	[Header("Text")]
	[SerializeField]
	Text txt_name;
	[SerializeField]
	Text txt_num;
	[SerializeField]
	RawImage avatar;
	public void Init()
	{
		
	}

	public void SetItemData(TC_StudentData itemData, int itemIndex)
	{
		txt_name.text = itemData.name;
		txt_num.text = itemData.pk.ToString();
		if (!string.IsNullOrEmpty(itemData.avatar))
		{
			// The texture is set only when loading succeeds, so a reused item may still show the
			// previous student's avatar.
			SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, itemData.avatar, (tex) =>
			{
				if (tex != null)
				{
					avatar.texture = tex;
				}
			}, gameObject);
		}
	}
}
