/*
 * Shows one selectable character card in the character picker. Init runs once: it wires four
 * buttons and moves up to two of this character's skill icons out of LC_SelectCharacter's shared
 * skills container into this card. InitItem sets the unlock cost and level-name labels, then
 * UpdateItem works out button visibility, skill tint and the character model from IsUnlock,
 * IsSelect and CanUnlock. Button handlers call into LC_SelectCharacter and LC_GameHall, and the
 * login path refreshes every card through UpdateItemUI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 选择角色Item
/// </summary>
public class LC_SelectItem : LC_UpateItem {
	Transform tobj_character;
	Transform m_skills;
	Image m_imgSkills;
	Transform btns;
	Transform m_table;
	GameObject btn_select;
	GameObject btn_unlock;
	GameObject btn_login;
	GameObject btn_lock;
	[SerializeField]
	int character_id;
	int unLock_energy;

	LC_Character m_character;

	public int CharacterId
	{
		get
		{
			return character_id;
		}
	}

	public override void Init(){
		if(isInit){
			return;
		}
		isInit = true;

		tobj_character = transform.Find("character");
		m_skills = transform.Find("skills");
		m_imgSkills = m_skills.GetComponent<Image> ();
		btns = transform.Find ("btns");
		m_table = transform.Find ("table");

		// Buttons are bound by child position under btns (1 select, 2 unlock, 3 lock, 4 login), so
		// reordering those children swaps their handlers.
		btn_select = btns.GetChild(1).gameObject;
		C_EventTrigger.Add_PointEvent(btn_select, C_TriggerType_Point.PointerDown, (p) => { Btn_select_onClick(); });
		btn_unlock = btns.GetChild(2).gameObject;
		C_EventTrigger.Add_PointEvent(btn_unlock, C_TriggerType_Point.PointerDown, (p) => { Btn_unlock_onClick(); });
		btn_login = btns.GetChild(4).gameObject;
		C_EventTrigger.Add_PointEvent(btn_login, C_TriggerType_Point.PointerDown, (p) => { Btn_login_onClick(); });
		btn_lock = btns.GetChild (3).gameObject;
		C_EventTrigger.Add_PointEvent(btn_lock, C_TriggerType_Point.PointerDown, (p) => { Btn_CannotUnlock_onClick(); });

		var skills = SingleFrameworkWithPrefab<LC_SelectCharacter> .Instance.skills;
		var skillDics = LC_PersistentData.Instance.skillConfigDics;
		int count = 0;

		foreach(var item in skillDics){
			if (item.Value.Sk_RoleID == CharacterId){
				// Icons are looked up with the skill id as the child name. Once moved here they
				// are no longer children of the shared container, so a later Find there does not
				// return them.
				var skillItem = skills.Find( item.Value.Sk_id.ToString());
				if (skillItem != null){
					skillItem.SetParent (m_skills);
					// The first matching icon goes to (4, 101, 0) and the second to (4, -10, 0).
					// After the second, Init returns and later matches are ignored.
					if (count == 0) {
						skillItem.localPosition = new Vector3 (4, 101, 0);
						count = 1;
					} else {
						skillItem.localPosition = new Vector3 (4, -10, 0);
						count = 2;
					}

					// One PointerDown handler per icon: a second one would close the tip it opens.
					C_EventTrigger.Add_PointEvent(skillItem.gameObject, C_TriggerType_Point.PointerDown, (p) => { SingleFrameworkWithPrefab<LC_SelectCharacter> .Instance.SetSkillTip(character_id, skillItem.gameObject); });
				}

				if(count == 2){
					return;
				}
			}
		}
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public void InitItem(int _unLock_energy, string bigLevelName)
	{
		// Init must run first because the button fields used below are assigned there; repeated
		// calls return early.
		Init(); 
		unLock_energy = _unLock_energy;
		var txt = btn_unlock.transform.GetChild (1).GetComponent<Text> ();
		txt.text = string.Format ("{0} 解锁", unLock_energy);
		btn_lock.transform.GetChild (1).GetComponent<Text> ().text = bigLevelName;
		UpdateItem ();
	}

	/// <summary>
	/// 刷新
	/// </summary>
	public override void UpdateItem()
	{
		bool isUnlock = IsUnlock();
		bool isSelect = IsSelect ();
		bool canUnlock = CanUnlock ();
		// Example: a locked character that can be unlocked, with an unregistered user, shows both
		// unlock and login. A locked character that cannot be unlocked shows only lock, and an
		// unlocked but unselected one shows select. The skill image is white only for the selected
		// card and grey otherwise.
		btn_unlock.SetActive(!isUnlock && canUnlock);
		btn_select.SetActive(!isSelect && isUnlock);
		btn_lock.SetActive (!canUnlock && !isUnlock);
		btn_login.SetActive (canUnlock && !isUnlock && !Global.userInfo.IsRegister && !isSelect);
		m_skills.gameObject.SetActive (isUnlock);
		m_imgSkills.color = (isSelect && isUnlock) ? Color.white : new Color (0.71f, 0.71f, 0.71f, 1.0f);
		m_table.GetChild (1).gameObject.SetActive (!isSelect);
		// The model is fetched once and placed under the character node. Later refreshes reuse it
		// and only reapply the current sex with the idle pose.
		if (m_character == null) {
			m_character = SingleFrameworkWithPrefab<LC_GameHall>.Instance.GetCharacter (character_id, LC_PersistentData.Instance.SelfInfo.sex, "idle");
			m_character.transform.parent = tobj_character;
			m_character.transform.localPosition = Vector3.zero;
			m_character.transform.localScale = Vector3.one;
		} else {
			m_character.SetCharacter(LC_PersistentData.Instance.SelfInfo.sex, "idle");
		}
	}

	public LC_SelectItem ()
	{
	}


	#region 事件回调
	void Btn_select_onClick(){
		if (IsUnlock ()) {
			SingleFrameworkWithPrefab<LC_SelectCharacter>.Instance.SelectCharacter (CharacterId);
			SingleFrameworkWithPrefab<LC_SelectCharacter>.Instance.SelectLight (this);
		}
	}
	void Btn_unlock_onClick(){
		// Audio is paused first and resumed only when the score falls short. With enough score the
		// buy panel opens while audio stays paused.
		SingleFrameworkWithPrefab<LC_SelectCharacter>.Inst.m_audioSource.Pause ();
		if (CanUnlock()) {
			U.L ("DO Unlock !!!");
			if ( Global.totalScore >= unLock_energy){
				SingleFrameworkWithPrefab<LC_SelectCharacter> .Inst.ShowBuyPanel (CharacterId);
			} else {
				SingleFrameworkWithPrefab<LC_SelectCharacter> .Inst.m_audioSource.Play();
				SingleFrameworkWithPrefab<LC_GameHall>.Inst.ShowTip2Type(LC_ShowTipType.Energy);
			}
		}
	}

	void Btn_CannotUnlock_onClick(){
		U.L (" Unlock fail !!!");
		SingleFrameworkWithPrefab<LC_GameHall>.Inst.ShowTip2Type(LC_ShowTipType.Unlock, SingleFrameworkWithPrefab<LC_GameHall>.Inst.levelManager.GetBigLevelIsLevel(character_id));
	}
	void Btn_login_onClick(){
		SingleFrameworkWithPrefab<LC_GameHall>.Inst.Login (delegate {
			SingleFrameworkWithPrefab<LC_SelectCharacter> .Inst .UpdateItemUI ();
		});
	}
	#endregion

	/// <summary>
	/// 是否可以解锁
	/// </summary>
	/// <returns><c>true</c> if this instance can unlock; otherwise, <c>false</c>.</returns>
	public bool CanUnlock(){
		// Example: character 3 with a BigLevel of 2 cannot be unlocked yet, so UpdateItem shows
		// the lock button.
		return character_id <= SingleFrameworkWithPrefab<LC_GameHall>.Instance.selfLevelItem.BigLevel;
	}

	/// <summary>
	/// 是否解锁
	/// </summary>
	/// <returns><c>true</c> if this instance is unlock; otherwise, <c>false</c>.</returns>
	public bool IsUnlock(){
		return LC_PersistentData.Instance.GetCharcterUnlock (character_id);
	}

	/// <summary>
	/// 是否被选中
	/// </summary>
	/// <returns><c>true</c> if this instance is select; otherwise, <c>false</c>.</returns>
	public bool IsSelect(){
		// A character counts as selected only when it is also unlocked, so isSelect implies
		// isUnlock in UpdateItem.
		return character_id == LC_PersistentData.Instance.SelfInfo.character && IsUnlock () ;
	}
}
