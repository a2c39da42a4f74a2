/*
 * Writes the player's name into the attached Text and registers for LC_GameHall refreshes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 自己名字
/// </summary>
public class LC_SelfName : LC_UpateItem {

	Text m_name;

	public override void Init(){
		if(isInit){
			return;
		}
		isInit = true;

		m_name = transform.GetComponent<Text> ();
		if (m_name == null) {
			return;
		}
		SingleFrameworkWithPrefab<LC_GameHall>.Instance.AddUpdateUIList(this);
	}

	public override void UpdateItem()
	{
		// Init does not fill the text, so the name appears only after an UpdateItem call.
		Init ();
		if( m_name == null || LC_PersistentData.Instance.SelfInfo == null){
			return;
		}
		m_name.text = LC_PersistentData.Instance.SelfInfo.name;
	}

}
