using GameFramework.GameObjects;
using GameFramework.GameStructure;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Parkour_Skill : MonoBehaviour
{
    protected bool isCD;            //技能进入冷却
    protected float cdTime;         //技能冷却时间
    protected float progressCD = 1;         //技能CD进度
    protected float progressEnergy;    //技能蓝耗进度

    protected Model_Skill modelSkill;

    public Model_Skill ModelSkill { get { return modelSkill; } }
    public bool IsCD { get { return isCD; } }
    public float ProgressCD { get { return progressCD; } }

    public float ProgressEnergy { get { return progressEnergy; } }

    protected Parkour_Role role;
    protected GameObject Skills;    //技能特效（Load_fun加载）
    public virtual void Init(Model_Skill _modelSkill, Parkour_Role _role)
    {
        modelSkill = _modelSkill;
        role = _role;
    }
    public virtual void Update()
    {
        if (Time.frameCount % 2 == 0)
        {
            if (ParkourGlobalData.nowGameState == GameStateType.Playing)
            {
                if (modelSkill.sk_CD > 0 && isCD == true)
                {
                    cdTime = cdTime + Time.deltaTime * 2;
                    progressCD = Mathf.Clamp((cdTime / modelSkill.sk_CD), 0, 1);
                    if (cdTime >= modelSkill.sk_CD)
                    {
                        isCD = false;
                        cdTime = 0;
                        progressCD = 1;
                    }
                }

                if (modelSkill.sk_Cost > 0)
                {
                    progressEnergy = Mathf.Clamp((float)role.HaveEnergy / ((float)modelSkill.sk_Cost),0,1);
                }
            }
        }
    }
    /// <summary>
    /// 是否可以释放技能
    /// </summary>
    /// <returns><c>true</c>, if can release skill was ised, <c>false</c> otherwise.</returns>
    public bool IsCanReleaseSkill()
    {
        if (isCD || role.HaveEnergy < modelSkill.sk_Cost)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 释放技能
    /// </summary>
    /// <param name="_tar">Tar.</param>
    public virtual void ReleaseSkill(Parkour_Role _tar = null)
    {
        role.ReduceEnergy(modelSkill.sk_Cost);
        if (modelSkill.sk_CD > 0)
        {
            isCD = true;
            progressCD = 0f;
        }
    }

    /// <summary>
    /// 玩家受到技能伤害
    /// </summary>
    /// <param name="_tar">Tar.</param>
    public virtual void ReceiveSkill(Parkour_Role _tar)
    {
        BreakSameTypeSkill(_tar);
        _tar.AddSkill2DicSkills(this);


    }

    /// <summary>
    /// 技能释放刚刚完成，用于一些需要即刻改变的状态
    /// </summary>
    /// <param name="_tar">Tar.</param>
    public virtual void CompleteSkill(Parkour_Role _tar = null)
    {
        _tar = (_tar == null) ? role : _tar;
        _tar.RemoveSkillInDicSkills(this);
    }

    /// <summary>
    /// 技能被打断
    /// </summary>
    public virtual void BreakSkill(Parkour_Role _tar)
    {
        _tar.RemoveSkillInDicSkills(this);
    }

    /// <summary>
    /// 具有一次性叠加状态性质的技能被新的同技能替代时
    /// </summary>
    /// <param name="_tar">Tar.</param>
    public virtual void SameSkillBreak(Parkour_Role _tar)
    {
        _tar.RemoveSkillInDicSkills(this);
    }

    /// <summary>
    /// 技能Tar接受新技能，打断同类型不同技能
    /// </summary>
    /// <param name="_tar">Tar.</param>
    public void BreakSameTypeSkill(Parkour_Role _tar)
    {
        if (modelSkill.sk_IsOverlay)    //可叠加技能，不需要清除同类技能
        {
            return;
        }
        if (_tar.dics_staySkills.ContainsKey(modelSkill.sk_ID) && _tar.dics_staySkills[modelSkill.sk_ID] != this)  //存在特殊的表现相同项技能(可叠加类技能，且客户端和服务端发送时的技能数值不同)
        {
            _tar.dics_staySkills[modelSkill.sk_ID].SameSkillBreak(_tar);
        }

        List<int> list_skillID = new List<int>();
        foreach (KeyValuePair<int, Parkour_Skill> pair in _tar.dics_staySkills)
        {
            if (modelSkill.sk_Type.Equals(pair.Value.ModelSkill.sk_Type))
            {
                list_skillID.Add(pair.Key);
            }
        }

        for (int i = 0; i < list_skillID.Count; i++)
        {
            _tar.dics_staySkills[list_skillID[i]].BreakSkill(_tar);
        }
    }
    #region FunctionUseRT
    public GameObject Load_fun(string name, Transform parent, Vector3 Scale, Vector3 Position)
    {
        string Path = "Prefabs/Parkour_Skill/" + name;
        if (parent.Find(name) != null)
        {
            Destroy(parent.Find(name).gameObject, 0.1f);
        }
        UnityEngine.Object obj = Resources.Load(Path, typeof(GameObject));
        GameObject go = Instantiate(obj as GameObject);
        go.transform.SetParent(parent.Find("FxPool"));
        go.transform.localScale = Scale;
        go.transform.localPosition = Position;

        return go;
    }

    public void Skill_Invalid(Parkour_Role Target)
    {
        Transform Sk = Target.transform.Find("Skill_1(Clone)");
        if (Sk != null)
        {
            Spine.Unity.SkeletonAnimation spineAnimator = Sk.GetComponent<Spine.Unity.SkeletonAnimation>();
            spineAnimator.state.SetAnimation(0, "fangyu", false);
            spineAnimator.state.AddAnimation(0, "idle", true, 0f);
        }

    }

    public void PlaySkillClip(int _index)
    {
        GameManager.Instance.PlayEffect(SingleFramework<Parkour_UIManager>.Instance.skillClips[_index], 1f, 1f);

    }


    public void GuidRestSkill()
    {
        isCD = false;
        cdTime = 0f;
        progressCD = 1f;
        progressEnergy = 1f;
    }
    public void Test_RestCDAndEngry()
    {
        if (!Global.IsGm())
        {
            return;
        }

#if UNITY_EDITOR_64 || UNITY_EDITOR_32
        UnityEngine.Debug.Log("Unity editor");
#elif UNITY_IPHONE
        Debug.Log("Iphone");
#elif UNITY_STANDALONE_OSX
        Debug.Log("Stand alone OSX");
#elif UNITY_ANDROID
        Debug.Log("Android");
#else
        UnityEngine.Debug.Log("Any other platform");
#endif
        GuidRestSkill();
        role.AddEnergy(modelSkill.sk_Cost);
    }
    #endregion
}
