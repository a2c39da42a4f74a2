/*
 * Shows the player's own head icon through an LC_HeadIcon on the same object and joins
 * LC_GameHall's refresh list so it redraws on updates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 自己头像框
/// </summary>
public class LC_SelfHeadIcon : LC_UpateItem {

	LC_HeadIcon m_headIcon;
	string m_iconId = string.Empty;

	public override void Init(){
		if(isInit){
			return;
		}
		isInit = true;

		m_headIcon = transform.GetComponent<LC_HeadIcon> ();
		if (m_headIcon == null) {
			return;
		}
		SingleFrameworkWithPrefab<LC_GameHall>.Instance.AddUpdateUIList(this);
		UpdateItem ();
	}

	public override void UpdateItem()
	{
		// Init calls UpdateItem and UpdateItem calls Init; the isInit flag makes the inner call
		// return at once.
		Init ();
		if( m_headIcon == null || LC_PersistentData.Instance.SelfInfo == null){
			return;
		}
		m_headIcon.InitItem (LC_PersistentData.Instance.SelfInfo.headIcon);
	}

}
