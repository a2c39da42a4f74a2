#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

#endif

using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class LC_Character : MonoBehaviour
{
	int characterIdId = int.MinValue;
	public int CharacterIdId
	{
		get
		{
			return characterIdId;
		}
		set
		{
			if (characterIdId == int.MinValue && value != int.MinValue)
			{
				characterIdId = value;
			}
		}
	}
	
	Transform[] items;
	public void SetCharacter(Sex_Type sex = Sex_Type.Boy, string ani_name = "idle")
	{
		if (characterIdId == int.MinValue)
		{
			return;
		}
		if (items == null)
		{
			items = new Transform[transform.childCount];
			for(int i = 0; i < items.Length; i++)
			{
				Transform child = transform.GetChild(i);
				items[i] = child;
			}
		}
		for(int i = 0; i < items.Length; i++)
		{
			items[i].gameObject.SetActive(characterIdId == i);
		}
		
		SkeletonGraphic spine_boy = items[characterIdId].transform.GetChild(0).GetComponent<SkeletonGraphic>();
		SkeletonGraphic spine_girl = items[characterIdId].transform.GetChild(1).GetComponent<SkeletonGraphic>();
		
		SetCharacterItem(spine_boy, sex == Sex_Type.Boy, ani_name);
		SetCharacterItem(spine_girl, sex == Sex_Type.Girl, ani_name);
	}
	
	void SetCharacterItem(SkeletonGraphic spineAnim, bool isActive, string ani_name = "idle")
	{
		spineAnim.gameObject.SetActive(isActive);
		if(isActive)
		{
			spineAnim.AnimationState.SetAnimation(0, ani_name, true);
		}
	}
}
