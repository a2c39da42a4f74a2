/*
 * Draws one read-only roster row with the student's name, pk and an avatar loaded over HTTP when
 * the avatar path is not empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TC_StudentViewReadyItem:MonoBehaviour
{
	[Header("Text")]
	[SerializeField]
	Text txt_name;
	[SerializeField]
	Text txt_num;
	[SerializeField]
	RawImage avatar;
	/// <summary>
	/// The avatar requested by the latest SetItemData; a late callback for a recycled row that now
	/// shows another student is ignored.
	/// </summary>
	string loadingAvatar;
	public void Init()
	{
		
	}

	public void SetItemData(TC_StudentData itemData, int itemIndex)
	{
		txt_name.text = itemData.name;
		txt_num.text = itemData.pk.ToString();
		avatar.texture = null;
		string requestedAvatar = itemData.avatar;
		loadingAvatar = requestedAvatar;
		if (!string.IsNullOrEmpty(itemData.avatar))
		{
			// The texture is cleared first and set only when loading succeeds for the current student.
			SingleFramework<ABManager>.Instance.LoadHttpImage(Http.PicPrefix, itemData.avatar, (tex) =>
			{
				if (tex != null && loadingAvatar == requestedAvatar)
				{
					avatar.texture = tex;
				}
			}, gameObject);
		}
	}
}
