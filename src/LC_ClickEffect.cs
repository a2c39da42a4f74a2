#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

#endif

using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;

public class LC_ClickEffect : MonoBehaviour
{
	public bool canClick = true;
	[SerializeField]
	SkeletonGraphic effectGo;
	[SerializeField]
	AudioClip clip;
	const string ani_name = "animation2";
	
	Tween tween_ani;
	Vector3 point;
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if(canClick)
			{
                Singleton<GameManager>.Instance.PlayEffect(clip);
				
				if (tween_ani != null)
				{
					tween_ani.Kill();
					tween_ani = null;
				}
				
				effectGo.transform.localScale = Vector3.zero;
				
				SingleFrameworkWithPrefab<LC_Players>.Inst.CloseInfoPanel();
				
				point = new Vector3(Input.mousePosition.x ,Input.mousePosition.y,4);
				point = Camera.main.ScreenToWorldPoint(point);
				effectGo.transform.position = point;
				
				effectGo.transform.DOScale(Vector3.one, 0.2f);
				effectGo.AnimationState.SetAnimation(0, ani_name, false);
				
				tween_ani = DOVirtual.DelayedCall(0.7f, () =>
				                                 {
					effectGo.transform.localScale = Vector3.zero;
				}, true);
			}
		}
	}
}
