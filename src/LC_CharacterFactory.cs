#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

#endif

using System;
using System.Collections.Generic;
using UnityEngine;

public class LC_CharacterFactory : MonoBehaviour
{
	[SerializeField]
	LC_Character prefabs;
	
	List<LC_Character> pools;
	
	public LC_Character Get(int characterId = 0, Sex_Type sex = Sex_Type.Boy, string ani_name = "idle")
	{
		LC_Character instance;
		if (pools == null)
		{
			CreatePools();
		}
		
		int last_index = pools.Count - 1;
		
		if (last_index >= 0)
		{
			instance = pools[last_index];
			pools.RemoveAt(last_index);
		}
		else
		{
			instance = GameObject.Instantiate(prefabs);
		}
		
		instance.gameObject.SetActive(true);
		instance.CharacterIdId = characterId;
		instance.SetCharacter(sex, ani_name);

        return instance;
	}
	
	public void Reclaim(LC_Character characterToRecycle)
	{
		if (pools == null)
		{
			CreatePools();
		}
	}
	
	private void CreatePools()
	{
		pools = new List<LC_Character>();
	}
}
