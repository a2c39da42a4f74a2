/*
 * Shows up to two skill cards for a character, built from the persistent skill configuration. Init
 * runs once and treats each child of items as a card named by its skill ID: cards with a config
 * entry get name and intro text, and the others are scaled to zero. InitItem picks the character's
 * skills, and ShowItem activates the matching cards and places them in two fixed slots. OnDisable
 * deactivates them and clears the references so the next character starts from empty slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class LC_SkillInfo : LC_UpateItem
{
    #region 数据定义

    /// <summary>
    /// Holds every child of items in child order, whether or not it has a config entry; GetItem
    /// searches this array by name.
    /// </summary>
    private Transform[] skillItems; 

    private Transform skill1;
    private Transform skill2;

    private Transform item1;
    private Transform item2;

    #endregion

    #region 方法


    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        // The isInit guard lets InitItem call Init every time without rebuilding the card list.
        if (isInit) return;
        isInit = true;

        skill1 = transform.Find("skill1");
        skill2 = transform.Find("skill2");
        var items = transform.Find("items");
        skillItems = new Transform[items.childCount];
        for (int i = 0; i < items.childCount; i++)
        {
          
            var item = items.GetChild(i);                             
            var skillInfo = GetSkillInfo(item.name);          
            if (skillInfo!=null)
            {
                item.GetChild(1).GetComponent<Text>().text = skillInfo.Sk_name;
                item.GetChild(2).GetComponent<Text>().text = skillInfo.Sk_intro;
            }
            else
            {
                // Zero scale hides a card that has no config entry but keeps it in skillItems, so
                // GetItem can still return it.
                item.localScale = Vector3.zero;
            }
            skillItems[i] = item;
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public override void UpdateItem()
    {
    
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="characterID"></param>
    public void InitItem(int characterID)
    {
        Init();
        Dictionary<int, SkillAttribute> skillAttributes = LC_PersistentData.Instance.skillConfigDics;
        int n = 0;
        string skillID1 = string.Empty;
        string skillID2 = string.Empty;
        // Takes the first two matching entries in the dictionary's enumeration order and stops;
        // with one match skillID2 stays empty, and with none both stay empty.
        foreach (var attr in skillAttributes)
        {
            if (attr.Value.Sk_RoleID == characterID)
            {
                var id = attr.Key;
                var skillID = id.ToString();
                if (!string.IsNullOrEmpty(skillID))
                {
                    if (n == 0)
                    {
                        skillID1 = skillID;
                        n = 1;
                    }
                    else if (skillID1 != skillID)
                    {
                        skillID2 = skillID;
                        n = 2;
                    }
                }
                if (n == 2)
                {
                    break;
                }
            }
        }
        ShowItem(skillID1, skillID2);
    }

    /// <summary>
    /// 刷新技能效果
    /// </summary>
    /// <param name="skillID1"></param>
    /// <param name="skillID2"></param>
    private void ShowItem(string skillID1 = "", string skillID2 = "")
    {
        item1 = GetItem(skillID1);
        item2 = GetItem(skillID2);
        // A header shows only when its ID is non-empty and a card with that name exists.
        skill1.gameObject.SetActive(!string.IsNullOrEmpty(skillID1) && item1!=null);
        skill2.gameObject.SetActive(!string.IsNullOrEmpty(skillID2) && item2!=null);
        if (item1!=null)
        {
            item1.gameObject.SetActive(true);
            // First card goes to y 73 and the second to y -168, in this object's local space.
            item1.localPosition = new Vector3(358f, 73f, 0);
        }
        if (item2!=null)
        {
            item2.gameObject.SetActive(true);
            item2.localPosition = new Vector3(358f, -168f, 0);
        }
    }

    /// <summary>
    /// 得到技能项目
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private Transform GetItem(string id)
    {
        // Linear search by exact name; the first child with a matching name is returned.
        for (int i = 0; i < skillItems.Length; i++)
        {
            if (skillItems[i].name == id)
            {
                return skillItems[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 从技能配置表加载数据
    /// </summary>
    /// <param name="skillId"></param>
    private SkillAttribute GetSkillInfo(string skillId)
    {
        // Compares the text form of each integer key with the card name, so a card named 012 never
        // matches key 12.
        Dictionary<int, SkillAttribute> skillAttributes = LC_PersistentData.Instance.skillConfigDics;
        foreach (var attr in skillAttributes)
        {
            var id = attr.Key;
            if (id.ToString().Equals(skillId))
            {
                return attr.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 界面关闭
    /// </summary>
    private void OnDisable()
    {
        // Nulling the fields leaves the next ShowItem and OnDisable acting only on the cards
        // chosen for the next character.
        if(item1!=null)
            item1.gameObject.SetActive(false);
        if(item2!=null)
            item2.gameObject.SetActive(false);
        item1 = null;
        item2 = null;
    }
    #endregion
}
